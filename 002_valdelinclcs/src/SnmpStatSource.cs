/*
 * Defines the persisted SNMP statistics source node: a name, a description, a target host and
 * port, an SNMP version, a community string, two internal fields and a list of SnmpStatVariable
 * children. Each property is held in a Property object that init creates, and public accessors
 * wrap each one. Instances are built only through the static _Create factories on an
 * ITransactionContext, because the constructor is protected. _Metaschema repeats the same property
 * names, types and defaults as XML and is returned through _Schema. The nested
 * SnmpStatVariable_List gives typed access to the child list.
 */
namespace valdelin.clcs {

    /// <summary>
    /// SNMP Statistics Source
    /// </summary>
    public class SnmpStatSource : XProtocolObject {
        
        /// <summary>
        /// Each k_ constant is the property name passed to the matching Property object in init and
        /// equals a &lt;name&gt; element in _Metaschema, so renaming a property means changing both
        /// places.
        /// </summary>
        public const string k_name = "name";
        public const string k_description = "description";
        public const string k_snmpHost = "snmpHost";
        public const string k_snmpPort = "snmpPort";
        public const string k_snmpVersion = "snmpVersion";
        public const string k_community = "community";
        public const string k_ysePort = "ysePort";
        public const string k_destination = "destination";
        public const string k_snmpVariables = "snmpVariables";
        
        /// <summary>
        /// XML description of this node type, with one element per property giving its type,
        /// display name, default and help text. It limits snmpVersion to -1..1 and requires at
        /// least one entry in snmpVariables (minListLength 1). The defaults here must match the
        /// values passed in init.
        /// </summary>
        public const string _Metaschema = 
        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n"
        + "<Node nodeType=\"SnmpStatSource\" baseType=\"\">\n"
        + "  <PropertyString>\n"
        + "    <name>name</name>\n"
        + "    <displayName>Name</displayName>\n"
        + "    <help>Name of SNMP Stat Source</help>\n"
        + "  </PropertyString>\n"
        + "  <PropertyString>\n"
        + "    <name>description</name>\n"
        + "    <displayName>Description</displayName>\n"
        + "    <default>\n"
        + "    </default>\n"
        + "    <help>Description of SNMP Stat Source</help>\n"
        + "  </PropertyString>\n"
        + "  <PropertyString>\n"
        + "    <name>snmpHost</name>\n"
        + "    <displayName>SNMP Host</displayName>\n"
        + "    <default>\n"
        + "    </default>\n"
        + "    <help>Target Host Name or IP address of SNMP enabled Device</help>\n"
        + "  </PropertyString>\n"
        + "  <PropertyInt>\n"
        + "    <name>snmpPort</name>\n"
        + "    <displayName>SNMP Port</displayName>\n"
        + "    <default>161</default>\n"
        + "    <help>port of SNMP enabled Device</help>\n"
        + "  </PropertyInt>\n"
        + "  <PropertyInt>\n"
        + "    <name>snmpVersion</name>\n"
        + "    <displayName>SNMP Version</displayName>\n"
        + "    <default>-1</default>\n"
        + "    <min>-1</min>\n"
        + "    <max>1</max>\n"
        + "    <help>Version of SNMP protocol</help>\n"
        + "  </PropertyInt>\n"
        + "  <PropertyString>\n"
        + "    <name>community</name>\n"
        + "    <displayName>Community</displayName>\n"
        + "    <default>public</default>\n"
        + "    <help>SNMP Community string</help>\n"
        + "  </PropertyString>\n"
        + "  <PropertyString>\n"
        + "    <name>ysePort</name>\n"
        + "    <displayName>YSE Port</displayName>\n"
        + "    <default>\n"
        + "    </default>\n"
        + "    <help>Internal use only</help>\n"
        + "  </PropertyString>\n"
        + "  <PropertyString>\n"
        + "    <name>destination</name>\n"
        + "    <displayName>Destination</displayName>\n"
        + "    <default>\n"
        + "    </default>\n"
        + "    <help>YSE Destination for internal use only</help>\n"
        + "  </PropertyString>\n"
        + "  <PropertyNodeList nodeType=\"SnmpStatVariable\">\n"
        + "    <name>snmpVariables</name>\n"
        + "    <displayName>SNMP Variables</displayName>\n"
        + "    <minListLength>1</minListLength>\n"
        + "    <description>Configured for stat data collection SNMP Variables</description>\n"
        + "    <help>Configured for stat data collection SNMP Variables</help>\n"
        + "  </PropertyNodeList>\n"
        + "</Node>\n"
        ;
    
        /// <summary>
        /// Asks the context for a fresh object of this type and casts the result; a result of any
        /// other type would throw InvalidCastException at the cast.
        /// </summary>
        public static SnmpStatSource _Create(ITransactionContext i_context) {
            return (SnmpStatSource)i_context.CreateNewObject(typeof(SnmpStatSource));
        }
        
        /// <summary>
        /// Same as the overload above, but goes through CreateOrGetObject with the given id, so the
        /// context can return an object it already holds for that id.
        /// </summary>
        public static SnmpStatSource _Create(ITransactionContext i_context, 
                long i_objectId) {
            return (SnmpStatSource)i_context.CreateOrGetObject(typeof(SnmpStatSource), i_objectId);
        }
    
        /// <summary>
        /// Every property field stays null until init runs from the constructor.
        /// </summary>
        internal PropertyString m_name = null;
        internal PropertyString m_description = null;
        internal PropertyString m_snmpHost = null;
        internal PropertyInt m_snmpPort = null;
        internal PropertyInt m_snmpVersion = null;
        internal PropertyString m_community = null;
        internal PropertyString m_ysePort = null;
        internal PropertyString m_destination = null;
        internal SnmpStatVariable_List m_snmpVariables = null;
        
        /// <summary>
        /// The base constructor runs first with the context and id, and init runs after it, so
        /// every property object exists before any accessor can be called.
        /// </summary>
        protected SnmpStatSource(ITransactionContext i_context, 
                long i_objectId) : base(i_context, i_objectId) {
            init();
        }
        
        /// <summary>
        /// Builds one property object per schema entry, each tied to this object through the name
        /// constant. Where a constructor receives a leading value, that value is the default.
        /// </summary>
        private void init() {
            m_name = new PropertyString(k_name, this, false);
            m_description = new PropertyString(k_description, this, false);
            m_snmpHost = new PropertyString(k_snmpHost, this, false);
            // 161 matches the snmpPort <default> in _Metaschema.
            m_snmpPort = new PropertyInt(161, k_snmpPort, this, false);
            // -1 matches the schema default and is the lower bound of its -1..1 range.
            m_snmpVersion = new PropertyInt(-1, k_snmpVersion, this, false);
            // "public" matches the community <default> in _Metaschema.
            m_community = new PropertyString("public", k_community, this, false);
            m_ysePort = new PropertyString(k_ysePort, this, false);
            m_destination = new PropertyString(k_destination, this, false);
            // The list takes no default value; the schema gives it a minimum length of 1 instead.
            m_snmpVariables = new SnmpStatVariable_List(k_snmpVariables, this);
        }
 
        /// <summary>
        /// Name of SNMP Stat Source
        /// </summary>
        public string name {
            // Every accessor in this class calls _Prefetch before it reads or writes the property
            // object's Value, in both get and set.
            get {
                _Prefetch();
                return m_name.Value;
            }
            set {
                _Prefetch();
                m_name.Value = value;
            }
        }
        /// <summary>
        /// Description of SNMP Stat Source
        /// </summary>
        public string description {
            get {
                _Prefetch();
                return m_description.Value;
            }
            set {
                _Prefetch();
                m_description.Value = value;
            }
        }
        /// <summary>
        /// Target Host Name or IP address of SNMP enabled Device
        /// </summary>
        public string snmpHost {
            get {
                _Prefetch();
                return m_snmpHost.Value;
            }
            set {
                _Prefetch();
                m_snmpHost.Value = value;
            }
        }
        /// <summary>
        /// port of SNMP enabled Device
        /// </summary>
        public long snmpPort {
            // The value is exposed as long. The schema gives no min or max for snmpPort, and this
            // accessor checks no range.
            get {
                _Prefetch();
                return m_snmpPort.Value;
            }
            set {
                _Prefetch();
                m_snmpPort.Value = value;
            }
        }
        /// <summary>
        /// Version of SNMP protocol
        /// </summary>
        public long snmpVersion {
            get {
                _Prefetch();
                return m_snmpVersion.Value;
            }
            // The setter passes the value straight through. The -1..1 limit is written only in
            // _Metaschema, not in this accessor.
            set {
                _Prefetch();
                m_snmpVersion.Value = value;
            }
        }
        /// <summary>
        /// SNMP Community string
        /// </summary>
        public string community {
            get {
                _Prefetch();
                return m_community.Value;
            }
            set {
                _Prefetch();
                m_community.Value = value;
            }
        }
        /// <summary>
        /// Internal use only
        /// </summary>
        public string ysePort {
            get {
                _Prefetch();
                return m_ysePort.Value;
            }
            set {
                _Prefetch();
                m_ysePort.Value = value;
            }
        }
        /// <summary>
        /// YSE Destination for internal use only
        /// </summary>
        public string destination {
            get {
                _Prefetch();
                return m_destination.Value;
            }
            set {
                _Prefetch();
                m_destination.Value = value;
            }
        }
        /// <summary>
        /// Configured for stat data collection SNMP Variables
        /// </summary>
        public SnmpStatVariable_List snmpVariables {
            // Read-only. It returns the same list instance that init created, so callers change
            // the children through that list's Add, Insert and Remove methods rather than by
            // assigning a new list.
            get {
                _Prefetch();
                return m_snmpVariables;
            }
        }

        /// <summary>
        /// Supplies this type's XML schema constant through the base class's _Schema property.
        /// </summary>
        public override string _Schema { 
            get { return _Metaschema; }
        }
        
        /// <summary>
        /// These are static, so all instances share the same ms_serverInstantiate and
        /// ms_serverClassVersion values.
        /// </summary>
        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1;
        
        /// <summary>
        /// Typed wrapper over PropertySubNodeList for SnmpStatVariable elements. Each member
        /// forwards to the base list and only adds a cast or a typed parameter.
        /// </summary>
        public class SnmpStatVariable_List : PropertySubNodeList {
           
            public SnmpStatVariable_List(string i_name, 
                    ClientObjectBase i_container)
                    : base(i_name, i_container, typeof(SnmpStatVariable), false, false) {
            }
            
            /// <summary>
            /// Indexer with compile-type type-safe access to elements in the list
            /// </summary>
            public new SnmpStatVariable this[int i_index] {
                // The get accessor casts the base element. If an element is not a
                // SnmpStatVariable, the cast throws InvalidCastException.
                get { return (SnmpStatVariable)base[i_index]; }
                set { base[i_index] = value; }
            }
 
            public SnmpStatVariable[] ToArray() {
                // Passing the element type lets the base build an array of that type, which the
                // cast then exposes as SnmpStatVariable[].
                return (SnmpStatVariable[])base.ToArray(typeof(SnmpStatVariable));
            }
 
            public void Insert(int i_index, SnmpStatVariable i_value) {
                base.Insert(i_index, i_value);
            }
 
            public int Add(SnmpStatVariable i_value) {
                // Returns the index that the base list reports for the added element.
                return base.Add(i_value);
            }
 
            public bool Contains(SnmpStatVariable i_value) {
                return base.Contains(i_value);
            }
 
            public int IndexOf(SnmpStatVariable i_value) {
                return base.IndexOf(i_value);
            }
 
            public void Remove(SnmpStatVariable i_value) {
                base.Remove(i_value);
            }
            
            /// <summary>
            /// Indexer with compile-type type-safe access to elements in the list
            /// </summary>
            public SnmpStatVariable Get(int i_index) {
                // Goes through the typed indexer above, so it applies the same cast and index
                // handling.
                return this[i_index];
            }
        } // SnmpStatVariable_List
    
    
    } // SnmpStatSource
} // valdelin.clcs
