using System;
using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    ///
    /// Skeleton implementation of target object NodeTestB
    ///
    public abstract class NodeTestBSkeleton 
        : NodeTestA
    {
        #region Meta schema

        /// <summary>
        /// Schema for the properties this class adds. The constructor looks up "stringVarB" by name
        /// in this text, so renaming it here without changing the constructor leaves the Schema
        /// argument null.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""NodeTestB"" baseType=""NodeTestA"">
                <help>NodeTestB is used to test CORBA access to TestServer.</help>
                <PropertyString>
                    <name>stringVarB</name>
                    <minLength>0</minLength>
                    <maxLength>20</maxLength>
                    <default>default string</default>
                    <description>this is a test string</description>
                    <help>this is a lengthier help text</help>
                </PropertyString>
            </Node>
        ";

        #endregion

		/// <summary>
		/// Built once in the static constructor and shared by every instance, because schema
		/// returns this object.
		/// </summary>
		public static readonly SchemaNode ms_metaSchema;
		protected static readonly Hashtable ms_Methods;

        /// <summary>
        /// The base skeleton's static fields must already be built when this runs, because the
        /// schema and the method table are both derived from them.
        /// </summary>
        static NodeTestBSkeleton()
        {
            // Chains to the NodeTestA schema, so the property map also holds the inherited
            // properties, not just stringVarB.
            ms_metaSchema = new SchemaNode(kMetaSchema, NodeTestASkeleton.ms_metaSchema);

            // initialize methods table
            ms_Methods = null;
            // A copy, so any methods added for NodeTestB never appear in the base class's table. A
            // later change to the base table does not reach this copy.
            ms_Methods = (Hashtable)NodeTestASkeleton.ms_Methods.Clone();
        }

        ///
        /// Constructor
        ///
        public NodeTestBSkeleton()
        {
            // Property names map to their Schema entries. The cast below gives null if a name is
            // absent.
            SortedList propertyMap = ms_metaSchema.GetPropertyMap();

            // The literal default must match the <default> element in kMetaSchema. The schema text
            // is not read to get it.
            m_stringVarB = 
                new PropertyString(
                    "default string", 
                    (Schema)propertyMap["stringVarB"],
                    this);
        }

        ///
        /// Destructor
        ///
        public override void Dispose()
        {
            // Guards against a second Dispose call. This override never sets m_disposed itself, so
            // it relies on base.Dispose to do so.
            if (!m_disposed)
            {
                // The base is disposed before this class's own property. Disposing the property
                // afterwards must not need the base to still be live.
                base.Dispose();
                
                m_stringVarB.Dispose();
            }
        }

        #region Properties

        /// <summary>
        /// Returns the chained NodeTestB schema, so callers see both the inherited properties and
        /// stringVarB.
        /// </summary>
        public override SchemaNode schema
        {
            get { return ms_metaSchema; }
        }

        #endregion

        #region Serializable datamembers

        /// <summary>
        /// Setter order: skip if unchanged, raise Changing (unless events are disabled), store,
        /// then hand Changed to the context.
        /// </summary>
        [SerializablePropertyAttribute]
        public String stringVarB
        {
            get { return m_stringVarB.v; }
            set
            { 
				// check for event registration
				object pOld = m_stringVarB.v;
				// object.Equals compares the boxed values, so setting an equal string raises no
				// events.
				if(object.Equals(pOld, value)){
					// old value and new value are equal, nothing to do
					return;
				}
				
				// Changing runs synchronously, before the store. If a handler throws, the value
				// stays unchanged.
				if (EventStringVarBChanging != null && !(ExecContext.CurrentContext.DisableEvents ))
				{
					// execute event handler
					EventStringVarBChanging(this, new ValueChangeEvent(m_stringVarB.Name, pOld, value));
				}

				// set new value
                m_stringVarB.v = value;

				// check for event registration
				if (EventStringVarBChanged != null )
				{
					// execute event handler
					ExecContext.CurrentContext.ProcessEvent(EventStringVarBChanged, this, new ValueChangeEvent(m_stringVarB.Name, pOld, value));
				}
            }
        }
        /// <summary>
        /// Never null after construction. Getters and Dispose dereference it without checks.
        /// </summary>
        protected PropertyString m_stringVarB = null;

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
			// Hashtable indexer: an unknown fingerprint returns null rather than throwing.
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
			// Same lookup as the static form, reached through an instance.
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
			// Adds no matching of its own. The base signature test applies unchanged.
			return base.EventMatcher(i_context);
		}

		#endregion // Additional methods

        //=====================================================================
		// event handling
		//=====================================================================

		public event ValueChangeHandler EventStringVarBChanging;
		/// <summary>
		/// Changed is not gated on DisableEvents here. Whether it fires is left to ProcessEvent.
		/// </summary>
		public event ValueChangeHandler EventStringVarBChanged;

		#region Generated Properties

		///
		/// ClassInfo of the generated object. This information is used by the PackageManager and
		/// by the ProtocolServer. Note, that all derived generated classes reimplement this
		/// property. 
		///
		public static PackageManager.ClassInfo _classInfo
		{
			// A new ClassInfo and list are built on every read. Nothing is cached.
			get
			{
				// Holds the version entries for this type only: name, version 1, flag false.
				ArrayList aList= new ArrayList();

				// Name and version must match the ClassInfo below and the nodeType in kMetaSchema.
				aList.Add(new PackageManager.UserDefinedTypeVersion(
					"NodeTestB", 
					1,
					false
				));
				// Links to the NodeTestA info as parent and maps the "NodeTestB" name to the
				// concrete NodeTestB type.
				return new PackageManager.ClassInfo(
					NodeTestASkeleton._classInfo,
					typeof(NodeTestB),
					"NodeTestB",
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
