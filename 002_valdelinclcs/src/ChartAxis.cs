using System.Xml.Serialization;

namespace valdelin.clcs
{
    /// <summary>
    /// Base class for X and Y Axis Properties for StatViewer Charts
    /// <help>Base class for X and Y Axis Properties for StatViewer Charts</help>
    /// </summary>
    public class ChartAxis : XProtocolObject
    {
        #region Constructors

        /// <summary>*NOT YET SUPPORTED*</summary>
        protected ChartAxis(ITransactionContext i_context, long i_objectId)
            : base(i_context, i_objectId)
        {
            // Recommend doing all initialization in the _init() function.
            init();
        }
        #endregion Constructors

        #region XProtocolObject Factory API
        /// <summary>
        /// Creates a ChartAxis through the context. The constructor is protected.
        /// </summary>
        public static ChartAxis _Create(ITransactionContext i_context)
        {
            // The cast holds because the context is given typeof(ChartAxis).
            return (ChartAxis)i_context.CreateNewObject(typeof(ChartAxis));
        }
        /// <summary>
        /// Returns the object held for this id, or creates one.
        /// </summary>
        public static ChartAxis _Create(ITransactionContext i_context, long i_objectId)
        {
            // The cast throws InvalidCastException if the id belongs to an unrelated type.
            return (ChartAxis)i_context.CreateOrGetObject(typeof(ChartAxis), i_objectId);
        }
        #endregion XProtocolObject Factory API

        #region This class's metaschema

        /// <summary>
        /// The meta-schema in raw XML form.
        /// </summary>
        public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""ChartAxis"" baseType="""">
  <help>Base class for X and Y Axis Properties for StatViewer Charts</help>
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
            // This schema has a help text and no properties. Axis settings are defined in the
            // subclasses.
            get { return _Metaschema; }
        }
        #endregion //This class's schema
    }
}
