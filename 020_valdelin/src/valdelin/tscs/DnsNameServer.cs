namespace valdelin.tscs {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;

    using valdelin.scs;
    using valdelin.ct;

    /// <summary>
    /// A single resolver name-server entry; a list of these objects gives the order in which
    /// servers are queried.
    /// </summary>
    public abstract class DnsNameServerSkeleton : XProtocolObject {
        // this is the meta-schema description of the server object. It defines the static nature
        // of the object. The class info can be used to create the other part of the meta schema:
        // the inherited schema, if any. 
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            <Node nodeType=""DnsNameServer"" baseType="""">
            	<help>Describes a nameserver item as to be defined in resolv.conf</help>
                <PropertyString>
            		<name>nameServer</name>
            		<default>127.0.0.1</default>
            		<description>Name server IP address</description>
            		<regex>\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b</regex>
            		<regexDescription>It is not a correct Ip address.</regexDescription>
            		<help><![CDATA[Name server IP address
            Internet address (in dot notation) of a name server that the resolver should query.  Up to MAXNS (currently 3, see <resolv.h>) name  servers
            may  be  listed,  one  per keyword.  If there are multiple servers, the resolver library queries them in the order listed.  If no nameserver
            entries are present, the default is to use the name server on the local machine.  (The algorithm used is to try a name server,  and  if  the
            query  times  out,  try  the  next, until out of name servers, then repeat trying all the name servers until a maximum number of retries are
            made.)
            ]]></help>
            	</PropertyString>
            </Node>
        ";

        // Parse the string representation and turn it into an internal object.
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);

        // This returns the remote methods supported by this class. We start from an empty table.
        protected static readonly Hashtable ms_Methods = null;

        // hook for major event
        private ValueChangeHandler EventNameServerChangingHandlers = null;
        private ValueChangeHandler EventNameServerChangedHandlers = null;

        // Static constructor for pre-compilation
        static DnsNameServerSkeleton()
        {
            ms_Methods = (Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone();
        }

        // Public event attachment points
        public event ValueChangeHandler EventNameServerChanging {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventNameServerChangingHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventNameServerChangingHandlers -= value;
            }
        }

        public event ValueChangeHandler EventNameServerChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventNameServerChangedHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventNameServerChangedHandlers -= value;
            }
        }


        // Child Properties. Cannot be serialized in initializers.
        protected PropertyString m_nameServer = null;

        public DnsNameServerSkeleton() {
            SortedList propsMap;
            propsMap = ms_metaSchema.GetPropertyMap();
            m_nameServer = new PropertyString("127.0.0.1", (Schema)propsMap["nameServer"], this);
        }

        public override void Dispose() {
            if (! m_disposed) {
                base.Dispose();
                m_nameServer.Dispose();
            }
        }

        public override SchemaNode schema {
            get {
                return ms_metaSchema;
            }
        }

        [SerializableProperty]
        public string nameServer {
            get {
                return m_nameServer.v;
            }
            set {
                object oldValue = m_nameServer.v;
                // Assigning the same address again is silent; no changing or changed event is
                // raised.
                if (Object.Equals(oldValue, value)) {
                    return;
                }

                // -- Fire Pre-Value-Change event here
                if (EventNameServerChangingHandlers != null && ! ExecContext.CurrentContext.DisableEvents) {
                    // A pre-change handler runs synchronously on the setter's thread and can abort
                    // the change by throwing.
                    EventNameServerChangingHandlers(this, new ValueChangeEvent(m_nameServer.Name,oldValue,value));
                }

                // -- Setting new value here
                m_nameServer.v = value;

                // -- Put the event in the queue here
                if (EventNameServerChangedHandlers != null) {
                    // The after-change notification is queued through the current execution
                    // context, so it runs in that context's order and not necessarily before the
                    // setter returns.
                    ExecContext.CurrentContext.ProcessEvent(EventNameServerChangedHandlers,this,new ValueChangeEvent(m_nameServer.Name,oldValue,value));
                }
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
                previousVersions.Add(new PackageManager.UserDefinedTypeVersion("DnsNameServer",1,false));
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo,typeof(DnsNameServer), "DnsNameServer", 1, false, previousVersions, "");
            }
        }
    }

    /// <summary>
    /// Describes a nameserver item as to be defined in resolv.conf
    /// </summary>		
    public class DnsNameServer : DnsNameServerSkeleton {

        public DnsNameServer() {
        }
    }
} // namespace valdelin.tscs
