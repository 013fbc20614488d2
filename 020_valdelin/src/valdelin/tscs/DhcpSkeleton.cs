using System;
using System.Collections;
using valdelin;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    /// <summary>
	/// Skeleton of the DHCP object which handles configure, deconfigure and IP address retrieval.
	/// </summary>
	[CSType("node", @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            <Node nodeType=""Dhcp"" baseType="""">
                <help>DHCP object which handles configure, deconfigure and IP address retrieval</help>
            </Node>
        ")]
    [Serializable]
    public abstract class DhcpSkeleton : valdelin.ct.XProtocolObject
    {
        #region meta_schema

        /// <summary>
        /// The CSType attribute above uses "node" in lower case while this string must match it in
        /// content.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            <Node nodeType=""Dhcp"" baseType="""">
                <help>DHCP object which handles configure, deconfigure and IP address retrieval</help>
            </Node>
        ";
        public static readonly valdelin.scs.SchemaNode ms_metaSchema;

        /// <summary>
        /// The class constructor.
        /// </summary>
		public DhcpSkeleton() : base()
        {
			// The result is discarded; the call only makes the property map be built, since Dhcp
			// declares no properties.
			ms_metaSchema.GetPropertyMap();
        }

        #endregion meta_schema

        #region constructor

        /// <summary>
        /// Builds the meta schema and the remote method table of this class.
        /// </summary>
        static DhcpSkeleton()
        {
            // The parent schema of XProtocolObject is given explicitly though the xml baseType is
            // empty.
            ms_metaSchema = new valdelin.scs.SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
            // Cloning keeps methods added for Dhcp out of the shared XProtocolObject table.
            ms_Methods = (System.Collections.Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
        }

        #endregion constructor

        #region destructor
        /// <summary>
        /// Disposes this object.
		/// </summary>
		public override void Dispose()
		{
			// Base disposal runs only once, however often Dispose is called.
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

         // Methods/Members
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
			// Hashtable lookup gives null for an unknown fingerprint.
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

        public static new PackageManager.ClassInfo _classInfo
		{
			get
			{

                System.Collections.ArrayList l_v = new System.Collections.ArrayList();
                l_v.Add(new PackageManager.UserDefinedTypeVersion("Dhcp", 1, false));
                // A new ClassInfo is built on each read, registering the concrete Dhcp type at
                // version 1 under the XProtocolObject class info.
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(Dhcp), "Dhcp", 1, false, l_v, "");
			}
            
		}
		#endregion custom
    }
}
