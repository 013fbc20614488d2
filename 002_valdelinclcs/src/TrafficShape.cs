namespace valdelin.clcs
{
  public class TrafficShape : XProtocolObject
  {
    #region MetaSchema
    /// <summary>
    /// Durations are in seconds with a range of 0 to 3600000, and sustainDuration has a minimum of
    /// 10. The defaults here must match the initial values given in init.
    /// </summary>
    public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""TrafficShape"" baseType=""XProtocolObject"">
  <PropertyInt>
    <name>standbyDuration</name>
    <description>The duration to wait prior to run the activity relative to start of test (in seconds)</description>
    <minValue>0</minValue>
    <maxValue>3600000</maxValue>
    <default>0</default>
  </PropertyInt>
  <PropertyInt>
    <name>sustainDuration</name>
    <description>The duration to run traffic (seconds)</description>
    <minValue>10</minValue>
    <maxValue>3600000</maxValue>
    <default>20</default>
  </PropertyInt>
  <PropertyInt>
    <name>offlineDuration</name>
    <description>The duration to stay offline prior to next iteration (in seconds)</description>
    <minValue>0</minValue>
    <maxValue>3600000</maxValue>
    <default>0</default>
  </PropertyInt>
</Node>
";
    #endregion

    /// <summary>
    /// Creates an instance of TrafficShape
    /// </summary>
    /// <param name="i_context">
    /// Defines the transaction and connection context.
    /// </param>
    /// <returns>
    /// The created instance.
    /// </returns>
	public static TrafficShape _Create(ITransactionContext i_context)
    {
      return (TrafficShape) i_context.CreateNewObject(typeof(TrafficShape));
    }

    /// <summary>
    /// Creates an instance of TrafficShape given an objectId.
    /// </summary>
    /// <param name="i_context">
    /// Defines the transaction and connection context.
    /// </param>
    /// <returns>
    /// The created instance.
    /// </returns>
    public static TrafficShape _Create(ITransactionContext i_context, long i_objectId)
    {
      return (TrafficShape) i_context.CreateOrGetObject(typeof(TrafficShape), i_objectId);
    }
    // TrafficShape properties and methods.

    public const string k_standbyDuration = "standbyDuration";

    public const string k_sustainDuration = "sustainDuration";

    public const string k_offlineDuration = "offlineDuration";

    internal PropertyInt m_standbyDuration = null;

    internal PropertyInt m_sustainDuration = null;

    internal PropertyInt m_offlineDuration = null;

    ///<summary>
    ///Constructor intended to be called only by the _Create factory methods. If this
    ///were a public constructor, no objectId would be defined and there would
    ///be no way to access the server side provider from the client.
    ///</summary>
    protected TrafficShape(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
    {
      init();
    }

    // init initializes the properties of TrafficShape
    private void init()
    {
      // The defaults 0, 20 and 0 match the schema's default values; change both places together.
      m_standbyDuration = new PropertyInt(0L, k_standbyDuration, this, false);
      m_sustainDuration = new PropertyInt(20L, k_sustainDuration, this, false);
      m_offlineDuration = new PropertyInt(0L, k_offlineDuration, this, false);
    }

    /// <summary>
    ///  The duration to wait prior to run the activity relative to start of test (in seconds)
    /// </summary>
    public long standbyDuration
    {
      get
      {
        _Prefetch();
        // Value is cast to long, so it must hold a long; the int64-style property makes the cast
        // hold.
        return m_standbyDuration.Value;
      }
      set
      {
        _Prefetch();
        m_standbyDuration.Value = value;
      }
    }

    /// <summary>
    ///  The duration to run traffic (seconds)
    /// </summary>
    public long sustainDuration
    {
      get
      {
        _Prefetch();
        return m_sustainDuration.Value;
      }
      set
      {
        _Prefetch();
        m_sustainDuration.Value = value;
      }
    }

    /// <summary>
    ///  The duration to stay offline prior to next iteration (in seconds)
    /// </summary>
    public long offlineDuration
    {
      get
      {
        _Prefetch();
        return m_offlineDuration.Value;
      }
      set
      {
        _Prefetch();
        m_offlineDuration.Value = value;
      }
    }

    // TrafficShape overrides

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
