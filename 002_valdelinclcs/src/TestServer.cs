namespace valdelin.clcs
{
  /// <summary>
  /// <para>
  /// This singleton represents the TestServer process. It is used to
  /// manage sessions and help in regression testing. 
  /// </para>
  /// </summary>
  public class TestServer : XProtocolObject
  {
    #region MetaSchema
    /// <summary>
    /// The schema text is what the _Schema property returns for this class, so method names,
    /// argument order and argument types declared here must match the requests built below or the
    /// server cannot match the call.
    /// </summary>
    public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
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
  <Method2 name=""OpenSession"" type=""sync"">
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
    #endregion

    /// <summary>
    /// Creates an instance of TestServer
    /// </summary>
    /// <param name="i_context">
    /// Defines the transaction and connection context.
    /// </param>
    /// <returns>
    /// The created instance.
    /// </returns>
	public static TestServer _Create(ITransactionContext i_context)
    {
      // CreateNewObject has no object id to go on, so the context assigns one; the cast holds only
      // while the context builds the exact type it is given.
      return (TestServer) i_context.CreateNewObject(typeof(TestServer));
    }

    /// <summary>
    /// Creates an instance of TestServer given an objectId.
    /// </summary>
    /// <param name="i_context">
    /// Defines the transaction and connection context.
    /// </param>
    /// <returns>
    /// The created instance.
    /// </returns>
    public static TestServer _Create(ITransactionContext i_context, long i_objectId)
    {
      // CreateOrGetObject can hand back an instance the context already holds for this id, so two
      // calls with the same id need not give two objects.
      return (TestServer) i_context.CreateOrGetObject(typeof(TestServer), i_objectId);
    }

    /// <summary>
    /// Null means no handler is registered. The field is read and written only under lock(this), so
    /// registration and event delivery see a consistent value.
    /// </summary>
    private TestServer.InvalidateObjectEventHandler m_InvalidateObjectEvent = null;

    ///<summary>
    ///Constructor intended to be called only by the _Create factory methods. If this
    ///were a public constructor, no objectId would be defined and there would
    ///be no way to access the server side provider from the client.
    ///</summary>
    protected TestServer(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
    {
      init();
    }

    private void init()
    {
    }

    /// <summary>
    /// Runs when the server raises InvalidateObjectEvent. The handler is copied under the lock and
    /// called outside it, so a handler that re-registers or deregisters cannot deadlock on this
    /// object.
    /// </summary>
    private void _InvalidateObjectEventInvoker(object[] i_args, ClientException i_exception)
    {
      TestServer.InvalidateObjectEventHandler snapshot;
      lock(this)
      {
        snapshot = m_InvalidateObjectEvent;
      }
      if (snapshot != null)
      {
        // i_args[0] is the single long argument declared at registration; the cast fails if the
        // event registration and this reading stop agreeing on the type.
        snapshot((long) i_args[0], i_exception);
      }
    }

    /// <summary>
    /// Passing null removes the handler. Only the first non-null handler sends a registration and
    /// only the step from a handler to null sends a cancel; swapping one non-null handler for
    /// another just replaces it locally with no server traffic.
    /// </summary>
    public void RegisterInvalidateObjectEvent(TestServer.InvalidateObjectEventHandler i_handler)
    {
      bool registerCallback = false;
      bool deregisterCallback = false;

      // Start the critical section by locking the object
      lock(this)
      {
        // Both flags are worked out against the old value inside the lock, so two threads racing
        // cannot both decide to register or both decide to deregister.
        registerCallback = ( m_InvalidateObjectEvent == null && i_handler != null );
        deregisterCallback = ( m_InvalidateObjectEvent != null && i_handler == null );

        // Update to the new callback
        m_InvalidateObjectEvent = i_handler;
      }

      // Requests are queued after the lock is released so that no network work is done while
      // holding the lock.
      if (registerCallback)
      {
        IXProtocolRequest request = m_context.CreateProtocolRequest(this);
        request.BeginEventRegistrationRequest();
        request.AddEvent("InvalidateObjectEvent");
        // The argument types added here must match the Argument list for InvalidateObjectEvent in
        // the metaschema, in the same order.
        request.AddEventArg(typeof(long));
        request.EndRequest();
        // The callback is set after EndRequest here, while the method calls below set it before
        // BeginRequest; both orders are in use, and in each case it is set before the request is
        // queued.
        request.Callback = new ArgumentsCallback(_InvalidateObjectEventInvoker);
        m_context.QueueEventRequest(request);
      }
      else if (deregisterCallback)
      {
        IXProtocolRequest request = m_context.CreateProtocolRequest(this);
        request.BeginEventDeregistrationRequest();
        request.AddEvent("InvalidateObjectEvent");
        request.EndRequest();
        m_context.QueueEventCancel(request);
      }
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
    public void GetClassMetaSchema(string i_type, string o_metaschema
      , ArgumentsCallback i_callBack)
    {
      // Every asynchronous overload follows one pattern: build the request, attach the callback,
      // add the method and its arguments in schema order, then queue. With a null callback the
      // request is queued with no wait for a reply.
      IXProtocolRequest request = _Context.CreateProtocolRequest(this);

      request.Callback = i_callBack;

      request.BeginRequest();
      request.AddMethod("GetClassMetaSchema");
      request.AddStringArg(i_type, eArgumentDirection.kIn);
      // An out argument is still sent; the value passed in only fills the slot, and the server
      // result comes back in the callback arguments.
      request.AddStringArg(o_metaschema, eArgumentDirection.kOut);
      request.EndRequest();
      // The second argument is true only when a callback is given, i.e. only then does the request
      // wait for a reply.
      _Context.QueueRequest(request, (null != i_callBack), false);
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
    public void GetClassMetaSchema(string i_type, ref string o_metaschema)
    {
      // The blocking form: it waits on the GenericCallback until the reply arrives, then reads the
      // first returned value.
      GenericCallback sync = new GenericCallback();
      GetClassMetaSchema(i_type, o_metaschema, sync.Callback);
      sync.WaitOne();
      // Index 0 holds the first out argument of the reply; the cast throws if the server returns
      // something other than a string.
      o_metaschema = (string)sync[0];
    }

    /// <summary>
    /// <para>
    /// Return the metaschema definition for the requested object class.
    /// </para>
    /// </summary>
    /// <param name="i_type">
    /// The object class type to return the metaschema definition for.
    /// </param>
    /// <param name="o_metaschema">
    /// The requested metaschema (xml) definition
    /// </param>
    /// <param name="o_sync">
    /// Synchronization object to be passed to GetClassMetaSchema
    /// to wait for and retrieve the return value
    /// </param>
    public void GetClassMetaSchema(out GenericCallback o_sync, string i_type, string o_metaschema)
    {
      // Split form: this call only sends the request. The caller does other work, then passes
      // o_sync to the matching overload to wait and read the result.
      o_sync = new GenericCallback();
      GetClassMetaSchema(i_type, o_metaschema, o_sync.Callback);
    }

    /// <summary>
    /// Get the return value from GetClassMetaSchema
    /// </summary>
    /// <param name="i_sync">
    /// Passed from GetClassMetaSchema()
    /// </param>
    /// <param name="o_metaschema">
    /// The requested metaschema (xml) definition
    /// </param>
    public void GetClassMetaSchema(GenericCallback i_sync, ref string o_metaschema)
    {
      // Blocks with no timeout, so it returns only when the reply arrives.
      i_sync.WaitOne();
      o_metaschema = (string) i_sync[0];
    }

    /// <summary>
    /// Returns the version of Valdelin
    /// </summary>
    /// <param name="o_version">
    /// Valdelin version
    /// </param>
    public void GetVersion(string o_version
      , ArgumentsCallback i_callBack)
    {
      IXProtocolRequest request = _Context.CreateProtocolRequest(this);

      request.Callback = i_callBack;

      request.BeginRequest();
      request.AddMethod("GetVersion");
      request.AddStringArg(o_version, eArgumentDirection.kOut);
      request.EndRequest();
      _Context.QueueRequest(request, (null != i_callBack), false);
    }

    /// <summary>
    /// Returns the version of Valdelin
    /// </summary>
    /// <param name="o_version">
    /// Valdelin version
    /// </param>
    public void GetVersion(ref string o_version)
    {
      GenericCallback sync = new GenericCallback();
      GetVersion(o_version, sync.Callback);
      sync.WaitOne();
      o_version = (string)sync[0];
    }

    /// <summary>
    /// <para>
    /// Returns the version of Valdelin
    /// </para>
    /// </summary>
    /// <param name="o_version">
    /// Valdelin version
    /// </param>
    /// <param name="o_sync">
    /// Synchronization object to be passed to GetVersion
    /// to wait for and retrieve the return value
    /// </param>
    public void GetVersion(out GenericCallback o_sync, string o_version)
    {
      o_sync = new GenericCallback();
      GetVersion(o_version, o_sync.Callback);
    }

    /// <summary>
    /// Get the return value from GetVersion
    /// </summary>
    /// <param name="i_sync">
    /// Passed from GetVersion()
    /// </param>
    /// <param name="o_version">
    /// Valdelin version
    /// </param>
    public void GetVersion(GenericCallback i_sync, ref string o_version)
    {
      i_sync.WaitOne();
      o_version = (string) i_sync[0];
    }

    /// <summary>
    /// An empty method used for basic communications testing
    /// </summary>
    public void Ping(ArgumentsCallback i_callBack)
    {
      IXProtocolRequest request = _Context.CreateProtocolRequest(this);

      request.Callback = i_callBack;

      request.BeginRequest();
      request.AddMethod("Ping");
      request.EndRequest();
      _Context.QueueRequest(request, (null != i_callBack), false);
    }

    /// <summary>
    /// An empty method used for basic communications testing
    /// </summary>
    public void Ping()
    {
      // Even with no result, a callback is passed so that the request waits for a reply and
      // WaitOne shows the round trip is complete.
      GenericCallback sync = new GenericCallback();
      Ping(sync.Callback);
      sync.WaitOne();
    }

    /// <summary>
    /// <para>
    /// An empty method used for basic communications testing
    /// </para>
    /// </summary>
    /// <param name="o_sync">
    /// Synchronization object to be passed to Ping
    /// to wait for completion
    /// </param>
    public void Ping(out GenericCallback o_sync)
    {
      o_sync = new GenericCallback();
      Ping(o_sync.Callback);
    }

    /// <summary>
    /// Wait for the completion of Ping
    /// </summary>
    /// <param name="i_sync">
    /// Passed from Ping()
    /// </param>
    public void Ping(GenericCallback i_sync)
    {
      i_sync.WaitOne();
    }

    /// <summary>
    /// <para>
    /// Create a session. Sessions contain, configure and run a test. Sessions
    /// can be viewed by more than one client, but edited only by one client.
    /// </para>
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
    public void OpenSession(string i_userName, string i_sessionName, int i_inactivityTimeout, Session o_session
      , ArgumentsCallback i_callBack)
    {
      IXProtocolRequest request = _Context.CreateProtocolRequest(this);

      request.Callback = i_callBack;

      request.BeginRequest();
      request.AddMethod("OpenSession");
      request.AddStringArg(i_userName, eArgumentDirection.kIn);
      request.AddStringArg(i_sessionName, eArgumentDirection.kIn);
      request.AddInt32Arg(i_inactivityTimeout, eArgumentDirection.kIn);
      // The Session out slot is typed so the reply can be turned into a Session proxy; sync[0] is
      // then cast to Session by the callers.
      request.AddArg(o_session, typeof(Session), eArgumentDirection.kOut);
      request.EndRequest();
      _Context.QueueRequest(request, (null != i_callBack), false);
    }

    /// <summary>
    /// <para>
    /// Create a session. Sessions contain, configure and run a test. Sessions
    /// can be viewed by more than one client, but edited only by one client.
    /// </para>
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
    public void OpenSession(string i_userName, string i_sessionName, int i_inactivityTimeout, ref Session o_session)
    {
      GenericCallback sync = new GenericCallback();
      OpenSession(i_userName, i_sessionName, i_inactivityTimeout, o_session, sync.Callback);
      sync.WaitOne();
      o_session = (Session) sync[0];
    }

    /// <summary>
    /// <para>
    /// Create a session. Sessions contain, configure and run a test. Sessions
    /// can be viewed by more than one client, but edited only by one client.
    /// </para>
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
    /// <param name="o_sync">
    /// Synchronization object to be passed to OpenSession
    /// to wait for and retrieve the return value
    /// </param>
    public void OpenSession(out GenericCallback o_sync, string i_userName, string i_sessionName, int i_inactivityTimeout, Session o_session)
    {
      o_sync = new GenericCallback();
      OpenSession(i_userName, i_sessionName, i_inactivityTimeout, o_session, o_sync.Callback);
    }

    /// <summary>
    /// Get the return value from OpenSession
    /// </summary>
    /// <param name="i_sync">
    /// Passed from OpenSession()
    /// </param>
    /// <param name="o_session">
    /// A reference to the created session.
    /// </param>
    public void OpenSession(GenericCallback i_sync, ref Session o_session)
    {
      i_sync.WaitOne();
      o_session = (Session) i_sync[0];
    }

    /// <summary>
    /// <para>
    /// Create a session. Sessions contain, configure and run a test. Sessions
    /// can be viewed by more than one client, but edited only by one client.
    /// </para>
    /// </summary>
    /// <param name="i_appName">
    /// The name of the application. This argument is used to keep
    ///             save files of different applications in different places.
    ///       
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
    public void OpenSession(string i_appName, string i_userName, string i_sessionName, int i_inactivityTimeout, Session o_session
      , ArgumentsCallback i_callBack)
    {
      IXProtocolRequest request = _Context.CreateProtocolRequest(this);

      request.Callback = i_callBack;

      request.BeginRequest();
      // Same method name as the four-argument overload; the server tells them apart by the number
      // of arguments, so the leading appName must stay first.
      request.AddMethod("OpenSession");
      request.AddStringArg(i_appName, eArgumentDirection.kIn);
      request.AddStringArg(i_userName, eArgumentDirection.kIn);
      request.AddStringArg(i_sessionName, eArgumentDirection.kIn);
      request.AddInt32Arg(i_inactivityTimeout, eArgumentDirection.kIn);
      request.AddArg(o_session, typeof(Session), eArgumentDirection.kOut);
      request.EndRequest();
      _Context.QueueRequest(request, (null != i_callBack), false);
    }

    /// <summary>
    /// <para>
    /// Create a session. Sessions contain, configure and run a test. Sessions
    /// can be viewed by more than one client, but edited only by one client.
    /// </para>
    /// </summary>
    /// <param name="i_appName">
    /// The name of the application. This argument is used to keep
    ///             save files of different applications in different places.
    ///       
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
    public void OpenSession(string i_appName, string i_userName, string i_sessionName, int i_inactivityTimeout, ref Session o_session)
    {
      GenericCallback sync = new GenericCallback();
      OpenSession(i_appName, i_userName, i_sessionName, i_inactivityTimeout, o_session, sync.Callback);
      sync.WaitOne();
      o_session = (Session) sync[0];
    }

    /// <summary>
    /// <para>
    /// Create a session. Sessions contain, configure and run a test. Sessions
    /// can be viewed by more than one client, but edited only by one client.
    /// </para>
    /// </summary>
    /// <param name="i_appName">
    /// The name of the application. This argument is used to keep
    ///             save files of different applications in different places.
    ///       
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
    /// <param name="o_sync">
    /// Synchronization object to be passed to OpenSession
    /// to wait for and retrieve the return value
    /// </param>
    public void OpenSession(out GenericCallback o_sync, string i_appName, string i_userName, string i_sessionName, int i_inactivityTimeout, Session o_session)
    {
      o_sync = new GenericCallback();
      OpenSession(i_appName, i_userName, i_sessionName, i_inactivityTimeout, o_session, o_sync.Callback);
    }

    /// <summary>
    /// Shuts down the TestServer process
    /// </summary>
    public void Shutdown(ArgumentsCallback i_callBack)
    {
      IXProtocolRequest request = _Context.CreateProtocolRequest(this);

      request.Callback = i_callBack;

      request.BeginRequest();
      request.AddMethod("Shutdown");
      request.EndRequest();
      _Context.QueueRequest(request, (null != i_callBack), false);
    }

    /// <summary>
    /// Shuts down the TestServer process
    /// </summary>
    public void Shutdown()
    {
      // This waits for the Shutdown reply, so it returns only once the server has answered.
      GenericCallback sync = new GenericCallback();
      Shutdown(sync.Callback);
      sync.WaitOne();
    }

    /// <summary>
    /// <para>
    /// Shuts down the TestServer process
    /// </para>
    /// </summary>
    /// <param name="o_sync">
    /// Synchronization object to be passed to Shutdown
    /// to wait for completion
    /// </param>
    public void Shutdown(out GenericCallback o_sync)
    {
      o_sync = new GenericCallback();
      Shutdown(o_sync.Callback);
    }

    /// <summary>
    /// Wait for the completion of Shutdown
    /// </summary>
    /// <param name="i_sync">
    /// Passed from Shutdown()
    /// </param>
    public void Shutdown(GenericCallback i_sync)
    {
      i_sync.WaitOne();
    }

    /// <summary>
    /// Get the metaschema for this object class.
    /// </summary>
    /// <returns>
    /// string with the serialized class metaschema for this class.
    /// </returns>
    public override string _Schema
    {
      get
      {
        // Returns this class's constant, not one from a base class; each derived class shadows
        // _Metaschema and overrides this property to match.
        return _Metaschema;
      }
    }

    /// <summary>
    /// Each class keeps its own copy of these flags; derived classes hide them with new rather than
    /// sharing the base values.
    /// </summary>
    internal static bool ms_serverInstantiate = false;
    internal static int ms_serverClassVersion = 1;

    public delegate void InvalidateObjectEventHandler(long i_objectId, ClientException i_exception);
  }
}
