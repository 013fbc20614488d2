/*
 * Client-side proxy for a remote object whose schema is the XML held in _Metaschema. Its property
 * accessors call _Prefetch and then read or write typed property objects created in init. Its
 * remote methods build a protocol request on the transaction context and queue it, with results
 * returned through an ArgumentsCallback. Its events keep one local handler under a lock and send a
 * registration or deregistration request only when that handler goes from null to set or from set
 * to null. The nested types give typed access to sub-node lists and to the struct and list values
 * that TestEvent sends and MyEvent delivers.
 */
using System;
using valdelin.clcs;

namespace valdelin.clcs
{

	/// <summary>
	/// Instances come from the _Create factories, since the constructor is protected.
	/// </summary>
	public class XPUnitTest : XProtocolObject
	{
		/// <summary>
		/// Asks the context for a new object of this type and casts the result, so the context
		/// decides how the object id is assigned.
		/// </summary>
		public static XPUnitTest _Create(ITransactionContext i_context)
		{
			return (XPUnitTest)i_context.CreateNewObject(typeof(XPUnitTest));
		}
		/// <summary>
		/// Asks the context for the object with the given id, creating it if needed, so repeated
		/// calls with the same id can return one shared proxy.
		/// </summary>
		public static XPUnitTest _Create(ITransactionContext i_context, long i_objectId)
		{
			return (XPUnitTest)i_context.CreateOrGetObject(typeof(XPUnitTest), i_objectId);
		}
		/// <summary>
		/// Values are fixed at 5, 6 and 9 and match the Choice values in _Metaschema, so they cross
		/// the protocol as those numbers and not as ordinals.
		/// </summary>
		public enum eUnitTestEnum :int
		{
			kSymbol1 = 5, kSymbol2 = 6, kSymbol3 = 9
		}
		/// <summary>
		/// Each name constant is the wire name of one property, is passed to its property object in
		/// init, and matches a name element in _Metaschema.
		/// </summary>
		public const string k_stringVar = "stringVar";
		public const string k_intVar = "intVar";
		public const string k_boolVar = "boolVar";
		public const string k_doubleVar = "doubleVar";
		public const string k_intList = "intList";
		public const string k_stringList = "stringList";
		public const string k_doubleList = "doubleList";
		public const string k_subNode = "subNode";
		public const string k_polymorphicSubNode = "polymorphicSubNode";
		public const string k_polymorphicSubNodeList = "polymorphicSubNodeList";
		public const string k_subNodeList = "subNodeList";
		public const string k_subNodeListD = "subNodeListD";
		public const string k_stringListBehindObsoleteStringList = "stringListBehindObsoleteStringList";
		/// <summary>
		/// Backing property objects stay null until init runs from the constructor; every public
		/// accessor reads them through these fields.
		/// </summary>
		internal PropertyString m_stringVar = null;
		internal PropertyInt m_intVar = null;
		internal PropertyBool m_boolVar = null;
		internal PropertyDouble m_doubleVar = null;
		internal PropertyIntList m_intList = null;
		internal PropertyStringList m_stringList = null;
		internal PropertyDoubleList m_doubleList = null;
		internal PropertySubNode m_subNode = null;
		internal PropertySubNode m_polymorphicSubNode = null;
		internal XPUnitTestA_List m_polymorphicSubNodeList = null;
		internal XPUnitTestC_List m_subNodeList = null;
		internal XPUnitTestD_List m_subNodeListD = null;
		internal PropertyStringList m_stringListBehindObsoleteStringList = null;

		/// <summary>
		/// Runs init after the base constructor, so every property object exists before any
		/// accessor can be reached.
		/// </summary>
		protected XPUnitTest(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
		{
			init();
		}
		/// <summary>
		/// Creates each property object with its wire name and this object as owner; the same order
		/// as the constants has no effect on behaviour, but each name must match its schema entry.
		/// </summary>
		private void init()
		{
			// Starting value is "default string", the same value as the default element in
			// _Metaschema.
			m_stringVar = new PropertyString ( "default string", k_stringVar, this, false);
			m_intVar = new PropertyInt ( 0, k_intVar, this, false);
			m_boolVar = new PropertyBool ( k_boolVar, this, false);
			m_doubleVar = new PropertyDouble ( 0, k_doubleVar, this, false);
			m_intList = new PropertyIntList ( k_intList, this, false);
			m_stringList = new PropertyStringList ( k_stringList, this, false);
			m_doubleList = new PropertyDoubleList ( k_doubleList, this, false);
			// The fourth argument is false here and true for polymorphicSubNode below, matching
			// the schema, where only polymorphicSubNode carries polymorphic="1".
			m_subNode = new PropertySubNode ( k_subNode, this, typeof(XPUnitTestA), false, false);
			m_polymorphicSubNode = new PropertySubNode ( k_polymorphicSubNode, this, typeof(XPUnitTestA), true, false);
			// XPUnitTestA_List passes true for polymorphism to its base, while the C and D lists
			// pass false, as their schema entries declare.
			m_polymorphicSubNodeList = new XPUnitTestA_List ( k_polymorphicSubNodeList, this);
			m_subNodeList = new XPUnitTestC_List ( k_subNodeList, this);
			m_subNodeListD = new XPUnitTestD_List ( k_subNodeListD, this);
			m_stringListBehindObsoleteStringList = new PropertyStringList ( k_stringListBehindObsoleteStringList, this, false);
		}
		/// <summary>
		/// Every accessor calls _Prefetch before touching the backing property, so the value is
		/// read or changed only after that call has run.
		/// </summary>
		public string stringVar
		{
			get
			{
				_Prefetch();
				return m_stringVar.Value;
			}
			set
			{
				_Prefetch();
				m_stringVar.Value=value;
			}
		}
		public Int64 intVar
		{
			get
			{
				_Prefetch();
				return m_intVar.Value;
			}
			set
			{
				_Prefetch();
				m_intVar.Value=value;
			}
		}
		public bool boolVar
		{
			get
			{
				_Prefetch();
				return m_boolVar.Value;
			}
			set
			{
				_Prefetch();
				m_boolVar.Value=value;
			}
		}
		public double doubleVar
		{
			get
			{
				_Prefetch();
				return m_doubleVar.Value;
			}
			set
			{
				_Prefetch();
				m_doubleVar.Value=value;
			}
		}
		/// <summary>
		/// The list accessors have no setter and return the live property object, so callers change
		/// the list in place through it.
		/// </summary>
		public PropertyIntList intList
		{
			get
			{
				_Prefetch();
				return m_intList;
			}
		}
		public PropertyStringList stringList
		{
			get
			{
				_Prefetch();
				return m_stringList;
			}
		}
		public PropertyDoubleList doubleList
		{
			get
			{
				_Prefetch();
				return m_doubleList;
			}
		}
		/// <summary>
		/// Casts the sub-node value to XPUnitTestA; this property has a getter only, so callers
		/// work on the returned object rather than replace it.
		/// </summary>
		public XPUnitTestA subNode
		{
			get
			{
				_Prefetch();
				return (XPUnitTestA)m_subNode.Value;
			}
		}
		/// <summary>
		/// The setter takes any XPUnitTestA, and the getter casts back to XPUnitTestA, so a stored
		/// subclass instance comes back as the same object typed as the base.
		/// </summary>
		public XPUnitTestA polymorphicSubNode
		{
			get
			{
				_Prefetch();
				return (XPUnitTestA)m_polymorphicSubNode.Value;
			}
			set
			{
				_Prefetch();
				m_polymorphicSubNode.Value=value;
			}
		}
		public XPUnitTestA_List polymorphicSubNodeList
		{
			get
			{
				_Prefetch();
				return m_polymorphicSubNodeList;
			}
		}
		public XPUnitTestC_List subNodeList
		{
			get
			{
				_Prefetch();
				return m_subNodeList;
			}
		}
		public XPUnitTestD_List subNodeListD
		{
			get
			{
				_Prefetch();
				return m_subNodeListD;
			}
		}
		/// <summary>
		/// Callback overload: builds a GetTestString request whose one argument is marked out, so
		/// the value passed in only fills the slot and the server's result arrives in the
		/// callback's argument array.
		/// </summary>
		public void GetTestString(string o_v, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest req = _Context.CreateProtocolRequest(this);
			req.Callback = i_callBack;
			req.BeginRequest();
			req.AddMethod("GetTestString");
			req.AddStringArg(o_v, eArgumentDirection.kOut);
			req.EndRequest();
			// The second argument is true only when a callback was supplied; with a null callback
			// the request is queued and nothing receives its result.
			_Context.QueueRequest(req, i_callBack != null, false);
		}
		/// <summary>
		/// Blocking overload: queues the request with a fresh GenericCallback, waits on it, then
		/// copies the first returned argument into o_v as a string.
		/// </summary>
		public void GetTestString(ref string o_v)
		{
			GenericCallback sync = new GenericCallback();
			GetTestString(o_v, sync.Callback);
			sync.WaitOne();
			o_v = (string)sync[0];
		}
		/// <summary>
		/// Start half of a split call; it returns at once and hands back the GenericCallback that
		/// the finishing overload needs.
		/// </summary>
		public void GetTestString(out GenericCallback o_sync, string o_v)
		{
			o_sync = new GenericCallback();
			GetTestString(o_v, o_sync.Callback);
		}
		/// <summary>
		/// Finish half of a split call; it must get the same GenericCallback that the start
		/// overload returned, and it blocks until that request completes before reading result slot
		/// 0.
		/// </summary>
		public void GetTestString(GenericCallback i_sync, ref string o_v)
		{
			i_sync.WaitOne();
			o_v = (string)i_sync[0];
		}
		/// <summary>
		/// Sends i_v as an in argument, so the callback receives no result value, only completion
		/// and any exception.
		/// </summary>
		public void SetTestString(string i_v, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest req = _Context.CreateProtocolRequest(this);
			req.Callback = i_callBack;
			req.BeginRequest();
			req.AddMethod("SetTestString");
			req.AddStringArg(i_v, eArgumentDirection.kIn);
			req.EndRequest();
			_Context.QueueRequest(req, i_callBack != null, false);
		}
		/// <summary>
		/// Blocks until the server has handled the call; no value is read back.
		/// </summary>
		public void SetTestString(string i_v)
		{
			GenericCallback sync = new GenericCallback();
			SetTestString(i_v, sync.Callback);
			sync.WaitOne();
		}
		public void SetTestString(out GenericCallback o_sync, string i_v)
		{
			o_sync = new GenericCallback();
			SetTestString(i_v, o_sync.Callback);
		}
		/// <summary>
		/// Finishes a split SetTestString by waiting on the callback from the start overload.
		/// </summary>
		public void SetTestString(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}
		/// <summary>
		/// Same request pattern as GetTestString, with the out slot typed as a 64-bit integer.
		/// </summary>
		public void GetTestInt(Int64 o_v, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest req = _Context.CreateProtocolRequest(this);
			req.Callback = i_callBack;
			req.BeginRequest();
			req.AddMethod("GetTestInt");
			req.AddInt64Arg(o_v, eArgumentDirection.kOut);
			req.EndRequest();
			_Context.QueueRequest(req, i_callBack != null, false);
		}
		public void GetTestInt(ref Int64 o_v)
		{
			GenericCallback sync = new GenericCallback();
			GetTestInt(o_v, sync.Callback);
			sync.WaitOne();
			// Unboxing cast: the returned value must be a boxed Int64, so any other type stored in
			// slot 0 makes this cast throw.
			o_v = (Int64)sync[0];
		}
		public void GetTestInt(out GenericCallback o_sync, Int64 o_v)
		{
			o_sync = new GenericCallback();
			GetTestInt(o_v, o_sync.Callback);
		}
		public void GetTestInt(GenericCallback i_sync, ref Int64 o_v)
		{
			i_sync.WaitOne();
			o_v = (Int64)i_sync[0];
		}
		/// <summary>
		/// Same request pattern, with the out slot typed as bool; the blocking and split forms
		/// unbox slot 0 as bool.
		/// </summary>
		public void GetTestBool(bool o_v, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest req = _Context.CreateProtocolRequest(this);
			req.Callback = i_callBack;
			req.BeginRequest();
			req.AddMethod("GetTestBool");
			req.AddBoolArg(o_v, eArgumentDirection.kOut);
			req.EndRequest();
			_Context.QueueRequest(req, i_callBack != null, false);
		}
		public void GetTestBool(ref bool o_v)
		{
			GenericCallback sync = new GenericCallback();
			GetTestBool(o_v, sync.Callback);
			sync.WaitOne();
			o_v = (bool)sync[0];
		}
		public void GetTestBool(out GenericCallback o_sync, bool o_v)
		{
			o_sync = new GenericCallback();
			GetTestBool(o_v, o_sync.Callback);
		}
		public void GetTestBool(GenericCallback i_sync, ref bool o_v)
		{
			i_sync.WaitOne();
			o_v = (bool)i_sync[0];
		}
		/// <summary>
		/// Same request pattern, with the out slot typed as double; the blocking and split forms
		/// unbox slot 0 as double.
		/// </summary>
		public void GetTestDouble(double o_v, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest req = _Context.CreateProtocolRequest(this);
			req.Callback = i_callBack;
			req.BeginRequest();
			req.AddMethod("GetTestDouble");
			req.AddDoubleArg(o_v, eArgumentDirection.kOut);
			req.EndRequest();
			_Context.QueueRequest(req, i_callBack != null, false);
		}
		public void GetTestDouble(ref double o_v)
		{
			GenericCallback sync = new GenericCallback();
			GetTestDouble(o_v, sync.Callback);
			sync.WaitOne();
			o_v = (double)sync[0];
		}
		public void GetTestDouble(out GenericCallback o_sync, double o_v)
		{
			o_sync = new GenericCallback();
			GetTestDouble(o_v, o_sync.Callback);
		}
		public void GetTestDouble(GenericCallback i_sync, ref double o_v)
		{
			i_sync.WaitOne();
			o_v = (double)i_sync[0];
		}
		/// <summary>
		/// Exposes the live string list that the schema places after its obsoleteStringList entry,
		/// with the same prefetch-then-return pattern as the other lists.
		/// </summary>
		public PropertyStringList stringListBehindObsoleteStringList
		{
			get
			{
				_Prefetch();
				return m_stringListBehindObsoleteStringList;
			}
		}
		/// <summary>
		/// Handlers receive the event's string and a ClientException from the protocol callback;
		/// both come straight from the invoker.
		/// </summary>
		public delegate void MySimpleEventHandler(string i_aString, ClientException i_exception);
		/// <summary>
		/// Single handler slot rather than a multicast event; setting a new handler replaces the
		/// old one, and it is read and written only under lock(this).
		/// </summary>
		private MySimpleEventHandler m_MySimpleEvent = null;

		/// <summary>
		/// Receives the raw argument array from the context, copies the handler under the lock,
		/// then invokes it outside the lock, so a concurrent RegisterMySimpleEvent(null) cannot
		/// clear it between the null check and the call.
		/// </summary>
		private void _MySimpleEventInvoker(object[] i_args, ClientException i_exception)
		{
			MySimpleEventHandler evt;
			lock(this)
			{
				evt = m_MySimpleEvent;
			}
			if(evt!=null)
			{
				// Slot 0 holds the string, because the registration request declares one string
				// argument.
				evt((string)i_args[0], i_exception);
			}
		}
		/// <summary>
		/// Passing a handler when none is set registers with the server; passing null when one is
		/// set deregisters; replacing one handler with another only swaps the delegate and sends
		/// nothing.
		/// </summary>
		public void RegisterMySimpleEvent(MySimpleEventHandler i_handler)
		{
			bool register = false;
			bool deregister = false;
			lock(this)
			{
				// Both flags are decided from the old value inside the same lock that stores the
				// new one, so two racing calls cannot both see the same transition.
				register = (m_MySimpleEvent==null && i_handler!=null);
				deregister = (m_MySimpleEvent!=null && i_handler==null);
				m_MySimpleEvent=i_handler;
			}
			// Requests are built and queued after the lock is released, so no context call runs
			// while this object is locked.
			if(register)
			{
				IXProtocolRequest reg = m_context.CreateProtocolRequest(this);
				reg.BeginEventRegistrationRequest();
				reg.AddEvent("MySimpleEvent");
				reg.AddEventArg(typeof(string));
				reg.EndRequest();
				// The invoker is attached as the callback, so each event delivery for this
				// registration flows through _MySimpleEventInvoker.
				reg.Callback = new ArgumentsCallback(_MySimpleEventInvoker);
				m_context.QueueEventRequest(reg);
			}
			else if(deregister)
			{
				IXProtocolRequest dereg = m_context.CreateProtocolRequest(this);
				dereg.BeginEventDeregistrationRequest();
				dereg.AddEvent("MySimpleEvent");
				dereg.EndRequest();
				m_context.QueueEventCancel(dereg);
			}
		}
		/// <summary>
		/// Sends one string in argument; per its schema help, the server uses it for the event,
		/// which reaches the handler registered through RegisterMySimpleEvent.
		/// </summary>
		public void TestSimpleEvent(string i_aString, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest req = _Context.CreateProtocolRequest(this);
			req.Callback = i_callBack;
			req.BeginRequest();
			req.AddMethod("TestSimpleEvent");
			req.AddStringArg(i_aString, eArgumentDirection.kIn);
			req.EndRequest();
			_Context.QueueRequest(req, i_callBack != null, false);
		}
		/// <summary>
		/// Blocks until the method call completes; the event itself is delivered separately through
		/// the event callback, not through this wait.
		/// </summary>
		public void TestSimpleEvent(string i_aString)
		{
			GenericCallback sync = new GenericCallback();
			TestSimpleEvent(i_aString, sync.Callback);
			sync.WaitOne();
		}
		public void TestSimpleEvent(out GenericCallback o_sync, string i_aString)
		{
			o_sync = new GenericCallback();
			TestSimpleEvent(i_aString, o_sync.Callback);
		}
		public void TestSimpleEvent(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}
		/// <summary>
		/// Same single-handler pattern as MySimpleEventHandler, with eleven typed values plus the
		/// exception.
		/// </summary>
		public delegate void MyEventHandler(sbyte i_anInt8, Int16 i_anInt16, Int32 i_anInt32, Int64 i_anInt64, bool i_aBool, double i_aDouble, string i_aString, byte[] i_anOctets, eUnitTestEnum i_anEnum, UnitTestStruct i_aStruct, UnitTestList i_aList, ClientException i_exception);
		private MyEventHandler m_MyEvent = null;

		/// <summary>
		/// Casts each slot by position, so the order here must match the AddEventArg order in
		/// RegisterMyEvent; for example, slot 7 is byte[] because the eighth declared argument is
		/// byte[].
		/// </summary>
		private void _MyEventInvoker(object[] i_args, ClientException i_exception)
		{
			MyEventHandler evt;
			lock(this)
			{
				evt = m_MyEvent;
			}
			if(evt!=null)
			{
				evt((sbyte)i_args[0], (Int16)i_args[1], (Int32)i_args[2], (Int64)i_args[3], (bool)i_args[4], (double)i_args[5], (string)i_args[6], (byte[])i_args[7], (eUnitTestEnum)i_args[8], (UnitTestStruct)i_args[9], (UnitTestList)i_args[10], i_exception);
			}
		}
		/// <summary>
		/// Same transition rules as RegisterMySimpleEvent: a request goes out only on null to set
		/// or set to null.
		/// </summary>
		public void RegisterMyEvent(MyEventHandler i_handler)
		{
			bool register = false;
			bool deregister = false;
			lock(this)
			{
				register = (m_MyEvent==null && i_handler!=null);
				deregister = (m_MyEvent!=null && i_handler==null);
				m_MyEvent=i_handler;
			}
			if(register)
			{
				IXProtocolRequest reg = m_context.CreateProtocolRequest(this);
				reg.BeginEventRegistrationRequest();
				reg.AddEvent("MyEvent");
				// Declares the eleven argument types in the same order as the event in
				// _Metaschema, from int8 through UnitTestList; the invoker depends on this order.
				reg.AddEventArg(typeof(sbyte));
				reg.AddEventArg(typeof(Int16));
				reg.AddEventArg(typeof(Int32));
				reg.AddEventArg(typeof(Int64));
				reg.AddEventArg(typeof(bool));
				reg.AddEventArg(typeof(double));
				reg.AddEventArg(typeof(string));
				reg.AddEventArg(typeof(byte[]));
				reg.AddEventArg(typeof(eUnitTestEnum));
				reg.AddEventArg(typeof(UnitTestStruct));
				reg.AddEventArg(typeof(UnitTestList));
				reg.EndRequest();
				reg.Callback = new ArgumentsCallback(_MyEventInvoker);
				m_context.QueueEventRequest(reg);
			}
			else if(deregister)
			{
				IXProtocolRequest dereg = m_context.CreateProtocolRequest(this);
				dereg.BeginEventDeregistrationRequest();
				dereg.AddEvent("MyEvent");
				dereg.EndRequest();
				m_context.QueueEventCancel(dereg);
			}
		}
		/// <summary>
		/// Sends a request with a method name and no arguments; the schema help says it triggers
		/// MyEvent.
		/// </summary>
		public void TestEventNoArgs(ArgumentsCallback i_callBack)
		{
			IXProtocolRequest req = _Context.CreateProtocolRequest(this);
			req.Callback = i_callBack;
			req.BeginRequest();
			req.AddMethod("TestEventNoArgs");
			req.EndRequest();
			_Context.QueueRequest(req, i_callBack != null, false);
		}
		public void TestEventNoArgs()
		{
			GenericCallback sync = new GenericCallback();
			TestEventNoArgs(sync.Callback);
			sync.WaitOne();
		}
		public void TestEventNoArgs(out GenericCallback o_sync)
		{
			o_sync = new GenericCallback();
			TestEventNoArgs(o_sync.Callback);
		}
		public void TestEventNoArgs(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}
		/// <summary>
		/// Adds the eleven values as in arguments in the same order as the schema's TestEvent
		/// arguments; the enum, struct and list go through the generic AddArg with their declared
		/// types.
		/// </summary>
		public void TestEvent(sbyte i_anInt8, Int16 i_anInt16, Int32 i_anInt32, Int64 i_anInt64, bool i_aBool, double i_aDouble, string i_aString, byte[] i_anOctets, eUnitTestEnum i_anEnum, UnitTestStruct i_aStruct, UnitTestList i_aList, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest req = _Context.CreateProtocolRequest(this);
			req.Callback = i_callBack;
			req.BeginRequest();
			req.AddMethod("TestEvent");
			req.AddInt8Arg(i_anInt8, eArgumentDirection.kIn);
			req.AddInt16Arg(i_anInt16, eArgumentDirection.kIn);
			req.AddInt32Arg(i_anInt32, eArgumentDirection.kIn);
			req.AddInt64Arg(i_anInt64, eArgumentDirection.kIn);
			req.AddBoolArg(i_aBool, eArgumentDirection.kIn);
			req.AddDoubleArg(i_aDouble, eArgumentDirection.kIn);
			req.AddStringArg(i_aString, eArgumentDirection.kIn);
			req.AddOctetsArg(i_anOctets, eArgumentDirection.kIn);
			req.AddArg(i_anEnum, typeof(eUnitTestEnum), eArgumentDirection.kIn);
			req.AddArg(i_aStruct, typeof(UnitTestStruct), eArgumentDirection.kIn);
			req.AddArg(i_aList, typeof(UnitTestList), eArgumentDirection.kIn);
			req.EndRequest();
			_Context.QueueRequest(req, i_callBack != null, false);
		}
		/// <summary>
		/// Blocking form: waits only for the method call, not for the MyEvent delivery it triggers.
		/// </summary>
		public void TestEvent(sbyte i_anInt8, Int16 i_anInt16, Int32 i_anInt32, Int64 i_anInt64, bool i_aBool, double i_aDouble, string i_aString, byte[] i_anOctets, eUnitTestEnum i_anEnum, UnitTestStruct i_aStruct, UnitTestList i_aList)
		{
			GenericCallback sync = new GenericCallback();
			TestEvent(i_anInt8, i_anInt16, i_anInt32, i_anInt64, i_aBool, i_aDouble, i_aString, i_anOctets, i_anEnum, i_aStruct, i_aList, sync.Callback);
			sync.WaitOne();
		}
		/// <summary>
		/// Start half of a split TestEvent; pass the returned GenericCallback to
		/// TestEvent(GenericCallback) to wait for completion.
		/// </summary>
		public void TestEvent(out GenericCallback o_sync, sbyte i_anInt8, Int16 i_anInt16, Int32 i_anInt32, Int64 i_anInt64, bool i_aBool, double i_aDouble, string i_aString, byte[] i_anOctets, eUnitTestEnum i_anEnum, UnitTestStruct i_aStruct, UnitTestList i_aList)
		{
			o_sync = new GenericCallback();
			TestEvent(i_anInt8, i_anInt16, i_anInt32, i_anInt64, i_aBool, i_aDouble, i_aString, i_anOctets, i_anEnum, i_aStruct, i_aList, o_sync.Callback);
		}
		public void TestEvent(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}
		/// <summary>
		/// Typed view over a sub-node list of XPUnitTestA, built as polymorphic, so the list may
		/// hold subclass instances; each member casts or forwards to the untyped base.
		/// </summary>
		public class XPUnitTestA_List : PropertySubNodeList
		{
			public XPUnitTestA_List(string i_name, ClientObjectBase i_container) : base(i_name, i_container, typeof(XPUnitTestA), true, false)
			{
			}
			public XPUnitTestA this[int i_index]
			{
				get
				{
					// Cast throws if the base element at that index is not an XPUnitTestA.
					return (XPUnitTestA)base[i_index];
				}
				set
				{
					base[i_index] = value;
				}
			}
			public XPUnitTestA[] ToArray()
			{
				// Passes the element type to the base so the returned array can be cast to
				// XPUnitTestA[].
				return (XPUnitTestA[])ToArray(typeof(XPUnitTestA));
			}
			public void Insert(int i_index, XPUnitTestA i_value)
			{
				base.Insert(i_index, i_value);
			}
			public int Add(XPUnitTestA i_value)
			{
				return base.Add(i_value);
			}
			public bool Contains(XPUnitTestA i_value)
			{
				return base.Contains(i_value);
			}
			public int IndexOf(XPUnitTestA i_value)
			{
				return base.IndexOf(i_value);
			}
			public void Remove(XPUnitTestA i_value)
			{
				base.Remove(i_value);
			}
			/// <summary>
			/// Same result as the indexer getter, offered as a method.
			/// </summary>
			public XPUnitTestA Get(int i_index) { return this[i_index]; }
		}
		/// <summary>
		/// Typed view over a non-polymorphic sub-node list of XPUnitTestC, with the same forwarding
		/// pattern as XPUnitTestA_List.
		/// </summary>
		public class XPUnitTestC_List : PropertySubNodeList
		{
			public XPUnitTestC_List(string i_name, ClientObjectBase i_container) : base(i_name, i_container, typeof(XPUnitTestC), false, false)
			{
			}
			public XPUnitTestC this[int i_index]
			{
				get
				{
					return (XPUnitTestC)base[i_index];
				}
				set
				{
					base[i_index] = value;
				}
			}
			public XPUnitTestC[] ToArray()
			{
				return (XPUnitTestC[])ToArray(typeof(XPUnitTestC));
			}
			public void Insert(int i_index, XPUnitTestC i_value)
			{
				base.Insert(i_index, i_value);
			}
			public int Add(XPUnitTestC i_value)
			{
				return base.Add(i_value);
			}
			public bool Contains(XPUnitTestC i_value)
			{
				return base.Contains(i_value);
			}
			public int IndexOf(XPUnitTestC i_value)
			{
				return base.IndexOf(i_value);
			}
			public void Remove(XPUnitTestC i_value)
			{
				base.Remove(i_value);
			}
			public XPUnitTestC Get(int i_index) { return this[i_index]; }
		}
		/// <summary>
		/// Typed view over a non-polymorphic sub-node list of XPUnitTestD, with the same forwarding
		/// pattern; its schema help describes its objects as multi-referenced.
		/// </summary>
		public class XPUnitTestD_List : PropertySubNodeList
		{
			public XPUnitTestD_List(string i_name, ClientObjectBase i_container) : base(i_name, i_container, typeof(XPUnitTestD), false, false)
			{
			}
			public XPUnitTestD this[int i_index]
			{
				get
				{
					return (XPUnitTestD)base[i_index];
				}
				set
				{
					base[i_index] = value;
				}
			}
			public XPUnitTestD[] ToArray()
			{
				return (XPUnitTestD[])ToArray(typeof(XPUnitTestD));
			}
			public void Insert(int i_index, XPUnitTestD i_value)
			{
				base.Insert(i_index, i_value);
			}
			public int Add(XPUnitTestD i_value)
			{
				return base.Add(i_value);
			}
			public bool Contains(XPUnitTestD i_value)
			{
				return base.Contains(i_value);
			}
			public int IndexOf(XPUnitTestD i_value)
			{
				return base.IndexOf(i_value);
			}
			public void Remove(XPUnitTestD i_value)
			{
				base.Remove(i_value);
			}
			public XPUnitTestD Get(int i_index) { return this[i_index]; }
		}
		internal static bool ms_serverInstantiate = false;
		/// <summary>
		/// Struct value passed as an argument to TestEvent and MyEvent; kVersion 2 matches the
		/// Struct version in _Metaschema, while its one member is at version 1.
		/// </summary>
		public class UnitTestStruct : UdtStruct
		{
			public const int kVersion = 2;
			/// <summary>
			/// Starts at 3, the member default declared in the schema, so a new struct carries that
			/// value until it is set.
			/// </summary>
			private sbyte m_anInt8 = 3;
			public sbyte anInt8
			{
				get
				{
					return this.m_anInt8;
				}
				set
				{
					this.m_anInt8 = value;
				}
			}
			internal static int ms_serverClassVersion = 1;
		}
		/// <summary>
		/// List of int8 values used as an event and method argument; each member stores and reads
		/// elements in InnerList as boxed sbyte.
		/// </summary>
		public class UnitTestList : UdtList
		{
			public UnitTestList()
			{
			}
			public sbyte this[int i_index]
			{
				get
				{
					// Unboxes the stored element; this only succeeds when the element is a boxed
					// sbyte, as this class's own setter and Add store.
					return (sbyte)this.InnerList[i_index];
				}
				set
				{
					this.InnerList[i_index] = value;
				}
			}
			public int Add(sbyte i_value) { return this.InnerList.Add(i_value); }
			public void Insert(int i_index, sbyte i_value) { this.InnerList.Insert(i_index, i_value); }
			public sbyte Get(int i_index) { return (sbyte)this.InnerList[i_index]; }
			/// <summary>
			/// Passes typeof(sbyte) so the result can be cast to sbyte[].
			/// </summary>
			public sbyte[] ToArray() { return (sbyte[])this.InnerList.ToArray(typeof(sbyte)); }
			public void CopyTo(sbyte[] i_array) { this.InnerList.CopyTo(i_array); }
			public void CopyTo(sbyte[] i_array, int i_start) { this.InnerList.CopyTo(i_array, i_start); }
			public void CopyTo(int i_from, sbyte[] i_array, int i_start, int i_count) { this.InnerList.CopyTo(i_from, i_array, i_start, i_count); }
			public void AddRange(sbyte[] i_array) { this.InnerList.AddRange(i_array); }
			public void InsertRange(int i_index, sbyte[] i_array) { this.InnerList.InsertRange(i_index, i_array); }
			/// <summary>
			/// Reports sbyte as the element type, matching type="int8" on the List entry in
			/// _Metaschema.
			/// </summary>
			public override System.Type ElementType { get {	return typeof(sbyte); } }
		}

		internal static int ms_serverClassVersion = 1;

		/// <summary>
		/// Returns the embedded XML schema, so this object reports the same description as
		/// _Metaschema.
		/// </summary>
		public override string _Schema
		{
			get
			{
				return _Metaschema;
			}
		}

		/// <summary>
		/// Schema text for this node type: the enum, struct, list, properties, methods and events
		/// named here must match the names and argument orders used in the code above, and the
		/// entries marked obsolete sit between stringList-related items.
		/// </summary>
		public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""XPUnitTest"" baseType=""XProtocolObject"">
  <help>Provides Unit Test facility for the all types of data used in the meta-schemas</help>
  <Enum name=""eUnitTestEnum"">
    <help>Test enum</help>
    <Choices>
      <Choice symbol=""kSymbol1"" value=""5"" />
      <Choice symbol=""kSymbol2"" value=""6"" />
      <Choice symbol=""kSymbol3"" value=""9"" />
    </Choices>
  </Enum>
  <Struct name=""UnitTestStruct"" version=""2"">
    <help>Simplest user defined structure</help>
    <Member name=""anInt8"" type=""int8"" default=""3"" version=""1"">
      <help>an integer field</help>
    </Member>
  </Struct>
  <List name=""UnitTestList"" type=""int8"">
    <help>Simple list of integers</help>
  </List>
  <PropertyString>
    <name>stringVar</name>
    <default>default string</default>
    <help>Test string property and default value</help>
  </PropertyString>
  <PropertyInt>
    <name>intVar</name>
    <help>Test integer property</help>
  </PropertyInt>
  <PropertyBoolean>
    <name>boolVar</name>
    <help>Test boolean property</help>
  </PropertyBoolean>
  <PropertyDouble>
    <name>doubleVar</name>
    <help>Test double property</help>
  </PropertyDouble>
  <PropertyIntList>
    <name>intList</name>
    <help>Test list of integers property</help>
  </PropertyIntList>
  <PropertyStringList>
    <name>stringList</name>
    <help>Test list of strings property</help>
  </PropertyStringList>
  <PropertyDoubleList>
    <name>doubleList</name>
    <help>Test list of doubles property</help>
  </PropertyDoubleList>
  <PropertyNode nodeType=""XPUnitTestA"">
    <name>subNode</name>
    <help>Test non-polymorthic embedded object</help>
  </PropertyNode>
  <PropertyNode nodeType=""XPUnitTestA"" polymorphic=""1"">
    <name>polymorphicSubNode</name>
    <help>Test polymorthic embedded object</help>
  </PropertyNode>
  <PropertyNodeList nodeType=""XPUnitTestA"" polymorphic=""1"">
    <name>polymorphicSubNodeList</name>
    <help>Test non-polymorthic list of objects</help>
  </PropertyNodeList>
  <PropertyNodeList nodeType=""XPUnitTestC"">
    <name>subNodeList</name>
    <help>Test polymorthic list of objects</help>
  </PropertyNodeList>
  <PropertyNodeList nodeType=""XPUnitTestD"" polymorphic=""0"">
    <name>subNodeListD</name>
    <help>Test multi-referenced objects</help>
  </PropertyNodeList>
  <Method2 name=""GetTestString"">
    <Argument name=""v"" direction=""out"" type=""string"">
      <help>Returns a string</help>
    </Argument>
    <help>Tests out string method call</help>
  </Method2>
  <Method2 name=""SetTestString"">
    <Argument name=""v"" direction=""in"" type=""string"">
      <help>Sets a string</help>
    </Argument>
    <help>Tests in string method call</help>
  </Method2>
  <Method2 name=""GetTestInt"">
    <Argument name=""v"" direction=""out"" type=""int64"">
      <help>Returns a integer</help>
    </Argument>
    <help>Tests out integer method call</help>
  </Method2>
  <Method2 name=""GetTestBool"">
    <Argument name=""v"" direction=""out"" type=""bool"">
      <help>Returns a boolean</help>
    </Argument>
    <help>Tests out boolean method call</help>
  </Method2>
  <Method2 name=""GetTestDouble"">
    <Argument name=""v"" direction=""out"" type=""double"">
      <help>Returns a double value</help>
    </Argument>
    <help>Tests out double method call</help>
  </Method2>
  <!-- ============ for testing obsolete tag =========================== -->
  <PropertyStringList>
    <obsolete>obsolete string list</obsolete>
    <name>obsoleteStringList</name>
    <help>internal use. unit test item for exercising obsolete tags</help>
  </PropertyStringList>
  <PropertyStringList>
    <name>stringListBehindObsoleteStringList</name>
    <help>internal use. unit test item for exercising obsolete tags</help>
  </PropertyStringList>
  <PropertyString>
    <obsolete>obsolete string</obsolete>
    <name>obsoleteString</name>
    <help>internal use. unit test item for exercising obsolete tags</help>
  </PropertyString>
  <PropertyNode nodeType=""XPUnitTestO"">
    <obsolete>obsolete node</obsolete>
    <name>obsoleteSubNode</name>
    <help>internal use. unit test item for exercising obsolete tags</help>
  </PropertyNode>
  <PropertyNodeList nodeType=""XPUnitTestO"">
    <obsolete>obsolete PropertyNode of type XPUnitTestO</obsolete>
    <name>obsoleteSubNodeList</name>
    <help>internal use. unit test item for exercising obsolete tags</help>
  </PropertyNodeList>
  <!-- ================================================================= -->
  <Event name=""MySimpleEvent"">
    <Argument name=""aString"" type=""string"">
      <help>string argument</help>
    </Argument>
  </Event>
  <Method2 name=""TestSimpleEvent"">
    <Argument name=""aString"" type=""string"">
      <help>string argument to send into event</help>
    </Argument>
  </Method2>
  <Event name=""MyEvent"">
    <Argument name=""anInt8"" type=""int8"">
      <help>int8 argument</help>
    </Argument>
    <Argument name=""anInt16"" type=""int16"">
      <help>int16 argument</help>
    </Argument>
    <Argument name=""anInt32"" type=""int32"">
      <help>int32 argument</help>
    </Argument>
    <Argument name=""anInt64"" type=""int64"">
      <help>int64 argument</help>
    </Argument>
    <Argument name=""aBool"" type=""bool"">
      <help>bool argument</help>
    </Argument>
    <Argument name=""aDouble"" type=""double"">
      <help>double argument</help>
    </Argument>
    <Argument name=""aString"" type=""string"">
      <help>string argument</help>
    </Argument>
    <Argument name=""anOctets"" type=""octets"">
      <help>octets argument</help>
    </Argument>
    <Argument name=""anEnum"" type=""XPUnitTest.eUnitTestEnum"">
      <help>XPUnitTest.eUnitTestEnum argument</help>
    </Argument>
    <Argument name=""aStruct"" type=""XPUnitTest.UnitTestStruct"">
      <help>XPUnitTest.UnitTestStruct argument</help>
    </Argument>
    <Argument name=""aList"" type=""XPUnitTest.UnitTestList"">
      <help>XPUnitTest.UnitTestList argument</help>
    </Argument>
    <help>Tests event mechanism</help>
  </Event>
  <Method2 name=""TestEventNoArgs"">
    <help>Triggers MyEvent - event</help>
  </Method2>
  <Method2 name=""TestEvent"">
    <Argument name=""anInt8"" type=""int8"">
      <help>int8 argument to send into event</help>
    </Argument>
    <Argument name=""anInt16"" type=""int16"">
      <help>int16 argument to send into event</help>
    </Argument>
    <Argument name=""anInt32"" type=""int32"">
      <help>int32 argument to send into event</help>
    </Argument>
    <Argument name=""anInt64"" type=""int64"">
      <help>int64 argument to send into event</help>
    </Argument>
    <Argument name=""aBool"" type=""bool"">
      <help>bool argument to send into event</help>
    </Argument>
    <Argument name=""aDouble"" type=""double"">
      <help>double argument to send into event</help>
    </Argument>
    <Argument name=""aString"" type=""string"">
      <help>string argument to send into event</help>
    </Argument>
    <Argument name=""anOctets"" type=""octets"">
      <help>octets argument to send into event</help>
    </Argument>
    <Argument name=""anEnum"" type=""XPUnitTest.eUnitTestEnum"">
      <help>XPUnitTest.eUnitTestEnum argument to send into event</help>
    </Argument>
    <Argument name=""aStruct"" type=""XPUnitTest.UnitTestStruct"">
      <help>XPUnitTest.UnitTestStruct argument to send into event</help>
    </Argument>
    <Argument name=""aList"" type=""XPUnitTest.UnitTestList"">
      <help>XPUnitTest.UnitTestList argument to send into event</help>
    </Argument>
    <help>Triggers MyEvent - event</help>
  </Method2>
</Node>
";
	}
}
