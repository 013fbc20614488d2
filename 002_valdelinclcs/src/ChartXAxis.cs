using System.Xml.Serialization;

namespace valdelin.clcs
{
    /// <summary>
    /// X Axis Properties for StatViewer Charts
    /// <help>X Axis Properties for StatViewer Charts</help>
    /// </summary>
    public class ChartXAxis : ChartAxis
    {
        #region Constructors

        /// <summary>*NOT YET SUPPORTED*</summary>
        protected ChartXAxis(ITransactionContext i_context, long i_objectId)
            : base(i_context, i_objectId)
        {
            // Recommend doing all initialization in the _init() function.
            init();
        }
        #endregion Constructors

        #region XProtocolObject Factory API
        /// <summary>
        /// Creates a ChartXAxis through the context. The constructor is protected.
        /// </summary>
        public static ChartXAxis _Create(ITransactionContext i_context)
        {
            // The cast holds because the context is given typeof(ChartXAxis).
            return (ChartXAxis)i_context.CreateNewObject(typeof(ChartXAxis));
        }
        /// <summary>
        /// Returns the object held for this id, or creates one.
        /// </summary>
        public static ChartXAxis _Create(ITransactionContext i_context, long i_objectId)
        {
            // The id must refer to a ChartXAxis, or the cast throws InvalidCastException.
            return (ChartXAxis)i_context.CreateOrGetObject(typeof(ChartXAxis), i_objectId);
        }
        #endregion XProtocolObject Factory API

        #region This class's metaschema

        /// <summary>
        /// Property name for the scrollScale property.
        /// </summary>
        public const string k_scrollScale = ("scrollScale");
        /// <summary>
        /// The meta-schema in raw XML form.
        /// </summary>
        public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""ChartXAxis"" baseType=""ChartAxis"">
  <help>X Axis Properties for StatViewer Charts</help>
  <PropertyBoolean permission=""h"">
    <name>scrollScale</name>
    <displayName>Enable Scroll Scale</displayName>
    <category>XAxis</category>
    <default>true</default>
    <description>Enable Scaling Scrollbar on X Axis</description>
    <help>Deprecated</help>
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

        internal PropertyBool m_scrollScale = null;
        /// <summary>
        /// Deprecated
        ///  Default: true
        /// </summary>
        public bool scrollScale
        {
            // The schema marks this property with permission "h" and its help reads "Deprecated".
            // The accessor still reads and writes it normally.
            get { _Prefetch(); return m_scrollScale.Value; }
            set { _Prefetch(); m_scrollScale.Value = value; }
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
            // The default of true must stay equal to the schema <default>.
            m_scrollScale = new PropertyBool(true, k_scrollScale, this, false);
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
            // Returns only the ChartXAxis node. Its baseType attribute names ChartAxis.
            get { return _Metaschema; }
        }
        #endregion //This class's schema
    }
}
