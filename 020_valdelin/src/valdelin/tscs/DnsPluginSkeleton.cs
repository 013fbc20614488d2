using System;
using valdelin.scs;
using valdelin.ct;
namespace valdelin.tscs {
    //! Contains the settings from resolv.conf and hosts
    public abstract class DnsPluginSkeleton : GlobalPlugin {
        //! <summary>The XML meta schema describing the DnsPlugin properties.</summary>
        public const string kMetaSchema = "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\" ?> \r\n            <Node nodeType=\"DnsPlugin\" baseType=\"GlobalPlugin\">\r\n            \t<help>Contains the settings from resolv.conf and hosts</help>\r\n            \t<PropertyString>\r\n            \t\t<name>domain</name>\r\n            \t\t<default></default>\r\n            \t\t<regex>((([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9])\\.?)*([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9]))*</regex>\r\n            \t\t<regexDescription>Must contain letters, numbers, '-' and '.' only. Does not conform to RFC1035 definition.</regexDescription>\r\n            \t\t<description>Local domain name</description>\r\n            \t\t<help><![CDATA[Local domain name.\r\n            Most queries for names within this domain can use short names relative to the local domain.  If no domain entry is present,  the  domain  is\r\n            determined  from  the local host name returned by gethostname(); the domain part is taken to be everything after the first `.'.  Finally, if\r\n            the host name does not contain a domain part, the root domain is assumed.]]></help>\r\n            \t</PropertyString>\r\n            \t<PropertyInt>\r\n            \t\t<name>timeout</name>\r\n            \t\t<min>0</min>\r\n            \t\t<default>5</default>\r\n            \t\t<description>Timeout that resolver will wait for a response from a remote name server, before retrying from another </description>\r\n            \t\t<help><![CDATA[Timeout that resolver will wait for a response from a remote name server, before retrying the query via a different name server.]]></help>\r\n            \t</PropertyInt>\r\n            \t<PropertyNodeList nodeType=\"DnsNameServer\">\r\n            \t\t<name>nameServerList</name>\r\n            \t\t<description>The list of name servers</description>\r\n            \t</PropertyNodeList>\r\n            \t<PropertyNodeList nodeType=\"DnsSearch\">\r\n            \t\t<name>searchList</name>\r\n            \t\t<description>The search list for host-name lookup</description>\r\n            \t</PropertyNodeList>\r\n            \t<PropertyNodeList nodeType=\"DnsHost\">\r\n            \t\t<name>hostList</name>\r\n            \t\t<description>The list of hosts</description>\r\n            \t</PropertyNodeList>\r\n            </Node>\r\n            \r\n        ";

        //! <summary>This is the DnsPlugin Meta Schema.  Its state is included in the MetaSchemaDoc.</summary>
        public new static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, GlobalPluginSkeleton.ms_metaSchema);

        //! <summary>Remote methods of this class, keyed by fingerprint.</summary>
        protected new static readonly System.Collections.Hashtable ms_Methods = (System.Collections.Hashtable)GlobalPluginSkeleton.ms_Methods.Clone();

        // Property class members.  These are instances of properties that are child objects.
        protected PropertyString m_domain = null;
        /// <summary>
        /// Initialised in the constructor, so the value property can dereference it without a null
        /// check; the default of 5 must stay in step with the schema's default.
        /// </summary>
        protected PropertyInt m_timeout = null;
        protected MAIDnsNameServerList m_nameServerList = null;
        protected MAIDnsSearchList m_searchList = null;
        protected MAIDnsHostList m_hostList = null;

        //! <summary>
        //! Default constructor--sets up each property with its corresponding schema.
        //! </summary>
        public DnsPluginSkeleton() {
            //! Get a list of children schemas
            System.Collections.SortedList propertyMap = ms_metaSchema.GetPropertyMap();
            //! Setup each property with its corresponding schema.
            m_domain = new PropertyString("", (valdelin.scs.Schema)propertyMap["domain"], this);
            // The literal 5 repeats the schema's <default>5</default>. Change both together, or a
            // new object and one built from the schema defaults will start with different
            // timeouts.
            m_timeout = new PropertyInt(5, (valdelin.scs.Schema)propertyMap["timeout"], this);
            // Each list gets the schema of its own property name. If a name such as
            // "nameServerList" is misspelled here, the indexer returns null and the list is built
            // with no schema.
            m_nameServerList = new MAIDnsNameServerList((valdelin.scs.Schema)propertyMap["nameServerList"], this);
            m_searchList = new MAIDnsSearchList((valdelin.scs.Schema)propertyMap["searchList"], this);
            m_hostList = new MAIDnsHostList((valdelin.scs.Schema)propertyMap["hostList"], this);
        }



        //! <summary>
        //! This calls object-tree clean-up from the base class, then it
        //! cleans up its own objects.
        //! </summary>
        public override void Dispose() {
            // Dispose may be called more than once. This early return keeps the base and the child
            // properties from being disposed twice.
            if (m_disposed) return;

            // The base class runs its tree clean-up first, and only then are this class's own
            // property objects released.
            base.Dispose();
            // The order matches the order of declaration. Each member was set in the constructor,
            // so none is null here unless construction failed part way.
            m_domain.Dispose();
            m_timeout.Dispose();
            m_nameServerList.Dispose();
            m_searchList.Dispose();
            m_hostList.Dispose();
        }




        //! Get the DnsPlugin's metaschema
        public override valdelin.scs.SchemaNode schema {
            // Returns the shared static schema rather than one built per instance, so every
            // DnsPlugin reports the same property rules.
            get { return DnsPluginSkeleton.ms_metaSchema; }
        }




        #region Property Accessors
        /*! Local domain name
 */
        [valdelin.ct.SerializableProperty]
        public System.String domain
        {
            // The setter does nothing when the value is unchanged, so neither event fires for a
            // no-op assignment.
            set
            {
                //Store the value prior to setting the new value
                object oldValue=m_domain.v;
                // object.Equals also handles null, so setting null over a null value is a no-op as
                // well.
                if (object.Equals(oldValue,value)) return;
                //If anyone listening, pre-set value handler
                if (EventDomainChanging!=null && !valdelin.ct.ExecContext.CurrentContext.DisableEvents) EventDomainChanging(this, new valdelin.ct.ValueChangeEvent(m_domain.Name,oldValue,value)); 
                //Set the new value
                m_domain.v=value;
                //If anyone listening, do post-set value handler
                if (EventDomainChanged!=null) valdelin.ct.ExecContext.CurrentContext.ProcessEvent(EventDomainChanged, this, new valdelin.ct.ValueChangeEvent(m_domain.Name,oldValue,value));
            }

            // No validation happens on set. The domain regex is checked elsewhere against the
            // schema, not in this accessor.
            get { return m_domain.v; }
        }
            /// <summary>
            /// Event that is delivered immediately before m_domain's value changes
            /// </summary>
            public event valdelin.ct.ValueChangeHandler EventDomainChanging;
            /// <summary>
            /// Event that is delivered immediately after m_domain's value changes
            /// </summary>
            public event valdelin.ct.ValueChangeHandler EventDomainChanged;
                    /*! Timeout that resolver will wait for a response from a remote name server, before retrying from another 
 */
        [valdelin.ct.SerializableProperty]
        public System.Int64 timeout
        {
            // The value is boxed as Int64 for the comparison, so 5 and 5L compare as equal, but
            // the schema minimum of 0 is not enforced here.
            set
            {
                //Store the value prior to setting the new value
                object oldValue=m_timeout.v;
                // Returning early means listeners never see a change event with equal old and new
                // values.
                if (object.Equals(oldValue,value)) return;
                //If anyone listening, pre-set value handler
                if (EventTimeoutChanging!=null && !valdelin.ct.ExecContext.CurrentContext.DisableEvents) EventTimeoutChanging(this, new valdelin.ct.ValueChangeEvent(m_timeout.Name,oldValue,value)); 
                //Set the new value
                m_timeout.v=value;
                //If anyone listening, do post-set value handler
                if (EventTimeoutChanged!=null) valdelin.ct.ExecContext.CurrentContext.ProcessEvent(EventTimeoutChanged, this, new valdelin.ct.ValueChangeEvent(m_timeout.Name,oldValue,value));
            }

            // Reads straight from the property object, with no copy kept in a field.
            get { return m_timeout.v; }
        }
            /// <summary>
            /// Event that is delivered immediately before m_timeout's value changes
            /// </summary>
            public event valdelin.ct.ValueChangeHandler EventTimeoutChanging;
            /// <summary>
            /// Event that is delivered immediately after m_timeout's value changes
            /// </summary>
            public event valdelin.ct.ValueChangeHandler EventTimeoutChanged;
                
        //! MAIDnsNameServerList is an valdelin.tscs.DnsNameServer list class
        public class MAIDnsNameServerList : valdelin.ct.PropertyObjectList {
            //! MAIDnsNameServerList constructor - store the schema of a single DnsNameServer item, and the parent object
            public MAIDnsNameServerList(valdelin.scs.Schema i_schema, valdelin.ct.ServerObjectBase i_parent) : base(i_schema, typeof(DnsNameServer), false, i_parent) {
            }



            //! MAIDnsNameServerList indexer accesses the list element
            public DnsNameServer this[int i_index] {
                // Casts the untyped base element. An element of another type stored through the
                // base class would throw InvalidCastException here.
                get { return (DnsNameServer)base[i_index]; }
                set { base[i_index] = value; }
            }



            //! MAIDnsNameServerList Insert inserts the value
            public void Insert(int i_index, DnsNameServer i_value) {
                // Typed wrapper over the untyped base list, so only DnsNameServer items go in
                // through this class.
                base.Insert(i_index, i_value);
            }



            //! MAIDnsNameServerList Add appends the value
            public new int Add(DnsNameServer i_value) {
                return base.Add(i_value);
            }



            //! MAIDnsNameServerList Contains returns True if the value is found
            public Boolean Contains(DnsNameServer i_value) {
                return base.Contains(i_value);
            }



            //! MAIDnsNameServerList IndexOf returns the index of the value.
            public new int IndexOf(DnsNameServer i_value) {
                return base.IndexOf(i_value);
            }



            //! MAIDnsNameServerList Remove removes the item passed in.
            public new void Remove(DnsNameServer i_value) {
                base.Remove(i_value);
            }
        }

        /*! The list of name servers
 */
        [valdelin.ct.SerializableProperty]
        public MAIDnsNameServerList nameServerList { 
            // Get-only, so callers change the list's contents but can never replace the list
            // itself.
            get { return m_nameServerList; }
        }
        /*! Search list for host-name lookup.
The search list is normally determined from the local domain name; by default, it contains only the local domain name.  This may be  changed
            by  listing  the  desired domain search path following the search keyword with spaces or tabs separating the names.  Resolver queries having
            fewer than ndots dots (default is 1) in them will be attempted using each component of the search path in turn until a match is found.   For
            environments  with  multiple subdomains please read options ndots:n below to avoid man-in-the-middle attacks and unnecessary traffic for the
            root-dns-servers.  Note that this process may be slow and will generate a lot of network traffic if the servers for the listed  domains  are
            not local, and that queries will time out if no server is available for one of the domains.
            The search list is currently limited to six domains with a total of 256 characters.
 */
        [valdelin.ct.SerializableProperty]
        public MAIDnsSearchList searchList { 
            // Get-only. The limit of six entries and 256 characters is checked only in
            // DnsPlugin.Verifier, not when items are added.
            get { return m_searchList; }
        }
        //! MAIDnsSearchList is an valdelin.tscs.DnsSearch list class
        public class MAIDnsSearchList : valdelin.ct.PropertyObjectList {
            //! MAIDnsSearchList constructor - store the schema of a single DnsSearch item, and the parent object
            public MAIDnsSearchList(valdelin.scs.Schema i_schema, valdelin.ct.ServerObjectBase i_parent) : base(i_schema, typeof(DnsSearch), false, i_parent) {
            }



            //! MAIDnsSearchList indexer accesses the list element
            public DnsSearch this[int i_index] {
                // Same typed cast as the name-server list, here for DnsSearch items.
                get { return (DnsSearch)base[i_index]; }
                set { base[i_index] = value; }
            }



            //! MAIDnsSearchList Insert inserts the value
            public void Insert(int i_index, DnsSearch i_value) {
                base.Insert(i_index, i_value);
            }



            //! MAIDnsSearchList Add appends the value
            public new int Add(DnsSearch i_value) {
                return base.Add(i_value);
            }



            //! MAIDnsSearchList Contains returns True if the value is found
            public Boolean Contains(DnsSearch i_value) {
                return base.Contains(i_value);
            }



            //! MAIDnsSearchList IndexOf returns the index of the value.
            public new int IndexOf(DnsSearch i_value) {
                return base.IndexOf(i_value);
            }



            //! MAIDnsSearchList Remove removes the item passed in.
            public new void Remove(DnsSearch i_value) {
                base.Remove(i_value);
            }
        }

            //! MAIDnsHostList is an valdelin.tscs.DnsHost list class
        public class MAIDnsHostList : valdelin.ct.PropertyObjectList {
            //! MAIDnsHostList constructor - store the schema of a single DnsHost item, and the parent object
            public MAIDnsHostList(valdelin.scs.Schema i_schema, valdelin.ct.ServerObjectBase i_parent) : base(i_schema, typeof(DnsHost), false, i_parent) {
            }



            //! MAIDnsHostList indexer accesses the list element
            public DnsHost this[int i_index] {
                // Same typed cast, here for DnsHost items.
                get { return (DnsHost)base[i_index]; }
                set { base[i_index] = value; }
            }



            //! MAIDnsHostList Insert inserts the value
            public void Insert(int i_index, DnsHost i_value) {
                base.Insert(i_index, i_value);
            }



            //! MAIDnsHostList Add appends the value
            public new int Add(DnsHost i_value) {
                return base.Add(i_value);
            }



            //! MAIDnsHostList Contains returns True if the value is found
            public Boolean Contains(DnsHost i_value) {
                return base.Contains(i_value);
            }



            //! MAIDnsHostList IndexOf returns the index of the value.
            public new int IndexOf(DnsHost i_value) {
                return base.IndexOf(i_value);
            }


            //! MAIDnsHostList Remove removes the item passed in.
            public new void Remove(DnsHost i_value) {
                base.Remove(i_value);
            }
        }

        /*! The list of hosts
 */
        [valdelin.ct.SerializableProperty]
        public MAIDnsHostList hostList { 
            // Get-only, like the other lists, so the list object lives as long as the plugin.
            get { return m_hostList; }
        }
#endregion // Property Accessors



        //! <summary>
        //! Retrieves the XRemoteDelegate for a method, given its fingerprint
        //! </summary>
        //! <param name="i_fingerprint">
        //! The fingerprint of the method to get
        //! </param>
        //! <return>
        //! The XRemoteDelegate for this method
        //! </return>
        public static new valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
            // Hashtable returns null for an unknown fingerprint, so callers get null rather than
            // an exception.
            return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
        }



        //! <summary>
        //! Retrieves the XRemoteDelegate for a method, given its fingerprint
        //! </summary>
        public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            // Uses this class's own cloned table, which also holds every method inherited from
            // GlobalPluginSkeleton.
            return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
        }



        //! <summary>
        //! This method matches an event for this object against a client context list of events
        //! </summary>
        //! <param name="i_context">
        //! The client context holds the events this client wants sent to it.
        //! </param>
        //! <return>
        //! True if a base class matched the event, otherwise false.
        //! </return>
        public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context) {

            //! Check my base classes to see if any of them match
            if (base.EventMatcher(i_context)) return true;

            //! EventMatcher cannot handle this event.  Either it's for a member object that has an
            //! EventMatcher to handle it, or it's invalid.
            return false;
        }


        //! <summary>
        //! This is the entry point that the package manager uses to start up the class DnsPlugin.
        //! This is called by reflection
        //! </summary>

        public static new valdelin.ct.PackageManager.ClassInfo _classInfo {
            // A new ClassInfo is built on every read. The name "DnsPlugin" and version 1 must
            // match what the package manager already stores for saved objects.
            get {
                //! <remarks>Build a shell ClassInfo for DnsPlugin</remarks>
                System.Collections.ArrayList arrFullPrevNamesList = new System.Collections.ArrayList();

                //! Build the DerivationInfo for this type

                arrFullPrevNamesList.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("DnsPlugin", 1, false));

                
                // Chains to GlobalPluginSkeleton's ClassInfo, so the derivation order follows the
                // base type named in kMetaSchema.
                return new valdelin.ct.PackageManager.ClassInfo(valdelin.ct.GlobalPluginSkeleton._classInfo, typeof(DnsPlugin), "DnsPlugin", 1, false, arrFullPrevNamesList, "");
            }
        }

    }
}
