/*
 * Client-side proxy classes for four node types. XPUnitTestA is the base of XPUnitTestB and
 * XPUnitTestC, and it holds XPUnitTestD objects both as single sub-nodes and as a typed list.
 * Objects come from the _Create factories on an ITransactionContext, and each constructor fills
 * its property fields in a private init, the base class's first. Property accessors call _Prefetch
 * before touching the wrapped property object. Remote methods build a protocol request and queue
 * it on the context, and the synchronous overloads block on a GenericCallback until the reply
 * arrives.
 */
namespace valdelin.clcs {
    using System ;

    public class XPUnitTestA : XProtocolObject {
        /// <summary>
        /// These constants are the names passed to the property objects in init, and they match the
        /// &lt;name&gt; elements in _Metaschema.
        /// </summary>
        public const string k_stringVar = "stringVar" ;
        public const string k_subNode = "subNode" ;
        public const string k_secondReference = "secondReference" ;
        public const string k_subNodeList = "subNodeList" ;

        /// <summary>
        /// Asks the context for a brand-new object rather than building one here, since the
        /// constructor is protected.
        /// </summary>
        public static XPUnitTestA _Create (ITransactionContext i_context) 
            { return (XPUnitTestA)i_context.CreateNewObject(typeof(XPUnitTestA)) ; }

        /// <summary>
        /// Returns the context's object for i_objectId, creating it if needed; the cast throws
        /// InvalidCastException if the context hands back something that is not an XPUnitTestA.
        /// </summary>
        public static XPUnitTestA _Create (ITransactionContext i_context, long i_objectId) 
            { return (XPUnitTestA)i_context.CreateOrGetObject(typeof(XPUnitTestA),i_objectId) ; }

        /// <summary>
        /// These stay null until init runs from the constructor, so nothing may read them before
        /// construction finishes.
        /// </summary>
        internal PropertyString m_stringVar = null ;
        internal PropertySubNode m_subNode = null ;
        internal PropertySubNode m_secondReference = null ;
        internal XPUnitTestA.XPUnitTestD_List m_subNodeList = null ;

        protected XPUnitTestA (ITransactionContext i_context, long i_objectId) : base (i_context,i_objectId) { init () ; }

        private void init () {
              // The default "xyz" is the same value listed as <default> for stringVar in
              // _Metaschema.
              m_stringVar = new PropertyString("xyz",k_stringVar,this,false);
             m_subNode = new PropertySubNode(k_subNode,this,typeof(XPUnitTestD),false,false);
             // Differs from m_subNode only in the first boolean, and the schema marks
             // secondReference polymorphic="1" while subNode has no such attribute.
             m_secondReference = new PropertySubNode(k_secondReference,this,typeof(XPUnitTestD),true,false);
             // The list is bound to this object as its container under the name subNodeList.
             m_subNodeList = new XPUnitTestA.XPUnitTestD_List(k_subNodeList,this) ;

        }

        /// <summary>
        /// Both accessors call _Prefetch first, so the object is loaded before the wrapped value is
        /// read or replaced.
        /// </summary>
        public string stringVar { 
             get { _Prefetch () ; return m_stringVar.Value ; } 
            set { _Prefetch () ; m_stringVar.Value = value ; }
       } 

        /// <summary>
        /// Asynchronous form: o_v's current value is added as an out argument, and the result
        /// arrives through i_callBack.
        /// </summary>
        public void GetTestStringA(string o_v , ArgumentsCallback i_callBack) {
            IXProtocolRequest l_request = _Context.CreateProtocolRequest(this) ;
            l_request.Callback = i_callBack ;
            // BeginRequest, AddMethod, the arguments and EndRequest run in this order to frame one
            // call inside the request.
            l_request.BeginRequest();
            l_request.AddMethod("GetTestStringA");
            l_request.AddStringArg(o_v,eArgumentDirection.kOut);
            l_request.EndRequest();
            // The second argument is true only when a callback was supplied, so with a null
            // callback nothing in this code receives the reply.
            _Context.QueueRequest(l_request,i_callBack != null,false) ;
         }

        /// <summary>
        /// Blocking form: it sends the call through the asynchronous overload and then waits on the
        /// handshake before reading the result.
        /// </summary>
        public void GetTestStringA(ref string o_v) {
            GenericCallback o_syncHandshake = new GenericCallback() ;
            GetTestStringA(o_v,o_syncHandshake.Callback) ;
            o_syncHandshake.WaitOne() ;
            // Index 0 is the first reply argument, the out string. The cast throws
            // InvalidCastException if that value is not a string.
            o_v = (string)o_syncHandshake[0] ;
        }

        /// <summary>
        /// First half of a split call: it starts the request and hands back the handshake, so the
        /// caller can do other work before collecting the result.
        /// </summary>
        public void GetTestStringA(out GenericCallback o_syncHandshake,string o_v) {
            o_syncHandshake = new GenericCallback() ;
            GetTestStringA(o_v,o_syncHandshake.Callback) ;
        }

        /// <summary>
        /// Second half of the split call: pass the handshake returned by the out overload, since a
        /// fresh GenericCallback has no request behind it to wait for.
        /// </summary>
        public void GetTestStringA(GenericCallback i_syncHandshake,ref string o_v) {
            i_syncHandshake.WaitOne() ;
            o_v = (string)i_syncHandshake[0] ;
        }

        /// <summary>
        /// Read-only here, unlike secondReference. The cast throws InvalidCastException if the
        /// stored node is not an XPUnitTestD.
        /// </summary>
        public XPUnitTestD subNode { get { _Prefetch () ; return (XPUnitTestD)m_subNode.Value ; } }

        public XPUnitTestD secondReference { 
             get { _Prefetch () ; return (XPUnitTestD)m_secondReference.Value ; } 
            set { _Prefetch () ; m_secondReference.Value = value ; }
       } 

        /// <summary>
        /// Returns the same list instance on every call, so callers change the property by editing
        /// the list, not by assigning a new one.
        /// </summary>
        public XPUnitTestA.XPUnitTestD_List subNodeList { get { _Prefetch () ; return m_subNodeList ; } }

        /// <summary>
        /// _Metaschema is a constant, so this override always returns this class's own schema text.
        /// </summary>
        public override string _Schema { get { return _Metaschema ; } }
        public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"XPUnitTestA\" baseType=\"XProtocolObject\">\n  <help>Provides Unit Test facility for object hierarchy</help>\n  <PropertyString>\n    <name>stringVar</name>\n    <default>xyz</default>\n    <help>string property</help>\n  </PropertyString>\n  <Method2 name=\"GetTestStringA\">\n    <Argument name=\"v\" direction=\"out\" type=\"string\">\n      <help>Returns a string</help>\n    </Argument>\n    <help>Test method</help>\n  </Method2>\n  <PropertyNode nodeType=\"XPUnitTestD\">\n    <name>subNode</name>\n    <help>Test non-polymorphic node  </help>\n  </PropertyNode>\n  <PropertyNode nodeType=\"XPUnitTestD\" polymorphic=\"1\">\n    <name>secondReference</name>\n    <help>Test polymorphic node</help>\n  </PropertyNode>\n  <PropertyNodeList nodeType=\"XPUnitTestD\">\n    <name>subNodeList</name>\n    <help>Test non-polymorphic node list</help>\n  </PropertyNodeList>\n</Node>\n" ;
        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1 ;

        /// <summary>
        /// Typed wrapper that fixes the element type to XPUnitTestD and casts results from the
        /// untyped base list.
        /// </summary>
        public class XPUnitTestD_List : PropertySubNodeList {
            public XPUnitTestD_List (string i_name,ClientObjectBase i_container) : base (i_name,i_container,typeof(XPUnitTestD),false,false) { }

            /// <summary>
            /// Reads cast the stored element to XPUnitTestD, and writes go straight through to the
            /// base indexer.
            /// </summary>
            public XPUnitTestD this[int i_index] { get { return (XPUnitTestD)base[i_index] ; } set { base[i_index] = value ; } }

            /// <summary>
            /// Asks the base list for an array of XPUnitTestD and casts it to the typed array.
            /// </summary>
            public XPUnitTestD[]  ToArray () { return (XPUnitTestD[])ToArray(typeof(XPUnitTestD)) ; }

            public void Insert(int i_index, XPUnitTestD i_value) { base.Insert(i_index,i_value) ; }

            public int Add(XPUnitTestD i_value) { return base.Add(i_value) ; }

            public bool Contains(XPUnitTestD i_value) { return base.Contains(i_value) ; }

            public int IndexOf(XPUnitTestD i_value) { return base.IndexOf(i_value) ; }

            public void Remove(XPUnitTestD i_value) { base.Remove(i_value) ; }

            /// <summary>
            /// Same as the indexer getter, as a method.
            /// </summary>
            public XPUnitTestD Get(int i_index) { return this[i_index] ; }
        }

    }
    /// <summary>
    /// Adds one string property and one remote method to everything XPUnitTestA already has.
    /// </summary>
    public class XPUnitTestB : XPUnitTestA {
        public const string k_stringVarB = "stringVarB" ;

        /// <summary>
        /// `new` hides XPUnitTestA._Create, so XPUnitTestB._Create builds and returns an
        /// XPUnitTestB.
        /// </summary>
        public static new XPUnitTestB _Create (ITransactionContext i_context) 
            { return (XPUnitTestB)i_context.CreateNewObject(typeof(XPUnitTestB)) ; }

        public static new XPUnitTestB _Create (ITransactionContext i_context, long i_objectId) 
            { return (XPUnitTestB)i_context.CreateOrGetObject(typeof(XPUnitTestB),i_objectId) ; }

        internal PropertyString m_stringVarB = null ;

        /// <summary>
        /// The base constructor runs XPUnitTestA.init first, then this class's private init, so the
        /// inherited fields exist before m_stringVarB is made.
        /// </summary>
        protected XPUnitTestB (ITransactionContext i_context, long i_objectId) : base (i_context,i_objectId) { init () ; }

        private void init () {
              // The default "qrt" matches the <default> for stringVarB in this class's schema.
              m_stringVarB = new PropertyString("qrt",k_stringVarB,this,false);

        }

        public string stringVarB { 
             get { _Prefetch () ; return m_stringVarB.Value ; } 
            set { _Prefetch () ; m_stringVarB.Value = value ; }
       } 

        public void GetTestStringB(string o_v , ArgumentsCallback i_callBack) {
            IXProtocolRequest l_request = _Context.CreateProtocolRequest(this) ;
            l_request.Callback = i_callBack ;
            l_request.BeginRequest();
            l_request.AddMethod("GetTestStringB");
            l_request.AddStringArg(o_v,eArgumentDirection.kOut);
            l_request.EndRequest();
            _Context.QueueRequest(l_request,i_callBack != null,false) ;
         }

        public void GetTestStringB(ref string o_v) {
            GenericCallback o_syncHandshake = new GenericCallback() ;
            GetTestStringB(o_v,o_syncHandshake.Callback) ;
            o_syncHandshake.WaitOne() ;
            o_v = (string)o_syncHandshake[0] ;
        }

        public void GetTestStringB(out GenericCallback o_syncHandshake,string o_v) {
            o_syncHandshake = new GenericCallback() ;
            GetTestStringB(o_v,o_syncHandshake.Callback) ;
        }

        public void GetTestStringB(GenericCallback i_syncHandshake,ref string o_v) {
            i_syncHandshake.WaitOne() ;
            o_v = (string)i_syncHandshake[0] ;
        }

        public override string _Schema { get { return _Metaschema ; } }
        /// <summary>
        /// `new` hides XPUnitTestA._Metaschema, and the override on the line above returns this
        /// text for XPUnitTestB objects.
        /// </summary>
        public new const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"XPUnitTestB\" baseType=\"XPUnitTestA\">\n  <help>Provides Unit Test facility for object hierarchy</help>\n  <PropertyString>\n    <name>stringVarB</name>\n    <default>qrt</default>\n    <help>string property</help>\n  </PropertyString>\n  <Method2 name=\"GetTestStringB\">\n    <Argument name=\"v\" direction=\"out\" type=\"string\">\n      <help>Returns a string</help>\n    </Argument>\n    <help>Test method</help>\n  </Method2>\n</Node>\n" ;
        /// <summary>
        /// `new` gives XPUnitTestB its own copies of these statics, separate from XPUnitTestA's.
        /// </summary>
        internal new static bool ms_serverInstantiate = false;
        internal new static int ms_serverClassVersion = 1 ;
    }
    /// <summary>
    /// Built the same way as XPUnitTestB, with its own property stringVarC and its own method
    /// GetTestStringC.
    /// </summary>
    public class XPUnitTestC : XPUnitTestA {
        public const string k_stringVarC = "stringVarC" ;

        public static new XPUnitTestC _Create (ITransactionContext i_context) 
            { return (XPUnitTestC)i_context.CreateNewObject(typeof(XPUnitTestC)) ; }

        public static new XPUnitTestC _Create (ITransactionContext i_context, long i_objectId) 
            { return (XPUnitTestC)i_context.CreateOrGetObject(typeof(XPUnitTestC),i_objectId) ; }

        internal PropertyString m_stringVarC = null ;

        /// <summary>
        /// XPUnitTestA.init runs first in the base constructor, then this class's init creates
        /// m_stringVarC.
        /// </summary>
        protected XPUnitTestC (ITransactionContext i_context, long i_objectId) : base (i_context,i_objectId) { init () ; }

        private void init () {
              // The default here is also "qrt", matching the <default> for stringVarC in this
              // class's schema.
              m_stringVarC = new PropertyString("qrt",k_stringVarC,this,false);

        }

        public string stringVarC { 
             get { _Prefetch () ; return m_stringVarC.Value ; } 
            set { _Prefetch () ; m_stringVarC.Value = value ; }
       } 

        public void GetTestStringC(string o_v , ArgumentsCallback i_callBack) {
            IXProtocolRequest l_request = _Context.CreateProtocolRequest(this) ;
            l_request.Callback = i_callBack ;
            l_request.BeginRequest();
            l_request.AddMethod("GetTestStringC");
            l_request.AddStringArg(o_v,eArgumentDirection.kOut);
            l_request.EndRequest();
            _Context.QueueRequest(l_request,i_callBack != null,false) ;
         }

        public void GetTestStringC(ref string o_v) {
            GenericCallback o_syncHandshake = new GenericCallback() ;
            GetTestStringC(o_v,o_syncHandshake.Callback) ;
            o_syncHandshake.WaitOne() ;
            o_v = (string)o_syncHandshake[0] ;
        }

        public void GetTestStringC(out GenericCallback o_syncHandshake,string o_v) {
            o_syncHandshake = new GenericCallback() ;
            GetTestStringC(o_v,o_syncHandshake.Callback) ;
        }

        public void GetTestStringC(GenericCallback i_syncHandshake,ref string o_v) {
            i_syncHandshake.WaitOne() ;
            o_v = (string)i_syncHandshake[0] ;
        }

        public override string _Schema { get { return _Metaschema ; } }
        /// <summary>
        /// Hides the base schema, so _Schema on an XPUnitTestC returns this text.
        /// </summary>
        public new const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"XPUnitTestC\" baseType=\"XPUnitTestA\">\n  <help>Provides Unit Test facility for object hierarchy</help>\n  <PropertyString>\n    <name>stringVarC</name>\n    <default>qrt</default>\n    <help>string property</help>\n  </PropertyString>\n  <Method2 name=\"GetTestStringC\">\n    <Argument name=\"v\" direction=\"out\" type=\"string\">\n      <help>Returns a string</help>\n    </Argument>\n    <help>Test method</help>\n  </Method2>\n</Node>\n" ;
        internal new static bool ms_serverInstantiate = false;
        internal new static int ms_serverClassVersion = 1 ;
    }
    /// <summary>
    /// Leaf node type with a single string property and no methods. XPUnitTestA holds it through
    /// subNode, secondReference and subNodeList.
    /// </summary>
    public class XPUnitTestD : XProtocolObject {
        public const string k_stringVarD = "stringVarD" ;

        public static XPUnitTestD _Create (ITransactionContext i_context) 
            { return (XPUnitTestD)i_context.CreateNewObject(typeof(XPUnitTestD)) ; }

        public static XPUnitTestD _Create (ITransactionContext i_context, long i_objectId) 
            { return (XPUnitTestD)i_context.CreateOrGetObject(typeof(XPUnitTestD),i_objectId) ; }

        internal PropertyString m_stringVarD = null ;

        protected XPUnitTestD (ITransactionContext i_context, long i_objectId) : base (i_context,i_objectId) { init () ; }

        private void init () {
              // The default "dzz" matches the <default> for stringVarD in _Metaschema below.
              m_stringVarD = new PropertyString("dzz",k_stringVarD,this,false);

        }

        /// <summary>
        /// The accessors follow the same _Prefetch-then-access pattern as the other classes.
        /// </summary>
        public string stringVarD { 
             get { _Prefetch () ; return m_stringVarD.Value ; } 
            set { _Prefetch () ; m_stringVarD.Value = value ; }
       } 

        public override string _Schema { get { return _Metaschema ; } }
        public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"XPUnitTestD\" baseType=\"XProtocolObject\">\n  <help>Provides Unit Test facility for object hierarchy</help>\n  <PropertyString>\n    <name>stringVarD</name>\n    <default>dzz</default>\n    <help>string property</help>\n  </PropertyString>\n</Node>\n" ;
        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1 ;

    }
 }
