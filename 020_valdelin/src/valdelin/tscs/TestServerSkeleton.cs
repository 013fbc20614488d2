/*
 * Defines the remote interface of the TestServer object: an XML meta-schema declares one event and
 * six methods, and a static constructor adds one XRemoteMethod per method to a copy of the
 * XProtocolObjectSkeleton method table. Each method is keyed by a fingerprint made of its name and
 * its argument directions and types. A request found by fingerprint runs a static Xml_ handler.
 * The handler locks the object, reads the inputs by position, releases the arguments, calls the
 * abstract _impl method a subclass supplies, and sends the out value back in a response. Incoming
 * InvalidateObjectEvent messages are routed by EventMatcher, and outgoing ones are sent through
 * the nested event class.
 */
namespace valdelin.tscs {
    using System;
    using System.Collections;
    using valdelin;
    using valdelin.ct;
    using valdelin.scs;

    public abstract class TestServerSkeleton : valdelin.ct.XProtocolObject
    {

        #region Events

        /// <summary>
        /// The outgoing side of InvalidateObjectEvent. Invoke boxes the object id into an array
        /// ordered like the schema's single argument, then passes it to XPChannel.EmitEvent
        /// together with this event instance.
        /// </summary>
        public class InvalidateObjectEventEvent : valdelin.ct.XProtocolEvent {

            public void Invoke(System.Int64 i_objectId) {
                object[] args = new object[1];
                args[0] = i_objectId;
                valdelin.ct.XPChannel.EmitEvent(this, args);
            }
        }

        /// <summary>
        /// There is one event instance per server object. EventMatcher hands incoming
        /// InvalidateObjectEvent messages to this same instance.
        /// </summary>
        public valdelin.tscs.TestServerSkeleton.InvalidateObjectEventEvent InvalidateObjectEvent = new valdelin.tscs.TestServerSkeleton.InvalidateObjectEventEvent();

        #endregion

        /// <summary>
        /// The two OpenSession methods share a name and differ only in their argument lists. Their
        /// fingerprints, not their names, tell them apart. Arguments without a direction are
        /// inputs, which is why their fingerprints use "in_".
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""TestServer"" baseType=""XProtocolObject"">
                <help>This singleton represents the TestServer process. It is used to 
                    manage sessions and help in regression testing.
                </help>
                <Event name=""InvalidateObjectEvent"">
                    <Argument name=""objectId"" type=""int64"" />
                    <help>Event indicates what object was changed on the server side</help>
            	</Event>        
                
            
                <Method2 name=""GetClassMetaSchema"">
                    <help>
                    Return the metaschema definition for the requested object class.
                    </help>
            
                    <Argument name=""type"" direction=""in"" type=""string"">
                        <help>
                        The object class type to return the metaschema definition for.
                        </help>
                    </Argument>
            
                    <Argument name=""metaschema"" direction=""out"" type=""string"">
                        <help>The requested metaschema (xml) definition</help>
                    </Argument>
            
                </Method2>
                
                 <Method2 name=""GetVersion"">
                    <help>Returns the version of Valdelin</help>
                    <Argument name=""version"" direction=""out"" type=""string"">
                        <help>Valdelin version</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""Ping"">
                    <help>An empty method used for basic communications testing</help>
                </Method2>
            
                <Method2 name=""OpenSession"" type=""sync"">
                    <help>
                        Create a session. Sessions contain, configure and run a test. Sessions
                        can be viewed by more than one client, but edited only by one client.
                    </help>
                    <Argument name=""userName"" type=""string"">
                        <help>The user name</help>
                    </Argument>
                    <Argument name=""sessionName"" type=""string"">
                        <help>The name of the session to remind the user what the session is for.</help>
                    </Argument>
            
                    <Argument name=""inactivityTimeout"" type=""int32"">
                        <help>Zero for no timeout, otherwise a value in ms. [Not implemented]</help>
                    </Argument>
                    <Argument name=""session"" direction=""out"" type=""Session"">
                        <help>A reference to the created session.</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""OpenSession""  type=""sync"">
                    <help>
                        Create a session. Sessions contain, configure and run a test. Sessions
                        can be viewed by more than one client, but edited only by one client.
                    </help>
                    <Argument name=""appName"" type=""string"">
                        <help>The name of the application. This argument is used to keep 
                              save files of different applications in different places.
                        </help>
                    </Argument>
                    <Argument name=""userName"" type=""string"">
                        <help>The user name</help>
                    </Argument>
                    <Argument name=""sessionName"" type=""string"">
                        <help>The name of the session to remind the user what the session is for.</help>
                    </Argument>
            
                    <Argument name=""inactivityTimeout"" type=""int32"">
                        <help>Zero for no timeout, otherwise a value in ms. [Not implemented]</help>
                    </Argument>
                    <Argument name=""session"" direction=""out"" type=""Session"">
                        <help>A reference to the created session.</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""Shutdown"">
                    <help>Shuts down the TestServer process</help>
                </Method2>
            </Node>
        ";

        /// <summary>
        /// Parses the schema above with the XProtocolObjectSkeleton schema as its parent.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
        protected static readonly System.Collections.Hashtable ms_Methods = null;
        /// <summary>
        /// Clones the parent table, so the additions here do not change XProtocolObjectSkeleton's
        /// own table. Hashtable.Add throws if a key is already present, so each fingerprint must be
        /// new to the parent's table, or type initialization fails.
        /// </summary>
        static TestServerSkeleton() {
            ms_Methods = (System.Collections.Hashtable) valdelin.ct.XProtocolObjectSkeleton.ms_Methods.Clone();
            // A fingerprint is the method name followed by one direction_type part per argument in
            // schema order. For example, GetClassMetaSchema has an in string and an out string,
            // giving "GetClassMetaSchema/in_string/out_string". Methods with no arguments, such as
            // Ping, use the bare name.
            ms_Methods.Add("GetClassMetaSchema/in_string/out_string", 
                new XRemoteMethod("GetClassMetaSchema/in_string/out_string", 
                    XRemoteMethod.eMethodType.kDefault, 
                    new XRemoteMethod.XRemoteMethodHandler(Xml_GetClassMetaSchema_1)));
            ms_Methods.Add("GetVersion/out_string", 
                new XRemoteMethod("GetVersion/out_string", 
                    XRemoteMethod.eMethodType.kDefault, 
                    new XRemoteMethod.XRemoteMethodHandler(Xml_GetVersion_2)));
            ms_Methods.Add("Ping", 
                new XRemoteMethod("Ping", 
                    XRemoteMethod.eMethodType.kDefault, 
                    new XRemoteMethod.XRemoteMethodHandler(Xml_Ping_3)));
            // This OpenSession has three inputs: userName, sessionName and inactivityTimeout. It
            // is registered as kSync to match type="sync" in the schema, while the other methods
            // use kDefault.
            ms_Methods.Add("OpenSession/in_string/in_string/in_int32/out_Session", 
                new XRemoteMethod("OpenSession/in_string/in_string/in_int32/out_Session", 
                    XRemoteMethod.eMethodType.kSync, 
                    new XRemoteMethod.XRemoteMethodHandler(Xml_OpenSession_4)));
            // The four-input OpenSession adds appName in front, which gives it a distinct
            // fingerprint with one more in_string.
            ms_Methods.Add("OpenSession/in_string/in_string/in_string/in_int32/out_Session", 
                new XRemoteMethod("OpenSession/in_string/in_string/in_string/in_int32/out_Session", 
                    XRemoteMethod.eMethodType.kSync, 
                    new XRemoteMethod.XRemoteMethodHandler(Xml_OpenSession_5)));
            ms_Methods.Add("Shutdown", 
                new XRemoteMethod("Shutdown", 
                    XRemoteMethod.eMethodType.kDefault, 
                    new XRemoteMethod.XRemoteMethodHandler(Xml_Shutdown_6)));
        }

        public TestServerSkeleton() {
            System.Collections.SortedList processedMap = 
                    (ms_metaSchema.GetPropertyMap());
        }

        /// <summary>
        /// Return the metaschema definition for the requested object class.
        /// </summary>
        /// <param name="i_type">
        /// The object class type to return the metaschema definition for.
        /// </param>
        /// <param name="o_metaschema">
        /// The requested metaschema (xml) definition
        /// </param>
        /// 
        protected abstract void GetClassMetaSchema_impl(System.String i_type,
                out System.String o_metaschema);
        /// <summary>
        /// Returns the version of Valdelin
        /// </summary>
        /// <param name="o_version">
        /// Valdelin version
        /// </param>
        /// 
        protected abstract void GetVersion_impl(out System.String o_version);
        /// <summary>
        /// An empty method used for basic communications testing
        /// </summary>
        protected abstract void Ping_impl();
        /// <summary>
        /// Create a session. Sessions contain, configure and run a test. Sessions
        /// can be viewed by more than one client, but edited only by one client.
        /// </summary>
        /// <param name="i_userName">
        /// The user name
        /// </param>
        /// <param name="i_sessionName">
        /// The name of the session to remind the user what the session is for.
        /// </param>
        /// <param name="i_inactivityTimeout">
        /// Zero for no timeout, otherwise a value in ms. [Not implemented]
        /// </param>
        /// <param name="o_session">
        /// A reference to the created session.
        /// </param>
        /// 
        protected abstract void OpenSession_impl(System.String i_userName,
                System.String i_sessionName,
                System.Int32 i_inactivityTimeout,
                out valdelin.tscs.Session o_session);
        /// <summary>
        /// Create a session. Sessions contain, configure and run a test. Sessions
        /// can be viewed by more than one client, but edited only by one client.
        /// </summary>
        /// <param name="i_appName">
        /// The name of the application. This argument is used to keep 
        ///       save files of different applications in different places.
        /// </param>
        /// <param name="i_userName">
        /// The user name
        /// </param>
        /// <param name="i_sessionName">
        /// The name of the session to remind the user what the session is for.
        /// </param>
        /// <param name="i_inactivityTimeout">
        /// Zero for no timeout, otherwise a value in ms. [Not implemented]
        /// </param>
        /// <param name="o_session">
        /// A reference to the created session.
        /// </param>
        /// 
        protected abstract void OpenSession_impl(System.String i_appName,
                System.String i_userName,
                System.String i_sessionName,
                System.Int32 i_inactivityTimeout,
                out valdelin.tscs.Session o_session);
        /// <summary>
        /// Shuts down the TestServer process
        /// </summary>
        protected abstract void Shutdown_impl();

        /// <summary>
        /// Only the base needs disposing, and only while m_disposed is false.
        /// </summary>
        public override void Dispose() {
            if (!m_disposed) {
                base.Dispose();
            }
        }

        public override SchemaNode schema {
            get {
                return ms_metaSchema;
            }
        }

        /// <summary>
        /// Returns null for a fingerprint that is not in the table, as the Hashtable indexer does.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
            return (valdelin.ct.XRemoteMethod) ms_Methods[i_fingerprint];
        }

        public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            return (valdelin.ct.XRemoteMethod) ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Every Xml_ handler keeps this order: take the lock, read the arguments, ReleaseArgs,
        /// call _impl, then BeginResponse, AddRetval for each out value, and EndAndSendResponse.
        /// The using block frees the lock on every exit, including an exception from _impl, and the
        /// lock is held until the response has been sent.
        /// </summary>
        private static void Xml_GetClassMetaSchema_1(ServerObjectBase i_object,
                XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                System.String a1;
                // Index 0 is the first input argument, and the requested type matches the schema's
                // "in_string".
                a1 = (System.String) i_context.GetArg(typeof(System.String), 0);
                i_context.ReleaseArgs();
                System.String r_metaschema;
                ((TestServerSkeleton) i_object).GetClassMetaSchema_impl(a1, out r_metaschema);
                i_context.BeginResponse();
                i_context.AddRetval(r_metaschema);
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// There are no inputs, but ReleaseArgs is still called before _impl, as in every handler.
        /// </summary>
        private static void Xml_GetVersion_2(ServerObjectBase i_object,
                XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                i_context.ReleaseArgs();
                System.String r_version;
                ((TestServerSkeleton) i_object).GetVersion_impl(out r_version);
                i_context.BeginResponse();
                i_context.AddRetval(r_version);
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// Sends an empty response with no return value, which is enough to show the round trip
        /// worked.
        /// </summary>
        private static void Xml_Ping_3(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                i_context.ReleaseArgs();
                ((TestServerSkeleton) i_object).Ping_impl();
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// The argument indexes 0, 1 and 2 follow the fingerprint order: userName, sessionName,
        /// inactivityTimeout.
        /// </summary>
        private static void Xml_OpenSession_4(ServerObjectBase i_object,
                XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                System.String a1;
                a1 = (System.String) i_context.GetArg(typeof(System.String), 0);
                System.String a2;
                a2 = (System.String) i_context.GetArg(typeof(System.String), 1);
                System.Int32 a3;
                // The cast unboxes, so GetArg must return a boxed Int32 here. A boxed value of any
                // other numeric type throws InvalidCastException.
                a3 = (System.Int32) i_context.GetArg(typeof(System.Int32), 2);
                i_context.ReleaseArgs();
                valdelin.tscs.Session r_session;
                ((TestServerSkeleton) i_object).OpenSession_impl(a1, a2, a3, out r_session);
                i_context.BeginResponse();
                i_context.AddRetval(r_session);
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// Because appName takes index 0, userName, sessionName and inactivityTimeout move to
        /// indexes 1, 2 and 3.
        /// </summary>
        private static void Xml_OpenSession_5(ServerObjectBase i_object,
                XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                System.String a1;
                a1 = (System.String) i_context.GetArg(typeof(System.String), 0);
                System.String a2;
                a2 = (System.String) i_context.GetArg(typeof(System.String), 1);
                System.String a3;
                a3 = (System.String) i_context.GetArg(typeof(System.String), 2);
                System.Int32 a4;
                a4 = (System.Int32) i_context.GetArg(typeof(System.Int32), 3);
                i_context.ReleaseArgs();
                valdelin.tscs.Session r_session;
                ((TestServerSkeleton) i_object).OpenSession_impl(a1, a2, a3, a4, out r_session);
                i_context.BeginResponse();
                i_context.AddRetval(r_session);
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// The response is built only after Shutdown_impl returns. If it throws, the using block
        /// releases the lock and no response is sent from here.
        /// </summary>
        private static void Xml_Shutdown_6(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                i_context.ReleaseArgs();
                ((TestServerSkeleton) i_object).Shutdown_impl();
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// Events are matched on the bare event name, unlike methods. A match is handled here and
        /// returns true, and anything else falls through to the base.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context) {
            if (i_context.fingerprint == "InvalidateObjectEvent") {
                InvalidateObjectEvent.ProcessMessage(i_context);
                return true;
            }
            return base.EventMatcher(i_context);
        }

        /// <summary>
        /// Builds a new ClassInfo on each read, naming XProtocolObjectSkeleton's info as parent,
        /// the concrete TestServer type, and version 1.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo {
            get {
                System.Collections.ArrayList udts = new System.Collections.ArrayList();
                udts.Add(new PackageManager.UserDefinedTypeVersion("TestServer", 1, false));
                return new PackageManager.ClassInfo(
                    valdelin.ct.XProtocolObjectSkeleton._classInfo,
                    typeof(valdelin.tscs.TestServer),
                    "TestServer",
                    1,
                    false,
                    udts,
                    "");
            }
        }
    }
}
