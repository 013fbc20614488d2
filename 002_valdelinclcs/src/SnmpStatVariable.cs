/*
 * Defines the persisted SNMP variable node with two string properties, a name and an OID text.
 * Objects come from the _Create factories on an ITransactionContext, and init creates the property
 * objects that back both accessors.
 */
namespace valdelin.clcs {

    /// <summary>
    /// SNMP Statistics Variables List
    /// </summary>
    public class SnmpStatVariable : XProtocolObject {
        
        public const string k_name = "name";
        public const string k_oidText = "oidText";
        
        /// <summary>
        /// XML schema for this node type. It lists both string properties, each with an empty
        /// default, and is returned by _Schema.
        /// </summary>
        public const string _Metaschema = 
        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n"
        + "<Node nodeType=\"SnmpStatVariable\" baseType=\"\">\n"
        + "  <PropertyString>\n"
        + "    <name>name</name>\n"
        + "    <displayName>Name</displayName>\n"
        + "    <default>\n"
        + "    </default>\n"
        + "    <help>Name of SNMP Stat</help>\n"
        + "  </PropertyString>\n"
        + "  <PropertyString>\n"
        + "    <name>oidText</name>\n"
        + "    <displayName>OID Path</displayName>\n"
        + "    <default>\n"
        + "    </default>\n"
        + "    <help>OID of MIB variable. May be in both textual and numerical form</help>\n"
        + "  </PropertyString>\n"
        + "</Node>\n"
        ;
    
        public static SnmpStatVariable _Create(ITransactionContext i_context) {
            return (SnmpStatVariable)i_context.CreateNewObject(typeof(SnmpStatVariable));
        }
        
        /// <summary>
        /// Returns the object the context holds for the given id, or one it creates for that id,
        /// cast to SnmpStatVariable.
        /// </summary>
        public static SnmpStatVariable _Create(ITransactionContext i_context, 
                long i_objectId) {
            return (SnmpStatVariable)i_context.CreateOrGetObject(typeof(SnmpStatVariable), i_objectId);
        }
    
        internal PropertyString m_name = null;
        internal PropertyString m_oidText = null;
        
        protected SnmpStatVariable(ITransactionContext i_context, 
                long i_objectId) : base(i_context, i_objectId) {
            init();
        }
        
        /// <summary>
        /// Neither property constructor receives a default value, which fits the empty defaults in
        /// _Metaschema.
        /// </summary>
        private void init() {
            m_name = new PropertyString(k_name, this, false);
            m_oidText = new PropertyString(k_oidText, this, false);
        }
 
        /// <summary>
        /// Name of SNMP Stat
        /// </summary>
        public string name {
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
        /// OID of MIB variable. May be in both textual and numerical form
        /// </summary>
        public string oidText {
            // The setter stores the text unchanged; nothing here checks whether it is in textual
            // or numeric form.
            get {
                _Prefetch();
                return m_oidText.Value;
            }
            set {
                _Prefetch();
                m_oidText.Value = value;
            }
        }

        public override string _Schema { 
            get { return _Metaschema; }
        }
        
        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1;
        
    } // SnmpStatVariable
} // valdelin.clcs
