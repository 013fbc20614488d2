/*
 * Builds one XML request message for a call on a host object or an event registration, and later
 * routes the host's reply to a caller-supplied callback. A request moves through states.
 * BeginRequest opens an in-memory XML writer and the root element, AddMethod or AddEvent names the
 * call, and AddArg and its typed wrappers append arguments while remembering each one's type and
 * direction. EndRequest closes the XML and stores the bytes that GetMessage returns.
 * ProcessResponse later matches the remembered arguments, in order, against retval elements, and
 * TypeTranslator supplies the translator for both writing and reading.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections;
using System.Xml.Schema;

namespace valdelin.clcs
{
    /*----------------------------------------------------------------------------
    Class Name: XProtocolRequest
    ----------------------------------------------------------------------------*/
    internal class XProtocolRequest : IXProtocolRequest
    {
        /// <summary>
        /// Encoding handed to the XML writer; the false argument stops it from emitting a UTF-8
        /// byte order mark, so the message starts directly with the XML.
        /// </summary>
        public static readonly UTF8Encoding utf8NoPrefix = new UTF8Encoding(false);

        //Interface methods

        /*----------------------------------------------------------------------------
         Function Name: [Get/Set]Callback
         Return:     ArgumentsCallback
         Input:      none
         Purpose:    Callback routine the caller provides for async requests.
        ----------------------------------------------------------------------------*/
        public ArgumentsCallback Callback
        {
            // Starts as DefaultCallback from the constructor; setting it to null makes
            // ProcessResponse and ProcessException do nothing.
            get { return m_callBack; }
            set { m_callBack = value; }
        }

        /*----------------------------------------------------------------------------
         Function Name: BeginRequest
         Return:     none
         Input:      i_command = request command type
         Purpose:    Begin building a request for a given action.
        ----------------------------------------------------------------------------*/
        public void BeginRequest(string i_command)
        {
            // Each call starts a fresh stream and writer and clears the recorded arguments, so one
            // request object can be rebuilt; m_object must be set because its type name and id are
            // read here.
            m_requestStream = new MemoryStream();
            m_xmlWriter = new XmlTextWriter(m_requestStream, XProtocolRequest.utf8NoPrefix);

            m_xmlWriter.WriteStartElement(i_command);
            m_xmlWriter.WriteAttributeString("request-id", XmlConvert.ToString(m_requestId));
            m_xmlWriter.WriteAttributeString("type", m_object._TypeName);
            // The address is the object id prefixed with ts/, for example an object id of 42 gives
            // address ts/42.
            m_xmlWriter.WriteAttributeString("address", "ts/" + XmlConvert.ToString(m_object._ObjectId));

            // kStarted is the only state in which AddMethod or AddEvent is accepted.
            m_state = eState.kStarted;
            m_arguments.Clear();
        }

        public void BeginRequest()
        {
            // object-request is the root element for ordinary method calls; the two methods below
            // use event-request and event-cancellation instead.
            this.BeginRequest("object-request");
        }

        public void BeginEventRegistrationRequest()
        {
            this.BeginRequest("event-request");
        }

        public void BeginEventDeregistrationRequest()
        {
            this.BeginRequest("event-cancellation");
        }

        /*----------------------------------------------------------------------------
         Function Name: EndRequest
         Return:     none
         Input:      none
         Purpose:    Conclude message request.  Add final message tags.
        ----------------------------------------------------------------------------*/
        public void EndRequest()
        {
            // A null writer means no request is open, either because BeginRequest never ran or
            // EndRequest already did, so a second call leaves the stored message unchanged.
            if(m_xmlWriter != null)
            {
                // Closes the root element opened by BeginRequest; the method and argument elements
                // are already closed by now.
                m_xmlWriter.WriteEndElement();

                // The writer must be flushed before the stream is written directly, or buffered
                // XML could land after the terminator byte.
                m_xmlWriter.Flush();

                //add zero-byte string terminator
                m_requestStream.WriteByte(0);

                // Snapshot taken before the stream is closed; this array is what GetMessage
                // returns until the next EndRequest.
                m_requestData = m_requestStream.ToArray();

                //cleanup
                m_xmlWriter.Close();
                m_requestStream.Close();

                m_xmlWriter = null;
                m_requestStream = null;
                // kEnded makes further AddMethod, AddEvent and AddArg calls throw until
                // BeginRequest runs again.
                m_state = eState.kEnded;
            }
        }

        /*----------------------------------------------------------------------------
         Function Name: AddMethod
         Return:     none
         Input:      i_name = method name
         Purpose:    Specify method name for request.
        ----------------------------------------------------------------------------*/
        public void AddMethod(string i_name)
        {
            // Only one method or event name may follow BeginRequest, because the state moves on to
            // kMethod once it is written.
            if(m_state != eState.kStarted)
            {
                throw new InvalidOperationException("XProtocolRequest.AddMethod invalid state");
            }

            m_xmlWriter.WriteStartElement("method");
            m_xmlWriter.WriteString(i_name);
            m_xmlWriter.WriteEndElement();

            // kMethod is the state AddArg and AddEventArg require, so arguments can only follow a
            // method or event name.
            m_state = eState.kMethod;
        }

        /*----------------------------------------------------------------------------
         Function Name: AddEvent
         Return:     none
         Input:      i_name = event name
         Purpose:    Specify event name for request.
        ----------------------------------------------------------------------------*/
        public void AddEvent(string i_name)
        {
            if(m_state != eState.kStarted)
            {
                throw new InvalidOperationException("XProtocolRequest.AddEvent invalid state");
            }

            m_xmlWriter.WriteStartElement("event");
            m_xmlWriter.WriteString(i_name);
            m_xmlWriter.WriteEndElement();

            // Event requests share the kMethod state so that AddEventArg can follow.
            m_state = eState.kMethod;
        }

        /// <summary>
        /// Each typed wrapper only supplies the static type that TypeTranslator uses to pick a
        /// translator and type name.
        /// </summary>
        public void AddInt8Arg(sbyte i_value, eArgumentDirection i_direction)
        {
            this.AddArg(i_value, typeof(sbyte), i_direction);
        }

        public void AddInt16Arg(Int16 i_value, eArgumentDirection i_direction)
        {
            this.AddArg(i_value, typeof(Int16), i_direction);
        }

        public void AddInt32Arg(Int32 i_value, eArgumentDirection i_direction)
        {
            this.AddArg(i_value, typeof(Int32), i_direction);
        }

        public void AddInt64Arg(Int64 i_value, eArgumentDirection i_direction)
        {
            this.AddArg(i_value, typeof(Int64), i_direction);
        }

        public void AddBoolArg(bool i_value, eArgumentDirection i_direction)
        {
            this.AddArg(i_value, typeof(bool), i_direction);
        }

        public void AddDoubleArg(double i_value, eArgumentDirection i_direction)
        {
            this.AddArg(i_value, typeof(double), i_direction);
        }

        public void AddStringArg(string i_value, eArgumentDirection i_direction)
        {
            this.AddArg(i_value, typeof(string), i_direction);
        }

        public void AddOctetsArg(byte[] i_value, eArgumentDirection i_direction)
        {
            this.AddArg(i_value, typeof(Byte[]), i_direction);
        }

        public void AddEnumArg(Enum i_value, eArgumentDirection i_direction)
        {
            // Uses the runtime enum type, so the translator and type name come from the concrete
            // enum rather than System.Enum; a null value throws here before AddArg runs.
            this.AddArg(i_value, i_value.GetType(), i_direction);
        } 

        public void AddRemoteFileArg(RemoteFile i_file, eArgumentDirection i_direction)
        {
            this.AddArg(i_file, typeof(RemoteFile), i_direction);
        }

        /*----------------------------------------------------------------------------
         Function Name: GetMessage
         Return:     byte[] -- message
         Input:      none
         Purpose:    Returns message content.
        ----------------------------------------------------------------------------*/
        public byte[] GetMessage()
        {
            // Returns the stored array itself, which is empty until the first EndRequest.
            return m_requestData;
        }

        public long RequestId
        {
            get { return m_requestId; }
            // The setter is not part of IXProtocolRequest; the id is written into the request-id
            // attribute by BeginRequest, so a change only shows up in the next BeginRequest.
            set { m_requestId = value; }
        }

        /*----------------------------------------------------------------------------
        // Function Name: ProcessException( )
        // Parameters: 1 In : i_exception
        // Return value: void
        // Description: Passes the exception to the callback (if non-null).
        //      
        ----------------------------------------------------------------------------*/
        public void ProcessException(ClientException i_exception)
        {
            if(m_callBack != null)
            {
                // A null argument array tells the callback the request failed.
                m_callBack(null, i_exception);
            }
        }

        /*----------------------------------------------------------------------------
        // Function Name: ProcessResponse( )
        // Parameters: 1 In : i_response
        // Return value: void
        // Description: Reads the output argument values from the response and
        //      passes them to the callback (if non-null).
        //      
        ----------------------------------------------------------------------------*/
        public void ProcessResponse(XmlElement i_response)
        {
            // With no callback the response is not read at all.
            if(m_callBack != null)
            {
                ArrayList arrList = new ArrayList();

                // A null response still invokes the callback, with an empty array.
                if(i_response != null)
                {
                    // Moves to the first retval element when handed some other element.
                    if(i_response.Name != "retval")
                    {
                        i_response = Utilities.GetNextElement(i_response, "retval");
                    }

                    // Arguments are walked in the order they were added, so the n-th out or inout
                    // argument takes the n-th retval; for arguments (in int, out string, inout
                    // bool) the callback receives two values, the string then the bool.
                    for(int i=0; i<m_arguments.Count; i++)
                    {
                        ArgDescriptor arg = (ArgDescriptor) m_arguments[i];

                        // In arguments take no retval, and once no further retval is found the
                        // remaining out arguments are skipped, so the array can be shorter than
                        // the number of out arguments.
                        if(arg.m_Direction != eArgumentDirection.kIn && i_response != null)
                        {
                            Translator t = TypeTranslator.GetTranslator(arg.m_SysType);
                            if(t == null)
                            {
                                // An unknown type throws out of ProcessResponse and the callback
                                // is not called.
                                throw new Exception("Unkown translator for type: " + arg.m_SysType.Name);
                            }

                            // The value sent with the request is passed to the translator as the
                            // old value.
                            arg.m_Value = t.Read(m_context, i_response, arg.m_SysType, arg.m_Value);
                            i_response = Utilities.GetNextElement(i_response, "retval");

                            arrList.Add(arg.m_Value);
                        }
                    }
                }

                m_callBack(arrList.ToArray(), null);
            }
        }

        #region Private members
        /*----------------------------------------------------------------------------
         Function Name: ArgDescriptor - Summary
         Purpose:   structure for types and values
        ----------------------------------------------------------------------------*/
        private struct ArgDescriptor
        {
            /// <summary>
            /// Records one argument's type, direction and sent value; entries are stored boxed in
            /// m_arguments.
            /// </summary>
            public Type m_SysType;
            public eArgumentDirection m_Direction;
            public object m_Value;

            //ctor
            public ArgDescriptor(Type i_sysType, eArgumentDirection i_direction, object i_value)
            {
                m_SysType = i_sysType;
                m_Direction = i_direction;
                m_Value = i_value;
            }
        }

        /*----------------------------------------------------------------------------
         Function Name: AddArg
         Return:     none
         Input:      3 = val, type, dir
         Purpose:    Append an argument to message.
        ----------------------------------------------------------------------------*/
        public void AddArg(Object i_value, Type i_sysType, eArgumentDirection i_direction)
        {
            // Arguments are only accepted after AddMethod or AddEvent.
            if(m_state != eState.kMethod)
            {
                throw new InvalidOperationException("XProtocolRequest.AddArg invalid state");
            }

            // Derives the attribute text from the enum name by dropping the leading k and lowering
            // the rest: kInOut gives inout, kOut gives out.
            String directionString = i_direction.ToString().Substring(1).ToLower();

            // The translator is looked up before anything is written, so an unknown type throws
            // without leaving a half-written argument element.
            Translator t = TypeTranslator.GetTranslator(i_sysType);

            if(t == null)
            {
                throw new Exception("Unkown translator for type: " + i_sysType.Name);
            }

            m_xmlWriter.WriteStartElement("argument");

            m_xmlWriter.WriteAttributeString("direction", directionString);
            m_xmlWriter.WriteAttributeString("type", TypeTranslator.GetTypeName(i_sysType));

            // Out arguments carry only their direction and type attributes; no value is sent.
            if(i_direction != eArgumentDirection.kOut)
            {
                t.Write(m_context, m_xmlWriter, i_value);
            }

            m_xmlWriter.WriteEndElement();

            // This descriptor is what lets ProcessResponse match retval elements to arguments
            // later.
            m_arguments.Add(new ArgDescriptor(i_sysType, i_direction, i_value));
        }

        /*----------------------------------------------------------------------------
         Function Name: AddEventArg
         Return:     none
         Input:      1 = type
         Purpose:    Append an argument to registering event message.
        ----------------------------------------------------------------------------*/
        public void AddEventArg(Type i_sysType)
        {
            if(m_state != eState.kMethod)
            {
                throw new InvalidOperationException("XProtocolRequest.AddArg invalid state");
            }
    
            // Writes nothing to the XML; it only reserves a kOut slot so that ProcessResponse
            // reads one retval of this type for the event.
            m_arguments.Add(new ArgDescriptor(i_sysType, eArgumentDirection.kOut, null));
        }

        /// <summary>
        /// Installed by the constructor; prints the exception if there is one, otherwise each
        /// non-null returned value, to the console.
        /// </summary>
        private void DefaultCallback(Object[] i_argv, ClientException i_ex)
        {
            if(i_ex != null)
            {
                Console.WriteLine(i_ex.ToString());
                return;
            }

            foreach(Object obj in i_argv)
            {
                if(obj != null)
                {
                    Console.WriteLine(obj.ToString());
                }
            }
        }
        #endregion
        #region Private members

        #region Data Members
        private enum eState
        {
            kStarted,
            kMethod,
            kEnded,
        };

        /// <summary>
        /// Concrete context handed to every translator Read and Write call.
        /// </summary>
        private TransactionContext  m_context = null;
        private ClientObjectBase    m_object = null;
        private long                m_requestId = 0;
        private MemoryStream        m_requestStream = null;
        /// <summary>
        /// Starts empty so GetMessage does not return null before the first EndRequest.
        /// </summary>
        private byte[]              m_requestData = new byte[]{};
        private XmlTextWriter       m_xmlWriter = null;
        /// <summary>
        /// ArgDescriptor entries in the order they were added; cleared by each BeginRequest.
        /// </summary>
        private ArrayList           m_arguments = new ArrayList();
        /// <summary>
        /// Starts as kEnded so every Add call throws until BeginRequest runs.
        /// </summary>
        private eState              m_state = eState.kEnded;
        private ArgumentsCallback   m_callBack = null;
        #endregion

        //ctor
        internal XProtocolRequest(TransactionContext i_context, ClientObjectBase i_obj, long i_requestId)
        {
            m_context = i_context;
            m_object = i_obj;
            m_requestId = i_requestId;
            // Each request starts with the console-printing default callback, so replies are
            // reported even if the caller sets none.
            m_callBack = new ArgumentsCallback(DefaultCallback);
        }
        #endregion
    }
}
