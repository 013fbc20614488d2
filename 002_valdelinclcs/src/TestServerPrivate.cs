namespace valdelin.clcs
{
  /// <summary>
  /// <para>
  /// This is the actual class being used to instantiate TestServer. It
  /// contains administrative and regression functions not available
  /// to the &quot;normal&quot; user.
  /// </para>
  /// </summary>
  public class TestServerPrivate : TestServer
  {
    #region MetaSchema
    /// <summary>
    /// Declared with new so that TestServerPrivate._Metaschema names this schema and
    /// TestServer._Metaschema still names the base one.
    /// </summary>
    public new const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""TestServerPrivate"" baseType=""TestServer"">
  <help>
        This is the actual class being used to instantiate TestServer. It
        contains administrative and regression functions not available
        to the ""normal"" user.
    </help>
  <Method2 name=""CreateTestObject"">
    <help>Create an XPBootstrap regression object</help>
    <Argument name=""bootstrap"" direction=""out"" type=""XPBootstrap"">
      <help>The returned regression object</help>
    </Argument>
  </Method2>
</Node>
";
    #endregion

    /// <summary>
    /// Creates an instance of TestServerPrivate
    /// </summary>
    /// <param name="i_context">
    /// Defines the transaction and connection context.
    /// </param>
    /// <returns>
    /// The created instance.
    /// </returns>
	public static new TestServerPrivate _Create(ITransactionContext i_context)
    {
      // The context is asked for the derived type, so the object handed back is a
      // TestServerPrivate and the cast holds.
      return (TestServerPrivate) i_context.CreateNewObject(typeof(TestServerPrivate));
    }

    /// <summary>
    /// Creates an instance of TestServerPrivate given an objectId.
    /// </summary>
    /// <param name="i_context">
    /// Defines the transaction and connection context.
    /// </param>
    /// <returns>
    /// The created instance.
    /// </returns>
    public static new TestServerPrivate _Create(ITransactionContext i_context, long i_objectId)
    {
      return (TestServerPrivate) i_context.CreateOrGetObject(typeof(TestServerPrivate), i_objectId);
    }

    ///<summary>
    ///Constructor intended to be called only by the _Create factory methods. If this
    ///were a public constructor, no objectId would be defined and there would
    ///be no way to access the server side provider from the client.
    ///</summary>
    protected TestServerPrivate(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
    {
      // Calls this class's own private init; the base constructor has already run TestServer's own
      // init before this line.
      init();
    }

    private void init()
    {
    }

    /// <summary>
    /// Create an XPBootstrap regression object
    /// </summary>
    /// <param name="o_bootstrap">
    /// The returned regression object
    /// </param>
    public void CreateTestObject(XPBootstrap o_bootstrap
      , ArgumentsCallback i_callBack)
    {
      IXProtocolRequest request = _Context.CreateProtocolRequest(this);

      request.Callback = i_callBack;

      request.BeginRequest();
      request.AddMethod("CreateTestObject");
      // The XPBootstrap slot is typed so that the reply can be cast to XPBootstrap in the
      // overloads below.
      request.AddArg(o_bootstrap, typeof(XPBootstrap), eArgumentDirection.kOut);
      request.EndRequest();
      _Context.QueueRequest(request, (null != i_callBack), false);
    }

    /// <summary>
    /// Create an XPBootstrap regression object
    /// </summary>
    /// <param name="o_bootstrap">
    /// The returned regression object
    /// </param>
    public void CreateTestObject(ref XPBootstrap o_bootstrap)
    {
      GenericCallback sync = new GenericCallback();
      CreateTestObject(o_bootstrap, sync.Callback);
      sync.WaitOne();
      o_bootstrap = (XPBootstrap)sync[0];
    }

    /// <summary>
    /// <para>
    /// Create an XPBootstrap regression object
    /// </para>
    /// </summary>
    /// <param name="o_bootstrap">
    /// The returned regression object
    /// </param>
    /// <param name="o_sync">
    /// Synchronization object to be passed to CreateTestObject
    /// to wait for and retrieve the return value
    /// </param>
    public void CreateTestObject(out GenericCallback o_sync, XPBootstrap o_bootstrap)
    {
      o_sync = new GenericCallback();
      CreateTestObject(o_bootstrap, o_sync.Callback);
    }

    /// <summary>
    /// Get the return value from CreateTestObject
    /// </summary>
    /// <param name="i_sync">
    /// Passed from CreateTestObject()
    /// </param>
    /// <param name="o_bootstrap">
    /// The returned regression object
    /// </param>
    public void CreateTestObject(GenericCallback i_sync, ref XPBootstrap o_bootstrap)
    {
      i_sync.WaitOne();
      o_bootstrap = (XPBootstrap) i_sync[0];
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
        // Resolves to the new constant in this class, so a TestServerPrivate reports its own
        // schema and not TestServer's.
        return _Metaschema;
      }
    }

    /// <summary>
    /// These hide the TestServer flags of the same name; changing one of them leaves the other as
    /// it is.
    /// </summary>
    internal static new bool ms_serverInstantiate = false;
    internal static new int ms_serverClassVersion = 1;
  }
}
