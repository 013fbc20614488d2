using System;
using System.Collections;

using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
	/// <summary>
	/// Service Extension class (currently empty): the base of the objects that extend the
	/// TestServer outside of the Test classes, such as StatViewTemplate and StackManagerApp.
	/// </summary>
	public abstract class ServiceExtensionSkeleton : XProtocolObject
	{
		/// <exclude/>
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""ServiceExtension"" baseType="""">
                <help>Service Extension class (currently empty)</help>
            </Node>
        ";

		/// <exclude/>
		public static readonly SchemaNode ms_metaSchema;

		/// <exclude/>
		protected static readonly Hashtable ms_Methods;

		/// <exclude/>
		static ServiceExtensionSkeleton()
		{
			ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);

			// A private copy of the base dispatch table; the derived extensions clone this one.
			ms_Methods = (Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone();
		}

		/// <exclude/>
		public ServiceExtensionSkeleton()
		{
			ms_metaSchema.GetPropertyMap();
		}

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

		public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		{
			return (valdelin.ct.XRemoteMethod) ms_Methods[i_fingerprint];
		}

		public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
		}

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
				typeArray.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("ServiceExtension", 1, false));

				return new valdelin.ct.PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo,
					typeof(ServiceExtension), "ServiceExtension", 1, false, typeArray, "");
			}
		}
		#endregion
	}
}
