using System;
using System.Collections;
using valdelin;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    /// <summary>
    /// Skeleton of the CardPlugin node, the parent class for subtype plugins of the hardware plugins.
    /// </summary>
    [CSType("Node", @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""CardPlugin"" baseType=""DataDrivenFormBase"">
            <description>Parent class for subtype plugins of the various hardware plugins</description>
            <help>This plugin exists as a polymorphic node in hardware plugin. 
                  Hardware plugins like Ethernetplugin have subclass types like DualPhy. 
                  These are added as subclass of this plugin. 
            </help>
            </Node>
        ")]
    [Serializable]
    public abstract class CardPluginSkeleton : valdelin.ct.DataDrivenFormBase
    {
        #region meta_schema

        /// <summary>
        /// This string must stay identical to the one in the CSType attribute above, since the
        /// attribute and the static schema describe the same node.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""CardPlugin"" baseType=""DataDrivenFormBase"">
            <description>Parent class for subtype plugins of the various hardware plugins</description>
            <help>This plugin exists as a polymorphic node in hardware plugin. 
                  Hardware plugins like Ethernetplugin have subclass types like DualPhy. 
                  These are added as subclass of this plugin. 
            </help>
            </Node>
        ";
        public static readonly valdelin.scs.SchemaNode ms_metaSchema;

        /// <summary>
        /// The class constructor.
        /// </summary>
        public CardPluginSkeleton() : base()
        {
            // The result is discarded; the call only forces the property map to be built before
            // the instance is used, since this node declares no properties of its own.
            ms_metaSchema.GetPropertyMap();
        }

        #endregion meta_schema

        #region constructor

        /// <summary>
        /// Builds the meta schema and the remote method table of this class.
        /// </summary>
        static CardPluginSkeleton()
        {
            // The parent schema is passed in so this node inherits the properties of
            // DataDrivenFormBase; the base class static constructor has already run because its
            // static field is read here.
            ms_metaSchema = new valdelin.scs.SchemaNode(kMetaSchema, DataDrivenFormBaseSkeleton.ms_metaSchema);
            // The table is cloned so methods added for this class do not leak into the shared base
            // table; lookups fall back to inherited entries copied at this point.
            ms_Methods = (System.Collections.Hashtable)DataDrivenFormBaseSkeleton.ms_Methods.Clone();
        }

        #endregion constructor

        #region destructor

        /// <summary>
        /// Disposes this object.
        /// </summary>
        public override void Dispose()
        {
            // Guards against running base disposal twice when Dispose is called more than once.
            if(m_disposed == false)
            {
                base.Dispose();
            }
        }

        #endregion destructor

        #region fields
        protected static readonly System.Collections.Hashtable ms_Methods;
        #endregion fields

        #region properties

        /// <summary>
        /// This method is a required override (XServerObjectNode).  Although the data is static, in the intance
        /// of a server object, the Schema reference can be made to a local verion of a (skeleton) schema class.
        /// </summary>

        public override valdelin.scs.SchemaNode schema { get { return ms_metaSchema; } }

		#endregion properties

        #region methods

		/// <summary>
		/// Gets the remote method corresponding to the fingerprint 'i_fingerprint' for
        /// static members declared in this class. This is expected to be used only by the base
        /// class skeletons.
		/// </summary>
		/// <param name="i_fingerprint"></param>
		/// <returns>Null if there is no such remote method, else the remote method.</returns>
		public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(
			string i_fingerprint)
		{
			// Hashtable returns null for an unknown fingerprint rather than throwing, so callers
			// must check for null.
			return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
		}
        /// <summary>
        ///  Returns the remote method corresponding to the fingerprint for this object of
        /// derived class
        /// </summary>
        /// <param name="i_fingerprint">Remote method fingerprint</param>
        /// <returns>Corresponding method meta data</returns>
        public override valdelin.ct.XRemoteMethod GetRemoteMethod(
			string i_fingerprint)
		{
			// Reads the same static table as GetRemoteMethodStatic, so every instance of a derived
			// class shares one method table unless the derived class overrides this.
			return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
		}

        /// <summary>
        /// Called by the Framework to check if the given SOAP request is an event for this class instance.
        /// If yes, it processes it.
        /// </summary>
        /// <param name="i_context">Request context.</param>
        /// <returns>True if the context corresponds to an event for this class instance, false otherwise.</returns>
        public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }

        #endregion methods

        #region custom

        /// <summary>
        /// Hides the base _classInfo; a new ClassInfo and version list are built on every read,
        /// chained to the base class info, with type version 1.
        /// </summary>
        public static new PackageManager.ClassInfo _classInfo
		{
			get
			{

                System.Collections.ArrayList l_v = new System.Collections.ArrayList();
                l_v.Add(new PackageManager.UserDefinedTypeVersion("CardPlugin", 1, false));
                // The type registered is the concrete CardPlugin, not the abstract skeleton, so
                // the package manager can instantiate it.
                return new PackageManager.ClassInfo(DataDrivenFormBaseSkeleton._classInfo, typeof(CardPlugin), "CardPlugin", 1, false, l_v, "");
			}
            
		}
		#endregion custom
    }
}
