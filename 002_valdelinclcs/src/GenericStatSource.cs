namespace valdelin.clcs
{
    using System;

    /// <summary>
    /// <para>Base interface for all additional Stat Sources used by GenericTestModel</para>
    /// </summary>
    public class GenericStatSource : DataDrivenFormBase
    {
        /// <summary>
        /// Schema text for this node type. The method names passed to AddMethod below must match
        /// the Method2 names here.
        /// </summary>
        public const String _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"GenericStatSource\" baseType=\"DataDrivenFormBase\">\n  <help>Base interface for all additional Stat Sources used by GenericTestModel</help>\n  <Method2 name=\"Configure\">\n    <help>\n    </help>\n  </Method2>\n  <Method2 name=\"Start\">\n    <help>\n    </help>\n  </Method2>\n  <Method2 name=\"Stop\">\n    <help>\n    </help>\n  </Method2>\n  <Method2 name=\"Deconfigure\">\n    <help>\n    </help>\n  </Method2>\n</Node>\n";
        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1;
        /// <summary>
        /// Creates a new client object of this type in the given transaction context.
        /// </summary>
        public static GenericStatSource _Create(ITransactionContext i_context)
        {
            return (GenericStatSource)i_context.CreateNewObject(typeof(GenericStatSource));
        }

        /// <summary>
        /// Returns the object with this id from the context, creating the client proxy if the
        /// context does not already hold one.
        /// </summary>
        public static GenericStatSource _Create(ITransactionContext i_context, long i_objectId)
        {
            return (GenericStatSource)i_context.CreateOrGetObject(typeof(GenericStatSource), i_objectId);
        }

		/// <summary>
		/// Protected so that instances come from _Create through the context, not from direct
		/// construction.
		/// </summary>
		protected GenericStatSource(ITransactionContext i_context, long i_objectId):base(i_context, i_objectId)
        {
            init();
        }
        
        private void init()
        {
        }


        // ---
        // X-Protocol implementation of the Configure method of the GenericStatSource object
        // @param i_callback - x-protocol method argument(s)
        // ---
        public void Configure(ArgumentsCallback i_callBack)
        {
            // Each remote call follows the same order: create the request, attach the callback,
            // open the request, name the method, close the request, then queue it. The callback is
            // set before BeginRequest so it is already in place when the request is built.
            IXProtocolRequest r = _Context.CreateProtocolRequest(this);
            r.Callback = i_callBack;
            r.BeginRequest();
            // The string must equal the Method2 name in _Metaschema, otherwise the call does not
            // match the schema.
            r.AddMethod("Configure");
            r.EndRequest();
            // The second flag is true only when a callback was supplied, so a null callback queues
            // the request without one.
            _Context.QueueRequest(r, i_callBack != null, false);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Configure()
        {
            // Synchronous form. It creates its own GenericCallback and blocks until that callback
            // is signalled.
            GenericCallback cb = new GenericCallback();
            Configure(cb.Callback);
            cb.WaitOne();
        }

        // @param i_callback - asynchronous x-protocol return values
        // ---
        public void Configure(out GenericCallback o_sync)
        {
            // Starts the call and returns at once. The caller must later pass o_sync to
            // Configure(GenericCallback) to wait for completion.
            o_sync = new GenericCallback();
            Configure(o_sync.Callback);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Configure(GenericCallback i_sync)
        {
            // Sends nothing. It only blocks on a handle returned by Configure(out
            // GenericCallback), so it must follow that call with the same object.
            i_sync.WaitOne();
        }

        // ---
        // X-Protocol implementation of the Start method of the GenericStatSource object
        // @param i_callback - x-protocol method argument(s)
        // ---
        public void Start(ArgumentsCallback i_callBack)
        {
            // Same request order as Configure; only the method name differs.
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
            // Waits only; no request is queued here.
            i_sync.WaitOne();
        }

        // ---
        // X-Protocol implementation of the Stop method of the GenericStatSource object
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
            // Waits only; no request is queued here.
            i_sync.WaitOne();
        }

        // ---
        // X-Protocol implementation of the Deconfigure method of the GenericStatSource object
        // @param i_callback - x-protocol method argument(s)
        // ---
        public void Deconfigure(ArgumentsCallback i_callBack)
        {
            IXProtocolRequest r = _Context.CreateProtocolRequest(this);
            r.Callback = i_callBack;
            r.BeginRequest();
            r.AddMethod("Deconfigure");
            r.EndRequest();
            _Context.QueueRequest(r, i_callBack != null, false);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Deconfigure()
        {
            GenericCallback cb = new GenericCallback();
            Deconfigure(cb.Callback);
            cb.WaitOne();
        }

        // @param i_callback - asynchronous x-protocol return values
        // ---
        public void Deconfigure(out GenericCallback o_sync)
        {
            // Asynchronous start. Pair it with Deconfigure(GenericCallback) using the same o_sync.
            o_sync = new GenericCallback();
            Deconfigure(o_sync.Callback);
        }
        // @param i_callback - synchronous x-protocol return values
        // ---
        public void Deconfigure(GenericCallback i_sync)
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
