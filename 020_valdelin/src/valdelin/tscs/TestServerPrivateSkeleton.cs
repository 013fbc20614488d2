/*
 * Builds the schema and remote-method table for TestServerPrivate on top of those of
 * TestServerSkeleton, adding one method, CreateTestObject, which returns a new XPBootstrap. The
 * static constructor clones the base table and registers the handler under its fingerprint, and
 * both GetRemoteMethod forms look fingerprints up there, giving null on a miss. The XML entry
 * point casts the target object, calls the abstract CreateTestObject_impl supplied by the concrete
 * class, and sends its result as the response.
 */
using System.Collections;
using System.Runtime.CompilerServices;

using valdelin.scs;

namespace valdelin.tscs
{
	/// <exclude/>
	public abstract class TestServerPrivateSkeleton : TestServer
	{
		/// <exclude/>
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""TestServerPrivate"" baseType=""TestServer"">
                <help>
                    This is the actual class being used to instantiate TestServer. It
                    contains administrative and regression functions not available
                    to the ""normal"" user.
                </help>
                <Method2 name=""CreateTestObject"">
                    <help>Create an XPBootstrap regression object</help>
                    <Argument name=""bootstrap"" direction=""out"" type=""XPBootstrap"">
                        <help>The returned regression object</help>
                    </Argument>
                </Method2>
            
            </Node>
        ";

		/// <exclude/>
		public static readonly SchemaNode ms_metaSchema;

		/// <exclude/>
		protected static readonly Hashtable ms_Methods;

		/// <exclude/>
		protected abstract void CreateTestObject_impl(
			out XPBootstrap o_bootstrap);

		/// <exclude/>
		static TestServerPrivateSkeleton()
		{
			// The base schema is passed as parent, matching the baseType attribute in kMetaSchema.
			ms_metaSchema = new SchemaNode(kMetaSchema, TestServerSkeleton.ms_metaSchema);

			ms_Methods = null;
			// Cloning keeps the added entry out of the base class table, so TestServerSkeleton
			// still dispatches only its own methods.
			ms_Methods = (Hashtable) TestServerSkeleton.ms_Methods.Clone();

			// The key must equal the fingerprint callers pass to GetRemoteMethod; Hashtable.Add
			// throws if the cloned table already holds it.
			ms_Methods.Add("CreateTestObject/out_XPBootstrap", new valdelin.ct.XRemoteMethod("CreateTestObject/out_XPBootstrap", valdelin.ct.XRemoteMethod.eMethodType.kDefault, new valdelin.ct.XRemoteMethod.XRemoteMethodHandler(Xml_CreateTestObject_1)));
		}

		/// <exclude/>
		public TestServerPrivateSkeleton()
		{
			// The returned map is not kept, since kMetaSchema declares no properties for this
			// type.
			ms_metaSchema.GetPropertyMap();
		}

		//========================================================================
		/// <exclude/>
		public override void Dispose()
		{
			if (m_disposed == false)
			{
				base.Dispose();
			}
		}

		/// <exclude/>
		public override SchemaNode schema
		{
			get
			{
				return ms_metaSchema;
			}
		}

		//========================================================================
		// local method dispatch table
		/// <exclude/>
        public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		{
			return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
		}

		/// <exclude/>
        public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
		}

		//========================================================================
		// local XML RPC entry points
		// =====================================================================
		private static void Xml_CreateTestObject_1(valdelin.ct.ServerObjectBase i_object, valdelin.ct.XmlRequestContext i_context)
		{
			XPBootstrap _bootstrap;
            // The lock on the target object is held for the whole call and released in finally,
            // even when the implementation or the response throws.
            valdelin.ct.Lock rw_lock = new valdelin.ct.Lock(i_object);
			try
			{
				i_context.ReleaseArgs();

				((TestServerPrivateSkeleton)i_object).CreateTestObject_impl(out _bootstrap);
				// The response is begun only after CreateTestObject_impl returns; if it throws, no
				// response is started here.
				i_context.BeginResponse();
				i_context.AddRetval(_bootstrap);
				i_context.EndAndSendResponse();
			}
			finally
			{
                if (rw_lock!= null) rw_lock.Dispose();
			} 

		}
		//========================================================================
		/// <exclude/>
        public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context)
		{
			return base.EventMatcher(i_context);
		}
		#region PackageManger information
		/// <exclude/>
		public static new valdelin.ct.PackageManager.ClassInfo _classInfo
		{
			get
			{
				ArrayList typeArray = new ArrayList();
                // Registers type TestServerPrivate at version 1, with TestServerSkeleton's class
                // info as parent so the chain follows the class hierarchy.
                typeArray.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("TestServerPrivate", 1, false));

				return new valdelin.ct.PackageManager.ClassInfo(TestServerSkeleton._classInfo,
					typeof(TestServerPrivate), "TestServerPrivate", 1, false, typeArray, "");
				}
		}
		#endregion
	}
}
