using System;
using valdelin.scs;
using valdelin.ct;
namespace valdelin.tscs {

    /// <summary>
    /// defines a search item as it is to be defined in resolv.conf 
    /// </summary>
    public abstract class DnsSearchSkeleton : XProtocolObject {
        //! <summary>The XML meta schema describing the DnsSearch properties.</summary>
        public const string kMetaSchema = "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n            <Node nodeType=\"DnsSearch\" baseType=\"\">\r\n            \t<help>Describes a search item as to be defined in resolv.conf</help>\r\n                <PropertyString>\r\n            \t\t<name>search</name>\r\n            \t\t<default>Untitled</default>\r\n            \t\t<description>Search list for host-name lookup</description>\r\n            \t\t<regex>((([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9])\\.?)*([A-Za-z][A-Za-z0-9\\-]*[A-Za-z0-9]))</regex>\r\n            \t\t<regexDescription>Must contain letters, numbers, '-' and '.' only. May not be empty. Does not conform to RFC1035 definition.</regexDescription>\r\n            \t\t<help><![CDATA[Search list for host-name lookup.\r\n            The search list is normally determined from the local domain name; by default, it contains only the local domain name.  This may be  changed\r\n            by  listing  the  desired domain search path following the search keyword with spaces or tabs separating the names.  Resolver queries having\r\n            fewer than ndots dots (default is 1) in them will be attempted using each component of the search path in turn until a match is found.   For\r\n            environments  with  multiple subdomains please read options ndots:n below to avoid man-in-the-middle attacks and unnecessary traffic for the\r\n            root-dns-servers.  Note that this process may be slow and will generate a lot of network traffic if the servers for the listed  domains  are\r\n            not local, and that queries will time out if no server is available for one of the domains.\r\n            The search list is currently limited to six domains with a total of 256 characters.]]></help>\r\n            \t</PropertyString>\r\n            </Node>\r\n        ";

        //! <summary>This is the DnsSearch Meta Schema.  Its state is included in the MetaSchemaDoc.</summary>
        public new static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);

        //! <summary>Remote methods of this class, keyed by fingerprint.</summary>
        protected new static readonly System.Collections.Hashtable ms_Methods = (System.Collections.Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();

        // Property class members.  These are instances of properties that are child objects.
        protected PropertyString m_search = null;

        //! <summary>
        //! Default constructor--sets up each property with its corresponding schema.
        //! </summary>
        public DnsSearchSkeleton() {
            //! Get a list of children schemas
            System.Collections.SortedList propertyMap = ms_metaSchema.GetPropertyMap();
            //! Setup each property with its corresponding schema.
            m_search = new PropertyString("Untitled", (valdelin.scs.Schema)propertyMap["search"], this);
        }



        //! <summary>
        //! This calls object-tree clean-up from the XProtocolObject, then it
        //! cleans up its own objects.
        //! </summary>
        public override void Dispose() {
            // Guards against a second Dispose, which would dispose m_search twice.
            if (m_disposed) return;

            // Base clean-up runs first, then this class's own property is released.
            base.Dispose();
            m_search.Dispose();
        }




        //! Get the DnsSearch's metaschema
        public override valdelin.scs.SchemaNode schema {
            // Shared static schema. The regex used here, unlike the one for domain, has no
            // trailing '*', so an empty search value is rejected.
            get { return DnsSearchSkeleton.ms_metaSchema; }
        }




        #region Property Accessors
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
        public System.String search
        {
            // Same unchanged-value shortcut as the other generated setters, so no events fire for
            // a no-op assignment.
            set
            {
                //Store the value prior to setting the new value
                object oldValue=m_search.v;
                // Unlike the schema, this setter does not reject empty or malformed strings.
                if (object.Equals(oldValue,value)) return;
                //If anyone listening, pre-set value handler
                if (EventSearchChanging!=null && !valdelin.ct.ExecContext.CurrentContext.DisableEvents) EventSearchChanging(this, new valdelin.ct.ValueChangeEvent(m_search.Name,oldValue,value)); 
                //Set the new value
                m_search.v=value;
                //If anyone listening, do post-set value handler
                if (EventSearchChanged!=null) valdelin.ct.ExecContext.CurrentContext.ProcessEvent(EventSearchChanged, this, new valdelin.ct.ValueChangeEvent(m_search.Name,oldValue,value));
            }

            // Value as stored, which defaults to "Untitled" until it is set.
            get { return m_search.v; }
        }
            /// <summary>
            /// Event that is delivered immediately before m_search's value changes
            /// </summary>
            public event valdelin.ct.ValueChangeHandler EventSearchChanging;
            /// <summary>
            /// Event that is delivered immediately after m_search's value changes
            /// </summary>
            public event valdelin.ct.ValueChangeHandler EventSearchChanged;
                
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
            // Returns null for an unknown fingerprint.
            return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
        }



        //! <summary>
        //! Retrieves the XRemoteDelegate for a method, given its fingerprint
        //! </summary>
        public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            // The table is cloned from XProtocolObjectSkeleton, so inherited methods are found
            // here too.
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
        //! This is the entry point that the package manager uses to start up the class DnsSearch.
        //! This is called by reflection
        //! </summary>

        public static new valdelin.ct.PackageManager.ClassInfo _classInfo {
            // A new ClassInfo is built on each read. The name and version must stay stable for
            // saved objects.
            get {
                //! <remarks>Build a shell ClassInfo for DnsSearch</remarks>
                System.Collections.ArrayList arrFullPrevNamesList = new System.Collections.ArrayList();

                //! Build the DerivationInfo for this type

                arrFullPrevNamesList.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("DnsSearch", 1, false));

                
                // The parent is XProtocolObjectSkeleton, which matches the empty baseType in
                // kMetaSchema.
                return new valdelin.ct.PackageManager.ClassInfo(valdelin.ct.XProtocolObjectSkeleton._classInfo, typeof(DnsSearch), "DnsSearch", 1, false, arrFullPrevNamesList, "");
            }
        }

    }
}
