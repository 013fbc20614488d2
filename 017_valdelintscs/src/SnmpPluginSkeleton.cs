using System;
using System.Collections;

#pragma warning disable 0108

namespace valdelin.tscs
{
    public abstract class SnmpPluginSkeleton : GenericStatSource
    {
        /// <summary>
        /// Schema text for this class. The Method2 names and the direction/type of each Argument
        /// must agree with the fingerprint keys registered in the static constructor. For example,
        /// TmplSave with in string, in string and out string is looked up as
        /// "TmplSave/in_string/in_string/out_string". Struct member names and versions must also
        /// match SnmpTemplate and the dependency list in _classInfo.
        /// </summary>
        public new const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8"" ?> 
            <Node nodeType=""SnmpPlugin"" baseType=""GenericStatSource"">
                <help>SNMP Stat Source TestServer plug in</help>
            	<PropertyNodeList nodeType=""SnmpStatSource"">
            		<name>snmpStatSources</name>
            		<displayName>SNMP Stat Sources</displayName>
            		<description>Configured for stat data collection SNMP Stat Sources</description>
            		<help>Configured for obtaining SNMP stat data collection of SnmpStatSources</help>
            	</PropertyNodeList>
                <List name=""MibVars"" type=""string""/>
                <Struct name=""SnmpTemplate"" version=""1"">
            		<help></help>
            		<Member name=""m_Name"" type=""string"" version=""1""/>
            		<Member name=""m_Description"" type=""string"" version=""1""/>
                </Struct>
                <List name=""SnmpTemplates"" type=""SnmpPlugin.SnmpTemplate""/>
                <Method2 name=""MibGetChildren"">
            		<help>
            		</help>
            		<Argument name=""sPath"" direction=""in"" type=""string""/>
            		<Argument name=""childNodes"" direction=""out"" type=""SnmpPlugin.MibVars""/>
                </Method2>
                <Method2 name=""MibGetType"">
            		<help>
            		</help>
            		<Argument name=""sPath"" direction=""in"" type=""string""/>
            		<Argument name=""type"" direction=""out"" type=""string""/>
                </Method2>
                <Method2 name=""MibGetDescription"">
            		<help>
            		</help>
            		<Argument name=""sPath"" direction=""in"" type=""string""/>
            		<Argument name=""description"" direction=""out"" type=""string""/>
                </Method2>
                <Method2 name=""MibResolveToName"">
            		<help>
            		</help>
            		<Argument name=""sPath"" direction=""in"" type=""string""/>
            		<Argument name=""name"" direction=""out"" type=""string""/>
                </Method2>
                <Method2 name=""MibResolveToOID"">
            		<help>
            		</help>
            		<Argument name=""sPath"" direction=""in"" type=""string""/>
            		<Argument name=""oid"" direction=""out"" type=""string""/>
                </Method2>
                <Method2 name=""MibAddNewMib"">
            		<help>
            		</help>
            		<Argument name=""FileName"" direction=""in"" type=""string""/>
            		<Argument name=""body"" direction=""in"" type=""string""/>
                </Method2>
            
                <Method2 name=""Init"">
            		<help>Initializes the SNMP CAL plugin</help>
                </Method2>
                <Method2 name=""PopulateStatCatalog"">
            		<help>Initializes the SNMP CAL plugin</help>
                </Method2>
                
                <Method2 name=""TmplGetTemplates"">
            		<help>
            		</help>
            		<Argument name=""templates"" direction=""out"" type=""SnmpPlugin.SnmpTemplates""/>
                </Method2>
                <Method2 name=""TmplRename"">
            		<help>
            		</help>
            		<Argument name=""oldName"" direction=""in"" type=""string""/>
            		<Argument name=""newName"" direction=""in"" type=""string""/>
            		<Argument name=""description"" direction=""in"" type=""string""/>
                </Method2>
                <Method2 name=""TmplLoad"">
            		<help>
            		</help>
            		<Argument name=""name"" direction=""in"" type=""string""/>
            		<Argument name=""result"" direction=""out"" type=""string""/>
                </Method2>
                <Method2 name=""TmplSave"">
            		<help>
            		</help>
            		<Argument name=""name"" direction=""in"" type=""string""/>
            		<Argument name=""body"" direction=""in"" type=""string""/>
            		<Argument name=""result"" direction=""out"" type=""string""/>
                </Method2>
                <Method2 name=""TmplRemove"">
            		<help>
            		</help>
            		<Argument name=""name"" direction=""in"" type=""string""/>
                </Method2>
                
                <Method2 name=""IsStarted"">
            		<help>
            		</help>
            		<Argument name=""result"" direction=""out"" type=""bool""/>
                </Method2>
                <Method2 name=""IsSourceInUse"">
            		<help>
            		</help>
            		<Argument name=""name"" direction=""in"" type=""string""/>
            		<Argument name=""result"" direction=""out"" type=""bool""/>
                </Method2>
                
                <Method2 name=""IsStatInUse"">
            		<help>
            		</help>
            		<Argument name=""source"" direction=""in"" type=""string""/>
            		<Argument name=""stat"" direction=""in"" type=""string""/>
            		<Argument name=""result"" direction=""out"" type=""bool""/>
                </Method2>
            
            </Node>
            
            
        ";

        /// <summary>
        /// Typed view over PropertyObjectList whose elements are SnmpStatSource. Each member
        /// forwards to the untyped base.
        /// </summary>
        public class MAISnmpStatSourceList : ct.PropertyObjectList
        {
            public MAISnmpStatSourceList( scs.Schema i_schema, ct.ServerObjectBase i_parent )
                :base( i_schema, typeof(SnmpStatSource), false, i_parent ) 
            {
            }
            public SnmpStatSource this[int i_index]
            {
                // The cast throws InvalidCastException if an element of another type was put in
                // through the untyped base.
                get{ return (SnmpStatSource)(base[i_index]); }
                set{ base[i_index] = value; }
            }
            public void Insert( int i_index, SnmpStatSource i_value ) { base.Insert( i_index, i_value ); }
            public int Add(SnmpStatSource i_value) { return base.Add(i_value); }
            public bool Contains( SnmpStatSource i_value ) { return base.Contains(i_value); }
            public int IndexOf( SnmpStatSource i_value) { return base.IndexOf(i_value); }
            public void Remove( SnmpStatSource i_value ) { base.Remove(i_value); }
        }

        public SnmpPluginSkeleton() : base()
        {
            // The "snmpStatSources" key comes from the PropertyNodeList name in kMetaSchema.
            // Renaming either side leaves the cast schema null.
            SortedList propertyTypes = ms_metaSchema.GetPropertyMap();
            // The list is created with this object as parent, so the plug-in owns it and disposes
            // it in Dispose.
            m_snmpStatSources = new MAISnmpStatSourceList( (scs.Schema)propertyTypes["snmpStatSources"], this );
        }


        /// <summary>
        /// Chains this schema onto the base class schema. The static constructor body runs after
        /// this initializer, and the instance constructor reads the property map from this node.
        /// </summary>
        public new static readonly scs.SchemaNode ms_metaSchema = new scs.SchemaNode( kMetaSchema, GenericStatSourceSkeleton.ms_metaSchema );


        public override void Dispose()
        {
            // Guards against a second disposal. The base is disposed before the owned list.
            if (!m_disposed)
            {
                base.Dispose();
                m_snmpStatSources.Dispose();
            }
        }

        public override scs.SchemaNode schema 
        { 
            get { return ms_metaSchema; }
        }

        /// <summary>
        /// Set only by the constructor. The public property below has no setter, so the list
        /// instance is fixed for the object's life.
        /// </summary>
        protected MAISnmpStatSourceList m_snmpStatSources = null;
        /// <summary>
        /// Marks the list for serialization as a property of the object.
        /// </summary>
        [ct.SerializablePropertyAttribute()]
        public MAISnmpStatSourceList snmpStatSources
        {
            get {return m_snmpStatSources; }
        }


        #region Udt Classes
        /// <summary>
        /// String list used as the out value of MibGetChildren. ElementType tells the list
        /// machinery to convert each element as a string.
        /// </summary>
        public class MibVars : ct.Udt1List
        {
            public override Type ElementType
            {
                get
                {
                    return typeof(string);
                }
            }
            /// <summary>
            /// Hides the base indexer with a string-typed one, so access through a Udt1List
            /// reference still returns object.
            /// </summary>
            public new string this[int i_index]
            {
                get{ return (string)(m_list[i_index]); }
                set{ m_list[i_index] = value; }
            }
            public void Insert( int i_index, string i_value ) { m_list.Insert( i_index, i_value ); }
            public void Remove( string i_value ) { m_list.Remove(i_value); }
            public bool Contains( string i_value ) { return m_list.Contains(i_value); }
            public int IndexOf( string i_value) { return m_list.IndexOf(i_value); }
            public int Add(string i_value) { return m_list.Add(i_value); }
        }
        /// <summary>
        /// Struct mirroring SnmpTemplate in the schema. The property names m_Name and m_Description
        /// must stay equal to the schema Member names.
        /// </summary>
        public class SnmpTemplate : valdelin.ct.Udt1Struct
        {
            public string m_Name { get { return m_m_Name; } set { m_m_Name = value; } }
            public string m_Description { get { return m_m_Description; } set { m_m_Description = value; } }
            /// <summary>
            /// Defaults to "" so a template built without a name holds an empty string, not null.
            /// </summary>
            private string m_m_Name = "";
            private string m_m_Description = "";

        }
        /// <summary>
        /// List of SnmpTemplate returned by TmplGetTemplates. The indexer cast throws if another
        /// type was stored.
        /// </summary>
        public class SnmpTemplates : ct.Udt1List
        {
            public override Type ElementType
            {
                get
                {
                    return typeof(SnmpTemplate);
                }
            }
            public SnmpTemplate this[int i_index]
            {
                get{ return (SnmpTemplate)(m_list[i_index]); }
                set{ m_list[i_index] = value; }
            }
            public void Insert( int i_index, SnmpTemplate i_value ) { m_list.Insert( i_index, i_value ); }
            public void Remove( SnmpTemplate i_value ) { m_list.Remove(i_value); }
            public bool Contains( SnmpTemplate i_value ) { return m_list.Contains(i_value); }
            public int IndexOf( SnmpTemplate i_value) { return m_list.IndexOf(i_value); }
            public int Add(SnmpTemplate i_value) { return m_list.Add(i_value); }
        }
        #endregion


        #region Method Handlers
        /// <summary>
        /// Left null here and assigned once in the static constructor. Static readonly allows that
        /// single assignment there.
        /// </summary>
        protected static readonly Hashtable ms_Methods = null;

        /// <summary>
        /// Each abstract _impl is called by its Xml_ handler with the object's lock held. Every out
        /// parameter must be assigned before return, as C# requires, and that value is sent to the
        /// client as is.
        /// </summary>
        protected abstract void MibGetChildren_impl(string i_sPath, out MibVars o_childNodes);
        protected abstract void MibGetType_impl(string i_sPath, out string o_type);
        protected abstract void MibGetDescription_impl(string i_sPath, out string o_description);
        protected abstract void MibResolveToName_impl(string i_sPath, out string o_name);
        protected abstract void MibResolveToOID_impl(string i_sPath, out string o_oid);
        protected abstract void MibAddNewMib_impl(string i_FileName, string i_body);
        protected abstract void Init_impl();
        protected abstract void PopulateStatCatalog_impl();
        protected abstract void TmplGetTemplates_impl(out SnmpTemplates o_templates);
        protected abstract void TmplRename_impl(string i_oldName, string i_newName, string i_description);
        protected abstract void TmplLoad_impl(string i_name, out string o_result);
        protected abstract void TmplSave_impl(string i_name, string i_body, out string o_result);
        protected abstract void TmplRemove_impl(string i_name);
        protected abstract void IsStarted_impl(out bool o_result);
        protected abstract void IsSourceInUse_impl(string i_name, out bool o_result);
        protected abstract void IsStatInUse_impl(string i_source, string i_stat, out bool o_result);

        static SnmpPluginSkeleton()
        {
            // Clones the base class table so the entries added below extend this class only, and
            // GenericStatSourceSkeleton keeps its own map. Hashtable.Add throws on a duplicate
            // key, so a fingerprint that already exists in the base table, or a repeated line,
            // makes type initialization fail.
            ms_Methods = (Hashtable)GenericStatSourceSkeleton.ms_Methods.Clone();
            // Keys are the method name followed by one "/direction_type" segment per argument, in
            // schema order. The same string is passed to XRemoteMethod so the key and the method's
            // own fingerprint stay identical.
            ms_Methods.Add("MibGetChildren/in_string/out_SnmpPlugin.MibVars", new ct.XRemoteMethod("MibGetChildren/in_string/out_SnmpPlugin.MibVars", ct.XRemoteMethod.eMethodType.kDefault, Xml_MibGetChildren_1));
            ms_Methods.Add("MibGetType/in_string/out_string", new ct.XRemoteMethod("MibGetType/in_string/out_string", ct.XRemoteMethod.eMethodType.kDefault, Xml_MibGetType_2));
            ms_Methods.Add("MibGetDescription/in_string/out_string", new ct.XRemoteMethod("MibGetDescription/in_string/out_string", ct.XRemoteMethod.eMethodType.kDefault, Xml_MibGetDescription_3));
            ms_Methods.Add("MibResolveToName/in_string/out_string", new ct.XRemoteMethod("MibResolveToName/in_string/out_string", ct.XRemoteMethod.eMethodType.kDefault, Xml_MibResolveToName_4));
            ms_Methods.Add("MibResolveToOID/in_string/out_string", new ct.XRemoteMethod("MibResolveToOID/in_string/out_string", ct.XRemoteMethod.eMethodType.kDefault, Xml_MibResolveToOID_5));
            ms_Methods.Add("MibAddNewMib/in_string/in_string", new ct.XRemoteMethod("MibAddNewMib/in_string/in_string", ct.XRemoteMethod.eMethodType.kDefault, Xml_MibAddNewMib_6));
            // A method with no arguments is keyed by its bare name, with no trailing segments.
            ms_Methods.Add("Init", new ct.XRemoteMethod("Init", ct.XRemoteMethod.eMethodType.kDefault, Xml_Init_7));
            ms_Methods.Add("PopulateStatCatalog", new ct.XRemoteMethod("PopulateStatCatalog", ct.XRemoteMethod.eMethodType.kDefault, Xml_PopulateStatCatalog_8));
            ms_Methods.Add("TmplGetTemplates/out_SnmpPlugin.SnmpTemplates", new ct.XRemoteMethod("TmplGetTemplates/out_SnmpPlugin.SnmpTemplates", ct.XRemoteMethod.eMethodType.kDefault, Xml_TmplGetTemplates_9));
            ms_Methods.Add("TmplRename/in_string/in_string/in_string", new ct.XRemoteMethod("TmplRename/in_string/in_string/in_string", ct.XRemoteMethod.eMethodType.kDefault, Xml_TmplRename_10));
            ms_Methods.Add("TmplLoad/in_string/out_string", new ct.XRemoteMethod("TmplLoad/in_string/out_string", ct.XRemoteMethod.eMethodType.kDefault, Xml_TmplLoad_11));
            ms_Methods.Add("TmplSave/in_string/in_string/out_string", new ct.XRemoteMethod("TmplSave/in_string/in_string/out_string", ct.XRemoteMethod.eMethodType.kDefault, Xml_TmplSave_12));
            ms_Methods.Add("TmplRemove/in_string", new ct.XRemoteMethod("TmplRemove/in_string", ct.XRemoteMethod.eMethodType.kDefault, Xml_TmplRemove_13));
            ms_Methods.Add("IsStarted/out_bool", new ct.XRemoteMethod("IsStarted/out_bool", ct.XRemoteMethod.eMethodType.kDefault, Xml_IsStarted_14));
            ms_Methods.Add("IsSourceInUse/in_string/out_bool", new ct.XRemoteMethod("IsSourceInUse/in_string/out_bool", ct.XRemoteMethod.eMethodType.kDefault, Xml_IsSourceInUse_15));
            ms_Methods.Add("IsStatInUse/in_string/in_string/out_bool", new ct.XRemoteMethod("IsStatInUse/in_string/in_string/out_bool", ct.XRemoteMethod.eMethodType.kDefault, Xml_IsStatInUse_16));
        }
        /// <summary>
        /// Returns null when the fingerprint is not in the table, because a Hashtable indexer
        /// yields null for a missing key. Callers must handle an unknown method this way.
        /// </summary>
        public static new ct.XRemoteMethod GetRemoteMethodStatic( string i_fingerprint ) { return (ct.XRemoteMethod)( ms_Methods[i_fingerprint] ); }
        /// <summary>
        /// Instance form of the same lookup. It reads this class's table, so a subclass with its
        /// own table must override it to expose its additions.
        /// </summary>
        public override ct.XRemoteMethod GetRemoteMethod(string i_fingerprint) { return (ct.XRemoteMethod)( ms_Methods[i_fingerprint] ); }

        /// <summary>
        /// Handles incoming method calls for the attribute <c>MibGetChildren</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method MibGetChildren_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_MibGetChildren_1(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            // The lock is held through unmarshalling, the call and sending the response, so calls
            // on the same object run one at a time. A slow impl delays every other call on this
            // object.
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Gets the arguments passed to us -- does the type conversion 
                // from XML to CSharp -- i.e. unmarshalling.
                string __MibGetChildren_impl_in_arg1 = (string)i_context.GetArg( typeof(string), 0 );
                // Unassigned until the impl sets it through out.
                MibVars __MibGetChildren_impl_out_arg2;

                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).MibGetChildren_impl(__MibGetChildren_impl_in_arg1,out __MibGetChildren_impl_out_arg2);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();

                // Add the return values.  This does the necessary Xml conversion.
                i_context.AddRetval(__MibGetChildren_impl_out_arg2);

                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>MibGetType</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method MibGetType_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_MibGetType_2(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Gets the arguments passed to us -- does the type conversion 
                // from XML to CSharp -- i.e. unmarshalling.
                string __MibGetType_impl_in_arg1 = (string)i_context.GetArg( typeof(string), 0 );
                string __MibGetType_impl_out_arg2;

                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).MibGetType_impl(__MibGetType_impl_in_arg1,out __MibGetType_impl_out_arg2);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();

                // Add the return values.  This does the necessary Xml conversion.
                i_context.AddRetval(__MibGetType_impl_out_arg2);

                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>MibGetDescription</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method MibGetDescription_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_MibGetDescription_3(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Gets the arguments passed to us -- does the type conversion 
                // from XML to CSharp -- i.e. unmarshalling.
                string __MibGetDescription_impl_in_arg1 = (string)i_context.GetArg( typeof(string), 0 );
                string __MibGetDescription_impl_out_arg2;

                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).MibGetDescription_impl(__MibGetDescription_impl_in_arg1,out __MibGetDescription_impl_out_arg2);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();

                // Add the return values.  This does the necessary Xml conversion.
                i_context.AddRetval(__MibGetDescription_impl_out_arg2);

                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>MibResolveToName</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method MibResolveToName_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_MibResolveToName_4(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Gets the arguments passed to us -- does the type conversion 
                // from XML to CSharp -- i.e. unmarshalling.
                string __MibResolveToName_impl_in_arg1 = (string)i_context.GetArg( typeof(string), 0 );
                string __MibResolveToName_impl_out_arg2;

                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).MibResolveToName_impl(__MibResolveToName_impl_in_arg1,out __MibResolveToName_impl_out_arg2);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();

                // Add the return values.  This does the necessary Xml conversion.
                i_context.AddRetval(__MibResolveToName_impl_out_arg2);

                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>MibResolveToOID</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method MibResolveToOID_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_MibResolveToOID_5(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Gets the arguments passed to us -- does the type conversion 
                // from XML to CSharp -- i.e. unmarshalling.
                string __MibResolveToOID_impl_in_arg1 = (string)i_context.GetArg( typeof(string), 0 );
                string __MibResolveToOID_impl_out_arg2;

                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).MibResolveToOID_impl(__MibResolveToOID_impl_in_arg1,out __MibResolveToOID_impl_out_arg2);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();

                // Add the return values.  This does the necessary Xml conversion.
                i_context.AddRetval(__MibResolveToOID_impl_out_arg2);

                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>MibAddNewMib</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method MibAddNewMib_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_MibAddNewMib_6(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Gets the arguments passed to us -- does the type conversion 
                // from XML to CSharp -- i.e. unmarshalling.
                string __MibAddNewMib_impl_in_arg1 = (string)i_context.GetArg( typeof(string), 0 );
                // Second in argument, index 1, is the body, after the file name at index 0.
                string __MibAddNewMib_impl_in_arg2 = (string)i_context.GetArg( typeof(string), 1 );

                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).MibAddNewMib_impl(__MibAddNewMib_impl_in_arg1,__MibAddNewMib_impl_in_arg2);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();
                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>Init</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method Init_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_Init_7(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            // No arguments to unmarshal, but ReleaseArgs is still called before the impl, as in
            // every handler.
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).Init_impl();

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();
                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>PopulateStatCatalog</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method PopulateStatCatalog_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_PopulateStatCatalog_8(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).PopulateStatCatalog_impl();

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();
                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>TmplGetTemplates</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method TmplGetTemplates_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_TmplGetTemplates_9(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();
                // Declared after ReleaseArgs here because there are no in arguments to read first.
                SnmpTemplates __TmplGetTemplates_impl_out_arg1;

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).TmplGetTemplates_impl(out __TmplGetTemplates_impl_out_arg1);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();

                // Add the return values.  This does the necessary Xml conversion.
                i_context.AddRetval(__TmplGetTemplates_impl_out_arg1);

                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>TmplRename</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method TmplRename_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_TmplRename_10(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Gets the arguments passed to us -- does the type conversion 
                // from XML to CSharp -- i.e. unmarshalling.
                string __TmplRename_impl_in_arg1 = (string)i_context.GetArg( typeof(string), 0 );
                // TmplRename arguments at indexes 0, 1 and 2 are old name, new name and
                // description, matching the schema order.
                string __TmplRename_impl_in_arg2 = (string)i_context.GetArg( typeof(string), 1 );
                string __TmplRename_impl_in_arg3 = (string)i_context.GetArg( typeof(string), 2 );

                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).TmplRename_impl(__TmplRename_impl_in_arg1,__TmplRename_impl_in_arg2,__TmplRename_impl_in_arg3);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();
                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>TmplLoad</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method TmplLoad_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_TmplLoad_11(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Gets the arguments passed to us -- does the type conversion 
                // from XML to CSharp -- i.e. unmarshalling.
                string __TmplLoad_impl_in_arg1 = (string)i_context.GetArg( typeof(string), 0 );
                string __TmplLoad_impl_out_arg2;

                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).TmplLoad_impl(__TmplLoad_impl_in_arg1,out __TmplLoad_impl_out_arg2);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();

                // Add the return values.  This does the necessary Xml conversion.
                i_context.AddRetval(__TmplLoad_impl_out_arg2);

                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>TmplSave</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method TmplSave_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_TmplSave_12(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Gets the arguments passed to us -- does the type conversion 
                // from XML to CSharp -- i.e. unmarshalling.
                string __TmplSave_impl_in_arg1 = (string)i_context.GetArg( typeof(string), 0 );
                // Index 0 is the name and index 1 the body. The out result is the only return
                // value.
                string __TmplSave_impl_in_arg2 = (string)i_context.GetArg( typeof(string), 1 );
                string __TmplSave_impl_out_arg3;

                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).TmplSave_impl(__TmplSave_impl_in_arg1,__TmplSave_impl_in_arg2,out __TmplSave_impl_out_arg3);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();

                // Add the return values.  This does the necessary Xml conversion.
                i_context.AddRetval(__TmplSave_impl_out_arg3);

                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>TmplRemove</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method TmplRemove_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_TmplRemove_13(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Gets the arguments passed to us -- does the type conversion 
                // from XML to CSharp -- i.e. unmarshalling.
                string __TmplRemove_impl_in_arg1 = (string)i_context.GetArg( typeof(string), 0 );

                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).TmplRemove_impl(__TmplRemove_impl_in_arg1);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();
                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>IsStarted</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method IsStarted_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_IsStarted_14(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();
                // Out-only call, so nothing is read before ReleaseArgs.
                bool __IsStarted_impl_out_arg1;

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).IsStarted_impl(out __IsStarted_impl_out_arg1);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();

                // Add the return values.  This does the necessary Xml conversion.
                i_context.AddRetval(__IsStarted_impl_out_arg1);

                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>IsSourceInUse</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method IsSourceInUse_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_IsSourceInUse_15(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Gets the arguments passed to us -- does the type conversion 
                // from XML to CSharp -- i.e. unmarshalling.
                string __IsSourceInUse_impl_in_arg1 = (string)i_context.GetArg( typeof(string), 0 );
                bool __IsSourceInUse_impl_out_arg2;

                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).IsSourceInUse_impl(__IsSourceInUse_impl_in_arg1,out __IsSourceInUse_impl_out_arg2);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();

                // Add the return values.  This does the necessary Xml conversion.
                i_context.AddRetval(__IsSourceInUse_impl_out_arg2);

                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Handles incoming method calls for the attribute <c>IsStatInUse</c> on objects of this class.  
        /// Attempts to do the necessary data conversions and handling for this class' implementation 
        /// of method IsStatInUse_impl.
        /// </summary>
        /// <param name="i_Object">The object to call the virtual method on.</param>
        /// <param name="i_context">The XML RPC context, containing information from the client and allowing a response to be built.</param>
        private static void Xml_IsStatInUse_16(ct.ServerObjectBase i_object,ct.XmlRequestContext i_context)
        {
            using( new ct.Lock( i_object ) ) // Acquire the object's lock.
            {
                // Gets the arguments passed to us -- does the type conversion 
                // from XML to CSharp -- i.e. unmarshalling.
                string __IsStatInUse_impl_in_arg1 = (string)i_context.GetArg( typeof(string), 0 );
                // Index 0 is the source and index 1 the stat, in schema order.
                string __IsStatInUse_impl_in_arg2 = (string)i_context.GetArg( typeof(string), 1 );
                bool __IsStatInUse_impl_out_arg3;

                // Releases the arguments (in_args).  This is equivalent to calling Dispose()
                // on each argument.
                i_context.ReleaseArgs();

                // Invokes the object method impl.
                ((SnmpPluginSkeleton)i_object).IsStatInUse_impl(__IsStatInUse_impl_in_arg1,__IsStatInUse_impl_in_arg2,out __IsStatInUse_impl_out_arg3);

                // Sends the result to the client.               
                // Marshals the result (return) values into an Xml response for the client.
                // Create a standard xml response in the context.
                i_context.BeginResponse();

                // Add the return values.  This does the necessary Xml conversion.
                i_context.AddRetval(__IsStatInUse_impl_out_arg3);

                // Sends back the response.
                i_context.EndAndSendResponse();
            }
        }

        #endregion Method Handlers

        /// <summary>
        /// Adds no matching of its own and defers entirely to the base class.
        /// </summary>
        public override bool EventMatcher( ct.XmlRequestContext i_context )
        {
            return base.EventMatcher(i_context);
        }

        /// <summary>
        /// Builds a new ClassInfo on every read. It chains to the base class info and lists the
        /// user-defined types this class depends on.
        /// </summary>
        public new static ct.PackageManager.ClassInfo _classInfo
        {
            get
            {
                ArrayList dependencies = new ArrayList();
                // Version 1 matches version="1" on the SnmpTemplate struct in kMetaSchema.
                // Changing one without the other breaks the match.
                dependencies.Add( new ct.PackageManager.UserDefinedTypeVersion( "SnmpPlugin.SnmpTemplate", 1, false ) );
                dependencies.Add( new ct.PackageManager.UserDefinedTypeVersion( "SnmpPlugin", 1, false ) );

                // The class name "SnmpPlugin" and version 1 must agree with the nodeType in the
                // schema and the "SnmpPlugin." prefix used in type names.
                return new ct.PackageManager.ClassInfo(
                    GenericStatSourceSkeleton._classInfo,
                    typeof(SnmpPlugin),
                    "SnmpPlugin",
                    1,
                    false,
                    dependencies,
                    "" );
            }
        }

    }

}
