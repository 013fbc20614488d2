using System.Xml.Serialization;

namespace valdelin.clcs
{
    /// <summary>
    /// Parent class for subtype plugins of the various hardware plugins
    /// <help>This plugin exists as a polymorphic node in hardware plugin.
    ///      Hardware plugins like Ethernetplugin have subclass types like DualPhy.
    ///      These are added as subclass of this plugin.
    ///</help>
    /// </summary>
    public class CardPlugin : DataDrivenFormBase
    {
        #region Constructors

        /// <summary>*NOT YET SUPPORTED*</summary>
        protected CardPlugin(ITransactionContext i_context, long i_objectId)
            : base(i_context, i_objectId)
        {
            // Recommend doing all initialization in the _init() function.
            init();
        }
        #endregion Constructors

        #region XProtocolObject Factory API
        /// <summary>
        /// Creates a CardPlugin through the context. Subtypes supply their own _Create methods for
        /// their own types.
        /// </summary>
        public static CardPlugin _Create(ITransactionContext i_context)
        {
            // The cast holds because the context is given typeof(CardPlugin).
            return (CardPlugin)i_context.CreateNewObject(typeof(CardPlugin));
        }
        /// <summary>
        /// Returns the object held for this id, or creates one of this type.
        /// </summary>
        public static CardPlugin _Create(ITransactionContext i_context, long i_objectId)
        {
            // An id belonging to an unrelated type makes this cast throw InvalidCastException.
            return (CardPlugin)i_context.CreateOrGetObject(typeof(CardPlugin), i_objectId);
        }
        #endregion XProtocolObject Factory API

        #region This class's metaschema

        /// <summary>
        /// The meta-schema in raw XML form.
        /// </summary>
        public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""CardPlugin"" baseType=""DataDrivenFormBase"">
  <description>Parent class for subtype plugins of the various hardware plugins</description>
  <help>This plugin exists as a polymorphic node in hardware plugin.
      Hardware plugins like Ethernetplugin have subclass types like DualPhy.
      These are added as subclass of this plugin.
</help>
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
            // The schema declares no properties of its own. Subtypes add theirs under their own
            // Node entries.
            get { return _Metaschema; }
        }
        #endregion //This class's schema
    }
}
