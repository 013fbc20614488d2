using System;
using System.IO;

namespace valdelin.clcs
{
	/// <remarks>
	/// This class was auto-generated.
	/// Session is a platform for manipulating tests. Multiple users can connect
	/// to the same session. Tests are created, loaded and saved from here.
	/// </remarks>
	public class Session 
		: valdelin.clcs.XProtocolObject
	{
        public static Session _Create( ITransactionContext i_context)
        {
            return (Session)i_context.CreateNewObject(typeof(Session));
        }
        
        public static Session _Create(ITransactionContext i_context, long i_objectId)
        {
            return (Session)i_context.CreateOrGetObject(typeof(Session), i_objectId);
        }
        
        protected Session(ITransactionContext i_context, long i_objectId)
            :base(i_context, i_objectId)
        {
            init();
        }
        
        private void init()
        {
            m_runningTest = new PropertySubNode("runningTest", this, typeof(Test), true, false);
            m_editableTest = new PropertySubNode("editableTest", this, typeof(Test), true, false);
            m_doWaitLinkUp = new PropertyBool((false), "doWaitLinkUp", this, false);
            m_doGratArp = new PropertyBool((false), "doGratArp", this, false);
            m_doInterfaceCheck = new PropertyBool((false), "doInterfaceCheck", this, false);
            m_serviceExtensionList = new ServiceExtension_List("serviceExtensionList", this);
            m_waitForLinkUp = new PropertyBool((false), "waitForLinkUp", this, false);
        }
        
        public const string k_runningTest = "runningTest";
        /// <remarks>
        /// The currently running test configuration. Do not edit.
		/// 
		/// </remarks>
        internal PropertySubNode m_runningTest = null;
        /// <remarks>
        /// The test currently being edited.
		/// 
		/// </remarks>
        internal PropertySubNode m_editableTest = null;
        public const string k_editableTest = "editableTest";
        /// <remarks>
        /// When enabled, the stack will wait for linkup after the stack is configured
		/// and before the stack transitions to the running state.
		/// </remarks>
        internal PropertyBool m_doWaitLinkUp = null;
        public const string k_doWaitLinkUp = "doWaitLinkUp";
        /// <remarks>
        /// When enabled, the stack will do a Gratuitous ARP after the 
		/// configuration is applied on all the ports
		/// </remarks>
        internal PropertyBool m_doGratArp = null;
        public const string k_doGratArp = "doGratArp";
        /// <remarks>
        /// When enabled, the stack interfaces will be checked for readiness
		/// and before the stack transitions to the running state.
		/// The readiness of an interfaces is defined as IPv4 and/or IPv6 are in bound state.
		/// This check will yield to a validation failure if any of the interfaces are not in
		/// desired bound states.
		/// </remarks>
        internal PropertyBool m_doInterfaceCheck = null;
        public const string k_doInterfaceCheck = "doInterfaceCheck";
        /// <remarks>
        /// List of ServiceExtension nodes
		/// </remarks>
        internal ServiceExtension_List m_serviceExtensionList = null;
        public const string k_serviceExtensionList = "serviceExtensionList";
        internal PropertyBool m_waitForLinkUp = null;
        public const string k_waitForLinkUp = "waitForLinkUp";/// <remarks>
/// The currently running test configuration. Do not edit.
/// </remarks>
public Test runningTest
{
    get
    {
        _Prefetch();
        return (Test) m_runningTest.Value;
    }
    set
    {
        _Prefetch();
        m_runningTest.Value = value;
    }
}

/// <remarks>
/// The test currently being edited.
/// </remarks>
public Test editableTest
{
    get
    {
        _Prefetch();
        return (Test) m_editableTest.Value;
    }
    set
    {
        _Prefetch();
        m_editableTest.Value = value;
    }
}

/// <remarks>
/// When enabled, the stack will wait for linkup after the stack is configured
/// and before the stack transitions to the running state.
/// </remarks>
public bool doWaitLinkUp
{
    get
    {
        _Prefetch();
        return m_doWaitLinkUp.Value;
    }
    set
    {
        _Prefetch();
        m_doWaitLinkUp.Value = value;
    }
}

/// <remarks>
/// When enabled, the stack will do a Gratuitous ARP after the 
/// configuration is applied on all the ports
/// </remarks>
public bool doGratArp
{
    get
    {
        _Prefetch();
        return m_doGratArp.Value;
    }
    set
    {
        _Prefetch();
        m_doGratArp.Value = value;
    }
}

/// <remarks>
/// When enabled, the stack interfaces will be checked for readiness
/// and before the stack transitions to the running state.
/// The readiness of an interfaces is defined as IPv4 and/or IPv6 are in bound state.
/// This check will yield to a validation failure if any of the interfaces are not in
/// desired bound states.
/// </remarks>
public bool doInterfaceCheck
{
    get
    {
        _Prefetch();
        return m_doInterfaceCheck.Value;
    }
    set
    {
        _Prefetch();
        m_doInterfaceCheck.Value = value;
    }
}

public void SetErrorInjectionTags(string i_errorTags, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("SetErrorInjectionTags");
  r_request.AddStringArg(i_errorTags, eArgumentDirection.kIn);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}

public void SetErrorInjectionTags(string i_errorTags)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  SetErrorInjectionTags(i_errorTags, sync.Callback);
  
  sync.WaitOne();
}

public void SetErrorInjectionTags( out GenericCallback o_sync, string i_errorTags)
{
  o_sync = new GenericCallback();
  SetErrorInjectionTags(i_errorTags, o_sync.Callback);
}

public void SetErrorInjectionTags(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

/// <remarks>
/// List of ServiceExtension nodes
/// </remarks>
public ServiceExtension_List serviceExtensionList
{
    get
    {
        _Prefetch();
        return m_serviceExtensionList;
    }
}

///<remarks>
/// The application can constrain the available card types
/// by calling this function after creating a TestServer Session object.
/// If the card is not in the supplied list, the card it is not made available
/// for use.
/// </remarks>
public void SetCardsSupportedByApplication(Session.SupportedCardList i_supportedCardList, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("SetCardsSupportedByApplication");
  r_request.AddArg(i_supportedCardList, typeof(Session.SupportedCardList), eArgumentDirection.kIn);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// The application can constrain the available card types
/// by calling this function after creating a TestServer Session object.
/// If the card is not in the supplied list, the card it is not made available
/// for use.
/// </remarks>
public void SetCardsSupportedByApplication(Session.SupportedCardList i_supportedCardList)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  SetCardsSupportedByApplication(i_supportedCardList, sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// The application can constrain the available card types
/// by calling this function after creating a TestServer Session object.
/// If the card is not in the supplied list, the card it is not made available
/// for use.
/// </remarks>
public void SetCardsSupportedByApplication( out GenericCallback o_sync, Session.SupportedCardList i_supportedCardList)
{
  o_sync = new GenericCallback();
  SetCardsSupportedByApplication(i_supportedCardList, o_sync.Callback);
}

///<remarks>
/// The application can constrain the available card types
/// by calling this function after creating a TestServer Session object.
/// If the card is not in the supplied list, the card it is not made available
/// for use.
/// </remarks>
public void SetCardsSupportedByApplication(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// The application can constrain the plugin types by calling this
/// function after creating a TestServer Session object.
/// If the plugin is not in the supplied the list, it is not made available
/// for use.
/// </remarks>
public void SetPluginsSupportedByApplication(Session.SupportedPluginList i_supportedPluginList, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("SetPluginsSupportedByApplication");
  r_request.AddArg(i_supportedPluginList, typeof(Session.SupportedPluginList), eArgumentDirection.kIn);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// The application can constrain the plugin types by calling this
/// function after creating a TestServer Session object.
/// If the plugin is not in the supplied the list, it is not made available
/// for use.
/// </remarks>
public void SetPluginsSupportedByApplication(Session.SupportedPluginList i_supportedPluginList)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  SetPluginsSupportedByApplication(i_supportedPluginList, sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// The application can constrain the plugin types by calling this
/// function after creating a TestServer Session object.
/// If the plugin is not in the supplied the list, it is not made available
/// for use.
/// </remarks>
public void SetPluginsSupportedByApplication( out GenericCallback o_sync, Session.SupportedPluginList i_supportedPluginList)
{
  o_sync = new GenericCallback();
  SetPluginsSupportedByApplication(i_supportedPluginList, o_sync.Callback);
}

///<remarks>
/// The application can constrain the plugin types by calling this
/// function after creating a TestServer Session object.
/// If the plugin is not in the supplied the list, it is not made available
/// for use.
/// </remarks>
public void SetPluginsSupportedByApplication(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

public void ClearHardwareTimeStamp(valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("ClearHardwareTimeStamp");
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}

public void ClearHardwareTimeStamp()
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  ClearHardwareTimeStamp(sync.Callback);
  
  sync.WaitOne();
}

public void ClearHardwareTimeStamp( out GenericCallback o_sync)
{
  o_sync = new GenericCallback();
  ClearHardwareTimeStamp(o_sync.Callback);
}

public void ClearHardwareTimeStamp(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

public bool waitForLinkUp
{
    get
    {
        _Prefetch();
        return m_waitForLinkUp.Value;
    }
    set
    {
        _Prefetch();
        m_waitForLinkUp.Value = value;
    }
}

///<remarks>
/// Applies the configuration to the ports.
/// </remarks>
public void ConfigureTest(valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("ConfigureTest");
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Applies the configuration to the ports.
/// </remarks>
public void ConfigureTest()
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  ConfigureTest(sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Applies the configuration to the ports.
/// </remarks>
public void ConfigureTest( out GenericCallback o_sync)
{
  o_sync = new GenericCallback();
  ConfigureTest(o_sync.Callback);
}

///<remarks>
/// Applies the configuration to the ports.
/// </remarks>
public void ConfigureTest(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// Removes the previously applied configuration.
/// </remarks>
public void DeconfigureTest(valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("DeconfigureTest");
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Removes the previously applied configuration.
/// </remarks>
public void DeconfigureTest()
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  DeconfigureTest(sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Removes the previously applied configuration.
/// </remarks>
public void DeconfigureTest( out GenericCallback o_sync)
{
  o_sync = new GenericCallback();
  DeconfigureTest(o_sync.Callback);
}

///<remarks>
/// Removes the previously applied configuration.
/// </remarks>
public void DeconfigureTest(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// Starts the configuration. Should be called before the application starts using the configuration.
/// </remarks>
public void StartTest(valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("StartTest");
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Starts the configuration. Should be called before the application starts using the configuration.
/// </remarks>
public void StartTest()
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  StartTest(sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Starts the configuration. Should be called before the application starts using the configuration.
/// </remarks>
public void StartTest( out GenericCallback o_sync)
{
  o_sync = new GenericCallback();
  StartTest(o_sync.Callback);
}

///<remarks>
/// Starts the configuration. Should be called before the application starts using the configuration.
/// </remarks>
public void StartTest(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// Stops the configuration. Is called by the application to stop the configuration.
/// </remarks>
public void StopTest(valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("StopTest");
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Stops the configuration. Is called by the application to stop the configuration.
/// </remarks>
public void StopTest()
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  StopTest(sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Stops the configuration. Is called by the application to stop the configuration.
/// </remarks>
public void StopTest( out GenericCallback o_sync)
{
  o_sync = new GenericCallback();
  StopTest(o_sync.Callback);
}

///<remarks>
/// Stops the configuration. Is called by the application to stop the configuration.
/// </remarks>
public void StopTest(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// Cancels the state machine action and empties the event queue.
/// </remarks>
public void CancelTest(valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("CancelTest");
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Cancels the state machine action and empties the event queue.
/// </remarks>
public void CancelTest()
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  CancelTest(sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Cancels the state machine action and empties the event queue.
/// </remarks>
public void CancelTest( out GenericCallback o_sync)
{
  o_sync = new GenericCallback();
  CancelTest(o_sync.Callback);
}

///<remarks>
/// Cancels the state machine action and empties the event queue.
/// </remarks>
public void CancelTest(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// Closes the test object.
/// </remarks>
public void CloseTest(valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("CloseTest");
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Closes the test object.
/// </remarks>
public void CloseTest()
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  CloseTest(sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Closes the test object.
/// </remarks>
public void CloseTest( out GenericCallback o_sync)
{
  o_sync = new GenericCallback();
  CloseTest(o_sync.Callback);
}

///<remarks>
/// Closes the test object.
/// </remarks>
public void CloseTest(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// Trivial method for checking connectivity.
/// </remarks>
public void Ping(valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("Ping");
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Trivial method for checking connectivity.
/// </remarks>
public void Ping()
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  Ping(sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Trivial method for checking connectivity.
/// </remarks>
public void Ping( out GenericCallback o_sync)
{
  o_sync = new GenericCallback();
  Ping(o_sync.Callback);
}

///<remarks>
/// Trivial method for checking connectivity.
/// </remarks>
public void Ping(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// Close this session. Discards all associated data.
/// </remarks>
public void Close(valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("Close");
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Close this session. Discards all associated data.
/// </remarks>
public void Close()
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  Close(sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Close this session. Discards all associated data.
/// </remarks>
public void Close( out GenericCallback o_sync)
{
  o_sync = new GenericCallback();
  Close(o_sync.Callback);
}

///<remarks>
/// Close this session. Discards all associated data.
/// </remarks>
public void Close(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// Create a new test under this session. Displaces any test already in the session.
/// </remarks>
public void CreateTest(valdelin.clcs.Test o_test, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("CreateTest");
  r_request.AddArg(o_test, typeof(valdelin.clcs.Test), eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Create a new test under this session. Displaces any test already in the session.
/// </remarks>
public void CreateTest( ref valdelin.clcs.Test o_test)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  CreateTest(o_test, sync.Callback);
  
  sync.WaitOne();
  o_test = (valdelin.clcs.Test)sync[0];
}

///<remarks>
/// Create a new test under this session. Displaces any test already in the session.
/// </remarks>
public void CreateTest( out GenericCallback o_sync, valdelin.clcs.Test o_test)
{
  o_sync = new GenericCallback();
  CreateTest(o_test, o_sync.Callback);
}

///<remarks>
/// Create a new test under this session. Displaces any test already in the session.
/// </remarks>
public void CreateTest(GenericCallback i_sync, ref valdelin.clcs.Test o_test)
{
  i_sync.WaitOne();
  o_test = (valdelin.clcs.Test)i_sync[0];
}

///<remarks>
/// Delete a test in the database.
/// </remarks>
public void DeleteTest(int i_testId, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("DeleteTest");
  r_request.AddInt32Arg(i_testId, eArgumentDirection.kIn);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Delete a test in the database.
/// </remarks>
public void DeleteTest(int i_testId)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  DeleteTest(i_testId, sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Delete a test in the database.
/// </remarks>
public void DeleteTest( out GenericCallback o_sync, int i_testId)
{
  o_sync = new GenericCallback();
  DeleteTest(i_testId, o_sync.Callback);
}

///<remarks>
/// Delete a test in the database.
/// </remarks>
public void DeleteTest(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// Rename a test in the database.
/// </remarks>
public void RenameTest(int i_testId, string i_name, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("RenameTest");
  r_request.AddInt32Arg(i_testId, eArgumentDirection.kIn);
  r_request.AddStringArg(i_name, eArgumentDirection.kIn);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Rename a test in the database.
/// </remarks>
public void RenameTest(int i_testId, string i_name)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  RenameTest(i_testId, i_name, sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Rename a test in the database.
/// </remarks>
public void RenameTest( out GenericCallback o_sync, int i_testId, string i_name)
{
  o_sync = new GenericCallback();
  RenameTest(i_testId, i_name, o_sync.Callback);
}

///<remarks>
/// Rename a test in the database.
/// </remarks>
public void RenameTest(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// Open a test from the database. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTest(int i_testId, valdelin.clcs.Test o_test, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("OpenTest");
  r_request.AddInt32Arg(i_testId, eArgumentDirection.kIn);
  r_request.AddArg(o_test, typeof(valdelin.clcs.Test), eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Open a test from the database. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTest(int i_testId, ref valdelin.clcs.Test o_test)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  OpenTest(i_testId, o_test, sync.Callback);
  
  sync.WaitOne();
  o_test = (valdelin.clcs.Test)sync[0];
}

///<remarks>
/// Open a test from the database. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTest( out GenericCallback o_sync, int i_testId, valdelin.clcs.Test o_test)
{
  o_sync = new GenericCallback();
  OpenTest(i_testId, o_test, o_sync.Callback);
}

///<remarks>
/// Open a test from the database. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTest(GenericCallback i_sync, ref valdelin.clcs.Test o_test)
{
  i_sync.WaitOne();
  o_test = (valdelin.clcs.Test)i_sync[0];
}

///<remarks>
/// Open a test from the database. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTestByName(string i_filename, valdelin.clcs.Test o_test, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("OpenTestByName");
  r_request.AddStringArg(i_filename, eArgumentDirection.kIn);
  r_request.AddArg(o_test, typeof(valdelin.clcs.Test), eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Open a test from the database. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTestByName(string i_filename, ref valdelin.clcs.Test o_test)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  OpenTestByName(i_filename, o_test, sync.Callback);
  
  sync.WaitOne();
  o_test = (valdelin.clcs.Test)sync[0];
}

///<remarks>
/// Open a test from the database. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTestByName( out GenericCallback o_sync, string i_filename, valdelin.clcs.Test o_test)
{
  o_sync = new GenericCallback();
  OpenTestByName(i_filename, o_test, o_sync.Callback);
}

///<remarks>
/// Open a test from the database. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTestByName(GenericCallback i_sync, ref valdelin.clcs.Test o_test)
{
  i_sync.WaitOne();
  o_test = (valdelin.clcs.Test)i_sync[0];
}

///<remarks>
/// Open a test result from the database. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTestResult(int i_testResultId, valdelin.clcs.Test o_test, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("OpenTestResult");
  r_request.AddInt32Arg(i_testResultId, eArgumentDirection.kIn);
  r_request.AddArg(o_test, typeof(valdelin.clcs.Test), eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Open a test result from the database. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTestResult(int i_testResultId, ref valdelin.clcs.Test o_test)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  OpenTestResult(i_testResultId, o_test, sync.Callback);
  
  sync.WaitOne();
  o_test = (valdelin.clcs.Test)sync[0];
}

///<remarks>
/// Open a test result from the database. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTestResult( out GenericCallback o_sync, int i_testResultId, valdelin.clcs.Test o_test)
{
  o_sync = new GenericCallback();
  OpenTestResult(i_testResultId, o_test, o_sync.Callback);
}

///<remarks>
/// Open a test result from the database. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTestResult(GenericCallback i_sync, ref valdelin.clcs.Test o_test)
{
  i_sync.WaitOne();
  o_test = (valdelin.clcs.Test)i_sync[0];
}

///<remarks>
/// Open a test result from the database by file name. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTestResultByName(string i_filename, valdelin.clcs.Test o_test, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("OpenTestResultByName");
  r_request.AddStringArg(i_filename, eArgumentDirection.kIn);
  r_request.AddArg(o_test, typeof(valdelin.clcs.Test), eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Open a test result from the database by file name. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTestResultByName(string i_filename, ref valdelin.clcs.Test o_test)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  OpenTestResultByName(i_filename, o_test, sync.Callback);
  
  sync.WaitOne();
  o_test = (valdelin.clcs.Test)sync[0];
}

///<remarks>
/// Open a test result from the database by file name. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTestResultByName( out GenericCallback o_sync, string i_filename, valdelin.clcs.Test o_test)
{
  o_sync = new GenericCallback();
  OpenTestResultByName(i_filename, o_test, o_sync.Callback);
}

///<remarks>
/// Open a test result from the database by file name. This will displace a pre-existing test in the session.
/// </remarks>
public void OpenTestResultByName(GenericCallback i_sync, ref valdelin.clcs.Test o_test)
{
  i_sync.WaitOne();
  o_test = (valdelin.clcs.Test)i_sync[0];
}

///<remarks>
/// Retrieve a list of tests from the database.
/// </remarks>
public void GetTestList(string i_testName, string i_userName, long i_dateTimeBegin, long i_dateTimeEnd, Session.TestInfoList o_testInfoList, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("GetTestList");
  r_request.AddStringArg(i_testName, eArgumentDirection.kIn);
  r_request.AddStringArg(i_userName, eArgumentDirection.kIn);
  r_request.AddInt64Arg(i_dateTimeBegin, eArgumentDirection.kIn);
  r_request.AddInt64Arg(i_dateTimeEnd, eArgumentDirection.kIn);
  r_request.AddArg(o_testInfoList, typeof(Session.TestInfoList), eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Retrieve a list of tests from the database.
/// </remarks>
public void GetTestList(string i_testName, string i_userName, long i_dateTimeBegin, long i_dateTimeEnd, ref Session.TestInfoList o_testInfoList)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  GetTestList(i_testName, i_userName, i_dateTimeBegin, i_dateTimeEnd, o_testInfoList, sync.Callback);
  
  sync.WaitOne();
  o_testInfoList = (Session.TestInfoList)sync[0];
}

///<remarks>
/// Retrieve a list of tests from the database.
/// </remarks>
public void GetTestList( out GenericCallback o_sync, string i_testName, string i_userName, long i_dateTimeBegin, long i_dateTimeEnd, Session.TestInfoList o_testInfoList)
{
  o_sync = new GenericCallback();
  GetTestList(i_testName, i_userName, i_dateTimeBegin, i_dateTimeEnd, o_testInfoList, o_sync.Callback);
}

///<remarks>
/// Retrieve a list of tests from the database.
/// </remarks>
public void GetTestList(GenericCallback i_sync, ref Session.TestInfoList o_testInfoList)
{
  i_sync.WaitOne();
  o_testInfoList = (Session.TestInfoList)i_sync[0];
}

///<remarks>
/// Retrieve a list of test results from the database.
/// </remarks>
public void GetTestResultList(string i_testName, string i_userName, long i_dateTimeBegin, long i_dateTimeEnd, Session.TestInfoList o_testInfoList, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("GetTestResultList");
  r_request.AddStringArg(i_testName, eArgumentDirection.kIn);
  r_request.AddStringArg(i_userName, eArgumentDirection.kIn);
  r_request.AddInt64Arg(i_dateTimeBegin, eArgumentDirection.kIn);
  r_request.AddInt64Arg(i_dateTimeEnd, eArgumentDirection.kIn);
  r_request.AddArg(o_testInfoList, typeof(Session.TestInfoList), eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Retrieve a list of test results from the database.
/// </remarks>
public void GetTestResultList(string i_testName, string i_userName, long i_dateTimeBegin, long i_dateTimeEnd, ref Session.TestInfoList o_testInfoList)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  GetTestResultList(i_testName, i_userName, i_dateTimeBegin, i_dateTimeEnd, o_testInfoList, sync.Callback);
  
  sync.WaitOne();
  o_testInfoList = (Session.TestInfoList)sync[0];
}

///<remarks>
/// Retrieve a list of test results from the database.
/// </remarks>
public void GetTestResultList( out GenericCallback o_sync, string i_testName, string i_userName, long i_dateTimeBegin, long i_dateTimeEnd, Session.TestInfoList o_testInfoList)
{
  o_sync = new GenericCallback();
  GetTestResultList(i_testName, i_userName, i_dateTimeBegin, i_dateTimeEnd, o_testInfoList, o_sync.Callback);
}

///<remarks>
/// Retrieve a list of test results from the database.
/// </remarks>
public void GetTestResultList(GenericCallback i_sync, ref Session.TestInfoList o_testInfoList)
{
  i_sync.WaitOne();
  o_testInfoList = (Session.TestInfoList)i_sync[0];
}

///<remarks>
/// Retrieve the name of the application the session was created for.
/// </remarks>
public void GetAppName(string o_name, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("GetAppName");
  r_request.AddStringArg(o_name, eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Retrieve the name of the application the session was created for.
/// </remarks>
public void GetAppName(ref string o_name)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  GetAppName(o_name, sync.Callback);
  
  sync.WaitOne();
  o_name = (string)sync[0];
}

///<remarks>
/// Retrieve the name of the application the session was created for.
/// </remarks>
public void GetAppName( out GenericCallback o_sync, string o_name)
{
  o_sync = new GenericCallback();
  GetAppName(o_name, o_sync.Callback);
}

///<remarks>
/// Retrieve the name of the application the session was created for.
/// </remarks>
public void GetAppName(GenericCallback i_sync, ref string o_name)
{
  i_sync.WaitOne();
  o_name = (string)i_sync[0];
}

///<remarks>
/// Retrieve XML representation of a test in the database.
/// </remarks>
public void GetTestXml(int i_testId, string o_xml, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("GetTestXml");
  r_request.AddInt32Arg(i_testId, eArgumentDirection.kIn);
  r_request.AddStringArg(o_xml, eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Retrieve XML representation of a test in the database.
/// </remarks>
public void GetTestXml(int i_testId, ref string o_xml)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  GetTestXml(i_testId, o_xml, sync.Callback);
  
  sync.WaitOne();
  o_xml = (string)sync[0];
}

///<remarks>
/// Retrieve XML representation of a test in the database.
/// </remarks>
public void GetTestXml( out GenericCallback o_sync, int i_testId, string o_xml)
{
  o_sync = new GenericCallback();
  GetTestXml(i_testId, o_xml, o_sync.Callback);
}

///<remarks>
/// Retrieve XML representation of a test in the database.
/// </remarks>
public void GetTestXml(GenericCallback i_sync, ref string o_xml)
{
  i_sync.WaitOne();
  o_xml = (string)i_sync[0];
}

///<remarks>
/// Retrieve XML representation of a test result in the database.
/// </remarks>
public void GetTestResultXml(int i_testId, string o_xml, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("GetTestResultXml");
  r_request.AddInt32Arg(i_testId, eArgumentDirection.kIn);
  r_request.AddStringArg(o_xml, eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Retrieve XML representation of a test result in the database.
/// </remarks>
public void GetTestResultXml(int i_testId, ref string o_xml)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  GetTestResultXml(i_testId, o_xml, sync.Callback);
  
  sync.WaitOne();
  o_xml = (string)sync[0];
}

///<remarks>
/// Retrieve XML representation of a test result in the database.
/// </remarks>
public void GetTestResultXml( out GenericCallback o_sync, int i_testId, string o_xml)
{
  o_sync = new GenericCallback();
  GetTestResultXml(i_testId, o_xml, o_sync.Callback);
}

///<remarks>
/// Retrieve XML representation of a test result in the database.
/// </remarks>
public void GetTestResultXml(GenericCallback i_sync, ref string o_xml)
{
  i_sync.WaitOne();
  o_xml = (string)i_sync[0];
}

///<remarks>
/// Set the xml used to initialize new port groups
/// </remarks>
public void SetPortGroupDefault(string i_xml, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("SetPortGroupDefault");
  r_request.AddStringArg(i_xml, eArgumentDirection.kIn);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Set the xml used to initialize new port groups
/// </remarks>
public void SetPortGroupDefault(string i_xml)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  SetPortGroupDefault(i_xml, sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Set the xml used to initialize new port groups
/// </remarks>
public void SetPortGroupDefault( out GenericCallback o_sync, string i_xml)
{
  o_sync = new GenericCallback();
  SetPortGroupDefault(i_xml, o_sync.Callback);
}

///<remarks>
/// Set the xml used to initialize new port groups
/// </remarks>
public void SetPortGroupDefault(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

/// <remarks>
/// This error is thrown if something goes wrong after configure
/// </remarks>
private PostConfigErrorHandler m_PostConfigError = null;
/// <remarks>
/// Event object reporting Test events
/// </remarks>
private SystemEventHandler m_SystemEvent = null;

/// <remarks>
/// The list of events being reported by SystemEvent
/// </remarks>
public enum eEventType 
{
  kFsmEnteredStateUnconfigured = 0,
  kFsmEnteredStateRebootPorts = 1,
  kFsmEnteredStateTakeOwnership = 2,
  kFsmEnteredStateReset = 3,
  kFsmEnteredStateDodPackagesLoadStack = 4,
  kFsmEnteredStateDodPackagesUnloadStack = 5,
  kFsmEnteredStateConfigured = 6,
  kFsmEnteredStateConfigStack = 7,
  kFsmEnteredStatePostConfigStack = 8,
  kFsmEnteredStateDeconfigStack = 9,
  kFsmEnteredStateReleaseOwnership = 10,
  kFsmEnteredStateOther = 11,
  kFsmEnteredStateResetStack = 12,
  kFsmEnteredRunStateGratArp = 13,
  kFsmEnteredRunStateWaitLinkUp = 14,
  kFsmEnteredRunStateConfigured = 15,
  kUnconfigured = 16,
  kConfigured = 17,
  kTakeOwnership = 18,
  kReleaseOwnership = 19,
  kReset = 20,
  kDodPackagesLoad = 21,
  kDodPackagesUnload = 22,
  kConfiguredPhysical = 23,
  kRunning = 24,
  kReady = 25,
  kValidate = 26,
  kRemovedConfig = 27,
  kPluginInfo = 28,
  kPluginError = 29
}

/// <remarks>
/// This error is thrown if something goes wrong after configure
/// </remarks>
public delegate void PostConfigErrorHandler(string i_errorMessage, ClientException i_exception);

public void RegisterPostConfigError(PostConfigErrorHandler i_handler)
{
    bool doCall = false;
    bool doCancel = false;
    
    lock (this)
    {
        doCall = (m_PostConfigError == null && i_handler != null);
        doCancel = (m_PostConfigError != null && i_handler == null);
        m_PostConfigError = i_handler;
    }
    
    if (doCall)
    {
        IXProtocolRequest r_request = m_context.CreateProtocolRequest(this);
        r_request.BeginEventRegistrationRequest();
        r_request.AddEvent("PostConfigError");
        r_request.AddEventArg(typeof(string));
        r_request.EndRequest();
        r_request.Callback = _PostConfigErrorInvoker;
        m_context.QueueEventRequest(r_request);
    }
    else if (doCancel)
    {
        IXProtocolRequest r_request = m_context.CreateProtocolRequest(this);
        r_request.BeginEventDeregistrationRequest();
        r_request.AddEvent("PostConfigError");
        r_request.EndRequest();
        m_context.QueueEventCancel(r_request);
    }
}

private void _PostConfigErrorInvoker(object[] i_args, ClientException i_exception)
{
    PostConfigErrorHandler handlerToCall;
    lock (this)
    {
        handlerToCall = m_PostConfigError;
    }
    if (handlerToCall != null)
    {
        handlerToCall((string)i_args[0], i_exception);
    }
}

/// <remarks>
/// Structure containing argument data for SystemEvents
/// </remarks>
public class EventData 
    : UdtStruct
{
    public const int kVersion = 1;
    internal static int ms_serverClassVersion = 1;
    
    /// <remarks>
    /// Default constructor
    /// </remarks>
    public EventData()
    {
    }
    
    /// <remarks>
    /// The type of event being reported
    /// </remarks>
    public Session.eEventType eventType
    {
        get { return m_eventType; }
        set { m_eventType = value; }
    }
    /// <remarks>
    /// Message related to the event
    /// </remarks>
    public string eventMessage
    {
        get { return m_eventMessage; }
        set { m_eventMessage = value; }
    }

    private Session.eEventType m_eventType = Session.eEventType.kFsmEnteredStateUnconfigured;
    private string m_eventMessage = string.Empty;
}

/// <remarks>
/// Event object reporting Test events
/// </remarks>
public delegate void SystemEventHandler(Session.EventData i_eventData, ClientException i_exception);

public void RegisterSystemEvent(SystemEventHandler i_handler)
{
    bool doCall = false;
    bool doCancel = false;
    
    lock (this)
    {
        doCall = (m_SystemEvent == null && i_handler != null);
        doCancel = (m_SystemEvent != null && i_handler == null);
        m_SystemEvent = i_handler;
    }
    
    if (doCall)
    {
        IXProtocolRequest r_request = m_context.CreateProtocolRequest(this);
        r_request.BeginEventRegistrationRequest();
        r_request.AddEvent("SystemEvent");
        r_request.AddEventArg(typeof(Session.EventData));
        r_request.EndRequest();
        r_request.Callback = _SystemEventInvoker;
        m_context.QueueEventRequest(r_request);
    }
    else if (doCancel)
    {
        IXProtocolRequest r_request = m_context.CreateProtocolRequest(this);
        r_request.BeginEventDeregistrationRequest();
        r_request.AddEvent("SystemEvent");
        r_request.EndRequest();
        m_context.QueueEventCancel(r_request);
    }
}

private void _SystemEventInvoker(object[] i_args, ClientException i_exception)
{
    SystemEventHandler handlerToCall;
    lock (this)
    {
        handlerToCall = m_SystemEvent;
    }
    if (handlerToCall != null)
    {
        handlerToCall((Session.EventData)i_args[0], i_exception);
    }
}

///<remarks>
/// (Re)set the user name for apply this session object
/// </remarks>
public void SetUserName(string i_userName, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("SetUserName");
  r_request.AddStringArg(i_userName, eArgumentDirection.kIn);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// (Re)set the user name for apply this session object
/// </remarks>
public void SetUserName(string i_userName)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  SetUserName(i_userName, sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// (Re)set the user name for apply this session object
/// </remarks>
public void SetUserName( out GenericCallback o_sync, string i_userName)
{
  o_sync = new GenericCallback();
  SetUserName(i_userName, o_sync.Callback);
}

///<remarks>
/// (Re)set the user name for apply this session object
/// </remarks>
public void SetUserName(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// Method to set the activity model
/// </remarks>
public void SetActivityModels(valdelin.clcs.ActivityConfig.ActivityModelVector i_activityModels, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("SetActivityModels");
  r_request.AddArg(i_activityModels, typeof(valdelin.clcs.ActivityConfig.ActivityModelVector), eArgumentDirection.kIn);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Method to set the activity model
/// </remarks>
public void SetActivityModels(valdelin.clcs.ActivityConfig.ActivityModelVector i_activityModels)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  SetActivityModels(i_activityModels, sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Method to set the activity model
/// </remarks>
public void SetActivityModels( out GenericCallback o_sync, valdelin.clcs.ActivityConfig.ActivityModelVector i_activityModels)
{
  o_sync = new GenericCallback();
  SetActivityModels(i_activityModels, o_sync.Callback);
}

///<remarks>
/// Method to set the activity model
/// </remarks>
public void SetActivityModels(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// Method to get the list of activity models
/// </remarks>
public void GetActivityModels(valdelin.clcs.ActivityConfig.ActivityModelVector o_activityModels, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("GetActivityModels");
  r_request.AddArg(o_activityModels, typeof(valdelin.clcs.ActivityConfig.ActivityModelVector), eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Method to get the list of activity models
/// </remarks>
public void GetActivityModels( ref valdelin.clcs.ActivityConfig.ActivityModelVector o_activityModels)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  GetActivityModels(o_activityModels, sync.Callback);
  
  sync.WaitOne();
  o_activityModels = (valdelin.clcs.ActivityConfig.ActivityModelVector)sync[0];
}

///<remarks>
/// Method to get the list of activity models
/// </remarks>
public void GetActivityModels( out GenericCallback o_sync, valdelin.clcs.ActivityConfig.ActivityModelVector o_activityModels)
{
  o_sync = new GenericCallback();
  GetActivityModels(o_activityModels, o_sync.Callback);
}

///<remarks>
/// Method to get the list of activity models
/// </remarks>
public void GetActivityModels(GenericCallback i_sync, ref valdelin.clcs.ActivityConfig.ActivityModelVector o_activityModels)
{
  i_sync.WaitOne();
  o_activityModels = (valdelin.clcs.ActivityConfig.ActivityModelVector)i_sync[0];
}

///<remarks>
/// For internal unit test only
/// </remarks>
public void CreateTestServerUnitTestNode(valdelin.clcs.TestServerUnitTestNode o_unitTestNode, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("CreateTestServerUnitTestNode");
  r_request.AddArg(o_unitTestNode, typeof(valdelin.clcs.TestServerUnitTestNode), eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// For internal unit test only
/// </remarks>
public void CreateTestServerUnitTestNode( ref valdelin.clcs.TestServerUnitTestNode o_unitTestNode)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  CreateTestServerUnitTestNode(o_unitTestNode, sync.Callback);
  
  sync.WaitOne();
  o_unitTestNode = (valdelin.clcs.TestServerUnitTestNode)sync[0];
}

///<remarks>
/// For internal unit test only
/// </remarks>
public void CreateTestServerUnitTestNode( out GenericCallback o_sync, valdelin.clcs.TestServerUnitTestNode o_unitTestNode)
{
  o_sync = new GenericCallback();
  CreateTestServerUnitTestNode(o_unitTestNode, o_sync.Callback);
}

///<remarks>
/// For internal unit test only
/// </remarks>
public void CreateTestServerUnitTestNode(GenericCallback i_sync, ref valdelin.clcs.TestServerUnitTestNode o_unitTestNode)
{
  i_sync.WaitOne();
  o_unitTestNode = (valdelin.clcs.TestServerUnitTestNode)i_sync[0];
}

///<remarks>
/// Activates licensed plug-in. For Ixlevik applications use only.
/// </remarks>
public void AddLicense(string i_featureId, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("AddLicense");
  r_request.AddStringArg(i_featureId, eArgumentDirection.kIn);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// Activates licensed plug-in. For Ixlevik applications use only.
/// </remarks>
public void AddLicense(string i_featureId)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  AddLicense(i_featureId, sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// Activates licensed plug-in. For Ixlevik applications use only.
/// </remarks>
public void AddLicense( out GenericCallback o_sync, string i_featureId)
{
  o_sync = new GenericCallback();
  AddLicense(i_featureId, o_sync.Callback);
}

///<remarks>
/// Activates licensed plug-in. For Ixlevik applications use only.
/// </remarks>
public void AddLicense(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// 
/// Note: This is an internal Unit test method.     Turn on or off ActionBehaviorMessage collection     
/// </remarks>
public void Internal_EnableActionBehaviorMessages(bool i_enable, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("Internal_EnableActionBehaviorMessages");
  r_request.AddBoolArg(i_enable, eArgumentDirection.kIn);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// 
/// Note: This is an internal Unit test method.     Turn on or off ActionBehaviorMessage collection     
/// </remarks>
public void Internal_EnableActionBehaviorMessages(bool i_enable)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  Internal_EnableActionBehaviorMessages(i_enable, sync.Callback);
  
  sync.WaitOne();
}

///<remarks>
/// 
/// Note: This is an internal Unit test method.     Turn on or off ActionBehaviorMessage collection     
/// </remarks>
public void Internal_EnableActionBehaviorMessages( out GenericCallback o_sync, bool i_enable)
{
  o_sync = new GenericCallback();
  Internal_EnableActionBehaviorMessages(i_enable, o_sync.Callback);
}

///<remarks>
/// 
/// Note: This is an internal Unit test method.     Turn on or off ActionBehaviorMessage collection     
/// </remarks>
public void Internal_EnableActionBehaviorMessages(GenericCallback i_sync)
{
  i_sync.WaitOne();
}

///<remarks>
/// 
/// Note: This is an internal Unit test method.     Get all action behavior internal log messages.     
/// </remarks>
public void Internal_GetActionBehaviorMessages(bool i_clear, valdelin.clcs.GenericTestModel.StringVector o_messagelist, valdelin.clcs.ArgumentsCallback i_callBack)
{
  IXProtocolRequest r_request = _Context.CreateProtocolRequest(this);
  r_request.Callback = i_callBack;
  r_request.BeginRequest();
  r_request.AddMethod("Internal_GetActionBehaviorMessages");
  r_request.AddBoolArg(i_clear, eArgumentDirection.kIn);
  r_request.AddArg(o_messagelist, typeof(valdelin.clcs.GenericTestModel.StringVector), eArgumentDirection.kOut);
  r_request.EndRequest();

  _Context.QueueRequest(r_request, i_callBack != null, false);
}
///<remarks>
/// 
/// Note: This is an internal Unit test method.     Get all action behavior internal log messages.     
/// </remarks>
public void Internal_GetActionBehaviorMessages(bool i_clear, ref valdelin.clcs.GenericTestModel.StringVector o_messagelist)
{
  valdelin.clcs.GenericCallback sync = new GenericCallback();
  Internal_GetActionBehaviorMessages(i_clear, o_messagelist, sync.Callback);
  
  sync.WaitOne();
  o_messagelist = (valdelin.clcs.GenericTestModel.StringVector)sync[0];
}

///<remarks>
/// 
/// Note: This is an internal Unit test method.     Get all action behavior internal log messages.     
/// </remarks>
public void Internal_GetActionBehaviorMessages( out GenericCallback o_sync, bool i_clear, valdelin.clcs.GenericTestModel.StringVector o_messagelist)
{
  o_sync = new GenericCallback();
  Internal_GetActionBehaviorMessages(i_clear, o_messagelist, o_sync.Callback);
}

///<remarks>
/// 
/// Note: This is an internal Unit test method.     Get all action behavior internal log messages.     
/// </remarks>
public void Internal_GetActionBehaviorMessages(GenericCallback i_sync, ref valdelin.clcs.GenericTestModel.StringVector o_messagelist)
{
  i_sync.WaitOne();
  o_messagelist = (valdelin.clcs.GenericTestModel.StringVector)i_sync[0];
}

  public override string _Schema { get { return _Metaschema; } }
  public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""Session"" baseType=""XProtocolObject"">
  <help>
        Session is a platform for manipulating tests. Multiple users can connect
        to the same session. Tests are created, loaded and saved from here.
    </help>
  <PropertyNode nodeType=""Test"" polymorphic=""1"">
    <name>runningTest</name>
    <help>The currently running test configuration. Do not edit.</help>
  </PropertyNode>
  <PropertyNode nodeType=""Test"" polymorphic=""1"">
    <name>editableTest</name>
    <help>The test currently being edited.</help>
  </PropertyNode>
  <PropertyBoolean>
    <name>doWaitLinkUp</name>
    <default>false</default>
    <description>
    Wait for links to come up after applying configuration
    </description>
  </PropertyBoolean>
  <PropertyBoolean>
    <name>doGratArp</name>
    <default>false</default>
    <description>
    Do grat arp after applying configuration and the links are up
    </description>
  </PropertyBoolean>
  <PropertyBoolean>
    <name>doInterfaceCheck</name>
    <default>false</default>
    <description>
    After applying the configuration check that interfaces are ready for use
    </description>
  </PropertyBoolean>
  <Method2 name=""SetErrorInjectionTags"">
    <help>
        Hook for enabling various error injection modes. Used for internal
        unit testing of various failure conditions
        </help>
    <Argument name=""i_errorTags"" direction=""in"" type=""string"">
      <help>list of error tags to be injected</help>
    </Argument>
  </Method2>
  <PropertyNodeList nodeType=""ServiceExtension"" polymorphic=""1"">
    <help>List of ServiceExtension nodes</help>
    <name>serviceExtensionList</name>
    <maxListLength>128</maxListLength>
  </PropertyNodeList>
  <List name=""SupportedCardList"" type=""string"" />
  <Method2 name=""SetCardsSupportedByApplication"">
    <Argument name=""supportedCardList"" direction=""in"" type=""Session.SupportedCardList"">
      <help>A list of card description strings E.g. '10/100/1000 ALM T8'
        </help>
    </Argument>
    <help>
      The application can constrain the available card types
      by calling this function after creating a TestServer Session object.
      If the card is not in the supplied list, the card it is not made available
      for use.
      </help>
  </Method2>
  <List name=""SupportedPluginList"" type=""string"" />
  <Method2 name=""SetPluginsSupportedByApplication"">
    <Argument name=""supportedPluginList"" direction=""in"" type=""Session.SupportedPluginList"">
      <help>A list of plugin description strings E.g. 'EthernetPlugin'
        </help>
    </Argument>
    <help>
      The application can constrain the plugin types by calling this
      function after creating a TestServer Session object.
      If the plugin is not in the supplied the list, it is not made available
      for use.
      </help>
  </Method2>
  <Method2 name=""ClearHardwareTimeStamp"">
    <help>Clears the hardware timestamp</help>
  </Method2>
  <PropertyBoolean>
    <name>waitForLinkUp</name>
    <default>false</default>
    <description>This flag should be set if links are to be checked after configuration</description>
  </PropertyBoolean>
  <Method2 name=""ConfigureTest"" returnType=""delayed"">
    <help>
            Applies the configuration to the ports.
        </help>
  </Method2>
  <Method2 name=""DeconfigureTest"" returnType=""delayed"">
    <help>
            Removes the previously applied configuration.
        </help>
  </Method2>
  <Method2 name=""StartTest"" returnType=""delayed"">
    <help>
            Starts the configuration. Should be called before the application starts using the configuration.
        </help>
  </Method2>
  <Method2 name=""StopTest"" returnType=""delayed"">
    <help>
            Stops the configuration. Is called by the application to stop the configuration.
        </help>
  </Method2>
  <Method2 name=""CancelTest"" returnType=""delayed"">
    <help>
            Cancels the state machine action and empties the event queue.
        </help>
  </Method2>
  <Method2 name=""CloseTest"">
    <help>
            Closes the test object.
        </help>
  </Method2>
  <Struct name=""TestInfo"" version=""1"">
    <help>
            This structure holds information about a test.
        </help>
    <Member name=""id"" type=""int32"" default=""0"" version=""1"">
      <help>
                Unique ID of the test.
            </help>
    </Member>
    <Member name=""testName"" type=""string"" default="""" version=""1"">
      <help>
                Name of the test.
            </help>
    </Member>
    <Member name=""userName"" type=""string"" default="""" version=""1"">
      <help>
                The username associated with the test.
            </help>
    </Member>
    <Member name=""dateTime"" type=""int64"" default=""0"" version=""1"">
      <help>
                Time the test ran/was saved.
            </help>
    </Member>
  </Struct>
  <List name=""TestInfoList"" type=""Session.TestInfo"" />
  <Method2 name=""Ping"">
    <help>
            Trivial method for checking connectivity.
        </help>
  </Method2>
  <Method2 name=""Close"">
    <help>
            Close this session. Discards all associated data.
        </help>
  </Method2>
  <Method2 name=""CreateTest"">
    <help>
            Create a new test under this session. Displaces any test already in the session.
        </help>
    <Argument name=""test"" direction=""out"" type=""Test"">
      <help>
                Reference to the new test.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""DeleteTest"">
    <help>
            Delete a test in the database.
        </help>
    <Argument name=""testId"" direction=""in"" type=""int32"">
      <help>
                Unique id of the test.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""RenameTest"">
    <help>
            Rename a test in the database.
        </help>
    <Argument name=""testId"" direction=""in"" type=""int32"">
      <help>
                Unique id of the test.
            </help>
    </Argument>
    <Argument name=""name"" direction=""in"" type=""string"">
      <help>
                New name of the test.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""OpenTest"">
    <help>
            Open a test from the database. This will displace a pre-existing test in the session.
        </help>
    <Argument name=""testId"" direction=""in"" type=""int32"">
      <help>
                Unique id of the test.
            </help>
    </Argument>
    <Argument name=""test"" direction=""out"" type=""Test"">
      <help>
                Reference to the opened test.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""OpenTestByName"">
    <help>
            Open a test from the database. This will displace a pre-existing test in the session.
        </help>
    <Argument name=""filename"" direction=""in"" type=""string"">
      <help>
                File name of the test.
            </help>
    </Argument>
    <Argument name=""test"" direction=""out"" type=""Test"">
      <help>
                Reference to the opened test.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""OpenTestResult"">
    <help>
            Open a test result from the database. This will displace a pre-existing test in the session.
        </help>
    <Argument name=""testResultId"" direction=""in"" type=""int32"">
      <help>
                Unique id of the test result.
            </help>
    </Argument>
    <Argument name=""test"" direction=""out"" type=""Test"">
      <help>
                Reference to the opened test.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""OpenTestResultByName"">
    <help>
            Open a test result from the database by file name. This will displace a pre-existing test in the session.
        </help>
    <Argument name=""filename"" direction=""in"" type=""string"">
      <help>
                File name of the test result.
            </help>
    </Argument>
    <Argument name=""test"" direction=""out"" type=""Test"">
      <help>
                Reference to the opened test.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""GetTestList"">
    <help>
            Retrieve a list of tests from the database.
        </help>
    <Argument name=""testName"" direction=""in"" type=""string"">
      <help>
                Name of the test or empty string. [?]
            </help>
    </Argument>
    <Argument name=""userName"" direction=""in"" type=""string"">
      <help>
                User name or empty string. [?]
            </help>
    </Argument>
    <Argument name=""dateTimeBegin"" direction=""in"" type=""int64"">
      <help>
                Beginning of search period. [Units???]
            </help>
    </Argument>
    <Argument name=""dateTimeEnd"" direction=""in"" type=""int64"">
      <help>
                End of search period. [Units???]
            </help>
    </Argument>
    <Argument name=""testInfoList"" direction=""out"" type=""Session.TestInfoList"">
      <help>
                Returned list of test information structures.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""GetTestResultList"">
    <help>
            Retrieve a list of test results from the database.
        </help>
    <Argument name=""testName"" direction=""in"" type=""string"">
      <help>
                Name of the test or empty string. [?]
            </help>
    </Argument>
    <Argument name=""userName"" direction=""in"" type=""string"">
      <help>
                User name or empty string. [?]
            </help>
    </Argument>
    <Argument name=""dateTimeBegin"" direction=""in"" type=""int64"">
      <help>
                Beginning of search period. [Units???]
            </help>
    </Argument>
    <Argument name=""dateTimeEnd"" direction=""in"" type=""int64"">
      <help>
                Beginning of search period. [Units???]
            </help>
    </Argument>
    <Argument name=""testInfoList"" direction=""out"" type=""Session.TestInfoList"">
      <help>
                Returned list of test information structures.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""GetAppName"">
    <help>
            Retrieve the name of the application the session was created for.
        </help>
    <Argument name=""name"" direction=""out"" type=""string"">
      <help>
                Name of the application.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""GetTestXml"">
    <help>
            Retrieve XML representation of a test in the database.
        </help>
    <Argument name=""testId "" direction=""in"" type=""int32"">
      <help>
                Unique ID of the test.
            </help>
    </Argument>
    <Argument name=""xml"" direction=""out"" type=""string"">
      <help>
                XML representation of the test.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""GetTestResultXml"">
    <help>
            Retrieve XML representation of a test result in the database.
        </help>
    <Argument name=""testId "" direction=""in"" type=""int32"">
      <help>
                Unique ID of the test.
            </help>
    </Argument>
    <Argument name=""xml"" direction=""out"" type=""string"">
      <help>
                XML representation of the test result.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""SetPortGroupDefault"">
    <help>Set the xml used to initialize new port groups</help>
    <Argument name=""xml"" direction=""in"" type=""string"">
      <help>The xml used to initialize new port groups</help>
    </Argument>
  </Method2>
  <Enum name=""eEventType"">
    <help>The list of events being reported by SystemEvent</help>
    <Choices>
      <Choice symbol=""kFsmEnteredStateUnconfigured"" value=""0"" />
      <Choice symbol=""kFsmEnteredStateRebootPorts"" value=""1"" />
      <Choice symbol=""kFsmEnteredStateTakeOwnership"" value=""2"" />
      <Choice symbol=""kFsmEnteredStateReset"" value=""3"" />
      <Choice symbol=""kFsmEnteredStateDodPackagesLoadStack"" value=""4"" />
      <Choice symbol=""kFsmEnteredStateDodPackagesUnloadStack"" value=""5"" />
      <Choice symbol=""kFsmEnteredStateConfigured"" value=""6"" />
      <Choice symbol=""kFsmEnteredStateConfigStack"" value=""7"" />
      <Choice symbol=""kFsmEnteredStatePostConfigStack"" value=""8"" />
      <Choice symbol=""kFsmEnteredStateDeconfigStack"" value=""9"" />
      <Choice symbol=""kFsmEnteredStateReleaseOwnership"" value=""10"" />
      <Choice symbol=""kFsmEnteredStateOther"" value=""11"" />
      <Choice symbol=""kFsmEnteredStateResetStack"" value=""12"" />
      <Choice symbol=""kFsmEnteredRunStateGratArp"" value=""13"" />
      <Choice symbol=""kFsmEnteredRunStateWaitLinkUp"" value=""14"" />
      <Choice symbol=""kFsmEnteredRunStateConfigured"" value=""15"" />
      <Choice symbol=""kUnconfigured"" value=""16"" />
      <Choice symbol=""kConfigured"" value=""17"" />
      <Choice symbol=""kTakeOwnership"" value=""18"" />
      <Choice symbol=""kReleaseOwnership"" value=""19"" />
      <Choice symbol=""kReset"" value=""20"" />
      <Choice symbol=""kDodPackagesLoad"" value=""21"" />
      <Choice symbol=""kDodPackagesUnload"" value=""22"" />
      <Choice symbol=""kConfiguredPhysical"" value=""23"" />
      <Choice symbol=""kRunning"" value=""24"" />
      <Choice symbol=""kReady"" value=""25"" />
      <Choice symbol=""kValidate"" value=""26"" />
      <Choice symbol=""kRemovedConfig"" value=""27"" />
      <Choice symbol=""kPluginInfo"" value=""28"" />
      <Choice symbol=""kPluginError"" value=""29"" />
    </Choices>
  </Enum>
  <Event name=""PostConfigError"">
    <help>This error is thrown if something goes wrong after configure</help>
    <Argument name=""errorMessage"" type=""string"">
      <help>This event is triggered by post configure errors. The errorMessage explains the error</help>
    </Argument>
  </Event>
  <Struct name=""EventData"" version=""1"">
    <help>Structure containing argument data for SystemEvents</help>
    <Member name=""eventType"" type=""Session.eEventType"" version=""1"">
      <help>The type of event being reported</help>
    </Member>
    <Member name=""eventMessage"" type=""string"" version=""1"">
      <help>Message related to the event</help>
    </Member>
  </Struct>
  <Event name=""SystemEvent"">
    <help>Event object reporting Test events</help>
    <Argument name=""eventData"" type=""Session.EventData"">
      <help>The type of event being reported</help>
    </Argument>
  </Event>
  <Method2 name=""SetUserName"">
    <help>(Re)set the user name for apply this session object</help>
    <Argument name=""userName"" direction=""in"" type=""string"">
      <help>New User name to apply to this session object</help>
    </Argument>
  </Method2>
  <Method2 name=""SetActivityModels"">
    <help>Method to set the activity model</help>
    <Argument name=""activityModels"" direction=""in"" type=""ActivityConfig.ActivityModelVector"">
      <help>List of avtivity models to set</help>
    </Argument>
  </Method2>
  <Method2 name=""GetActivityModels"">
    <help>Method to get the list of activity models</help>
    <Argument name=""activityModels"" direction=""out"" type=""ActivityConfig.ActivityModelVector"">
      <help>List of activity models</help>
    </Argument>
  </Method2>
  <Method2 name=""CreateTestServerUnitTestNode"">
    <help>For internal unit test only</help>
    <Argument name=""unitTestNode"" direction=""out"" type=""TestServerUnitTestNode"">
      <help>returns unit test object</help>
    </Argument>
  </Method2>
  <Method2 name=""AddLicense"">
    <help>Activates licensed plug-in. For Ixlevik applications use only.</help>
    <Argument name=""featureId"" direction=""in"" type=""string"">
      <help>License Id of plug-in to enable.</help>
    </Argument>
  </Method2>
  <!-- ********************************************************* -->
  <Method2 name=""Internal_EnableActionBehaviorMessages"">
    <help>
        Note: This is an internal Unit test method.
        Turn on or off ActionBehaviorMessage collection
      </help>
    <Argument name=""enable"" direction=""in"" type=""bool"">
      <help>The enabler parameter for the call</help>
    </Argument>
  </Method2>
  <Method2 name=""Internal_GetActionBehaviorMessages"">
    <help>
        Note: This is an internal Unit test method.
        Get all action behavior internal log messages.
      </help>
    <Argument name=""clear"" direction=""in"" type=""bool"">
      <help>clear messages after getting them</help>
    </Argument>
    <Argument name=""messagelist"" direction=""out"" type=""GenericTestModel.StringVector"">
      <help>Requested message (string) list</help>
    </Argument>
  </Method2>
  <!-- ********************************************************* -->
</Node>
";
  
        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1;
        
        #region "Public Nested Classes"
        
        /// <remarks>
        /// A list of ServiceExtension objects.
        /// </remarks>
        public class ServiceExtension_List
            :PropertySubNodeList
        {
            public ServiceExtension_List(string i_name, ClientObjectBase i_container)
                :base(i_name, i_container, typeof(ServiceExtension), true, false)
            {
            }
            
            public ServiceExtension this[int i_index]
            {
                get { return (ServiceExtension)base[i_index]; }
                set { base[i_index] = value; }
            }
            
            public ServiceExtension[] ToArray()
            {
                return (ServiceExtension[])this.ToArray(typeof(ServiceExtension));
            }
            
            public void Insert( int i_index, ServiceExtension i_value )
            {
                base.Insert(i_index, i_value);
            }
            
            public int Add ( ServiceExtension i_value )
            {
                return base.Add(i_value);
            }
            
            public bool Contains ( ServiceExtension i_value )
            {
                return base.Contains(i_value);
            }
            
            public int IndexOf ( ServiceExtension i_value )
            {
                return base.IndexOf(i_value);
            }
            
            public void Remove ( ServiceExtension i_value )
            {
                base.Remove(i_value);
            }
            
            public ServiceExtension Get( int i_index)
            {
                return this[i_index];
            }
        }
        
        /// <remarks>
        /// A list of string objects.
        /// </remarks>
        public class SupportedCardList : UdtList
        {
            public SupportedCardList()
            {
            }
            
            public string this[int i_index]
            {
                get { return (string)InnerList[i_index]; }
                set { InnerList[i_index] = value; }
            }
            
            public int Add(string i_value)
            {
                return InnerList.Add(i_value);
            }
            
            public void Insert( int i_index, string i_value )
            {
                InnerList.Insert(i_index, i_value);
            }
            
            public string Get( int i_index)
            {
                return (string)InnerList[i_index];
            }
            
            public string[] ToArray()
            {
                return (string[])InnerList.ToArray(typeof(string));
            }
            
            public void CopyTo( string[] i_array)
            {
                InnerList.CopyTo(i_array);
            }
            
            public void CopyTo( string[] i_array, int i_start )
            {
                InnerList.CopyTo(i_array, i_start);
            }
            
            public void CopyTo( int i_from, string[] i_array, int i_start,
                                int i_count)
            {
                InnerList.CopyTo(i_from, i_array, i_start, i_count);
            }
            
            public void AddRange( string[] i_array )
            {
                InnerList.AddRange(i_array);
            }
            
            public void InsertRange( int i_index, string[] i_array )
            {
                InnerList.InsertRange(i_index, i_array);
            }
            
            public override System.Type ElementType
            {
                get { return typeof(string); }
            }
        }
        
        /// <remarks>
        /// A list of string objects.
        /// </remarks>
        public class SupportedPluginList : UdtList
        {
            public SupportedPluginList()
            {
            }
            
            public string this[int i_index]
            {
                get { return (string)InnerList[i_index]; }
                set { InnerList[i_index] = value; }
            }
            
            public int Add(string i_value)
            {
                return InnerList.Add(i_value);
            }
            
            public void Insert( int i_index, string i_value )
            {
                InnerList.Insert(i_index, i_value);
            }
            
            public string Get( int i_index)
            {
                return (string)InnerList[i_index];
            }
            
            public string[] ToArray()
            {
                return (string[])InnerList.ToArray(typeof(string));
            }
            
            public void CopyTo( string[] i_array)
            {
                InnerList.CopyTo(i_array);
            }
            
            public void CopyTo( string[] i_array, int i_start )
            {
                InnerList.CopyTo(i_array, i_start);
            }
            
            public void CopyTo( int i_from, string[] i_array, int i_start,
                                int i_count)
            {
                InnerList.CopyTo(i_from, i_array, i_start, i_count);
            }
            
            public void AddRange( string[] i_array )
            {
                InnerList.AddRange(i_array);
            }
            
            public void InsertRange( int i_index, string[] i_array )
            {
                InnerList.InsertRange(i_index, i_array);
            }
            
            public override System.Type ElementType
            {
                get { return typeof(string); }
            }
        }
        
        /// <remarks>
        /// This structure holds information about a test.
        /// </remarks>
        public class TestInfo
            : UdtStruct
        {
            public const int kVersion = 1;
            
            internal static int ms_serverClassVersion = 1;
            
            public TestInfo()
            {
            }
            
            /// <remarks>
            /// Unique ID of the test.
            /// </remarks>
            private int m_id = 0;
            public int id
            {
                get { return m_id; }
                set { m_id = value; }
            }
            
            /// <remarks>
            /// Name of the test.
            /// </remarks>
            private string m_testName = "";
            public string testName
            {
                get { return m_testName; }
                set { m_testName = value; }
            }
            
            /// <remarks>
            /// The username associated with the test.
            /// </remarks>
            private string m_userName = "";
            public string userName
            {
                get { return m_userName; }
                set { m_userName = value; }
            }
            
            /// <remarks>
            /// Time the test ran/was saved.
            /// </remarks>
            private long m_dateTime = 0;
            public long dateTime
            {
                get { return m_dateTime; }
                set { m_dateTime = value; }
            }
        }
        
        /// <remarks>
        /// A list of TestInfo objects.
        /// </remarks>
        public class TestInfoList : UdtList
        {
            public TestInfoList()
            {
            }
            
            public Session.TestInfo this[int i_index]
            {
                get { return (Session.TestInfo)InnerList[i_index]; }
                set { InnerList[i_index] = value; }
            }
            
            public int Add(Session.TestInfo i_value)
            {
                return InnerList.Add(i_value);
            }
            
            public void Insert( int i_index, Session.TestInfo i_value )
            {
                InnerList.Insert(i_index, i_value);
            }
            
            public Session.TestInfo Get( int i_index)
            {
                return (Session.TestInfo)InnerList[i_index];
            }
            
            public Session.TestInfo[] ToArray()
            {
                return (Session.TestInfo[])InnerList.ToArray(typeof(Session.TestInfo));
            }
            
            public void CopyTo( Session.TestInfo[] i_array)
            {
                InnerList.CopyTo(i_array);
            }
            
            public void CopyTo( Session.TestInfo[] i_array, int i_start )
            {
                InnerList.CopyTo(i_array, i_start);
            }
            
            public void CopyTo( int i_from, Session.TestInfo[] i_array, int i_start,
                                int i_count)
            {
                InnerList.CopyTo(i_from, i_array, i_start, i_count);
            }
            
            public void AddRange( Session.TestInfo[] i_array )
            {
                InnerList.AddRange(i_array);
            }
            
            public void InsertRange( int i_index, Session.TestInfo[] i_array )
            {
                InnerList.InsertRange(i_index, i_array);
            }
            
            public override System.Type ElementType
            {
                get { return typeof(Session.TestInfo); }
            }
        }
        
        #endregion
        
    }
    
}
