namespace valdelin.clcs
{
  public class TrafficShapeClient : TrafficShape
  {
    #region MetaSchema
    /// <summary>
    /// rampDownDuration allows up to 5184000 seconds, a higher ceiling than the 3600000 limit on
    /// the base durations.
    /// </summary>
    public new const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""TrafficShapeClient"" baseType=""TrafficShape"">
  <PropertyInt>
    <name>rampUpType</name>
    <description>Either kRampUpLinear or kRampUpAdaptive</description>
    <minValue>0</minValue>
    <maxValue>1000000</maxValue>
    <default>0</default>
  </PropertyInt>
  <PropertyInt>
    <name>rampUpValue</name>
    <description>Only applicable when kRampUpAdaptive</description>
    <minValue>1</minValue>
    <maxValue>1000000</maxValue>
    <default>100</default>
  </PropertyInt>
  <PropertyInt>
    <name>rampDownDuration</name>
    <description>The duration during which traffic will ramp-down (in seconds)</description>
    <minValue>0</minValue>
    <maxValue>5184000</maxValue>
    <default>20</default>
  </PropertyInt>
</Node>
";
    #endregion

    /// <summary>
    /// Creates an instance of TrafficShapeClient
    /// </summary>
    /// <param name="i_context">
    /// Defines the transaction and connection context.
    /// </param>
    /// <returns>
    /// The created instance.
    /// </returns>
	public static new TrafficShapeClient _Create(ITransactionContext i_context)
    {
      return (TrafficShapeClient) i_context.CreateNewObject(typeof(TrafficShapeClient));
    }

    /// <summary>
    /// Creates an instance of TrafficShapeClient given an objectId.
    /// </summary>
    /// <param name="i_context">
    /// Defines the transaction and connection context.
    /// </param>
    /// <returns>
    /// The created instance.
    /// </returns>
    public static new TrafficShapeClient _Create(ITransactionContext i_context, long i_objectId)
    {
      return (TrafficShapeClient) i_context.CreateOrGetObject(typeof(TrafficShapeClient), i_objectId);
    }
    // TrafficShapeClient properties and methods.

    public const string k_rampUpType = "rampUpType";

    public const string k_rampUpValue = "rampUpValue";

    public const string k_rampDownDuration = "rampDownDuration";

    internal PropertyInt m_rampUpType = null;

    internal PropertyInt m_rampUpValue = null;

    internal PropertyInt m_rampDownDuration = null;

    ///<summary>
    ///Constructor intended to be called only by the _Create factory methods. If this
    ///were a public constructor, no objectId would be defined and there would
    ///be no way to access the server side provider from the client.
    ///</summary>
    protected TrafficShapeClient(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
    {
      init();
    }

    // init initializes the properties of TrafficShapeClient
    private void init()
    {
      m_rampUpType = new PropertyInt(0L, k_rampUpType, this, false);
      // A default of 100 matches the schema; the schema minimum of 1 means zero is outside the
      // allowed range.
      m_rampUpValue = new PropertyInt(100L, k_rampUpValue, this, false);
      m_rampDownDuration = new PropertyInt(20L, k_rampDownDuration, this, false);
    }

    /// <summary>
    /// Either kRampUpLinear or kRampUpAdaptive
    /// </summary>
    public long rampUpType
    {
      get
      {
        _Prefetch();
        return m_rampUpType.Value;
      }
      set
      {
        _Prefetch();
        m_rampUpType.Value = value;
      }
    }

    /// <summary>
    ///  Only applicable when kRampUpAdaptive
    /// </summary>
    public long rampUpValue
    {
      get
      {
        _Prefetch();
        return m_rampUpValue.Value;
      }
      set
      {
        _Prefetch();
        m_rampUpValue.Value = value;
      }
    }

    /// <summary>
    ///  The duration during which traffic will ramp-down (in seconds)
    /// </summary>
    public long rampDownDuration
    {
      get
      {
        _Prefetch();
        return m_rampDownDuration.Value;
      }
      set
      {
        _Prefetch();
        m_rampDownDuration.Value = value;
      }
    }

    // TrafficShapeClient overrides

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

    internal static new bool ms_serverInstantiate = false;
    internal static new int ms_serverClassVersion = 1;
  }
}
