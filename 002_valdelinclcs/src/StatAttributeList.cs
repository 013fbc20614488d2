/*
 * Defines a persisted container node whose only property is a list of StatAttribute children. init
 * creates the typed StatAttribute_List, and the read-only accessor hands out that one instance.
 * Callers add, insert, remove and read StatAttribute objects through it.
 */
namespace valdelin.clcs {

    /// <summary>
    /// StatAttributeList
    /// </summary>
    public class StatAttributeList : XProtocolObject {
        
        public const string k_statAttributeList = "statAttributeList";
        
        /// <summary>
        /// Declares the child list as StatAttribute elements, with polymorphic set to 0 and
        /// permissions set to "ro". Unlike snmpVariables, it sets no minimum list length.
        /// </summary>
        public const string _Metaschema = 
        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n"
        + "<Node nodeType=\"StatAttributeList\" baseType=\"\">\n"
        + "  <help>Contains the list of Statistic Attributes for a StatView</help>\n"
        + "  <PropertyNodeList nodeType=\"StatAttribute\" polymorphic=\"0\" permissions=\"ro\">\n"
        + "    <name>statAttributeList</name>\n"
        + "    <help>List of Statistic Attributes for a StatView</help>\n"
        + "  </PropertyNodeList>\n"
        + "</Node>\n"
        ;
    
        public static StatAttributeList _Create(ITransactionContext i_context) {
            return (StatAttributeList)i_context.CreateNewObject(typeof(StatAttributeList));
        }
        
        public static StatAttributeList _Create(ITransactionContext i_context, 
                long i_objectId) {
            return (StatAttributeList)i_context.CreateOrGetObject(typeof(StatAttributeList), i_objectId);
        }
    
        /// <summary>
        /// Stays null until init runs from the constructor.
        /// </summary>
        internal StatAttribute_List m_statAttributeList = null;
        
        protected StatAttributeList(ITransactionContext i_context, 
                long i_objectId) : base(i_context, i_objectId) {
            init();
        }
        
        private void init() {
            m_statAttributeList = new StatAttribute_List(k_statAttributeList, this);
        }
 
        /// <summary>
        /// List of Statistic Attributes for a StatView
        /// </summary>
        public StatAttribute_List statAttributeList {
            // There is no setter; the same list object created in init is returned on every call.
            get {
                _Prefetch();
                return m_statAttributeList;
            }
        }

        public override string _Schema { 
            get { return _Metaschema; }
        }
        
        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1;
        
        /// <summary>
        /// Typed wrapper over PropertySubNodeList for StatAttribute elements. Every member forwards
        /// to the base list.
        /// </summary>
        public class StatAttribute_List : PropertySubNodeList {
           
            public StatAttribute_List(string i_name, 
                    ClientObjectBase i_container)
                    : base(i_name, i_container, typeof(StatAttribute), false, false) {
            }
            
            /// <summary>
            /// Indexer with compile-type type-safe access to elements in the list
            /// </summary>
            public new StatAttribute this[int i_index] {
                // The getter casts the stored element to StatAttribute, and the setter stores the
                // value through the base indexer.
                get { return (StatAttribute)base[i_index]; }
                set { base[i_index] = value; }
            }
 
            public StatAttribute[] ToArray() {
                // The base builds an array typed as StatAttribute from the element type passed in,
                // and the cast exposes it as StatAttribute[].
                return (StatAttribute[])base.ToArray(typeof(StatAttribute));
            }
 
            public void Insert(int i_index, StatAttribute i_value) {
                base.Insert(i_index, i_value);
            }
 
            public int Add(StatAttribute i_value) {
                return base.Add(i_value);
            }
 
            public bool Contains(StatAttribute i_value) {
                return base.Contains(i_value);
            }
 
            public int IndexOf(StatAttribute i_value) {
                return base.IndexOf(i_value);
            }
 
            public void Remove(StatAttribute i_value) {
                base.Remove(i_value);
            }
            
            /// <summary>
            /// Indexer with compile-type type-safe access to elements in the list
            /// </summary>
            public StatAttribute Get(int i_index) {
                // Same result as the typed indexer, offered as a method.
                return this[i_index];
            }
        } //StatAttribute_List
    } // StatAttributeList
} // valdelin.clcs
