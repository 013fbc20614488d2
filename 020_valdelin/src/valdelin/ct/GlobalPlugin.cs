namespace valdelin.ct {
    using System;
    using System.Collections;

    using valdelin.scs;
    using valdelin.ct;

    /// <summary>
    /// Base for stack plugins that act on the whole stack. It declares no properties of its own,
    /// only schema and class information.
    /// </summary>
    public abstract class GlobalPluginSkeleton : StackElementPlugin {
        // this is the meta-schema description of the server object. It defines the static nature
        // of the object. The class info can be used to create the other part of the meta schema:
        // the inherited schema, if any. 
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""GlobalPlugin"" baseType=""StackElementPlugin""  namespace=""valdelin.ct"">
                <help>This is a abstract object that serves a base for global 
                stack element plugins. The FilterPlugin is one example of a plugin
                based on GlobalPlugin.
                </help>
            </Node>
        ";

        // Parse the string representation and turn it into an internal object.
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, StackElementPluginSkeleton.ms_metaSchema);

        // This returns the remote methods supported by this class. We start from an empty table.
        protected static readonly Hashtable ms_Methods = null;

        // Static constructor for pre-compilation
        static GlobalPluginSkeleton()
        {
            ms_Methods = (Hashtable) StackElementPluginSkeleton.ms_Methods.Clone();
        }

        public GlobalPluginSkeleton() {
            SortedList propsMap;
            // The map is fetched but unused, because this type declares no properties.
            propsMap = ms_metaSchema.GetPropertyMap();
        }

        public override void Dispose() {
            if (! m_disposed) {
                base.Dispose();
            }
        }

        public override SchemaNode schema {
            get {
                return ms_metaSchema;
            }
        }

        // Support for remote methods goes here.        
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
            return (XRemoteMethod) ms_Methods[i_fingerprint];
        }

        public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            return (XRemoteMethod) ms_Methods[i_fingerprint];
        }

        // Event matcher method
        public override bool EventMatcher(XmlRequestContext i_context) {
            return base.EventMatcher (i_context);
        }

        public static PackageManager.ClassInfo _classInfo {
            get {
                ArrayList previousVersions = new ArrayList();
                previousVersions.Add(new PackageManager.UserDefinedTypeVersion("GlobalPlugin",1,false));
                return new PackageManager.ClassInfo(StackElementPluginSkeleton._classInfo,typeof(GlobalPlugin), "GlobalPlugin", 1, false, previousVersions, "");
            }
        }
    }

    /// <summary>
    /// This is a abstract object that serves a base for global 
    ///                 stack element plugins. The FilterPlugin is one example of a plugin
    ///                 based on GlobalPlugin.
    /// </summary>		
    public class GlobalPlugin : GlobalPluginSkeleton {
        // Child Containers. Cannot be serialized in initializers.
        // childrenList (taken from the base class)

        /// <summary>
        /// readonly list 
        /// </summary>		
        #region class myChildrenList
        private class myChildrenList : StackElementPluginSkeleton.MAIStackElementPluginList {

            /// <summary>
            /// Children list for GlobalPlugin whose insert operation throws.
            /// </summary>
            public myChildrenList(Schema i_schema, ServerObjectBase i_parent) : base(i_schema, i_parent) {
            }

            private void _notAllowed(String i_operation) {
                string err = "Valdelin.StackElementPlugin.OperationNotSupported";
                // The error carries the owning type name and the operation, so the message
                // identifies which list rejected which call.
                throw new ServerException(err, Container.typeName + ".childrenList", i_operation);
            }

            /* Insert operation is disabled on childrenList */

            public override void Insert(int index, ServerObjectBase i_value) { _notAllowed("Insert"); }

        }
        #endregion class myChildrenList
        //-----------------------------------------------------//

        public GlobalPlugin() {
            // The base constructor has already created m_childrenList; its schema is reused so the
            // replacement list keeps the same schema, and it must run before anything reads the
            // list.
            m_childrenList = new myChildrenList(m_childrenList.schema, this);
        }

        public override String pluginType {
            get {
// This string identifies the plugin kind; subclasses are expected to override it with their own
// name.
return "GlobalPlugin";
            }
        }

    }
} // namespace valdelin.ct
