using System.Xml.Serialization;

namespace valdelin.clcs
{

    /// <summary>
    /// Base Plugin for Sonet and ATM related datastructures
    /// </summary>
    public class SonetATMBasePlugin : HardwarePlugin
    {
        #region Constructors

        /// <summary>*NOT YET SUPPORTED*</summary>
        protected SonetATMBasePlugin(ITransactionContext i_context, long i_objectId)
            : base(i_context, i_objectId)
        {
            // Recommend doing all initialization in the _init() function.
            init();
        }
        #endregion Constructors

        #region XProtocolObject Factory API
        /// <summary>
        /// Factory for a brand-new object. The instance comes from the transaction context rather
        /// than from `new`, because the constructor is protected.
        /// </summary>
        public static SonetATMBasePlugin _Create(ITransactionContext i_context)
        {
            // The cast relies on the context building an instance of exactly the type it is given.
            // A subclass passing its own type gets its own type back.
            return (SonetATMBasePlugin)i_context.CreateNewObject(typeof(SonetATMBasePlugin));
        }
        /// <summary>
        /// Factory keyed by object id. The context either creates the object or hands back the one
        /// it already holds for that id.
        /// </summary>
        public static SonetATMBasePlugin _Create(ITransactionContext i_context, long i_objectId)
        {
            // Pass this class's own type. A subclass type here would make the cast apply to
            // whatever object the id already maps to.
            return (SonetATMBasePlugin)i_context.CreateOrGetObject(typeof(SonetATMBasePlugin), i_objectId);
        }
        #endregion XProtocolObject Factory API

        #region This class's metaschema

        /// <summary>
        /// Property name for the interfaceType property.
        /// </summary>
        public const string k_interfaceType = ("interfaceType");
        /// <summary>
        /// Property name for the c2Transmit property.
        /// </summary>
        public const string k_c2Transmit = ("c2Transmit");
        /// <summary>
        /// Property name for the c2Expected property.
        /// </summary>
        public const string k_c2Expected = ("c2Expected");
        /// <summary>
        /// Property name for the transmitClocking property.
        /// </summary>
        public const string k_transmitClocking = ("transmitClocking");
        /// <summary>
        /// Property name for the crc property.
        /// </summary>
        public const string k_crc = ("crc");
        /// <summary>
        /// Property name for the dataScrambling property.
        /// </summary>
        public const string k_dataScrambling = ("dataScrambling");
        /// <summary>
        /// The meta-schema in raw XML form.
        /// </summary>
        public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""SonetATMBasePlugin"" baseType=""HardwarePlugin"">
  <PropertyString>
    <name>interfaceType</name>
    <description>Values can be kOC3, kOC12, KSTM1, kSTM4 </description>
    <default>kOC12</default>
    <choices>
      <choice value=""kOC3"" name=""OC3"" />
      <choice value=""kOC12"" name=""OC12"" />
      <choice value=""kOC48"" name=""OC48"" />
      <choice value=""kOC192"" name=""OC192"" />
      <choice value=""kSTM1"" name=""STM1"" />
      <choice value=""kSTM4"" name=""STM4"" />
      <choice value=""kSTM16"" name=""STM16"" />
      <choice value=""kSTM64"" name=""STM64"" />
    </choices>
  </PropertyString>
  <PropertyInt>
    <name>c2Transmit</name>
    <default>19</default>
    <min>0</min>
    <max>255</max>
    <description>Value of Path signal label(C2 byte) to transmit.</description>
  </PropertyInt>
  <PropertyInt>
    <name>c2Expected</name>
    <default>19</default>
    <min>0</min>
    <max>255</max>
    <description>Value of Path signal label(C2 byte) expected.</description>
  </PropertyInt>
  <PropertyString>
    <name>transmitClocking</name>
    <description>values are ""internal"" or ""recovered"" or ""external""</description>
    <default>internal</default>
    <choices>
      <choice value=""internal"" name=""Internal"" />
      <choice value=""recovered"" name=""Recovered"" />
      <choice value=""external"" name=""External"" />
    </choices>
  </PropertyString>
  <PropertyString>
    <name>crc</name>
    <description>Values are crc16, crc32</description>
    <default>kcrc16</default>
    <choices>
      <choice value=""kcrc16"" name=""CRC-16"" />
      <choice value=""kcrc32"" name=""CRC-32"" />
    </choices>
  </PropertyString>
  <PropertyBoolean>
    <name>dataScrambling</name>
    <description>Enable data scrambling. </description>
    <default>false</default>
  </PropertyBoolean>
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

        internal PropertyString m_interfaceType = null;
        /// <summary>
        /// Values can be kOC3, kOC12, KSTM1, kSTM4 
        /// </summary>
        public string interfaceType
        {
            // Every accessor calls _Prefetch before touching the member. New accessors should keep
            // the same order.
            get { _Prefetch(); return m_interfaceType.Value; }
            // The value is stored as given. The choice list in the schema is not checked in this
            // setter.
            set { _Prefetch(); m_interfaceType.Value = value; }
        }

        /// <summary>
        /// PropertyInt is exposed as long. The schema bounds this value to 0..255, the range of a
        /// single byte.
        /// </summary>
        internal PropertyInt m_c2Transmit = null;
        /// <summary>
        /// Value of Path signal label(C2 byte) to transmit.
        /// </summary>
        public long c2Transmit
        {
            // Reads go through _Prefetch first, like every other property of this class.
            get { _Prefetch(); return m_c2Transmit.Value; }
            set { _Prefetch(); m_c2Transmit.Value = value; }
        }

        /// <summary>
        /// Same 0..255 range and default of 19 as c2Transmit. The two values are configured
        /// independently.
        /// </summary>
        internal PropertyInt m_c2Expected = null;
        /// <summary>
        /// Value of Path signal label(C2 byte) expected.
        /// </summary>
        public long c2Expected
        {
            get { _Prefetch(); return m_c2Expected.Value; }
            set { _Prefetch(); m_c2Expected.Value = value; }
        }

        /// <summary>
        /// The schema allows only "internal", "recovered" and "external". The default here must
        /// stay equal to the schema default.
        /// </summary>
        internal PropertyString m_transmitClocking = null;
        /// <summary>
        /// values are "internal" or "recovered" or "external"
        /// </summary>
        public string transmitClocking
        {
            get { _Prefetch(); return m_transmitClocking.Value; }
            set { _Prefetch(); m_transmitClocking.Value = value; }
        }

        /// <summary>
        /// The string default given in init is what a fresh object holds until a value is set.
        /// </summary>
        internal PropertyString m_crc = null;
        /// <summary>
        /// Values are crc16, crc32
        /// </summary>
        public string crc
        {
            get { _Prefetch(); return m_crc.Value; }
            set { _Prefetch(); m_crc.Value = value; }
        }

        /// <summary>
        /// Defaults to false in both the schema and init.
        /// </summary>
        internal PropertyBool m_dataScrambling = null;
        /// <summary>
        /// Enable data scrambling. 
        /// </summary>
        public bool dataScrambling
        {
            get { _Prefetch(); return m_dataScrambling.Value; }
            set { _Prefetch(); m_dataScrambling.Value = value; }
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
            // Each default passed here repeats the <default> in _Metaschema. Change both together,
            // or the schema and a fresh object will disagree.
            m_interfaceType = new PropertyString("kOC12", k_interfaceType, this, false);
            // 19 matches the schema default for c2Transmit.
            m_c2Transmit = new PropertyInt(19, k_c2Transmit, this, false);
            m_c2Expected = new PropertyInt(19, k_c2Expected, this, false);
            // Must be one of the three clocking choice values.
            m_transmitClocking = new PropertyString("internal", k_transmitClocking, this, false);
            m_crc = new PropertyString("kcrc16", k_crc, this, false);
            // The property name constants tie each member to its schema entry by name. Renaming a
            // constant without the schema breaks that link.
            m_dataScrambling = new PropertyBool(false, k_dataScrambling, this, false);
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
            // Returns this class's schema only. The base type is named in the Node's baseType
            // attribute rather than merged here.
            get { return _Metaschema; }
        }
        #endregion //This class's schema
    }
}
