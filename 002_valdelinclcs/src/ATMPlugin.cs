using System;
using System.Xml.Serialization;

namespace valdelin.clcs
{

    /// <summary>
    /// ATM Plugin
    /// </summary>
    public class ATMPlugin : SonetATMBasePlugin
    {
        #region Constructors

        /// <summary>*NOT YET SUPPORTED*</summary>
        protected ATMPlugin(ITransactionContext i_context, long i_objectId)
            : base(i_context, i_objectId)
        {
            // Recommend doing all initialization in the _init() function.
            init();
        }
        #endregion Constructors

        #region XProtocolObject Factory API
        /// <summary>
        /// Creates a new ATMPlugin through the context. Direct construction is blocked by the
        /// protected constructor.
        /// </summary>
        public static ATMPlugin _Create(ITransactionContext i_context)
        {
            // The cast holds because the context is given typeof(ATMPlugin).
            return (ATMPlugin)i_context.CreateNewObject(typeof(ATMPlugin));
        }
        /// <summary>
        /// Returns the existing object for this id if the context already has one, otherwise
        /// creates it.
        /// </summary>
        public static ATMPlugin _Create(ITransactionContext i_context, long i_objectId)
        {
            // The id must belong to an ATMPlugin. Otherwise the cast throws InvalidCastException.
            return (ATMPlugin)i_context.CreateOrGetObject(typeof(ATMPlugin), i_objectId);
        }
        #endregion XProtocolObject Factory API

        #region This class's metaschema

        /// <summary>
        /// Property name for the enabled property.
        /// </summary>
        public const string k_enabled = ("enabled");
        /// <summary>
        /// Property name for the atmInterfaceType property.
        /// </summary>
        public const string k_atmInterfaceType = ("atmInterfaceType");
        /// <summary>
        /// Property name for the cosetEnable property.
        /// </summary>
        public const string k_cosetEnable = ("cosetEnable");
        /// <summary>
        /// Property name for the fillerCell property.
        /// </summary>
        public const string k_fillerCell = ("fillerCell");
        /// <summary>
        /// Property name for the atmPatternMatching property.
        /// </summary>
        public const string k_atmPatternMatching = ("atmPatternMatching");
        /// <summary>
        /// Property name for the reassemblyTimeout property.
        /// </summary>
        public const string k_reassemblyTimeout = ("reassemblyTimeout");
        /// <summary>
        /// Property name for the atmRangeList property.
        /// </summary>
        public const string k_atmRangeList = ("atmRangeList");
        /// <summary>
        /// Property name for the pvcRangeList property.
        /// </summary>
        public const string k_pvcRangeList = ("pvcRangeList");
        /// <summary>
        /// The meta-schema in raw XML form.
        /// </summary>
        public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""ATMPlugin"" baseType=""SonetATMBasePlugin"">
  <help>ATM Plugin configures ATM settings on ATM ports.</help>
  <PropertyInt>
    <obsolete>PvcRange list must be used instead. Represents firstVpi for the first element in PvcRange list</obsolete>
    <name>firstVpi</name>
    <default>0</default>
    <min>0</min>
    <max>255</max>
    <description>First ATM VPI value to use.</description>
  </PropertyInt>
  <PropertyInt>
    <obsolete>PvcRange list must be used instead. Represents vpiStep for the first element in PvcRange list</obsolete>
    <name>vpiStep</name>
    <default>1</default>
    <min>0</min>
    <max>256</max>
    <description>Step size for VPI increment</description>
  </PropertyInt>
  <PropertyInt>
    <obsolete>PvcRange list must be used instead. Represents vpiCount for the first element in PvcRange list</obsolete>
    <name>vpiCount</name>
    <default>1</default>
    <min>0</min>
    <max>256</max>
    <description>Number of VPIs</description>
  </PropertyInt>
  <PropertyInt>
    <obsolete>PvcRange list must be used instead. Represents firstVci for the first element in PvcRange list</obsolete>
    <name>firstVci</name>
    <default>32</default>
    <min>32</min>
    <max>65535</max>
    <description>First ATM VCI value to use</description>
  </PropertyInt>
  <PropertyInt>
    <obsolete>PvcRange list must be used instead. Represents vciStep for the first element in PvcRange list</obsolete>
    <name>vciStep</name>
    <default>1</default>
    <min>0</min>
    <max>65502</max>
    <description>Step size for VCI increment</description>
  </PropertyInt>
  <PropertyInt>
    <obsolete>PvcRange list must be used instead. Represents vciCount for the first element in PvcRange list</obsolete>
    <name>vciCount</name>
    <default>4063</default>
    <min>0</min>
    <max>65502</max>
    <description>Number of VCIs</description>
  </PropertyInt>
  <PropertyInt>
    <obsolete>PvcRange list must be used instead. Represents addressPerVci for the first element in PvcRange list</obsolete>
    <name>addressPerVci</name>
    <default>1</default>
    <min>0</min>
    <max>65535</max>
    <description>Increment VCI every 'addressPerVci' addresses</description>
  </PropertyInt>
  <PropertyInt>
    <obsolete>PvcRange list must be used instead. Represents addressPerVpi for the first element in PvcRange list</obsolete>
    <name>addressPerVpi</name>
    <default>1</default>
    <min>0</min>
    <max>65535</max>
    <description>Increment VPI every 'addressPerVpi' addresses</description>
  </PropertyInt>
  <PropertyInt>
    <obsolete>PvcRange list must be used instead. Represents atmPvcIncrMode for the first element in PvcRange list</obsolete>
    <name>atmPvcIncrMode</name>
    <description>Values can be kAtmPvcIncrVciFirst,kAtmPvcIncrVpiFirst,kAtmPvcIncrBoth</description>
    <default>2</default>
    <choices>
      <choice name=""VCI"" value=""0"" />
      <choice name=""VPI"" value=""1"" />
      <choice name=""Both"" value=""2"" />
    </choices>
  </PropertyInt>
  <PropertyString>
    <obsolete>AtmRange list must be used instead. Represents encapsulation for the first element in AtmRange list</obsolete>
    <name>encapsulation</name>
    <description>The type of ATM transport encapsulation</description>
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
    <obsolete>AtmRange list must be used instead. Represents mac for the first element in AtmRange list</obsolete>
    <name>mac</name>
    <default>aa:bb:cc:00:00:00</default>
    <description>base value used when the plugin creates a mac addresses.</description>
  </PropertyString>
  <PropertyString>
    <obsolete>AtmRange list must be used instead. Represents incrementBy for the first element in AtmRange list</obsolete>
    <name>incrementBy</name>
    <default>00:00:00:00:00:01</default>
    <description>Incrementor used when the plugin creates a range of macs.</description>
  </PropertyString>
  <PropertyBoolean>
    <name>enabled</name>
    <default>true</default>
    <description>True enables the plugin, false disables the plugin.</description>
  </PropertyBoolean>
  <PropertyString>
    <name>atmInterfaceType</name>
    <description>May take the following values: kUNI, kNNI</description>
    <default>kUNI</default>
    <choices>
      <choice value=""kUNI"" name=""UNI"" />
      <choice value=""kNNI"" name=""NNI"" />
    </choices>
  </PropertyString>
  <PropertyBoolean>
    <name>cosetEnable</name>
    <default>false</default>
    <description>Enable Coset(header error correction) if true, disable if false.</description>
  </PropertyBoolean>
  <PropertyString>
    <name>fillerCell</name>
    <description>May take the following values: kUnassigned, kIdle</description>
    <default>kUnassigned</default>
    <choices>
      <choice value=""kUnassigned"" name=""Unassigned"" />
      <choice value=""kIdle"" name=""Idle"" />
    </choices>
  </PropertyString>
  <PropertyBoolean>
    <name>atmPatternMatching</name>
    <default>true</default>
    <description>Enable atm Pattern matching if true, disable if false.</description>
  </PropertyBoolean>
  <PropertyInt>
    <name>reassemblyTimeout</name>
    <default>10</default>
    <min>0</min>
    <max>100</max>
    <description>Value of reassembly timeout in seconds.</description>
  </PropertyInt>
  <PropertyNodeList nodeType=""AtmRange"" type=""sync"">
    <name>atmRangeList</name>
    <help>The list of atm ranges. See the AtmRange for details.</help>
  </PropertyNodeList>
  <PropertyNodeList nodeType=""PvcRange"" type=""sync"">
    <name>pvcRangeList</name>
    <help>The list of pvc ranges. See the PvcRange for details.</help>
  </PropertyNodeList>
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

        internal PropertyBool m_enabled = null;
        /// <summary>
        /// True enables the plugin, false disables the plugin.
        /// </summary>
        public bool enabled
        {
            // Defaults to true, so a new plugin is enabled unless set otherwise.
            get { _Prefetch(); return m_enabled.Value; }
            set { _Prefetch(); m_enabled.Value = value; }
        }

        internal PropertyString m_atmInterfaceType = null;
        /// <summary>
        /// May take the following values: kUNI, kNNI
        /// </summary>
        public string atmInterfaceType
        {
            // The schema choices are kUNI and kNNI, with kUNI as the default.
            get { _Prefetch(); return m_atmInterfaceType.Value; }
            set { _Prefetch(); m_atmInterfaceType.Value = value; }
        }

        internal PropertyBool m_cosetEnable = null;
        /// <summary>
        /// Enable Coset(header error correction) if true, disable if false.
        /// </summary>
        public bool cosetEnable
        {
            // Defaults to false in both the schema and init.
            get { _Prefetch(); return m_cosetEnable.Value; }
            set { _Prefetch(); m_cosetEnable.Value = value; }
        }

        internal PropertyString m_fillerCell = null;
        /// <summary>
        /// May take the following values: kUnassigned, kIdle
        /// </summary>
        public string fillerCell
        {
            // The schema choices are kUnassigned and kIdle. The default must be one of them.
            get { _Prefetch(); return m_fillerCell.Value; }
            set { _Prefetch(); m_fillerCell.Value = value; }
        }

        internal PropertyBool m_atmPatternMatching = null;
        /// <summary>
        /// Enable atm Pattern matching if true, disable if false.
        /// </summary>
        public bool atmPatternMatching
        {
            // Defaults to true, matching the schema.
            get { _Prefetch(); return m_atmPatternMatching.Value; }
            set { _Prefetch(); m_atmPatternMatching.Value = value; }
        }

        internal PropertyInt m_reassemblyTimeout = null;
        /// <summary>
        /// Value of reassembly timeout in seconds.
        /// </summary>
        public long reassemblyTimeout
        {
            // Value in seconds, bounded 0..100 by the schema. The default is 10.
            get { _Prefetch(); return m_reassemblyTimeout.Value; }
            set { _Prefetch(); m_reassemblyTimeout.Value = value; }
        }

        /// <summary>
        /// Typed wrapper over PropertySubNodeList holding only AtmRange nodes. The base constructor
        /// receives the element type so stored items can be cast back.
        /// </summary>
        public class AtmRange_List : PropertySubNodeList
        {
            public AtmRange_List(string i_name, ClientObjectBase i_container)
                : base(i_name, i_container, typeof(AtmRange), false, true) { }

            /// <summary>
            /// "new" hides the untyped indexer. Access through a PropertySubNodeList reference
            /// bypasses this typed version.
            /// </summary>
            new public AtmRange this[int i_index]
            {
                // The cast throws InvalidCastException if a non-AtmRange item was placed in the
                // list through the base type.
                get { return (AtmRange)base[i_index]; }
                set { base[i_index] = value; }
            }
            /// <summary>
            /// Builds a typed array by asking the base for an array of AtmRange.
            /// </summary>
            new public AtmRange[] ToArray()
            {
                return (AtmRange[])ToArray(typeof(AtmRange));
            }
            /// <summary>
            /// These members only narrow the parameter type and forward to the base list.
            /// </summary>
            new public void Insert(int i_index, AtmRange i_value) { base.Insert(i_index, i_value); }
            new public int Add(AtmRange i_value) { return base.Add(i_value); }
            new public bool Contains(AtmRange i_value) { return base.Contains(i_value); }
            new public int IndexOf(AtmRange i_value) { return base.IndexOf(i_value); }
            new public void Remove(AtmRange i_value) { base.Remove(i_value); }
            //to mimic Property<Object>.Value
            new public AtmRange Get(int i_index) { return this[i_index]; }
        }
        /// <summary>
        /// Created in init and never reassigned in this class. The list object stays the same, and
        /// only its contents change.
        /// </summary>
        internal AtmRange_List m_atmRangeList = null;
        /// <summary>
        /// The list of atm ranges. See the AtmRange for details.
        /// </summary>
        public AtmRange_List atmRangeList
        {
            // No setter: callers change the contents through the list, not by replacing it.
            get { _Prefetch(); return m_atmRangeList; }
        }

        /// <summary>
        /// Same typed-wrapper pattern as AtmRange_List, for PvcRange nodes.
        /// </summary>
        public class PvcRange_List : PropertySubNodeList
        {
            public PvcRange_List(string i_name, ClientObjectBase i_container)
                : base(i_name, i_container, typeof(PvcRange), false, true) { }

            /// <summary>
            /// Hides the untyped indexer. The cast throws InvalidCastException if a foreign item is
            /// present.
            /// </summary>
            new public PvcRange this[int i_index]
            {
                get { return (PvcRange)base[i_index]; }
                set { base[i_index] = value; }
            }
            /// <summary>
            /// Returns a PvcRange[] built by the base from its items.
            /// </summary>
            new public PvcRange[] ToArray()
            {
                return (PvcRange[])ToArray(typeof(PvcRange));
            }
            /// <summary>
            /// Forwarders that only fix the element type to PvcRange.
            /// </summary>
            new public void Insert(int i_index, PvcRange i_value) { base.Insert(i_index, i_value); }
            new public int Add(PvcRange i_value) { return base.Add(i_value); }
            new public bool Contains(PvcRange i_value) { return base.Contains(i_value); }
            new public int IndexOf(PvcRange i_value) { return base.IndexOf(i_value); }
            new public void Remove(PvcRange i_value) { base.Remove(i_value); }
            //to mimic Property<Object>.Value
            new public PvcRange Get(int i_index) { return this[i_index]; }
        }
        /// <summary>
        /// Assigned once in init. The schema marks both node lists type "sync".
        /// </summary>
        internal PvcRange_List m_pvcRangeList = null;
        /// <summary>
        /// The list of pvc ranges. See the PvcRange for details.
        /// </summary>
        public PvcRange_List pvcRangeList
        {
            // Read-only accessor. The list instance itself is returned, so edits through it change
            // this plugin.
            get { _Prefetch(); return m_pvcRangeList; }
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
            // The schema also describes obsolete VPI/VCI, encapsulation and MAC properties, but no
            // members are created for them here. Those settings live in the range lists.
            m_enabled = new PropertyBool(true, k_enabled, this, false);
            m_atmInterfaceType = new PropertyString("kUNI", k_atmInterfaceType, this, false);
            m_cosetEnable = new PropertyBool(false, k_cosetEnable, this, false);
            m_fillerCell = new PropertyString("kUnassigned", k_fillerCell, this, false);
            m_atmPatternMatching = new PropertyBool(true, k_atmPatternMatching, this, false);
            // 10 matches the schema default and lies within 0..100.
            m_reassemblyTimeout = new PropertyInt(10, k_reassemblyTimeout, this, false);
            // Each list is bound to this plugin as its container under its schema property name.
            m_atmRangeList = new AtmRange_List(k_atmRangeList, this);
            // The lists start empty. init adds no default range to either one.
            m_pvcRangeList = new PvcRange_List(k_pvcRangeList, this);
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
            // Returns only the ATMPlugin node. Inherited SONET/ATM properties are declared by
            // SonetATMBasePlugin.
            get { return _Metaschema; }
        }
        #endregion //This class's schema
    }
}
