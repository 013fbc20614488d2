/*
 * Exposes a per-application store of stat view templates both as remotely callable methods and as
 * direct C# calls. The abstract skeleton holds the XML schema for the TemplateInfo struct, its
 * list and nine methods. Its static constructor maps each method fingerprint to a static handler.
 * Each handler unpacks arguments from an XmlRequestContext, calls the matching abstract _impl
 * method while holding a Lock on the target object, and writes any out or inout values into the
 * response. StatViewTemplate supplies the _impl bodies, each passing sessionContext.AppName to a
 * new valdelin.ds.ViewTemplate, so every operation is scoped to the caller's application. Its
 * public wrappers take the same Lock before delegating.
 */
using System;
using System.Threading;
using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs {
    /// <summary>
    /// Subclasses implement the nine _impl methods. The schema, dispatch table and argument
    /// marshalling live here and are shared by all instances through static fields.
    /// </summary>
    public abstract class StatViewTemplateSkeleton : ServiceExtension {

        /// <summary>
        /// Argument order and direction in each Method2 element must agree with the fingerprint
        /// keys in the static constructor and with the GetArg indices in the handlers below. For
        /// example, Exists lists its out bool first, so its name argument is read at index 1. The
        /// struct member defaults agree with the field initialisers in TemplateInfo.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""StatViewTemplate"" baseType=""ServiceExtension"">
                <help>API to the TestServer DataStore for ViewTemplates</help>
                <Struct name=""TemplateInfo"" version=""1"">
                    <help>Structure to describe a template in the TestServer DataStore</help>
                    <Member name=""name"" type=""string"" default="""" version=""1"" >
                        <help>The name of a template</help>
                    </Member>
                    <Member name=""statSourceTypes"" type=""string"" default="""" version=""1"" >
                        <help>The stat source types included in a template</help>
                    </Member>
                    <Member name=""userDefined"" type=""bool"" version=""1"" >
                        <help>A template can be user defined or system defined.  System defined is not editable by a user</help>
                    </Member>
                    <Member name=""enabled"" type=""bool"" version=""1"" >
                        <help>Enabled templates will be added to the stat view list when commitCatalog is called for matching statSourceTypes</help>
                    </Member>
                </Struct>
                
                <List name=""TemplateInfoList"" type=""StatViewTemplate.TemplateInfo"" /> 
            
                <Method2 name=""Create"">
                     <help>Creates a new stat view without adding it to the DataStore</help>
                     <Argument name=""statView"" direction=""out"" type=""StatView"">
                        <help>Stat view returned</help>
                     </Argument> 
                </Method2>
                
                <Method2 name=""Add"">
                     <help>Adds a new stat view to the DataStore</help>
                     <Argument name=""templateInfo"" direction=""inout"" type=""StatViewTemplate.TemplateInfo"">
                        <help>Properties of the new template</help>
                     </Argument>
                     <Argument name=""xml"" direction=""in"" type=""string"">
                        <help>Properties of the stat view for the new template</help>
                     </Argument>        
                </Method2>
               
                <Method2 name=""Delete"">
                     <help>Deletes a template from the DataStore</help>
                     <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the template to delete</help>
                     </Argument>        
                </Method2>
                
                <Method2 name=""Exists"">
                     <help>Checks if a template already exists in the DataStore</help>
                     <Argument name=""exists"" direction=""out"" type=""bool"">
                        <help>The return value</help>
                     </Argument>    
                     <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the template to check for</help>
                     </Argument>        
                </Method2>
                
                <Method2 name=""GetList"">
                     <help>Get a list of all of the templates in the DataStore for a client application</help>
                     <Argument name=""list"" direction=""out"" type=""StatViewTemplate.TemplateInfoList"">
                        <help>The list returned</help>
                     </Argument>    
                </Method2>
                
                <Method2 name=""GetViewXml"">
                     <help>Get the stat view xml of a template in the DataStore</help>    
                     <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the template</help>   
                     </Argument>    
                     <Argument name=""xml"" direction=""out"" type=""string"">
                        <help>The xml returned</help>   
                     </Argument>    
                </Method2>
                
                <Method2 name=""Rename"">
                     <help>Rename a template in the DataStore</help>    
                     <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the template to rename</help>  
                     </Argument>    
                     <Argument name=""newName"" direction=""in"" type=""string"">
                        <help>The new name for the template</help>  
                     </Argument>    
                </Method2>
                
                <Method2 name=""Enable"">
                     <help>Enable or disable a template in the DataStore.  Enabled templates will be added to the stat view list when commitCatalog is called for matching statSourceTypes</help>      
                     <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of a template to enable or disable</help> 
                     </Argument>    
                     <Argument name=""enable"" direction=""in"" type=""bool"">
                        <help>Enable or disable a template</help>
                     </Argument>    
                </Method2>
                
                <Method2 name=""SaveAs"">
                     <help>Save a template in the DataStore with a new name</help>
                     <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of a template to save</help>
                     </Argument>
                     <Argument name=""newName"" direction=""in"" type=""string"">
                        <help>The name of the new template</help>
                     </Argument>    
                </Method2>
                
            </Node>
        ";

        /// <summary>
        /// Parsed once per type and chained to the ServiceExtension schema as its base. The schema
        /// property returns this one node for every instance.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, ServiceExtensionSkeleton.ms_metaSchema);

        #region Properties

        /// <summary>
        /// Builds a new ClassInfo on each read, registering the two user-defined types at version 1
        /// under the base class info. It names typeof(StatViewTemplate), the concrete subclass, so
        /// that is the type registered rather than this abstract one.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo {
            get {
                ArrayList userList = new ArrayList();
                userList.Add(new PackageManager.UserDefinedTypeVersion("StatViewTemplate.TemplateInfo", 1, false));
                userList.Add(new PackageManager.UserDefinedTypeVersion("StatViewTemplate", 1, false));
                return new PackageManager.ClassInfo(ServiceExtensionSkeleton._classInfo, typeof(StatViewTemplate), "StatViewTemplate", 1, false, userList, "");
            }
        }
        #endregion
    
        #region Member Data

        /// <summary>
        /// This set of delegates will be prepopulated with the methods in this class
        /// that are remotely callable. An extension of this class can copy this data
        /// to the extension's class's m_methods member.
        /// </summary>
        protected static readonly Hashtable ms_Methods = null;

        #endregion

        /// <summary>
        /// Runs once before the type is first used. The base table is cloned so these additions
        /// stay local to this class and do not alter ServiceExtensionSkeleton.ms_Methods. Each key
        /// is the method name followed by direction_type for every argument in schema order; for
        /// example, Rename(in string, in string) becomes Rename/in_string/in_string. Hashtable.Add
        /// throws on a duplicate key, so a fingerprint already present in the base table would make
        /// type initialisation fail.
        /// </summary>
        static StatViewTemplateSkeleton() {
            ms_Methods = (Hashtable)ServiceExtensionSkeleton.ms_Methods.Clone();
            ms_Methods.Add("Create/out_StatView", new XRemoteMethod("Create/out_StatView", XRemoteMethod.eMethodType.kDefault, 
                new XRemoteMethod.XRemoteMethodHandler(Xml_Create_1)));
            // The inout TemplateInfo is sent back after Add_impl. This is how values the server
            // derives, such as statSourceTypes, reach the caller.
            ms_Methods.Add("Add/inout_StatViewTemplate.TemplateInfo/in_string", new XRemoteMethod("Add/inout_StatViewTemplate.TemplateInfo/in_string", XRemoteMethod.eMethodType.kDefault, 
                new XRemoteMethod.XRemoteMethodHandler(Xml_Add_2)));
            ms_Methods.Add("Delete/in_string", new XRemoteMethod("Delete/in_string", XRemoteMethod.eMethodType.kDefault, 
                new XRemoteMethod.XRemoteMethodHandler(Xml_Delete_3)));
            ms_Methods.Add("Exists/out_bool/in_string", new XRemoteMethod("Exists/out_bool/in_string", XRemoteMethod.eMethodType.kDefault, 
                new XRemoteMethod.XRemoteMethodHandler(Xml_Exists_4)));
            ms_Methods.Add("GetList/out_StatViewTemplate.TemplateInfoList", new XRemoteMethod("GetList/out_StatViewTemplate.TemplateInfoList", XRemoteMethod.eMethodType.kDefault, 
                new XRemoteMethod.XRemoteMethodHandler(Xml_GetList_5)));
            ms_Methods.Add("GetViewXml/in_string/out_string", new XRemoteMethod("GetViewXml/in_string/out_string", XRemoteMethod.eMethodType.kDefault, 
                new XRemoteMethod.XRemoteMethodHandler(Xml_GetViewXml_6)));
            ms_Methods.Add("Rename/in_string/in_string", new XRemoteMethod("Rename/in_string/in_string", XRemoteMethod.eMethodType.kDefault, 
                new XRemoteMethod.XRemoteMethodHandler(Xml_Rename_7)));
            ms_Methods.Add("Enable/in_string/in_bool", new XRemoteMethod("Enable/in_string/in_bool", XRemoteMethod.eMethodType.kDefault, 
                new XRemoteMethod.XRemoteMethodHandler(Xml_Enable_8)));
            ms_Methods.Add("SaveAs/in_string/in_string", new XRemoteMethod("SaveAs/in_string/in_string", XRemoteMethod.eMethodType.kDefault, 
                new XRemoteMethod.XRemoteMethodHandler(Xml_SaveAs_9)));
        }

        public StatViewTemplateSkeleton() {
            // Create propertyMap up front so that the objects are thread safe after construction
            ms_metaSchema.GetPropertyMap();
        }

        /// <summary>
        /// Calls base.Dispose only while m_disposed is false; once the flag is set, further calls
        /// return without effect.
        /// </summary>
        public override void Dispose() {
            if (!m_disposed) {
                base.Dispose();
            }
        }

        /// <summary>
        /// Every instance reports the single static schema.
        /// </summary>
        public override SchemaNode schema {
            get {
                return ms_metaSchema;
            }
        }

        #region Serialization and Deserialization

        /// <summary>
        /// For an unknown fingerprint this returns null, since the Hashtable indexer yields null
        /// for a missing key, so callers must check before invoking.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
            // This method has to be static because Activity.RouteXmlRequest needs
            // a map of XRemoteMethods for the object, but it only has a System.Type
            // and not a System.Object
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Instance form of the same lookup against the shared table, so both variants always give
        /// the same result.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        
        /// <summary>
        /// Wire struct mirroring the schema's TemplateInfo. Strings start empty and flags start
        /// false, matching the schema defaults. The setters accept any value, including null.
        /// </summary>
        public class TemplateInfo : Udt1Struct {
            #region Properties
            //tsNullCheck: Start
            public string name {
                get {
                    return m_name;
                }
                set {
                    m_name = value;
                }
            }
            //tsNullCheck: Off
            public string statSourceTypes {
                get {
                    return m_statSourceTypes;
                }
                set {
                    m_statSourceTypes = value;
                }
            }
            //tsNullCheck: Off
            public bool userDefined {
                get {
                    return m_userDefined;
                }
                set {
                    m_userDefined = value;
                }
            }
            //tsNullCheck: Off
            public bool enabled {
                get {
                    return m_enabled;
                }
                set {
                    m_enabled = value;
                }
            }
            #endregion

            #region Member Data
            private string m_name = "";
            private string m_statSourceTypes = "";
            private bool m_userDefined = false;
            private bool m_enabled = false;
            #endregion
        };

        /// <summary>
        /// Typed view over the untyped m_list inherited from Udt1List. ElementType tells the base
        /// list which type its elements are.
        /// </summary>
        public class TemplateInfoList : Udt1List {
            #region Indexer

            public override Type ElementType {
                get {
                    return typeof(TemplateInfo);
                }
            }

            /// <summary>
            /// The index must be within the list's current range. The getter casts the stored
            /// object back to TemplateInfo.
            /// </summary>
            public TemplateInfo this[int i_index]  {
                get  {
                    return ((TemplateInfo)m_list[i_index]);
                }
                set   {
                    m_list[i_index] = value;
                }
            }

            #endregion

            #region Methods

            public void Insert(int i_index, TemplateInfo i_value) {
                m_list.Insert(i_index, i_value);
            }

            public void Remove(TemplateInfo i_value) {
                m_list.Remove(i_value);
            }

            public Boolean Contains(TemplateInfo i_value) {
                return m_list.Contains(i_value);
            }

            public int IndexOf(TemplateInfo i_value) {
                return m_list.IndexOf(i_value);
            }

            /// <summary>
            /// Returns the index at which the item was appended, as reported by m_list.Add.
            /// </summary>
            public int Add(TemplateInfo i_value) {
                return m_list.Add(i_value);
            }

            #endregion
        };

        //tsProtectedStart

        protected abstract void Create_impl(out StatView o_statView);
        /// <summary>
        /// Each handler below calls one of these while holding a Lock on the object, after
        /// ReleaseArgs. Out parameters must be assigned, and their values are sent back as return
        /// values. Add's ref parameter is read and then replaced.
        /// </summary>
        protected abstract void Add_impl(ref StatViewTemplateSkeleton.TemplateInfo io_templateInfo, string i_xml);
        protected abstract void Delete_impl(string i_name);
        protected abstract void Exists_impl(out bool o_exists, string i_name);
        protected abstract void GetList_impl(out StatViewTemplateSkeleton.TemplateInfoList o_list);
        protected abstract void GetViewXml_impl(string i_name, out string o_xml);
        protected abstract void Rename_impl(string i_name, string i_newName);
        protected abstract void Enable_impl(string i_name, bool i_enable);
        protected abstract void SaveAs_impl(string i_name, string i_newName);

        /// <summary>
        /// Every handler follows the same order: lock the target, read arguments by schema
        /// position, call ReleaseArgs, run the implementation, then BeginResponse, add out and
        /// inout values, and EndAndSendResponse. All of this stays inside the lock, so no other
        /// locked call on the object can interleave with the reply. Create has no inputs, so
        /// ReleaseArgs comes immediately.
        /// </summary>
        private static void Xml_Create_1(ServerObjectBase i_object, XmlRequestContext i_context) {
            StatView statViewLocal;
            using (Lock lockOnSelf = new Lock(i_object)) {
                i_context.ReleaseArgs();

                 ((StatViewTemplateSkeleton)i_object).Create_impl(out statViewLocal);

                i_context.BeginResponse();
                i_context.AddRetval(statViewLocal);
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// Reads the inout struct at position 0 and the xml at position 1. After Add_impl, the
        /// possibly replaced struct is the single return value.
        /// </summary>
        private static void Xml_Add_2(ServerObjectBase i_object, XmlRequestContext i_context) {
            StatViewTemplateSkeleton.TemplateInfo templateInfoLocal;
            string xmlLocal;
            using (Lock lockOnSelf = new Lock(i_object)) {
                 templateInfoLocal = (StatViewTemplateSkeleton.TemplateInfo)i_context.GetArg(typeof(StatViewTemplateSkeleton.TemplateInfo), 0);
                 xmlLocal = (string)i_context.GetArg(typeof(string), 1);
                i_context.ReleaseArgs();

                 ((StatViewTemplateSkeleton)i_object).Add_impl(ref templateInfoLocal, xmlLocal);

                i_context.BeginResponse();
                i_context.AddRetval(templateInfoLocal);
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// There are no out arguments, so an empty response is sent to signal completion.
        /// </summary>
        private static void Xml_Delete_3(ServerObjectBase i_object, XmlRequestContext i_context) {
            string nameLocal;
            using (Lock lockOnSelf = new Lock(i_object)) {
                 nameLocal = (string)i_context.GetArg(typeof(string), 0);
                i_context.ReleaseArgs();

                 ((StatViewTemplateSkeleton)i_object).Delete_impl(nameLocal);

                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// Index 1 matches the name's position after the out bool in the schema's argument list.
        /// </summary>
        private static void Xml_Exists_4(ServerObjectBase i_object, XmlRequestContext i_context) {
            bool existsLocal;
            string nameLocal;
            using (Lock lockOnSelf = new Lock(i_object)) {
                 nameLocal = (string)i_context.GetArg(typeof(string), 1);
                i_context.ReleaseArgs();

                 ((StatViewTemplateSkeleton)i_object).Exists_impl(out existsLocal, nameLocal);

                i_context.BeginResponse();
                i_context.AddRetval(existsLocal);
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// No inputs are read; the whole list filled by GetList_impl is returned.
        /// </summary>
        private static void Xml_GetList_5(ServerObjectBase i_object, XmlRequestContext i_context) {
            StatViewTemplateSkeleton.TemplateInfoList listLocal;
            using (Lock lockOnSelf = new Lock(i_object)) {
                i_context.ReleaseArgs();

                 ((StatViewTemplateSkeleton)i_object).GetList_impl(out listLocal);

                i_context.BeginResponse();
                i_context.AddRetval(listLocal);
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// Here the in name comes first in the schema, so it is read at index 0, and the xml is the
        /// return value.
        /// </summary>
        private static void Xml_GetViewXml_6(ServerObjectBase i_object, XmlRequestContext i_context) {
            string nameLocal;
            string xmlLocal;
            using (Lock lockOnSelf = new Lock(i_object)) {
                 nameLocal = (string)i_context.GetArg(typeof(string), 0);
                i_context.ReleaseArgs();

                 ((StatViewTemplateSkeleton)i_object).GetViewXml_impl(nameLocal, out xmlLocal);

                i_context.BeginResponse();
                i_context.AddRetval(xmlLocal);
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// Old name at index 0, new name at index 1; the response carries no values.
        /// </summary>
        private static void Xml_Rename_7(ServerObjectBase i_object, XmlRequestContext i_context) {
            string nameLocal;
            string newNameLocal;
            using (Lock lockOnSelf = new Lock(i_object)) {
                 nameLocal = (string)i_context.GetArg(typeof(string), 0);
                 newNameLocal = (string)i_context.GetArg(typeof(string), 1);
                i_context.ReleaseArgs();

                 ((StatViewTemplateSkeleton)i_object).Rename_impl(nameLocal, newNameLocal);

                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// The flag is read with typeof(bool) and unboxed; the response carries no values.
        /// </summary>
        private static void Xml_Enable_8(ServerObjectBase i_object, XmlRequestContext i_context) {
            string nameLocal;
            bool enableLocal;
            using (Lock lockOnSelf = new Lock(i_object)) {
                 nameLocal = (string)i_context.GetArg(typeof(string), 0);
                 enableLocal = (bool)i_context.GetArg(typeof(bool), 1);
                i_context.ReleaseArgs();

                 ((StatViewTemplateSkeleton)i_object).Enable_impl(nameLocal, enableLocal);

                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }

        /// <summary>
        /// Same shape as Rename: both names are inputs and nothing is returned.
        /// </summary>
        private static void Xml_SaveAs_9(ServerObjectBase i_object, XmlRequestContext i_context) {
            string nameLocal;
            string newNameLocal;
            using (Lock lockOnSelf = new Lock(i_object)) {
                 nameLocal = (string)i_context.GetArg(typeof(string), 0);
                 newNameLocal = (string)i_context.GetArg(typeof(string), 1);
                i_context.ReleaseArgs();

                 ((StatViewTemplateSkeleton)i_object).SaveAs_impl(nameLocal, newNameLocal);

                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Adds no matching of its own and defers to the base class.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context) {
            return base.EventMatcher(i_context);
        }
        //tsProtectedEnd

    #endregion Serialization and Deserialization
    }
//tsKeepStart
    public class StatViewTemplate : StatViewTemplateSkeleton {
    
        /// <summary>
        /// Direct counterpart of GetList_impl. It returns the store's own TemplateInfo array for
        /// the session's application, without converting to the wire struct. The Lock is taken here
        /// because this path does not go through the XML handlers that otherwise hold it.
        /// </summary>
        public valdelin.IStatViewTemplatePackage.TemplateInfo[] GetList()
        {
            valdelin.ds.ViewTemplate vt;
            valdelin.IStatViewTemplatePackage.TemplateInfo[] templateInfo;

            using (new Lock(this))
            {
                vt = new valdelin.ds.ViewTemplate();
                templateInfo = vt.GetList(sessionContext.AppName);
            }
            return (templateInfo);
        }

      /// <summary>
      /// Called from Xml_GetList_5 under that handler's lock. Each store record is converted in
      /// array order, so an empty array yields an empty list.
      /// </summary>
      protected override void GetList_impl(out StatViewTemplateSkeleton.TemplateInfoList o_list) {
            // A new ViewTemplate is made per call and no store handle is kept on the instance, so
            // calls share nothing here apart from the lock.
            valdelin.ds.ViewTemplate vt = new valdelin.ds.ViewTemplate();
            o_list = new StatViewTemplateSkeleton.TemplateInfoList();
            valdelin.IStatViewTemplatePackage.TemplateInfo[] info = vt.GetList(sessionContext.AppName);
                foreach (valdelin.IStatViewTemplatePackage.TemplateInfo ti in info) {
                    o_list.Add(convert(ti));
                }
        }

        /// <summary>
        /// Stores a new template from view xml. The xml is parsed into a scratch StatView only to
        /// derive statSourceTypes, which replaces whatever the caller supplied. i_xml itself is
        /// stored as given. The returned value carries the derived statSourceTypes.
        /// </summary>
        public valdelin.IStatViewTemplatePackage.TemplateInfo Create(valdelin.IStatViewTemplatePackage.TemplateInfo i_info, string i_xml)
        {
            valdelin.ds.ViewTemplate vt;
            StatView sv;
            valdelin.IStatViewTemplatePackage.TemplateInfo info;

            using (new Lock(this))
            {
                vt = new valdelin.ds.ViewTemplate();
                sv = new StatView();

                sv.SetInternalXML(i_xml, false);
                sv.caption = i_info.name;

                i_info.statSourceTypes = sv.GetStatSourceTypes();

                vt.Create(sessionContext.AppName, i_info, i_xml);
                info = i_info;
            }
            return info;
        }

        /// <summary>
        /// Only builds a blank StatView. Nothing is written to the store, as the schema describes
        /// for Create.
        /// </summary>
        protected override void Create_impl(out StatView o_statView) {
            o_statView = new StatView();
        }

        /// <summary>
        /// Copies the wire struct into the store's record type, then chooses the xml to store.
        /// Non-empty xml is parsed and statSourceTypes is recomputed from it, replacing the
        /// caller's value. Empty xml means a default StatView captioned with the template name is
        /// serialized deeply and stored, keeping the caller's statSourceTypes. The stored record is
        /// converted back into io_templateInfo so the caller sees the final values.
        /// </summary>
        protected override void Add_impl(ref StatViewTemplateSkeleton.TemplateInfo io_templateInfo, string i_xml) {
            
            valdelin.IStatViewTemplatePackage.TemplateInfo i_info = new valdelin.IStatViewTemplatePackage.TemplateInfo();
            i_info.name = io_templateInfo.name;
            i_info.enabled = io_templateInfo.enabled;
            i_info.statSourceTypes = io_templateInfo.statSourceTypes;
            i_info.userDefined = io_templateInfo.userDefined;
            
            valdelin.ds.ViewTemplate vt = new valdelin.ds.ViewTemplate();
            StatView sv = new StatView();

          
            if (i_xml != String.Empty) {
                sv.SetInternalXML(i_xml, false);
                sv.caption = io_templateInfo.name;
                i_info.statSourceTypes = sv.GetStatSourceTypes();
            }
            else {
                sv.caption = io_templateInfo.name;
                // Caption is set before serializing, so the stored default view carries the
                // template name.
                i_xml = sv.GetInternalXML(XProtocolObjectSkeleton.eSerializationDepth.kDeep, true);
            }
            // Same store call as the public Create, scoped by sessionContext.AppName.
            vt.Create(sessionContext.AppName, i_info, i_xml);
            io_templateInfo = convert(i_info);
        }

        /// <summary>
        /// Locked wrapper for direct callers. It returns the store's xml for the named template in
        /// this application.
        /// </summary>
        public string GetViewXml(string i_name)
        {
            string xml;
            string ret;
            
            using (new Lock(this)) {
                xml = string.Empty;
                GetViewXml_impl(i_name, out xml);
                ret = xml;
            }
            return ret;
        }
        
        /// <summary>
        /// Store lookup keyed by application and template name. Whatever GetTemplateXml returns is
        /// passed through unchanged.
        /// </summary>
        protected override void GetViewXml_impl(string i_name, out string o_xml) {
            valdelin.ds.ViewTemplate vt = new valdelin.ds.ViewTemplate();
            o_xml = vt.GetTemplateXml(sessionContext.AppName, i_name);
        }

        /// <summary>
        /// Locked wrapper. The copying and naming rules are those of the store's SaveAs for this
        /// application.
        /// </summary>
        public  void SaveAs(string i_name, string i_newName) {
            using (new Lock(this)) {
                SaveAs_impl(i_name, i_newName);
            }
        }

        protected override void SaveAs_impl(string i_name, string i_newName) {
            valdelin.ds.ViewTemplate vt = new valdelin.ds.ViewTemplate();
            vt.SaveAs(sessionContext.AppName, i_name, i_newName);
        }

        /// <summary>
        /// Locked wrapper that returns the store's existence check for the name in this
        /// application.
        /// </summary>
        public bool Exists(string i_name)
        {
            bool exists;
            bool ret;
            
            using (new Lock(this)) {
                exists = false;
                Exists_impl(out exists, i_name);
                ret = exists;
            }
            return ret;
        }

        protected override void Exists_impl(out bool o_exists, string i_name)
        {
            valdelin.ds.ViewTemplate vt = new valdelin.ds.ViewTemplate();
            o_exists = vt.Exists(sessionContext.AppName, i_name);
        }

        /// <summary>
        /// Locked wrapper. The enabled flag decides whether the template is picked up for matching
        /// statSourceTypes, per the schema help.
        /// </summary>
        public void Enable(string i_name, bool i_enable)
        {
            using (new Lock(this)) {
                Enable_impl(i_name, i_enable);
            }
        }

        protected override void Enable_impl(string i_name, bool i_enable)
        {
            valdelin.ds.ViewTemplate vt = new valdelin.ds.ViewTemplate();
            vt.Enable(sessionContext.AppName, i_name, i_enable);
        }

        /// <summary>
        /// Locked wrapper around removal of the named template from this application's store.
        /// </summary>
        public void Delete(string i_name)
        {
            using (new Lock(this))
            {
                Delete_impl(i_name);
            }
        }
        protected override void Delete_impl(string i_name)
        {
            valdelin.ds.ViewTemplate vt = new valdelin.ds.ViewTemplate();
            vt.Delete(sessionContext.AppName, i_name);
        }

        /// <summary>
        /// Locked wrapper. The rename is performed by the store, keyed by this application.
        /// </summary>
        public void Rename(string i_name, string i_newName)
        {
            using (new Lock(this))
            {
                Rename_impl(i_name, i_newName);
            }
        }

        protected override void Rename_impl(string i_name, string i_newName)
        {
            valdelin.ds.ViewTemplate vt = new valdelin.ds.ViewTemplate();
            vt.Rename(sessionContext.AppName, i_name, i_newName);
        }

        /// <summary>
        /// Field-by-field copy from the store record into a new wire struct. It is used by
        /// GetList_impl and by Add_impl to hand back the values that were stored.
        /// </summary>
        private StatViewTemplateSkeleton.TemplateInfo convert(valdelin.IStatViewTemplatePackage.TemplateInfo i_templateInfo) {
            StatViewTemplateSkeleton.TemplateInfo udt = new StatViewTemplateSkeleton.TemplateInfo();
            udt.name = i_templateInfo.name;
            udt.enabled = i_templateInfo.enabled;
            udt.userDefined = i_templateInfo.userDefined;
            udt.statSourceTypes = i_templateInfo.statSourceTypes;
            return udt;
        }
    }
 //tsKeepEnd
}
