using System;
using System.Xml.Serialization;

namespace valdelin.clcs
{
    /// <summary>
    /// This class defines a range of atm settings for a single atm port/stream
    /// that can then be used to create a test case. 
    /// Based on your hardware and the plugins to a stream, only certain 
    /// settings are relevant.
    /// </summary>
    public class AtmRange : XProtocolObject
    {
        #region Constructors

        /// <summary>*NOT YET SUPPORTED*</summary>
        protected AtmRange(ITransactionContext i_context, long i_objectId)
            : base(i_context, i_objectId)
        {
            // Recommend doing all initialization in the _init() function.
            init();
        }
        #endregion Constructors

        #region XProtocolObject Factory API
        /// <summary>
        /// Creates a new AtmRange through the context. The constructor is protected.
        /// </summary>
        public static AtmRange _Create(ITransactionContext i_context)
        {
            // The cast holds because the context is given typeof(AtmRange).
            return (AtmRange)i_context.CreateNewObject(typeof(AtmRange));
        }
        /// <summary>
        /// Returns the object already held for this id, or a new one created for it.
        /// </summary>
        public static AtmRange _Create(ITransactionContext i_context, long i_objectId)
        {
            // The id must refer to an AtmRange, or the cast throws InvalidCastException.
            return (AtmRange)i_context.CreateOrGetObject(typeof(AtmRange), i_objectId);
        }
        #endregion XProtocolObject Factory API

        #region This class's metaschema

        /// <summary>
        /// Property name for the name property.
        /// </summary>
        public const string k_name = ("name");
        /// <summary>
        /// Property name for the encapsulation property.
        /// </summary>
        public const string k_encapsulation = ("encapsulation");
        /// <summary>
        /// Property name for the mac property.
        /// </summary>
        public const string k_mac = ("mac");
        /// <summary>
        /// Property name for the incrementBy property.
        /// </summary>
        public const string k_incrementBy = ("incrementBy");
        /// <summary>
        /// Property name for the mtu property.
        /// </summary>
        public const string k_mtu = ("mtu");
        /// <summary>
        /// The meta-schema in raw XML form.
        /// </summary>
        public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""AtmRange"" baseType="""">
  <help>Range of multiple ATM settings for fine grained configuration</help>
  <PropertyString>
    <name>name</name>
    <default>atm-</default>
    <description>Unique name of the range</description>
    <help>Unique name of the range</help>
  </PropertyString>
  <!-- Atm Range info  -->
  <PropertyString>
    <name>encapsulation</name>
    <description>The type of ATM transport encapsulation.</description>
    <default>1</default>
    <choices>
      <choice name=""VC Mux IPv4 Routed"" value=""1"" />
      <choice name=""VC Mux Bridged Ethernet (FCS)"" value=""2"" />
      <choice name=""VC Mux Bridged Ethernet (no FCS)"" value=""3"" />
      <choice name=""VC Mux IPv6 Routed"" value=""4"" />
      <choice name=""LLC Routed AAL5 Snap"" value=""6"" />
      <choice name=""LLC Bridged Ethernet (FCS)"" value=""7"" />
      <choice name=""LLC Bridged Ethernet (no FCS)"" value=""8"" />
      <choice name=""LLC Encap PPP"" value=""9"" />
      <choice name=""VC Mux PPP"" value=""10"" />
    </choices>
  </PropertyString>
  <PropertyString>
    <name>mac</name>
    <default>aa:bb:cc:00:00:00</default>
    <regex>^\s*([0-9a-fA-F]{1,2}:){5}[0-9a-fA-F]{1,2}\s*$</regex>
    <regexDescription>This is not a correct MAC address.</regexDescription>
    <description>Base value used when as first MAC address in the range.</description>
  </PropertyString>
  <PropertyString>
    <name>incrementBy</name>
    <default>00:00:00:00:00:01</default>
    <regex>^\s*([0-9a-fA-F]{1,2}:){5}[0-9a-fA-F]{1,2}\s*$</regex>
    <regexDescription>The value must have the same form as the MAC address.</regexDescription>
    <description>Incrementor used to generate intermediary MAC addresses for a range.</description>
  </PropertyString>
  <PropertyInt>
    <name>mtu</name>
    <default>1500</default>
    <min>500</min>
    <max>9500</max>
    <help>Maximum Transmission Unit.
        The largest packet that a given network medium can carry.
        Ethernet, for example, has a fixed MTU of 1500 bytes, ATM has a fixed MTU of 48 bytes,
        and PPP has a negotiated MTU that is usually between 500 and 2000 bytes.</help>
  </PropertyInt>
</Node>
";
        #endregion This class's metaschema

        // Properties ---------------------------------------------------------
        #region Properties

        // For each property, we have a data member reference.
        // The data member is initialized in the _init() function.
        // For read-write properties, we define a public accessor that can
        // set and get the data member. Modified state for the data members
        // is automatically managed during serialization and deserialization.

        internal PropertyString m_name = null;
        /// <summary>
        /// Unique name of the range
        ///  Default: atm-
        /// </summary>
        public string name
        {
            // The schema describes the name as unique. This setter does not compare it with other
            // ranges.
            get { _Prefetch(); return m_name.Value; }
            set { _Prefetch(); m_name.Value = value; }
        }

        internal PropertyString m_encapsulation = null;
        /// <summary>
        /// The type of ATM transport encapsulation.
        /// </summary>
        public string encapsulation
        {
            // Encapsulation is held as a string code. The schema choices are "1".."4" and
            // "6".."10".
            get { _Prefetch(); return m_encapsulation.Value; }
            set { _Prefetch(); m_encapsulation.Value = value; }
        }

        internal PropertyString m_mac = null;
        /// <summary>
        /// Base value used when as first MAC address in the range.
        ///  Default: aa:bb:cc:00:00:00
        /// </summary>
        public string mac
        {
            // The schema gives a regex of six colon-separated groups of one or two hex digits,
            // with surrounding whitespace allowed. This setter does not apply it.
            get { _Prefetch(); return m_mac.Value; }
            set { _Prefetch(); m_mac.Value = value; }
        }

        internal PropertyString m_incrementBy = null;
        /// <summary>
        /// Incrementor used to generate intermediary MAC addresses for a range.
        ///  Default: 00:00:00:00:00:01
        /// </summary>
        public string incrementBy
        {
            // Has the same six-group form as mac. The default 00:00:00:00:00:01 gives
            // aa:bb:cc:00:00:00, aa:bb:cc:00:00:01, and so on.
            get { _Prefetch(); return m_incrementBy.Value; }
            set { _Prefetch(); m_incrementBy.Value = value; }
        }

        internal PropertyInt m_mtu = null;
        /// <summary>
        /// Maximum Transmission Unit.
        ///         The largest packet that a given network medium can carry.
        ///         Ethernet, for example, has a fixed MTU of 1500 bytes, ATM has a fixed MTU of 48 bytes,
        ///         and PPP has a negotiated MTU that is usually between 500 and 2000 bytes.
        ///  Default: 1500
        /// </summary>
        public long mtu
        {
            // The schema bounds mtu to 500..9500 with a default of 1500.
            get { _Prefetch(); return m_mtu.Value; }
            set { _Prefetch(); m_mtu.Value = value; }
        }
        #endregion //Properties

        // Operations ---------------------------------------------------------
        #region Methods

        // Reserved methods -----------------------------------

        /// <summary>
        /// Handles the initialization of the object being created. Properties
        /// are initialized with default values. This function is for internal
        /// use only.
        /// </summary>
        private void init()
        {
            // These defaults repeat the schema <default> values. Keep the two in step.
            m_name = new PropertyString("atm-", k_name, this, false);
            // "1" is the first encapsulation choice in the schema.
            m_encapsulation = new PropertyString("1", k_encapsulation, this, false);
            m_mac = new PropertyString("aa:bb:cc:00:00:00", k_mac, this, false);
            m_incrementBy = new PropertyString("00:00:00:00:00:01", k_incrementBy, this, false);
            // 1500 lies inside the schema's 500..9500 range.
            m_mtu = new PropertyInt(1500, k_mtu, this, false);
        }

        /// <summary>
        /// Get whether this class can be created by a client. Default
        /// is false. This function is for internal use only.
        /// </summary>
        internal static bool ms_serverInstantiate = false;

        /// <summary>
        /// Stores the class version number, which is specified in the class
        /// schema in the <ClassVersion> tag. The default is 1. We currenty
        /// don't support multiple versions of the same class, but may
        /// in the future. This function is for internal use only.
        /// </summary>
        internal static int ms_serverClassVersion = 1;
        #endregion // Methods

        // Schema Access ------------------------------------------------------
        #region This class's schema

        public override string _Schema
        {
            get { return _Metaschema; }
        }
        #endregion //This class's schema
    }
}
