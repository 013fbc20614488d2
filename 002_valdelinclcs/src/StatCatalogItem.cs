/*
 * Defines a persisted catalog item node. It holds a source-type string, a numeric id, a publisher
 * name, a description and two child lists, one of StatCatalogStat and one of StatFilter. init
 * builds one property object or typed list per schema entry. The scalar properties have get/set
 * accessors, and each list has a read-only accessor that returns its single list instance. Both
 * nested list classes wrap PropertySubNodeList with casts to their element type.
 */
namespace valdelin.clcs {

    /// <summary>
    /// StatCatalogItem
    /// </summary>
    public class StatCatalogItem : XProtocolObject {
        
        public const string k_statSourceType = "statSourceType";
        public const string k_id = "id";
        public const string k_statPublisher = "statPublisher";
        public const string k_statList = "statList";
        public const string k_statFilterList = "statFilterList";
        public const string k_description = "description";
        
        /// <summary>
        /// The schema limits statSourceType and statPublisher to 0..50 characters and gives id a
        /// default of 0 and description a default of "SourceType". It declares statList and
        /// statFilterList with no length limits.
        /// </summary>
        public const string _Metaschema = 
        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n"
        + "<Node nodeType=\"StatCatalogItem\" baseType=\"\">\n"
        + "  <help>Item in the StatCatalog</help>\n"
        + "  <PropertyString>\n"
        + "    <name>statSourceType</name>\n"
        + "    <displayName>StatSourceType</displayName>\n"
        + "    <minLength>0</minLength>\n"
        + "    <maxLength>50</maxLength>\n"
        + "    <default>\n"
        + "    </default>\n"
        + "    <description>stat source type</description>\n"
        + "    <help>The stat source type describes a set of stats with a common source</help>\n"
        + "  </PropertyString>\n"
        + "  <PropertyInt>\n"
        + "    <name>id</name>\n"
        + "    <displayName>ID</displayName>\n"
        + "    <default>0</default>\n"
        + "    <help>A unique ID for any CatalogItem that has been defined. Currently only used by IxOS stats</help>\n"
        + "  </PropertyInt>\n"
        + "  <PropertyString>\n"
        + "    <name>statPublisher</name>\n"
        + "    <displayName>StatPublisher</displayName>\n"
        + "    <minLength>0</minLength>\n"
        + "    <maxLength>50</maxLength>\n"
        + "    <default>\n"
        + "    </default>\n"
        + "    <description>The name of StatPublisher</description>\n"
        + "    <help>If an application is publishing stats into catalog remotely, it should put a unique name on all the StatCatalogItems that are created by this application</help>\n"
        + "  </PropertyString>\n"
        + "  <PropertyNodeList nodeType=\"StatCatalogStat\">\n"
        + "    <name>statList</name>\n"
        + "    <displayName>StatList</displayName>\n"
        + "    <help>List of the properties of the stats available from the stat source</help>\n"
        + "  </PropertyNodeList>\n"
        + "  <PropertyNodeList nodeType=\"StatFilter\">\n"
        + "    <name>statFilterList</name>\n"
        + "    <displayName>StatFilterList</displayName>\n"
        + "    <help>List of the filters available from the stat source</help>\n"
        + "  </PropertyNodeList>\n"
        + "  <PropertyString>\n"
        + "    <name>description</name>\n"
        + "    <displayName>Description</displayName>\n"
        + "    <default>SourceType</default>\n"
        + "    <help>Description of the StatCatalogItem</help>\n"
        + "  </PropertyString>\n"
        + "</Node>\n"
        ;
    
        /// <summary>
        /// Creates a new StatCatalogItem through the context; the cast fails with
        /// InvalidCastException if the context returns another type.
        /// </summary>
        public static StatCatalogItem _Create(ITransactionContext i_context) {
            return (StatCatalogItem)i_context.CreateNewObject(typeof(StatCatalogItem));
        }
        
        /// <summary>
        /// Looks up or creates the object for the given id through the context.
        /// </summary>
        public static StatCatalogItem _Create(ITransactionContext i_context, 
                long i_objectId) {
            return (StatCatalogItem)i_context.CreateOrGetObject(typeof(StatCatalogItem), i_objectId);
        }
    
        /// <summary>
        /// Each field is assigned once in init and is never replaced after that.
        /// </summary>
        internal PropertyString m_statSourceType = null;
        internal PropertyInt m_id = null;
        internal PropertyString m_statPublisher = null;
        internal StatCatalogStat_List m_statList = null;
        internal StatFilter_List m_statFilterList = null;
        internal PropertyString m_description = null;
        
        protected StatCatalogItem(ITransactionContext i_context, 
                long i_objectId) : base(i_context, i_objectId) {
            init();
        }
        
        /// <summary>
        /// The property objects are built in the same order that _Metaschema lists them.
        /// </summary>
        private void init() {
            m_statSourceType = new PropertyString(k_statSourceType, this, false);
            // The default of 0 matches the id <default> in the schema.
            m_id = new PropertyInt(0, k_id, this, false);
            m_statPublisher = new PropertyString(k_statPublisher, this, false);
            m_statList = new StatCatalogStat_List(k_statList, this);
            m_statFilterList = new StatFilter_List(k_statFilterList, this);
            // "SourceType" matches the description <default> in _Metaschema, so the two must
            // change together.
            m_description = new PropertyString("SourceType", k_description, this, false);
        }
 
        public string statSourceType {
            // The setter does not check the 50-character maximum in _Metaschema; it passes the
            // value straight to the property object.
            get {
                _Prefetch();
                return m_statSourceType.Value;
            }
            set {
                _Prefetch();
                m_statSourceType.Value = value;
            }
        }
        /// <summary>
        /// A unique ID for any CatalogItem that has been defined. Currently only used by IxOS stats
        /// </summary>
        public long id {
            // The value is exposed as long, and the 0 default comes from init.
            get {
                _Prefetch();
                return m_id.Value;
            }
            set {
                _Prefetch();
                m_id.Value = value;
            }
        }
        /// <summary>
        /// If an application is publishing stats into catalog remotely, it should put a unique name on all the StatCatalogItems that are created by this application
        /// </summary>
        public string statPublisher {
            // Like statSourceType, the 50-character limit is not checked in this accessor.
            get {
                _Prefetch();
                return m_statPublisher.Value;
            }
            set {
                _Prefetch();
                m_statPublisher.Value = value;
            }
        }
        /// <summary>
        /// List of the properties of the stats available from the stat source
        /// </summary>
        public StatCatalogStat_List statList {
            // Read-only; returns the StatCatalogStat_List created in init.
            get {
                _Prefetch();
                return m_statList;
            }
        }
        /// <summary>
        /// List of the filters available from the stat source
        /// </summary>
        public StatFilter_List statFilterList {
            // Read-only; returns the StatFilter_List created in init, separate from statList.
            get {
                _Prefetch();
                return m_statFilterList;
            }
        }
        /// <summary>
        /// Description of the StatCatalogItem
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

        public override string _Schema { 
            get { return _Metaschema; }
        }
        
        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1;
        
        /// <summary>
        /// Typed wrapper for StatCatalogStat elements. Each member calls the matching base member,
        /// adding a cast where needed.
        /// </summary>
        public class StatCatalogStat_List : PropertySubNodeList {
           
            public StatCatalogStat_List(string i_name, 
                    ClientObjectBase i_container)
                    : base(i_name, i_container, typeof(StatCatalogStat), false, false) {
            }
            
            /// <summary>
            /// Indexer with compile-type type-safe access to elements in the list
            /// </summary>
            public new StatCatalogStat this[int i_index] {
                // The getter casts to StatCatalogStat and throws InvalidCastException for an
                // element of another type.
                get { return (StatCatalogStat)base[i_index]; }
                set { base[i_index] = value; }
            }
 
            public StatCatalogStat[] ToArray() {
                // Gets a StatCatalogStat[] by passing the element type to the base ToArray.
                return (StatCatalogStat[])base.ToArray(typeof(StatCatalogStat));
            }
 
            public void Insert(int i_index, StatCatalogStat i_value) {
                base.Insert(i_index, i_value);
            }
 
            public int Add(StatCatalogStat i_value) {
                return base.Add(i_value);
            }
 
            public bool Contains(StatCatalogStat i_value) {
                return base.Contains(i_value);
            }
 
            public int IndexOf(StatCatalogStat i_value) {
                return base.IndexOf(i_value);
            }
 
            public void Remove(StatCatalogStat i_value) {
                base.Remove(i_value);
            }
            
            /// <summary>
            /// Indexer with compile-type type-safe access to elements in the list
            /// </summary>
            public StatCatalogStat Get(int i_index) {
                return this[i_index];
            }
        } //StatCatalogStat_List
        
        /// <summary>
        /// Same wrapper pattern as StatCatalogStat_List, here typed for StatFilter elements.
        /// </summary>
        public class StatFilter_List : PropertySubNodeList {
           
            public StatFilter_List(string i_name, 
                    ClientObjectBase i_container)
                    : base(i_name, i_container, typeof(StatFilter), false, false) {
            }
            
            /// <summary>
            /// Indexer with compile-type type-safe access to elements in the list
            /// </summary>
            public new StatFilter this[int i_index] {
                // The getter casts the base element to StatFilter, and the setter writes through
                // the base indexer.
                get { return (StatFilter)base[i_index]; }
                set { base[i_index] = value; }
            }
 
            public StatFilter[] ToArray() {
                // Gets a StatFilter[] by passing the element type to the base ToArray.
                return (StatFilter[])base.ToArray(typeof(StatFilter));
            }
 
            public void Insert(int i_index, StatFilter i_value) {
                base.Insert(i_index, i_value);
            }
 
            public int Add(StatFilter i_value) {
                return base.Add(i_value);
            }
 
            public bool Contains(StatFilter i_value) {
                return base.Contains(i_value);
            }
 
            public int IndexOf(StatFilter i_value) {
                return base.IndexOf(i_value);
            }
 
            public void Remove(StatFilter i_value) {
                base.Remove(i_value);
            }
            
            /// <summary>
            /// Indexer with compile-type type-safe access to elements in the list
            /// </summary>
            public StatFilter Get(int i_index) {
                // Reads through the typed indexer, so it applies the same cast.
                return this[i_index];
            }
        } //StatFilter_List
    } // StatCatalogItem
} // valdelin.clcs
