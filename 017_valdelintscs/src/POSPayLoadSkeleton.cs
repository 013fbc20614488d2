using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    ///
    /// Skeleton implementation of target object POSPayLoad
    ///
    public abstract class POSPayLoadSkeleton 
        : DataDrivenFormBase
    {
        #region Meta schema

        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""POSPayLoad"" baseType=""DataDrivenFormBase"">
            <description>Parent class for subtype POS Payload plugins of the various hardware plugins</description>
            <help>This plugin exists as a polymorphic node in POS plugin.</help>
            </Node>
        ";

        #endregion

		public static readonly SchemaNode ms_metaSchema;
		protected static readonly Hashtable ms_Methods;

        static POSPayLoadSkeleton()
        {
            ms_metaSchema = new SchemaNode(kMetaSchema, DataDrivenFormBaseSkeleton.ms_metaSchema);

            // initialize methods table
            ms_Methods = null;
            ms_Methods = (Hashtable)DataDrivenFormBaseSkeleton.ms_Methods.Clone();
        }

        ///
        /// Constructor
        ///
        public POSPayLoadSkeleton()
        {
            SortedList propertyMap = ms_metaSchema.GetPropertyMap();
        }

        ///
        /// Destructor
        ///
        public override void Dispose()
        {
            if (!m_disposed)
            {
                base.Dispose();
                
            }
        }

        #region Properties

        public override SchemaNode schema
        {
            get { return ms_metaSchema; }
        }

        #endregion

        #region Additional methods

        ///
		/// Returns the remote method object to a given fingerprint. The remote method object
		/// unmarshalls the request parameters, calls the implementing method and marshalls
		/// the method result. Finally it returns control to GenericInvoker.
		///
		/// <param name="i_fingerprint">The method fingerprint.</param>
		public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		{
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}
		
		///
		/// Returns the remote method object to a given fingerprint. The remote method object
		/// unmarshalls the request parameters, calls the implementing method and marshalls
		/// the method result. Finally it returns control to GenericInvoker.
		///
		/// <param name="i_fingerprint">The method fingerprint.</param>
		public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}

		///
		/// This method tests the <code>XmlRequestContext</code> against the
		/// simple signature: <code> { 'ev', '<node>', '<property>' }</code>.
		///
		/// This method is called by <code>AddClientEventRequest</code>.
		///
		/// Please do not change or remove this method! 
		///
		/// <param name="i_context">The context to test</param>
		/// <returns><code>True</code> if the context object matches the signature.</returns>
		public override bool EventMatcher(XmlRequestContext i_context) 
		{
			return base.EventMatcher(i_context);
		}

		#endregion // Additional methods

		#region Generated Properties

		///
		/// ClassInfo of the generated object. This information is used by the PackageManager and
		/// by the ProtocolServer. Note, that all derived generated classes reimplement this
		/// property. 
		///
		public static PackageManager.ClassInfo _classInfo
		{
			get
			{
				ArrayList aList= new ArrayList();

				aList.Add(new PackageManager.UserDefinedTypeVersion(
					"POSPayLoad", 
					1,
					false
				));
				return new PackageManager.ClassInfo(
					DataDrivenFormBaseSkeleton._classInfo,
					typeof(POSPayLoad),
					"POSPayLoad",
					1,
					false,
					aList,
					""
				);
			}
		}
		
		#endregion
    }
} // namespace valdelin.tscs
