/*
 * Defines the base for a 10 Gigabit WAN card plugin, with seven typed properties whose names,
 * defaults and allowed choices or ranges come from an XML meta-schema chained to the CardPlugin
 * schema. The constructor looks up each property's Schema in that meta-schema's property map and
 * wraps it with its starting value. Each setter drops unchanged values, raises a "Changing" event
 * directly, unless the current ExecContext disables events, then stores the value and passes a
 * "Changed" event to ExecContext.ProcessEvent. Remote-method lookup uses a copy of the
 * CardPluginSkeleton method table, and _classInfo describes the type to the package manager.
 */
namespace valdelin.tscs {
    using System;
    using System.Collections;
    using valdelin;
    using valdelin.ct;
    using valdelin.scs;

    public abstract class TenGigabitWANPluginSkeleton : CardPlugin {
        /// <summary>
        /// The defaults here must agree with the literal values given to the wrappers in the
        /// constructor, since each is written in both places. The C2 properties are limited to 0
        /// through 255, the range of one byte, and the two string properties with choices list the
        /// only values the schema names.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""TenGigabitWANPlugin"" baseType=""CardPlugin"">
            <description>10 Gigabit WAN Ethernet card</description>
            	<PropertyString>
                    <name>interfaceType</name>
                    <description>Values can be kWANSonet or kWANSDH </description>
                    <default>kWANSonet</default>
                    <choices>
                    	<choice value=""kWANSonet"" name=""WAN(Sonet)"" />
                    	<choice value=""kWANSDH"" name=""WAN(SDH)"" />
                    </choices>
                </PropertyString>
                
                <PropertyInt>
            		<name>c2Transmit</name>
            		<default>26</default>
            		<min>0</min>
                    <max>255</max>
                    <description>Value of Path signal label(C2 byte) to transmit.</description>
                </PropertyInt>
                  
                <PropertyInt>
            		<name>c2Expected</name>
            		<default>26</default>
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
                
                <PropertyBoolean>
            		<name>enableFlowControl</name>
            		<default>false</default>
                </PropertyBoolean>
                
                <PropertyString>
            		<name>directedAddress</name>
            		<default>01 80 C2 00 00 01</default>
                </PropertyString>
                
                <PropertyBoolean>
            		<name>txIgnoresRxLinkFaults</name>
            		<default>false</default>
                </PropertyBoolean>
            </Node>
        ";

        /// <summary>
        /// Builds the parsed schema from the XML above, with the CardPluginSkeleton schema as its
        /// parent. Reading that parent field makes CardPluginSkeleton initialize first.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, valdelin.tscs.CardPluginSkeleton.ms_metaSchema);
        /// <summary>
        /// Static field initializers run before the static constructor body, so this null is
        /// replaced by the cloned table before any code can use the type.
        /// </summary>
        protected static readonly System.Collections.Hashtable ms_Methods = null;


        /// <summary>
        /// There is a Changing and Changed pair for each property. Changing handlers run
        /// synchronously before the store and are skipped while DisableEvents is set. Changed goes
        /// through ProcessEvent, and the setter does not check the flag itself.
        /// </summary>
        public event ValueChangeHandler EventInterfaceTypeChanging;
        public event ValueChangeHandler EventInterfaceTypeChanged;
        public event ValueChangeHandler EventC2TransmitChanging;
        public event ValueChangeHandler EventC2TransmitChanged;
        public event ValueChangeHandler EventC2ExpectedChanging;
        public event ValueChangeHandler EventC2ExpectedChanged;
        public event ValueChangeHandler EventTransmitClockingChanging;
        public event ValueChangeHandler EventTransmitClockingChanged;
        public event ValueChangeHandler EventEnableFlowControlChanging;
        public event ValueChangeHandler EventEnableFlowControlChanged;
        public event ValueChangeHandler EventDirectedAddressChanging;
        public event ValueChangeHandler EventDirectedAddressChanged;
        public event ValueChangeHandler EventTxIgnoresRxLinkFaultsChanging;
        public event ValueChangeHandler EventTxIgnoresRxLinkFaultsChanged;

        /// <summary>
        /// Hashtable.Clone is shallow, so the XRemoteMethod objects are shared with the parent, but
        /// entries added here would not reach the parent's table. No entries are added, so every
        /// fingerprint resolves exactly as it does for CardPluginSkeleton.
        /// </summary>
        static TenGigabitWANPluginSkeleton() {
            ms_Methods = (System.Collections.Hashtable) CardPluginSkeleton.ms_Methods.Clone();
        }

        /// <summary>
        /// Each field holds the property wrapper behind one public property. The fields are null
        /// until the constructor runs, which Dispose and every accessor rely on.
        /// </summary>
        protected PropertyString m_interfaceType = null;
        protected PropertyInt m_c2Transmit = null;
        protected PropertyInt m_c2Expected = null;
        protected PropertyString m_transmitClocking = null;
        protected PropertyBool m_enableFlowControl = null;
        protected PropertyString m_directedAddress = null;
        protected PropertyBool m_txIgnoresRxLinkFaults = null;

        public TenGigabitWANPluginSkeleton() {
            // The SortedList is keyed by the property names in kMetaSchema. A key that is not
            // present makes the indexer return null, and that null Schema is passed on to the
            // wrapper.
            SortedList processedMap = ms_metaSchema.GetPropertyMap();
            m_interfaceType = new PropertyString("kWANSonet", (Schema) processedMap["interfaceType"], this);
            // PropertyInt takes a long, so the schema default of 26 is written as 26L. The public
            // property is a long for the same reason.
            m_c2Transmit = new PropertyInt(26L, (Schema) processedMap["c2Transmit"], this);
            m_c2Expected = new PropertyInt(26L, (Schema) processedMap["c2Expected"], this);
            m_transmitClocking = new PropertyString("internal", (Schema) processedMap["transmitClocking"], this);
            m_enableFlowControl = new PropertyBool(false, (Schema) processedMap["enableFlowControl"], this);
            m_directedAddress = new PropertyString("01 80 C2 00 00 01", (Schema) processedMap["directedAddress"], this);
            m_txIgnoresRxLinkFaults = new PropertyBool(false, (Schema) processedMap["txIgnoresRxLinkFaults"], this);
        }

        /// <summary>
        /// Disposes the base before the seven wrappers, and only while m_disposed is false.
        /// </summary>
        public override void Dispose() {
            if (!m_disposed) {
                base.Dispose();
                m_interfaceType.Dispose();
                m_c2Transmit.Dispose();
                m_c2Expected.Dispose();
                m_transmitClocking.Dispose();
                m_enableFlowControl.Dispose();
                m_directedAddress.Dispose();
                m_txIgnoresRxLinkFaults.Dispose();
            }
        }

        /// <summary>
        /// Returns this class's schema, chained to the CardPlugin one, so schema-driven code sees
        /// these seven properties as well.
        /// </summary>
        public override SchemaNode schema {
            get {
                return ms_metaSchema;
            }
        }

        /// <summary>
        /// Every setter below works the same way. For example, if the value is "kWANSonet" and it
        /// is set to "kWANSDH", Changing fires with old "kWANSonet" and new "kWANSDH", the value is
        /// stored, and then Changed is processed. Setting "kWANSonet" when it already holds that
        /// value returns at once and fires nothing.
        /// </summary>
        [SerializableProperty]
        public string interfaceType {
            get {
                return m_interfaceType.v;
            }
            set {
                // The old value is kept as an object so it can go into ValueChangeEvent.
                // object.Equals compares strings by content, not by reference.
                object oldValue = m_interfaceType.v;
                if (object.Equals(oldValue, value)) {
                    return;
                }
                // A Changing handler that throws stops the setter here, so the new value is not
                // stored and Changed does not fire.
                if (EventInterfaceTypeChanging != null && !ExecContext.CurrentContext.DisableEvents) {
                    EventInterfaceTypeChanging(this, new ValueChangeEvent(this.m_interfaceType.Name, oldValue, value));
                }
                // The store comes after Changing and before Changed, so Changing handlers still
                // read the old value from the property and Changed handlers read the new one.
                m_interfaceType.v = value;
                if (EventInterfaceTypeChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(EventInterfaceTypeChanged, this, new ValueChangeEvent(this.m_interfaceType.Name, oldValue, value));
                }
            }
        }

        [SerializableProperty]
        public long c2Transmit {
            get {
                return m_c2Transmit.v;
            }
            set {
                // The long is boxed, and object.Equals compares boxed longs by value. Setting 26
                // over 26 therefore counts as no change.
                object oldValue = m_c2Transmit.v;
                if (object.Equals(oldValue, value)) {
                    return;
                }
                if (EventC2TransmitChanging != null && !ExecContext.CurrentContext.DisableEvents) {
                    EventC2TransmitChanging(this, new ValueChangeEvent(this.m_c2Transmit.Name, oldValue, value));
                }
                m_c2Transmit.v = value;
                if (EventC2TransmitChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(EventC2TransmitChanged, this, new ValueChangeEvent(this.m_c2Transmit.Name, oldValue, value));
                }
            }
        }

        [SerializableProperty]
        public long c2Expected {
            get {
                return m_c2Expected.v;
            }
            set {
                // Works like c2Transmit. Within the 0 to 255 schema range, 26 is the default for
                // both the transmitted and the expected value.
                object oldValue = m_c2Expected.v;
                if (object.Equals(oldValue, value)) {
                    return;
                }
                if (EventC2ExpectedChanging != null && !ExecContext.CurrentContext.DisableEvents) {
                    EventC2ExpectedChanging(this, new ValueChangeEvent(this.m_c2Expected.Name, oldValue, value));
                }
                m_c2Expected.v = value;
                if (EventC2ExpectedChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(EventC2ExpectedChanged, this, new ValueChangeEvent(this.m_c2Expected.Name, oldValue, value));
                }
            }
        }

        [SerializableProperty]
        public string transmitClocking {
            get {
                return m_transmitClocking.v;
            }
            set {
                // The setter passes the string on to the wrapper. Any check against the schema
                // choices of internal, recovered and external is left to PropertyString.
                object oldValue = m_transmitClocking.v;
                if (object.Equals(oldValue, value)) {
                    return;
                }
                if (EventTransmitClockingChanging != null && !ExecContext.CurrentContext.DisableEvents) {
                    EventTransmitClockingChanging(this, new ValueChangeEvent(this.m_transmitClocking.Name, oldValue, value));
                }
                m_transmitClocking.v = value;
                if (EventTransmitClockingChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(EventTransmitClockingChanged, this, new ValueChangeEvent(this.m_transmitClocking.Name, oldValue, value));
                }
            }
        }

        [SerializableProperty]
        public bool enableFlowControl {
            get {
                return m_enableFlowControl.v;
            }
            set {
                // The boxed bools are compared by value, so setting false over false returns
                // before any event fires.
                object oldValue = m_enableFlowControl.v;
                if (object.Equals(oldValue, value)) {
                    return;
                }
                if (EventEnableFlowControlChanging != null && !ExecContext.CurrentContext.DisableEvents) {
                    EventEnableFlowControlChanging(this, new ValueChangeEvent(this.m_enableFlowControl.Name, oldValue, value));
                }
                m_enableFlowControl.v = value;
                if (EventEnableFlowControlChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(EventEnableFlowControlChanged, this, new ValueChangeEvent(this.m_enableFlowControl.Name, oldValue, value));
                }
            }
        }

        [SerializableProperty]
        public string directedAddress {
            get {
                return m_directedAddress.v;
            }
            set {
                // This property is stored as a plain string. Its schema default is a
                // space-separated sequence of six hex pairs.
                object oldValue = m_directedAddress.v;
                if (object.Equals(oldValue, value)) {
                    return;
                }
                if (EventDirectedAddressChanging != null && !ExecContext.CurrentContext.DisableEvents) {
                    EventDirectedAddressChanging(this, new ValueChangeEvent(this.m_directedAddress.Name, oldValue, value));
                }
                m_directedAddress.v = value;
                if (EventDirectedAddressChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(EventDirectedAddressChanged, this, new ValueChangeEvent(this.m_directedAddress.Name, oldValue, value));
                }
            }
        }

        [SerializableProperty]
        public bool txIgnoresRxLinkFaults {
            get {
                return m_txIgnoresRxLinkFaults.v;
            }
            set {
                // This setter follows the same skip, Changing, store, Changed order as the other
                // six.
                object oldValue = m_txIgnoresRxLinkFaults.v;
                if (object.Equals(oldValue, value)) {
                    return;
                }
                if (EventTxIgnoresRxLinkFaultsChanging != null && !ExecContext.CurrentContext.DisableEvents) {
                    EventTxIgnoresRxLinkFaultsChanging(this, new ValueChangeEvent(this.m_txIgnoresRxLinkFaults.Name, oldValue, value));
                }
                m_txIgnoresRxLinkFaults.v = value;
                if (EventTxIgnoresRxLinkFaultsChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(EventTxIgnoresRxLinkFaultsChanged, this, new ValueChangeEvent(this.m_txIgnoresRxLinkFaults.Name, oldValue, value));
                }
            }
        }

        /// <summary>
        /// Looks up the fingerprint in the copied table. The Hashtable indexer returns null for an
        /// unknown fingerprint, so callers get null rather than an exception.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
            return (valdelin.ct.XRemoteMethod) ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Does the same lookup for calls made through a base-class reference.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            return (valdelin.ct.XRemoteMethod) ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// The schema declares no events, so matching is left entirely to the base class.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context) {
            return base.EventMatcher(i_context);
        }

        /// <summary>
        /// Builds a new ClassInfo on each read, naming CardPluginSkeleton's info as parent, the
        /// concrete TenGigabitWANPlugin type, and version 1.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo {
            get {
                System.Collections.ArrayList udts = new System.Collections.ArrayList();
                udts.Add(new PackageManager.UserDefinedTypeVersion("TenGigabitWANPlugin", 1, false));
                return new PackageManager.ClassInfo(
                    valdelin.tscs.CardPluginSkeleton._classInfo,
                    typeof(valdelin.tscs.TenGigabitWANPlugin),
                    "TenGigabitWANPlugin",
                    1,
                    false,
                    udts,
                    "");
            }
        }
    }
}
