/*
 * Defines the schema skeleton for a port controller, which declares no properties beyond those
 * inherited from the base schema. The static constructor chains its empty schema node to the base
 * schema and clones the base remote-method table. The remote-method lookups then read that clone
 * by fingerprint.
 */
using valdelin.ct;

namespace valdelin.tscs
{

    public abstract class PortControllerSkeleton : XProtocolObject
    {
        public static readonly valdelin.scs.SchemaNode ms_metaSchema;

        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            <Node nodeType=""PortController"" baseType="""">
            </Node>
        ";
        /// <summary>
        /// Runs once before first use; cloning keeps entries for this type out of the base method
        /// table.
        /// </summary>
        static PortControllerSkeleton()
        {
            ms_metaSchema = new valdelin.scs.SchemaNode(kMetaSchema, valdelin.ct.XProtocolObjectSkeleton.ms_metaSchema);
            ms_Methods = null;
            ms_Methods = (System.Collections.Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
        }

        protected static readonly System.Collections.Hashtable ms_Methods;

        public PortControllerSkeleton()
        {
            System.Collections.SortedList ht = ms_metaSchema.GetPropertyMap();
        }

        public override void Dispose()
        {
            if (m_disposed == false)
            {
                base.Dispose();
            }
        }


        public override valdelin.scs.SchemaNode schema
        {
            get { return ms_metaSchema; }
        }

        public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Returns null for an unknown fingerprint, since the Hashtable indexer yields null for
        /// missing keys.
        /// </summary>
        public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
        }
        public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }
        /// <summary>
        /// Creates a new ClassInfo on each read, registering the concrete PortController type as
        /// PortController version 1 under the base class info.
        /// </summary>
        public static valdelin.ct.PackageManager.ClassInfo _classInfo
        {
            get
            {
                System.Collections.ArrayList userDefinedTypes = new System.Collections.ArrayList();
                userDefinedTypes.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("PortController", 1, false));
                valdelin.ct.PackageManager.ClassInfo myClassInfo = new valdelin.ct.PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo,
                        typeof(PortController), "PortController", 1, false, userDefinedTypes, "");
                return myClassInfo;
            }
        }
    }
}
