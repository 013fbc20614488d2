using System.Xml.Serialization;

namespace valdelin.clcs
{
    /// <summary>
    /// Mapping between branch and nic addresses
    /// </summary>
    public class BranchToNic : XProtocolObject
    {
        #region Constructors

        /// <summary>*NOT YET SUPPORTED*</summary>
        protected BranchToNic(ITransactionContext i_context, long i_objectId)
            : base(i_context, i_objectId)
        {
            // Recommend doing all initialization in the _init() function.
            init();
        }
        #endregion Constructors

        #region XProtocolObject Factory API
        /// <summary>
        /// Creates a new BranchToNic through the context. The constructor is protected.
        /// </summary>
        public static BranchToNic _Create(ITransactionContext i_context)
        {
            // The cast holds because the context is given typeof(BranchToNic).
            return (BranchToNic)i_context.CreateNewObject(typeof(BranchToNic));
        }
        /// <summary>
        /// Returns the object held for this id, or a newly created one.
        /// </summary>
        public static BranchToNic _Create(ITransactionContext i_context, long i_objectId)
        {
            // The id must refer to a BranchToNic, or the cast throws InvalidCastException.
            return (BranchToNic)i_context.CreateOrGetObject(typeof(BranchToNic), i_objectId);
        }
        #endregion XProtocolObject Factory API

        #region This class's metaschema

        /// <summary>
        /// Property name for the firstPluginId property.
        /// </summary>
        public const string k_firstPluginId = ("firstPluginId");
        /// <summary>
        /// Property name for the nicId property.
        /// </summary>
        public const string k_nicId = ("nicId");
        /// <summary>
        /// Property name for the uniquePortId property.
        /// </summary>
        public const string k_uniquePortId = ("uniquePortId");
        /// <summary>
        /// The meta-schema in raw XML form.
        /// </summary>
        public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""BranchToNic"" baseType="""">
  <help>Stores the mapping between brach and nic addresses</help>
  <PropertyString>
    <name>firstPluginId</name>
    <default>
    </default>
    <description>Internal stackelement plugin id of the first plugin</description>
  </PropertyString>
  <PropertyString>
    <name>nicId</name>
    <default>
    </default>
    <description>Nic id</description>
  </PropertyString>
  <PropertyString>
    <name>uniquePortId</name>
    <default>
    </default>
    <description>Unique port id</description>
  </PropertyString>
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

        internal PropertyString m_firstPluginId = null;
        /// <summary>
        /// Internal stackelement plugin id of the first plugin
        /// </summary>
        public string firstPluginId
        {
            // Every accessor calls _Prefetch before using the member, like the other classes here.
            get { _Prefetch(); return m_firstPluginId.Value; }
            set { _Prefetch(); m_firstPluginId.Value = value; }
        }

        internal PropertyString m_nicId = null;
        /// <summary>
        /// Nic id
        /// </summary>
        public string nicId
        {
            // The nic id is held as a string. No format is imposed by this class.
            get { _Prefetch(); return m_nicId.Value; }
            set { _Prefetch(); m_nicId.Value = value; }
        }

        internal PropertyString m_uniquePortId = null;
        /// <summary>
        /// Unique port id
        /// </summary>
        public string uniquePortId
        {
            // Read and written the same way as the other two ids.
            get { _Prefetch(); return m_uniquePortId.Value; }
            set { _Prefetch(); m_uniquePortId.Value = value; }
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
            // Unlike the other classes, no default value is passed. Each id starts with whatever
            // the two-argument PropertyString constructor supplies.
            m_firstPluginId = new PropertyString(k_firstPluginId, this, false);
            m_nicId = new PropertyString(k_nicId, this, false);
            // All three properties are initialized the same way and have no relationship enforced
            // between them.
            m_uniquePortId = new PropertyString(k_uniquePortId, this, false);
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
