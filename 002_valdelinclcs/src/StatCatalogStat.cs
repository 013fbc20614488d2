/*
 * Defines a persisted catalog stat node. It holds a name, an id, value-type and stat-type codes,
 * an index range, a list of aggregation-type integers, an engine path and a description. init
 * builds each property object with the defaults also written in _Metaschema, and the accessors
 * call _Prefetch before each read or write. The aggregation list is returned as a plain
 * PropertyIntList rather than a typed wrapper class.
 */
namespace valdelin.clcs {

    /// <summary>
    /// StatCatalogStat
    /// </summary>
    public class StatCatalogStat : XProtocolObject {
        
        public const string k_name = "name";
        public const string k_id = "id";
        public const string k_valueType = "valueType";
        public const string k_statType = "statType";
        public const string k_indexMin = "indexMin";
        public const string k_indexMax = "indexMax";
        public const string k_availableAggregationTypeList = "availableAggregationTypeList";
        public const string k_statEnginePath = "statEnginePath";
        public const string k_description = "description";
        
        /// <summary>
        /// The schema documents statType as 0 (Default) or 1 (Array). It limits the
        /// availableAggregationTypeList entries to 0..19 with at most 20 entries. The integer
        /// properties default to 0 and description defaults to "Stat".
        /// </summary>
        public const string _Metaschema = 
        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n"
        + "<Node nodeType=\"StatCatalogStat\" baseType=\"\">\n"
        + "  <help>A stat in the StatCatalog</help>\n"
        + "  <PropertyString>\n"
        + "    <name>name</name>\n"
        + "    <displayName>Name</displayName>\n"
        + "    <default>\n"
        + "    </default>\n"
        + "    <help>The name of a stat in the StatCatalog</help>\n"
        + "  </PropertyString>\n"
        + "  <PropertyInt>\n"
        + "    <name>id</name>\n"
        + "    <displayName>ID</displayName>\n"
        + "    <default>0</default>\n"
        + "    <help>The id of a stat when StatType is set to ArrayStat</help>\n"
        + "  </PropertyInt>\n"
        + "  <PropertyInt>\n"
        + "    <name>valueType</name>\n"
        + "    <displayName>ValueType</displayName>\n"
        + "    <default>0</default>\n"
        + "    <help>The type of value stored in a stat: Counter, String or Pair</help>\n"
        + "  </PropertyInt>\n"
        + "  <PropertyInt>\n"
        + "    <name>statType</name>\n"
        + "    <displayName>StatType</displayName>\n"
        + "    <default>0</default>\n"
        + "    <help>Enumeration of the type of a stat: Default(0) or Array(1)</help>\n"
        + "  </PropertyInt>\n"
        + "  <PropertyInt>\n"
        + "    <name>indexMin</name>\n"
        + "    <displayName>IndexMin</displayName>\n"
        + "    <default>0</default>\n"
        + "    <help>Minimum value of the possible range of ids for an ArrayStat</help>\n"
        + "  </PropertyInt>\n"
        + "  <PropertyInt>\n"
        + "    <name>indexMax</name>\n"
        + "    <displayName>IndexMax</displayName>\n"
        + "    <default>0</default>\n"
        + "    <help>Maximum value of the possible range of ids for an ArrayStat</help>\n"
        + "  </PropertyInt>\n"
        + "  <PropertyIntList>\n"
        + "    <name>availableAggregationTypeList</name>\n"
        + "    <displayName>AvailableAggregationTypeList</displayName>\n"
        + "    <min>0</min>\n"
        + "    <max>19</max>\n"
        + "    <help>List of the available aggregation type enumerations for a Stat in the StatCatalog</help>\n"
        + "    <maxListLength>20</maxListLength>\n"
        + "  </PropertyIntList>\n"
        + "  <PropertyString>\n"
        + "    <name>statEnginePath</name>\n"
        + "    <displayName>StatEnginePath</displayName>\n"
        + "    <default>\n"
        + "    </default>\n"
        + "    <help>The path that the StatEngine uses to receive stats for a stat in the StatCatalog</help>\n"
        + "  </PropertyString>\n"
        + "  <PropertyString>\n"
        + "    <name>description</name>\n"
        + "    <displayName>Description</displayName>\n"
        + "    <default>Stat</default>\n"
        + "    <help>The description of a stat in the StatCatalog</help>&gt;\n"
        + "    </PropertyString>\n"
        + "</Node>\n"
        ;
    
        public static StatCatalogStat _Create(ITransactionContext i_context) {
            return (StatCatalogStat)i_context.CreateNewObject(typeof(StatCatalogStat));
        }
        
        public static StatCatalogStat _Create(ITransactionContext i_context, 
                long i_objectId) {
            return (StatCatalogStat)i_context.CreateOrGetObject(typeof(StatCatalogStat), i_objectId);
        }
    
        internal PropertyString m_name = null;
        internal PropertyInt m_id = null;
        internal PropertyInt m_valueType = null;
        internal PropertyInt m_statType = null;
        internal PropertyInt m_indexMin = null;
        internal PropertyInt m_indexMax = null;
        internal PropertyIntList m_availableAggregationTypeList = null;
        internal PropertyString m_statEnginePath = null;
        internal PropertyString m_description = null;
        
        protected StatCatalogStat(ITransactionContext i_context, 
                long i_objectId) : base(i_context, i_objectId) {
            init();
        }
        
        /// <summary>
        /// The numeric properties all start at 0, matching their schema defaults.
        /// </summary>
        private void init() {
            m_name = new PropertyString(k_name, this, false);
            // id receives a default of 0, the same value the schema lists.
            m_id = new PropertyInt(0, k_id, this, false);
            m_valueType = new PropertyInt(0, k_valueType, this, false);
            m_statType = new PropertyInt(0, k_statType, this, false);
            m_indexMin = new PropertyInt(0, k_indexMin, this, false);
            m_indexMax = new PropertyInt(0, k_indexMax, this, false);
            // The aggregation list gets no default, so no entries are placed in it here.
            m_availableAggregationTypeList = new PropertyIntList(k_availableAggregationTypeList, this, false);
            m_statEnginePath = new PropertyString(k_statEnginePath, this, false);
            // "Stat" matches the description <default> in _Metaschema.
            m_description = new PropertyString("Stat", k_description, this, false);
        }
 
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
        /// The id of a stat when StatType is set to ArrayStat
        /// </summary>
        public long id {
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
        /// The type of value stored in a stat: Counter, String or Pair
        /// </summary>
        public long valueType {
            get {
                _Prefetch();
                return m_valueType.Value;
            }
            set {
                _Prefetch();
                m_valueType.Value = value;
            }
        }
        /// <summary>
        /// Enumeration of the type of a stat: Default(0) or Array(1)
        /// </summary>
        public long statType {
            // The setter accepts any long; the 0-or-1 codes are described only in the schema help
            // text.
            get {
                _Prefetch();
                return m_statType.Value;
            }
            set {
                _Prefetch();
                m_statType.Value = value;
            }
        }
        /// <summary>
        /// Minimum value of the possible range of ids for an ArrayStat
        /// </summary>
        public long indexMin {
            // Nothing here compares indexMin with indexMax; each setter writes only its own value.
            get {
                _Prefetch();
                return m_indexMin.Value;
            }
            set {
                _Prefetch();
                m_indexMin.Value = value;
            }
        }
        /// <summary>
        /// Maximum value of the possible range of ids for an ArrayStat
        /// </summary>
        public long indexMax {
            get {
                _Prefetch();
                return m_indexMax.Value;
            }
            set {
                _Prefetch();
                m_indexMax.Value = value;
            }
        }
        /// <summary>
        /// List of the available aggregation type enumerations for a Stat in the StatCatalog
        /// </summary>
        public PropertyIntList availableAggregationTypeList {
            // Read-only; returns the PropertyIntList instance created in init. The 0..19 value
            // range and the 20-entry limit appear only in the schema, not in this accessor.
            get {
                _Prefetch();
                return m_availableAggregationTypeList;
            }
        }
        /// <summary>
        /// The path that the StatEngine uses to receive stats for a stat in the StatCatalog
        /// </summary>
        public string statEnginePath {
            get {
                _Prefetch();
                return m_statEnginePath.Value;
            }
            set {
                _Prefetch();
                m_statEnginePath.Value = value;
            }
        }
        /// <summary>
        /// The description of a stat in the StatCatalog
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
        
        /// <summary>
        /// Static fields, so every StatCatalogStat shares one ms_serverInstantiate flag and one
        /// ms_serverClassVersion value.
        /// </summary>
        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1;
    } // StatCatalogStat
} // valdelin.clcs
