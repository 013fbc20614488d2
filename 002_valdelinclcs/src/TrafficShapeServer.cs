namespace valdelin.clcs
{
  public class TrafficShapeServer : XProtocolObject
  {
    #region MetaSchema
    /// <summary>
    /// matchMode allows only 0 or 1 and defaults to 1, matching the value given in init.
    /// </summary>
    public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""TrafficShapeServer"" baseType=""XProtocolObject"">
  <PropertyInt>
    <name>matchMode</name>
    <description>Either kMatchNone or kMatchLongestClient</description>
    <minValue>0</minValue>
    <maxValue>1</maxValue>
    <default>1</default>
  </PropertyInt>
</Node>
";
    #endregion

    /// <summary>
    /// Creates an instance of TrafficShapeServer
    /// </summary>
    /// <param name="i_context">
    /// Defines the transaction and connection context.
    /// </param>
    /// <returns>
    /// The created instance.
    /// </returns>
	public static TrafficShapeServer _Create(ITransactionContext i_context)
    {
      return (TrafficShapeServer) i_context.CreateNewObject(typeof(TrafficShapeServer));
    }

    /// <summary>
    /// Creates an instance of TrafficShapeServer given an objectId.
    /// </summary>
    /// <param name="i_context">
    /// Defines the transaction and connection context.
    /// </param>
    /// <returns>
    /// The created instance.
    /// </returns>
    public static TrafficShapeServer _Create(ITransactionContext i_context, long i_objectId)
    {
      return (TrafficShapeServer) i_context.CreateOrGetObject(typeof(TrafficShapeServer), i_objectId);
    }
    // TrafficShapeServer properties and methods.

    public const string k_matchMode = "matchMode";

    internal PropertyInt m_matchMode = null;

    ///<summary>
    ///Constructor intended to be called only by the _Create factory methods. If this
    ///were a public constructor, no objectId would be defined and there would
    ///be no way to access the server side provider from the client.
    ///</summary>
    protected TrafficShapeServer(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
    {
      init();
    }

    // init initializes the properties of TrafficShapeServer
    private void init()
    {
      // Starts at 1, the schema default; keep the two in step.
      m_matchMode = new PropertyInt(1L, k_matchMode, this, false);
    }

    /// <summary>
    /// Either kMatchNone or kMatchLongestClient
    /// </summary>
    public long matchMode
    {
      get
      {
        _Prefetch();
        return m_matchMode.Value;
      }
      set
      {
        _Prefetch();
        m_matchMode.Value = value;
      }
    }

    // TrafficShapeServer overrides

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
