namespace valdelin.clcs
{
    using System;

    /// <summary>
    /// <para>The base class for test configurations</para>
    /// </summary>
    public class Test : TreeNode
    {
        /// <summary>
        /// Schema text for Test. Property names and defaults here must stay in step with the k_
        /// constants and with the defaults given in init.
        /// </summary>
        public const String _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"Test\" baseType=\"TreeNode\">\n  <help>The base class for test configurations</help>\n  <Enum name=\"eMode\">\n    <help>Mode of operation</help>\n    <Choices>\n      <Choice symbol=\"kMonitor\" value=\"0\" />\n      <Choice symbol=\"kTest\" value=\"1\" />\n    </Choices>\n  </Enum>\n  <PropertyInt permission=\"rro\">\n    <name>mode</name>\n    <displayName>Mode</displayName>\n    <default>0</default>\n    <help>Testing mode</help>\n  </PropertyInt>\n  <PropertyNode nodeType=\"StatManager\">\n    <name>statManager</name>\n    <help>StatManager registers for statistics and reports the to StatViewer</help>\n  </PropertyNode>\n  <PropertyString permission=\"rro\">\n    <name>name</name>\n    <displayName>Name</displayName>\n    <default>Test1</default>\n    <minLength>1</minLength>\n    <maxLength>256</maxLength>\n    <help>The name of this test</help>\n  </PropertyString>\n  <PropertyString permission=\"rro\">\n    <name>userName</name>\n    <displayName>UserName</displayName>\n    <default>User</default>\n    <minLength>1</minLength>\n    <maxLength>256</maxLength>\n    <help>The user name used when creating this Test</help>\n  </PropertyString>\n  <PropertyString permission=\"rro\">\n    <name>resultsFolderPath</name>\n    <displayName>ResultsFolderPath</displayName>\n  </PropertyString>\n  <Method2 name=\"Ping\">\n    <help>Empty method used to test basic connectivity</help>\n  </Method2>\n  <Method2 name=\"Start\">\n    <help>Start a test run</help>\n  </Method2>\n  <Method2 name=\"Stop\">\n    <help>Stop a test run</help>\n  </Method2>\n  <Method2 name=\"Save\">\n    <help>Save this test configuration along with application data</help>\n    <Argument name=\"appXml\" type=\"string\">\n      <help>The application data to save with the test</help>\n    </Argument>\n  </Method2>\n  <Method2 name=\"SaveAs\">\n    <help>Save this test configuration under a different name</help>\n    <Argument name=\"name\" type=\"string\">\n      <help>The name to save this test under</help>\n    </Argument>\n    <Argument name=\"appXml\" type=\"string\">\n      <help>The application data to save with the test</help>\n    </Argument>\n    <Argument name=\"id\" type=\"int32\" direction=\"out\">\n      <help>The id the test was saved under</help>\n    </Argument>\n  </Method2>\n  <Method2 name=\"Close\">\n    <help>Close this test and release all resources associated with it</help>\n  </Method2>\n  <Method2 name=\"GetAppXml\">\n    <help>Get the application data associated with a particular test</help>\n    <Argument name=\"id\" type=\"int32\">\n      <help>The id of the test to retrieve the associated data for</help>\n    </Argument>\n    <Argument name=\"appXml\" type=\"string\" direction=\"out\">\n      <help>The associated data</help>\n    </Argument>\n  </Method2>\n  <Method2 name=\"GetReporterXmd\">\n    <help>Get the reporter xmd xml associated with a particular test result</help>\n    <Argument name=\"reporterXmd\" type=\"string\" direction=\"out\">\n      <help>associated xml string</help>\n    </Argument>\n  </Method2>\n  <Method2 name=\"SetReporterXmd\">\n    <help>Set the reporter xmd xml associated with a particular test result</help>\n    <Argument name=\"reporterXmd\" type=\"string\" direction=\"in\">\n      <help>associated xml string</help>\n    </Argument>\n  </Method2>\n</Node>\n";
        /// <summary>
        /// These keys must equal the property name elements in _Metaschema.
        /// </summary>
        public const string k_mode = "mode";
        public const string k_statManager = "statManager";
        public const string k_name = "name";
        public const string k_userName = "userName";
        public const string k_resultsFolderPath = "resultsFolderPath";
        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1;
        public static Test _Create(ITransactionContext i_context)
        {
            return (Test)i_context.CreateNewObject(typeof(Test));
        }

        /// <summary>
        /// Returns the existing proxy for this id if the context already has one, or creates one.
        /// </summary>
        public static Test _Create(ITransactionContext i_context, long i_objectId)
        {
            return (Test)i_context.CreateOrGetObject(typeof(Test), i_objectId);
        }
        /// <summary>
        /// Symbolic values for the mode property, which is stored as Int64, so callers compare
        /// against (Int64)eMode values: 0 is kMonitor, 1 is kTest.
        /// </summary>
        public enum eMode
        {
            kMonitor = 0,
            kTest = 1
        }
        internal PropertyInt m_mode = null;
        internal PropertySubNode m_statManager = null;
        internal PropertyString m_name = null;
        internal PropertyString m_userName = null;
        internal PropertyString m_resultsFolderPath = null;
        protected Test(ITransactionContext i_context, long i_objectId):base(i_context, i_objectId)
        {
            init();
        }
        
        private void init()
        {
            // The initial values 0, "Test1" and "User" repeat the default elements of the schema.
            // Change both together.
            m_mode = new PropertyInt(0, k_mode, this, false);
            // statManager is a sub-node of type StatManager. It has no setter below.
            m_statManager = new PropertySubNode(k_statManager, this, typeof(StatManager), false, false);
            m_name = new PropertyString("Test1", k_name, this, false);
            m_userName = new PropertyString("User", k_userName, this, false);
            // No default is given here, matching the schema, which gives resultsFolderPath none.
            m_resultsFolderPath = new PropertyString(k_resultsFolderPath, this, false);
        }


        // ---
        // Testing mode
        // ---
        public Int64 mode
        {
            // Every accessor calls _Prefetch before touching the backing property, so values are
            // brought in before they are read or written.
            get { _Prefetch();
                      return m_mode.Value; }
            set { _Prefetch();
                      m_mode.Value = value; }
        }

        // ---
        // StatManager registers for statistics and reports the to StatViewer
        // ---
        public StatManager statManager
        {
            // Read-only: the sub-node object is exposed, but it cannot be replaced through this
            // property.
            get {
                    _Prefetch();
                      return (StatManager)m_statManager.Value; }
                }

        // ---
        // The name of this test
        // ---
        public String name
        {
            get { _Prefetch();
                      return m_name.Value; }
            set { _Prefetch();
                      m_name.Value = value; }
        }

        // ---
        // The user name used when creating this Test
        // ---
        public String userName
        {
            get { _Prefetch();
                      return m_userName.Value; }
            set { _Prefetch();
                      m_userName.Value = value; }
        }

        public String resultsFolderPath
        {
            get { _Prefetch();
                      return m_resultsFolderPath.Value; }
            set { _Prefetch();
                      m_resultsFolderPath.Value = value; }
        }


        // ---
        // X-Protocol implementation of the Ping method of the Test object
        // @param i_callback - x-protocol method argument(s)
        // ---
        public void Ping(ArgumentsCallback i_callBack)
        {
            // Ping carries no arguments. It is used only to exercise the round trip.
            IXProtocolRequest r = _Context.CreateProtocolRequest(this);
            r.Callback = i_callBack;
            r.BeginRequest();
            r.AddMethod("Ping");
            r.EndRequest();
            _Context.QueueRequest(r, i_callBack != null, false);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Ping()
        {
            GenericCallback cb = new GenericCallback();
            Ping(cb.Callback);
            cb.WaitOne();
        }

        // @param i_callback - asynchronous x-protocol return values
        // ---
        public void Ping(out GenericCallback o_sync)
        {
            // Asynchronous start. Pair it with Ping(GenericCallback) using the same o_sync.
            o_sync = new GenericCallback();
            Ping(o_sync.Callback);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Ping(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }

        // ---
        // X-Protocol implementation of the Start method of the Test object
        // @param i_callback - x-protocol method argument(s)
        // ---
        public void Start(ArgumentsCallback i_callBack)
        {
            IXProtocolRequest r = _Context.CreateProtocolRequest(this);
            r.Callback = i_callBack;
            r.BeginRequest();
            r.AddMethod("Start");
            r.EndRequest();
            _Context.QueueRequest(r, i_callBack != null, false);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Start()
        {
            GenericCallback cb = new GenericCallback();
            Start(cb.Callback);
            cb.WaitOne();
        }

        // @param i_callback - asynchronous x-protocol return values
        // ---
        public void Start(out GenericCallback o_sync)
        {
            // Asynchronous start. Pair it with Start(GenericCallback) using the same o_sync.
            o_sync = new GenericCallback();
            Start(o_sync.Callback);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Start(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }

        // ---
        // X-Protocol implementation of the Stop method of the Test object
        // @param i_callback - x-protocol method argument(s)
        // ---
        public void Stop(ArgumentsCallback i_callBack)
        {
            IXProtocolRequest r = _Context.CreateProtocolRequest(this);
            r.Callback = i_callBack;
            r.BeginRequest();
            r.AddMethod("Stop");
            r.EndRequest();
            _Context.QueueRequest(r, i_callBack != null, false);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Stop()
        {
            GenericCallback cb = new GenericCallback();
            Stop(cb.Callback);
            cb.WaitOne();
        }

        // @param i_callback - asynchronous x-protocol return values
        // ---
        public void Stop(out GenericCallback o_sync)
        {
            // Asynchronous start. Pair it with Stop(GenericCallback) using the same o_sync.
            o_sync = new GenericCallback();
            Stop(o_sync.Callback);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Stop(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }

        // ---
        // X-Protocol implementation of the Save method of the Test object
        // @param i_callback - x-protocol method argument(s)
        // @param i_appXml - The application data to save with the test
        // ---
        public void Save(String i_appXml, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest r = _Context.CreateProtocolRequest(this);
            r.Callback = i_callBack;
            r.BeginRequest();
            r.AddMethod("Save");
            // Arguments must be added in the same order as the Argument elements of the schema
            // method.
            r.AddStringArg(i_appXml, eArgumentDirection.kIn);
            r.EndRequest();
            _Context.QueueRequest(r, i_callBack != null, false);
        }
        // @param i_callback - synchronous x-protocol return values
        // @param i_appXml - The application data to save with the test
        // ---
        public void Save(String i_appXml)
        {
            GenericCallback cb = new GenericCallback();
            Save(i_appXml, cb.Callback);
            cb.WaitOne();
        }

        // @param i_callback - asynchronous x-protocol return values
        // @param i_appXml - The application data to save with the test
        // ---
        public void Save(out GenericCallback o_sync, String i_appXml)
        {
            // The out handle comes first in the parameter list so this overload differs from
            // Save(String, ArgumentsCallback).
            o_sync = new GenericCallback();
            Save(i_appXml, o_sync.Callback);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Save(GenericCallback i_sync)
        {
            // Waits only; no request is queued here.
            i_sync.WaitOne();
        }

        // ---
        // X-Protocol implementation of the SaveAs method of the Test object
        // @param i_callback - x-protocol method argument(s)
        // @param i_name - The name to save this test under
        // @param i_appXml - The application data to save with the test
        // @param o_id - The id the test was saved under
        // ---
        public void SaveAs(String i_name, String i_appXml, int o_id, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest r = _Context.CreateProtocolRequest(this);
            r.Callback = i_callBack;
            r.BeginRequest();
            r.AddMethod("SaveAs");
            // The order name, appXml, id follows the schema. The id slot is marked kOut, so the
            // value passed in only fills the slot and the result comes back through the callback.
            r.AddStringArg(i_name, eArgumentDirection.kIn);
            r.AddStringArg(i_appXml, eArgumentDirection.kIn);
            r.AddInt32Arg(o_id, eArgumentDirection.kOut);
            r.EndRequest();
            _Context.QueueRequest(r, i_callBack != null, false);
        }
        // @param i_callback - synchronous x-protocol return values
        // @param i_name - The name to save this test under
        // @param i_appXml - The application data to save with the test
        // @param o_id - The id the test was saved under
        // ---
        public void SaveAs(String i_name, String i_appXml, ref int o_id)
        {
            GenericCallback cb = new GenericCallback();
            SaveAs(i_name, i_appXml, o_id, cb.Callback);
            cb.WaitOne();
            // Index 0 is the first value returned by the callback. The cast assumes it is a boxed
            // int and throws InvalidCastException if it is not.
            o_id = (int)cb[0];
        }

        // @param i_callback - asynchronous x-protocol return values
        // @param i_name - The name to save this test under
        // @param i_appXml - The application data to save with the test
        // @param o_id - The id the test was saved under
        // ---
        public void SaveAs(out GenericCallback o_sync, String i_name, String i_appXml, int o_id)
        {
            // Asynchronous start. Finish with SaveAs(GenericCallback, ref int) to collect the id.
            o_sync = new GenericCallback();
            SaveAs(i_name, i_appXml, o_id, o_sync.Callback);
        }
        // @param i_callback - synchronous x-protocol return values
        // @param o_id - The id the test was saved under
        // ---
        public void SaveAs(GenericCallback i_sync, ref int o_id)
        {
            i_sync.WaitOne();
            // Reads the saved id from the callback only after the wait completes.
            o_id = (int)i_sync[0];
        }

        // ---
        // X-Protocol implementation of the Close method of the Test object
        // @param i_callback - x-protocol method argument(s)
        // ---
        public void Close(ArgumentsCallback i_callBack)
        {
            // Close ends this test on the server side. The schema says it releases the resources
            // associated with it.
            IXProtocolRequest r = _Context.CreateProtocolRequest(this);
            r.Callback = i_callBack;
            r.BeginRequest();
            r.AddMethod("Close");
            r.EndRequest();
            _Context.QueueRequest(r, i_callBack != null, false);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Close()
        {
            GenericCallback cb = new GenericCallback();
            Close(cb.Callback);
            cb.WaitOne();
        }

        // @param i_callback - asynchronous x-protocol return values
        // ---
        public void Close(out GenericCallback o_sync)
        {
            // Asynchronous start. Pair it with Close(GenericCallback) using the same o_sync.
            o_sync = new GenericCallback();
            Close(o_sync.Callback);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Close(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }

        // ---
        // X-Protocol implementation of the GetAppXml method of the Test object
        // @param i_callback - x-protocol method argument(s)
        // @param i_id - The id of the test to retrieve the associated data for
        // @param o_appXml - The associated data
        // ---
        public void GetAppXml(int i_id, String o_appXml, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest r = _Context.CreateProtocolRequest(this);
            r.Callback = i_callBack;
            r.BeginRequest();
            r.AddMethod("GetAppXml");
            // The id goes in before the out string, in schema order. The id may name another saved
            // test, not only this one.
            r.AddInt32Arg(i_id, eArgumentDirection.kIn);
            // o_appXml only fills the out slot. The actual data is read from the callback
            // afterwards.
            r.AddStringArg(o_appXml, eArgumentDirection.kOut);
            r.EndRequest();
            _Context.QueueRequest(r, i_callBack != null, false);
        }
        // @param i_callback - synchronous x-protocol return values
        // @param i_id - The id of the test to retrieve the associated data for
        // @param o_appXml - The associated data
        // ---
        public void GetAppXml(int i_id, ref String o_appXml)
        {
            GenericCallback cb = new GenericCallback();
            GetAppXml(i_id, o_appXml, cb.Callback);
            cb.WaitOne();
            // Index 0 holds the single returned string. The cast to String returns null for a null
            // result rather than throwing.
            o_appXml = (String)cb[0];
        }

        // @param i_callback - asynchronous x-protocol return values
        // @param i_id - The id of the test to retrieve the associated data for
        // @param o_appXml - The associated data
        // ---
        public void GetAppXml(out GenericCallback o_sync, int i_id, String o_appXml)
        {
            // Asynchronous start. Finish with GetAppXml(GenericCallback, ref String) to read the
            // data.
            o_sync = new GenericCallback();
            GetAppXml(i_id, o_appXml, o_sync.Callback);
        }
        // @param i_callback - synchronous x-protocol return values
        // @param o_appXml - The associated data
        // ---
        public void GetAppXml(GenericCallback i_sync, ref String o_appXml)
        {
            i_sync.WaitOne();
            // Reads the result only after the wait completes.
            o_appXml = (String)i_sync[0];
        }

        // ---
        // X-Protocol implementation of the GetReporterXmd method of the Test object
        // @param i_callback - x-protocol method argument(s)
        // @param o_reporterXmd - associated xml string
        // ---
        public void GetReporterXmd(String o_reporterXmd, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest r = _Context.CreateProtocolRequest(this);
            r.Callback = i_callBack;
            r.BeginRequest();
            r.AddMethod("GetReporterXmd");
            // A single out argument. The value passed in does not become the result.
            r.AddStringArg(o_reporterXmd, eArgumentDirection.kOut);
            r.EndRequest();
            _Context.QueueRequest(r, i_callBack != null, false);
        }
        // @param i_callback - synchronous x-protocol return values
        // @param o_reporterXmd - associated xml string
        // ---
        public void GetReporterXmd(ref String o_reporterXmd)
        {
            GenericCallback cb = new GenericCallback();
            GetReporterXmd(o_reporterXmd, cb.Callback);
            cb.WaitOne();
            // Index 0 holds the returned xml string.
            o_reporterXmd = (String)cb[0];
        }

        // @param i_callback - asynchronous x-protocol return values
        // @param o_reporterXmd - associated xml string
        // ---
        public void GetReporterXmd(out GenericCallback o_sync, String o_reporterXmd)
        {
            // Asynchronous start. Finish with GetReporterXmd(GenericCallback, ref String).
            o_sync = new GenericCallback();
            GetReporterXmd(o_reporterXmd, o_sync.Callback);
        }
        // @param i_callback - synchronous x-protocol return values
        // @param o_reporterXmd - associated xml string
        // ---
        public void GetReporterXmd(GenericCallback i_sync, ref String o_reporterXmd)
        {
            i_sync.WaitOne();
            // Reads the result only after the wait completes.
            o_reporterXmd = (String)i_sync[0];
        }

        // ---
        // X-Protocol implementation of the SetReporterXmd method of the Test object
        // @param i_callback - x-protocol method argument(s)
        // @param i_reporterXmd - associated xml string
        // ---
        public void SetReporterXmd(String i_reporterXmd, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest r = _Context.CreateProtocolRequest(this);
            r.Callback = i_callBack;
            r.BeginRequest();
            r.AddMethod("SetReporterXmd");
            // The xml string is sent as the only input argument.
            r.AddStringArg(i_reporterXmd, eArgumentDirection.kIn);
            r.EndRequest();
            _Context.QueueRequest(r, i_callBack != null, false);
        }
        // @param i_callback - synchronous x-protocol return values
        // @param i_reporterXmd - associated xml string
        // ---
        public void SetReporterXmd(String i_reporterXmd)
        {
            GenericCallback cb = new GenericCallback();
            SetReporterXmd(i_reporterXmd, cb.Callback);
            cb.WaitOne();
        }

        // @param i_callback - asynchronous x-protocol return values
        // @param i_reporterXmd - associated xml string
        // ---
        public void SetReporterXmd(out GenericCallback o_sync, String i_reporterXmd)
        {
            // Asynchronous start. Pair it with SetReporterXmd(GenericCallback) using the same
            // o_sync.
            o_sync = new GenericCallback();
            SetReporterXmd(i_reporterXmd, o_sync.Callback);
        }
        // @param i_callback - synchronous x-protocol return values
        // @param i_reporterXmd - associated xml string
        // ---
        public void SetReporterXmd(GenericCallback i_sync)
        {
            // Waits only; no request is queued here.
            i_sync.WaitOne();
        }

        public override String _Schema
        {
            get { return _Metaschema; }
        }
    }
}
