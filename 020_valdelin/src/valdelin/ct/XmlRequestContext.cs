/*
 * Parses one incoming request document into its kind, target object id and a signature string, and
 * later writes the matching reply back over the channel the request arrived on. The constructor
 * reads everything up front and keeps the argument elements, which GetArg turns into values on
 * demand until ReleaseArgs drops them. A reply is built in memory: BeginResponse or
 * BeginEventPreliminaryResponse opens the root element, AddRetval appends values, and
 * EndAndSendResponse closes and sends it. SendError builds and sends a separate failure document
 * instead. The channel is held weakly, so once it has been collected both send paths return
 * without sending.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using valdelin.scs;

namespace valdelin.ct
{
    /*
    //================================
    //  XmlRequestContext Class
    //================================
    */
    public class XmlRequestContext : XmlConstants
    {
        public enum eRequestType
        {
            kMethod,
            kEventRegistration,
            kEventCancellation
        }
        readonly public  string                     requestName = String.Empty;
        readonly public eRequestType                requestType;
        readonly public string                      fingerprint;
        readonly public string                      requestId;
        readonly public long                        objectId;
        readonly public string                      objectType;
        /// <summary>
        /// A WeakReference, so this context never keeps the channel alive on its own; Channel
        /// yields null once the channel has been collected.
        /// </summary>
        private WeakReference                       m_channel;
        /// <summary>
        /// Holds the argument elements in document order; GetArg's index counts from 0 among them,
        /// so the first argument element is index 0.
        /// </summary>
        private ArrayList                           m_arguments = new ArrayList();

        //keep an instance of serialization context for every request in case we need to do proxied serialization
        //since server publishing keeps track (or should keep track) of which object is sent last
        private SerializationContext                m_serialContext = new SerializationContext();
        //do NOT preserve deserialization context - when the last ref to an object is deleted, its deleted in the
        //object mng.  Subsequent requests must recreate objects instead of re-using them
        //(Ex: communityList.RemoveCommunity, then communityList.AddCommunity)
        private DeserializationContext              m_deserialContext = new DeserializationContext();

        /// <summary>
        /// Both stay null until BeginResponse or BeginEventPreliminaryResponse runs; m_response
        /// writes into m_responseStream.
        /// </summary>
        private MemoryStream                        m_responseStream;
        private XmlTextWriter                       m_response;

        public XPChannel  Channel
        {
            get
            {
                return m_channel.Target as XPChannel;
            }
        }

        /// <summary>
        /// When set, ReleaseArgs forces a full garbage collection right after dropping the argument
        /// data.
        /// </summary>
        private bool m_forceGC = false;

        public XmlRequestContext( XPChannel i_channel, XmlDocument i_dom, bool i_forceGC )
        {
            m_channel   = new WeakReference( i_channel );
            requestName = i_dom.DocumentElement.Name;
            requestId   = i_dom.DocumentElement.GetAttribute( "request-id" );
            objectType  = i_dom.DocumentElement.GetAttribute( "type" );
            m_forceGC   = i_forceGC;

            // The address must be "ts/" followed by a decimal id, so "ts/42" gives objectId 42;
            // "xs/42" fails the prefix test, and "ts/abc" or an id outside the Int64 range fails
            // Int64.Parse, and both cases become the same BadAddress error.
            string addrStr = i_dom.DocumentElement.GetAttribute( "address" );
            if ( !addrStr.StartsWith("ts/") )
                throw new ServerException( "Valdelin.XProtocol.BadAddress" );
            objectId = 0;
            try
            {
                objectId = Int64.Parse( addrStr.Substring( 3 ) );
            }
            catch
            {
                throw new ServerException( "Valdelin.XProtocol.BadAddress" );
            }

            // The root element's name alone picks the request type; only these three names are
            // accepted, and any other throws UnknownCommand with that name.
            if ( i_dom.DocumentElement.Name == "object-request" )
            {
                requestType = eRequestType.kMethod;
                XmlElement method = XmlSerializer.GetChildElement( i_dom.DocumentElement, "method" );
                if ( method == null )
                        throw new ServerException( "Valdelin.XProtocol.NoMethod" );

                fingerprint = method.InnerText;
                // Each argument adds "/direction_type" to the method text, so method "Foo" with an
                // int32 argument that has no direction and a string argument marked "out" gives
                // "Foo/in_int32/out_string".
                for ( XmlElement arg = XmlSerializer.GetNextElement( method, "argument" );
                        arg != null; arg = XmlSerializer.GetNextElement( arg, "argument" ) )
                {
                    m_arguments.Add( arg );

                    string typeName = arg.GetAttribute( "type" );
                    string direction = arg.GetAttribute( "direction" );
                    if ( direction.Length == 0 )
                            direction = "in";

                    fingerprint += "/" + direction + "_" + typeName;
                }
            }
            else if ( i_dom.DocumentElement.Name == "event-request" )
            {
                // Event requests carry no arguments, so their fingerprint is just the event
                // element's text.
                requestType = eRequestType.kEventRegistration;
                XmlElement evnt = XmlSerializer.GetChildElement( i_dom.DocumentElement, "event" );
                if ( evnt == null )
                    throw new ServerException( "Valdelin.XProtocol.NoMethod" );

                fingerprint = evnt.InnerText;
            }
            else if ( i_dom.DocumentElement.Name == "event-cancellation" )
            {
                requestType = eRequestType.kEventCancellation;
                XmlElement evnt = XmlSerializer.GetChildElement( i_dom.DocumentElement, "event" );
                if ( evnt == null )
                    throw new ServerException( "Valdelin.XProtocol.NoMethod" );

                fingerprint = evnt.InnerText;
            }
            else
                throw new ServerException( "Valdelin.XProtocol.UnknownCommand", i_dom.DocumentElement.Name );
        }

        /// <summary>
        /// After this, GetArg can no longer be used, since both the argument list and the
        /// deserialization context become null; the header fields such as requestId and objectId
        /// stay readable.
        /// </summary>
        public void ReleaseArgs()
        {
            m_arguments.Clear();
            m_arguments = null;
            m_deserialContext = null;
            if ( m_forceGC )
                GC.Collect();
        }

        /// <summary>
        /// Must come after BeginResponse or BeginEventPreliminaryResponse, which create the writer;
        /// a null i_data is written as an empty retval, which a client reads as no object.
        /// </summary>
        public void AddRetval( Object i_data )
        {
            m_response.WriteStartElement( "retval" );
            if ( i_data == null ) { m_response.WriteEndElement(); return; }

            // The type attribute comes from the value's runtime type, not from any declared type,
            // so a boxed Int32 is labelled by the name map's entry for Int32.
            Type type = i_data.GetType();
            m_response.WriteAttributeString( "type", XmlUdtSerializer.GetTypeName( type ) );

            //create a new instance of the appropriate serializer for this data.  it may remember
            // stuff about what its currently serializing
            ITypeSerializer serializer = XmlUdtSerializer.GetSerializer( type );
            // The same serialization context is passed on every AddRetval of this request, so
            // whatever it records about written objects carries over from one return value to the
            // next.
            serializer.Serialize( m_serialContext, m_response, i_data );

            m_response.WriteEndElement();
        }


        /// <summary>
        /// A null old value is passed, so a user-defined type always gets a fresh instance; the
        /// shared deserialization context lets ids registered while reading one argument resolve in
        /// later arguments of the same request.
        /// </summary>
        public Object GetArg( Type i_type, int i_index )
        {
            ITypeSerializer serializer = XmlUdtSerializer.GetSerializer( i_type );
            XmlElement arg = (XmlElement)m_arguments[i_index];

            return serializer.Deserialize( m_deserialContext, arg, i_type, null );
        }

        public void SendError( ServerException e )
        {
            XPChannel chan = m_channel.Target as XPChannel;
            if ( chan == null )
                return;  //if no channel, then the client can't even get the response, so don't attempt to send it

            string reqType = requestName;
            string respType;
            // The failure element name swaps the request suffix for "-failure": "object-request"
            // becomes "object-failure", and both "event-request" and "event-cancellation" become
            // "event-failure".
            if ( reqType.EndsWith( "-request" ) )
                respType = reqType.Substring( 0, reqType.Length - "-request".Length ) + "-failure";
            else if ( reqType.EndsWith( "-cancellation" ) )
                respType = reqType.Substring( 0, reqType.Length - "-cancellation".Length ) + "-failure";
            else
                respType = reqType + "-failure";

            MemoryStream stream = new MemoryStream();
            XmlTextWriter response = new XmlTextWriter( stream, XmlSerializer.utf8NoPrefix );

            ServerException.Status[] statusInfo = e.statusInfo;
            // The last status entry is treated as the innermost one, and only its id is written.
            int index = statusInfo.GetUpperBound( 0 ); //last in the array as inner-most, class is the last tag
            response.WriteStartElement( respType );
            {
                response.WriteAttributeString( "request-id", this.requestId );
                response.WriteStartElement( "ixlevik-status" );
                {
                    response.WriteStartElement( "id" );
                    response.WriteString( statusInfo[index].statusId );
                    response.WriteEndElement();
                    response.WriteStartElement( "text" );
                    response.WriteString( e.Message );
                    response.WriteEndElement();
                    response.WriteStartElement( "trace" );
                    response.WriteString( e.StackTrace );
                    response.WriteEndElement();
                }
                response.WriteEndElement();
            }
            response.WriteEndElement();
            
            response.Flush();
            // As in EndAndSendResponse, a single zero byte is appended after the XML bytes before
            // the whole buffer goes out in one Send call.
            stream.WriteByte( 0 );
            chan.Send( stream.ToArray() );

            // Any normal response already started is closed too, so it can't later be sent after
            // the failure.
            response.Close();
            stream.Close();
            //(if its not yet written, then the command instance is being destroyed due to an exception)
            if ( m_response != null )
                m_response.Close();
            if ( m_responseStream != null )
                m_responseStream.Close();
        }

        /// <summary>
        /// Starts a fresh writer, replacing any earlier one, and echoes the request's id so the
        /// client can match the reply.
        /// </summary>
        public void BeginResponse()
        {
            m_responseStream = new MemoryStream();
            m_response       = new XmlTextWriter( m_responseStream, XmlSerializer.utf8NoPrefix );
            m_response.WriteStartElement( "object-response" );
            m_response.WriteAttributeString( "request-id", this.requestId );
        }

        public void BeginEventPreliminaryResponse()
        {
            m_responseStream = new MemoryStream();
            m_response       = new XmlTextWriter( m_responseStream, XmlSerializer.utf8NoPrefix );
            m_response.WriteStartElement( "event-preliminary-resp" );
            m_response.WriteAttributeString( "request-id", this.requestId );
        }

        public void EndAndSendResponse()
        {
            XPChannel chan = m_channel.Target as XPChannel;
            if ( chan == null )
                return;

            // Closes the root element opened by a Begin method; without a prior Begin call
            // m_response is null here.
            m_response.WriteEndElement();

            m_response.Flush();
            m_responseStream.WriteByte( 0 );
            chan.Send( m_responseStream.ToArray() );

            m_response.Close();
            m_responseStream.Close();
        }
    }
}
