namespace valdelin.clcs
{
  /// <summary>
  /// This class is used for regression only
  /// </summary>
  public class TestServerUnitTestNode : XProtocolObject
  {
    #region MetaSchema
    /// <summary>
    /// baseType is empty here, although the class derives from XProtocolObject in code.
    /// </summary>
    public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""TestServerUnitTestNode"" baseType="""">
  <help>This class is used for regression only</help>
  <PropertyNode nodeType=""StackElementPlugin"" polymorphic=""1"">
    <name>stackElementPlugin</name>
    <help>This member object is used for regression only</help>
  </PropertyNode>
</Node>
";
    #endregion

    /// <summary>
    /// Creates an instance of TestServerUnitTestNode
    /// </summary>
    /// <param name="i_context">
    /// Defines the transaction and connection context.
    /// </param>
    /// <returns>
    /// The created instance.
    /// </returns>
	public static TestServerUnitTestNode _Create(ITransactionContext i_context)
    {
      return (TestServerUnitTestNode) i_context.CreateNewObject(typeof(TestServerUnitTestNode));
    }

    /// <summary>
    /// Creates an instance of TestServerUnitTestNode given an objectId.
    /// </summary>
    /// <param name="i_context">
    /// Defines the transaction and connection context.
    /// </param>
    /// <returns>
    /// The created instance.
    /// </returns>
    public static TestServerUnitTestNode _Create(ITransactionContext i_context, long i_objectId)
    {
      return (TestServerUnitTestNode) i_context.CreateOrGetObject(typeof(TestServerUnitTestNode), i_objectId);
    }
    // TestServerUnitTestNode properties and methods.

    public const string k_stackElementPlugin = "stackElementPlugin";

    /// <summary>
    /// Created in init, so it is non-null after construction.
    /// </summary>
    internal PropertySubNode m_stackElementPlugin = null;

    ///<summary>
    ///Constructor intended to be called only by the _Create factory methods. If this
    ///were a public constructor, no objectId would be defined and there would
    ///be no way to access the server side provider from the client.
    ///</summary>
    protected TestServerUnitTestNode(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
    {
      init();
    }

    // init initializes the properties of TestServerUnitTestNode
    private void init()
    {
      // The typeof argument gives StackElementPlugin as the type of the member, which the getter
      // then casts to.
      m_stackElementPlugin = new PropertySubNode(k_stackElementPlugin, this, typeof(StackElementPlugin), true, false);
    }

    /// <summary>
    ///  This member object is used for regression only
    /// </summary>
    public StackElementPlugin stackElementPlugin
    {
      get
      {
        // _Prefetch runs before every read and write, so a property is never used before the
        // object's state has been fetched.
        _Prefetch();
        return (StackElementPlugin) m_stackElementPlugin.Value;
      }
      set
      {
        _Prefetch();
        m_stackElementPlugin.Value = value;
      }
    }

    // TestServerUnitTestNode overrides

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
        return _Metaschema;
      }
    }

    internal static bool ms_serverInstantiate = false;
    internal static int ms_serverClassVersion = 1;
  }
}
