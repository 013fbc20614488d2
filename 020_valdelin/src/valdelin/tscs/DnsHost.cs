/*
 * Models one host entry with an IP, a name and two aliases, each held in a PropertyString that is
 * built from a per-property schema taken from kMetaSchema. The XML is parsed once into the static
 * ms_metaSchema, and the constructor uses its property map to create the four wrappers with their
 * starting values. Every public setter runs the same steps in order: return if the value is
 * unchanged, run the Changing handlers unless the current ExecContext disables events, store the
 * value, then pass the Changed handlers to that context's ProcessEvent. The remote-method table
 * starts as a copy of XProtocolObject's, and DnsHost adds only an empty constructor.
 */
namespace valdelin.tscs {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;

    using valdelin.scs;
    using valdelin.ct;

    /// <summary>
    /// Abstract class in which all of DnsHost's state and behaviour live; the derived DnsHost only
    /// supplies a public constructor.
    /// </summary>
    public abstract class DnsHostSkeleton : XProtocolObject {
        // this is the meta-schema description of the server object. It defines the static nature
        // of the object. The class info can be used to create the other part of the meta schema:
        // the inherited schema, if any. 
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            <Node nodeType=""DnsHost"" baseType="""">
            	<help>Describes a host as to be defined in hosts file</help>
                <PropertyString>
                    <name>hostIP</name>
                    <default>127.0.0.1</default>
            		<regex>\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b</regex>
            		<regexDescription>It is not a correct Ip address.</regexDescription>
                    <description>The IP associated with the host name</description>
                </PropertyString>
                <PropertyString>
                    <name>hostName</name>
                    <default>localhost</default>
            		<regex>((([A-Za-z][A-Za-z0-9\-]*[A-Za-z0-9])\.?)*([A-Za-z][A-Za-z0-9\-]*[A-Za-z0-9]))</regex>
            		<regexDescription>Must contain letters, numbers, '-' and '.' only. May not be empty. Does not conform to RFC1035 definition.</regexDescription>
                    <description>The host name</description>
                </PropertyString>
                <PropertyString>
                    <name>alias1</name>
                    <default></default>
            		<regex>((([A-Za-z][A-Za-z0-9\-]*[A-Za-z0-9])\.?)*([A-Za-z][A-Za-z0-9\-]*[A-Za-z0-9]))*</regex>
            		<regexDescription>Must contain letters, numbers, '-' and '.' only. Does not conform to RFC1035 definition.</regexDescription>
                    <description>Alias for name</description>
                    <help><![CDATA[Aliases provide for name changes, alternate spellings, shorter hostnames, or  generic  hostnames
                   (for example, localhost)]]></help>
                </PropertyString>
                <PropertyString>
                    <name>alias2</name>
                    <default></default>
            		<regex>((([A-Za-z][A-Za-z0-9\-]*[A-Za-z0-9])\.?)*([A-Za-z][A-Za-z0-9\-]*[A-Za-z0-9]))*</regex>
            		<regexDescription>Must contain letters, numbers, '-' and '.' only. Does not conform to RFC1035 definition.</regexDescription>
                    <description>Second alias for name</description>
                    <help><![CDATA[Aliases provide for name changes, alternate spellings, shorter hostnames, or  generic  hostnames
                   (for example, localhost)]]></help>
                </PropertyString>
            </Node>
        ";

        // Parse the string representation and turn it into an internal object.
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);

        // This returns the remote methods supported by this class. We start from an empty table.
        protected static readonly Hashtable ms_Methods = null;

        // hook for major event
        private ValueChangeHandler EventHostIPChangingHandlers = null;
        /// <summary>
        /// Eight private delegate fields, one Changing and one Changed per property; each is null
        /// while nobody is subscribed, and the setters skip raising in that case.
        /// </summary>
        private ValueChangeHandler EventHostIPChangedHandlers = null;
        private ValueChangeHandler EventHostNameChangingHandlers = null;
        private ValueChangeHandler EventHostNameChangedHandlers = null;
        private ValueChangeHandler EventAlias1ChangingHandlers = null;
        private ValueChangeHandler EventAlias1ChangedHandlers = null;
        private ValueChangeHandler EventAlias2ChangingHandlers = null;
        private ValueChangeHandler EventAlias2ChangedHandlers = null;

        // Static constructor for pre-compilation
        static DnsHostSkeleton()
        {
            // The shallow clone keeps this class's table separate from XProtocolObjectSkeleton's,
            // so entries added here do not leak into the base, though the XRemoteMethod values
            // stay shared.
            ms_Methods = (Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone();
        }

        // Public event attachment points
        public event ValueChangeHandler EventHostIPChanging {
            // Synchronized locks the instance for the duration of the accessor, so concurrent add
            // and remove calls on this object cannot overwrite each other's delegate update.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventHostIPChangingHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                // Removing a handler that is not subscribed changes nothing, and removing the last
                // one returns the field to null.
                EventHostIPChangingHandlers -= value;
            }
        }

        public event ValueChangeHandler EventHostIPChanged {
            // Each Changed event follows the same locking pattern as its Changing counterpart, but
            // each writes to its own field, so subscribing to one does not subscribe to the other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventHostIPChangedHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventHostIPChangedHandlers -= value;
            }
        }

        public event ValueChangeHandler EventHostNameChanging {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventHostNameChangingHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventHostNameChangingHandlers -= value;
            }
        }

        public event ValueChangeHandler EventHostNameChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventHostNameChangedHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventHostNameChangedHandlers -= value;
            }
        }

        public event ValueChangeHandler EventAlias1Changing {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventAlias1ChangingHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventAlias1ChangingHandlers -= value;
            }
        }

        public event ValueChangeHandler EventAlias1Changed {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventAlias1ChangedHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventAlias1ChangedHandlers -= value;
            }
        }

        public event ValueChangeHandler EventAlias2Changing {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventAlias2ChangingHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventAlias2ChangingHandlers -= value;
            }
        }

        public event ValueChangeHandler EventAlias2Changed {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventAlias2ChangedHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventAlias2ChangedHandlers -= value;
            }
        }


        // Child Properties. Cannot be serialized in initializers.
        protected PropertyString m_hostIP = null;
        protected PropertyString m_hostName = null;
        protected PropertyString m_alias1 = null;
        protected PropertyString m_alias2 = null;

        public DnsHostSkeleton() {
            SortedList propsMap;
            propsMap = ms_metaSchema.GetPropertyMap();
            m_hostIP = new PropertyString("127.0.0.1", (Schema)propsMap["hostIP"], this);
            m_hostName = new PropertyString("localhost", (Schema)propsMap["hostName"], this);
            // Both aliases start empty, and their schema pattern ends in *, so an empty value
            // matches it, whereas an empty hostName does not match hostName's pattern.
            m_alias1 = new PropertyString("", (Schema)propsMap["alias1"], this);
            m_alias2 = new PropertyString("", (Schema)propsMap["alias2"], this);
        }

        /// <summary>
        /// Guarded by m_disposed so a second call does nothing; the base object is disposed before
        /// the four wrappers made in the constructor.
        /// </summary>
        public override void Dispose() {
            if (! m_disposed) {
                base.Dispose();
                m_hostIP.Dispose();
                m_hostName.Dispose();
                m_alias1.Dispose();
                m_alias2.Dispose();
            }
        }

        public override SchemaNode schema {
            get {
                // Returns the static schema shared by every DnsHost, parsed once with
                // XProtocolObject's schema as parent.
                return ms_metaSchema;
            }
        }

        [SerializableProperty]
        public string hostIP {
            get {
                return m_hostIP.v;
            }
            set {
                object oldValue = m_hostIP.v;
                if (Object.Equals(oldValue, value)) {
                    return;
                }

                // -- Fire Pre-Value-Change event here
                if (EventHostIPChangingHandlers != null && ! ExecContext.CurrentContext.DisableEvents) {
                    // Runs synchronously before the store unless the current context disables
                    // events; an exception thrown by a handler stops the setter, so m_hostIP keeps
                    // its old value.
                    EventHostIPChangingHandlers(this, new ValueChangeEvent(m_hostIP.Name,oldValue,value));
                }

                // -- Setting new value here
                m_hostIP.v = value;

                // -- Put the event in the queue here
                if (EventHostIPChangedHandlers != null) {
                    // The Changed handlers go to the current context's ProcessEvent together with
                    // a freshly built event instead of being called here, and this branch ignores
                    // DisableEvents.
                    ExecContext.CurrentContext.ProcessEvent(EventHostIPChangedHandlers,this,new ValueChangeEvent(m_hostIP.Name,oldValue,value));
                }
            }
        }

        [SerializableProperty]
        public string hostName {
            get {
                return m_hostName.v;
            }
            set {
                object oldValue = m_hostName.v;
                // From the starting value "localhost", assigning "localhost" returns here, while
                // assigning "gateway" raises events with old "localhost" and new "gateway".
                if (Object.Equals(oldValue, value)) {
                    return;
                }

                // -- Fire Pre-Value-Change event here
                if (EventHostNameChangingHandlers != null && ! ExecContext.CurrentContext.DisableEvents) {
                    // The event carries the wrapper's Name along with the old and new values, so a
                    // handler shared by several properties can tell which one is changing.
                    EventHostNameChangingHandlers(this, new ValueChangeEvent(m_hostName.Name,oldValue,value));
                }

                // -- Setting new value here
                m_hostName.v = value;

                // -- Put the event in the queue here
                if (EventHostNameChangedHandlers != null) {
                    ExecContext.CurrentContext.ProcessEvent(EventHostNameChangedHandlers,this,new ValueChangeEvent(m_hostName.Name,oldValue,value));
                }
            }
        }

        [SerializableProperty]
        public string alias1 {
            get {
                return m_alias1.v;
            }
            set {
                object oldValue = m_alias1.v;
                if (Object.Equals(oldValue, value)) {
                    return;
                }

                // -- Fire Pre-Value-Change event here
                if (EventAlias1ChangingHandlers != null && ! ExecContext.CurrentContext.DisableEvents) {
                    // Changing and Changed each receive their own ValueChangeEvent instance built
                    // from the same name, old value and new value.
                    EventAlias1ChangingHandlers(this, new ValueChangeEvent(m_alias1.Name,oldValue,value));
                }

                // -- Setting new value here
                m_alias1.v = value;

                // -- Put the event in the queue here
                if (EventAlias1ChangedHandlers != null) {
                    ExecContext.CurrentContext.ProcessEvent(EventAlias1ChangedHandlers,this,new ValueChangeEvent(m_alias1.Name,oldValue,value));
                }
            }
        }

        [SerializableProperty]
        public string alias2 {
            get {
                return m_alias2.v;
            }
            set {
                object oldValue = m_alias2.v;
                // Same steps as alias1 but with its own pair of handler fields, so subscribers to
                // one alias are not told about changes to the other.
                if (Object.Equals(oldValue, value)) {
                    return;
                }

                // -- Fire Pre-Value-Change event here
                if (EventAlias2ChangingHandlers != null && ! ExecContext.CurrentContext.DisableEvents) {
                    EventAlias2ChangingHandlers(this, new ValueChangeEvent(m_alias2.Name,oldValue,value));
                }

                // -- Setting new value here
                m_alias2.v = value;

                // -- Put the event in the queue here
                if (EventAlias2ChangedHandlers != null) {
                    ExecContext.CurrentContext.ProcessEvent(EventAlias2ChangedHandlers,this,new ValueChangeEvent(m_alias2.Name,oldValue,value));
                }
            }
        }

        // Support for remote methods goes here.        
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
            // The Hashtable indexer yields null for an unknown fingerprint, which this cast passes
            // through as a null XRemoteMethod.
            return (XRemoteMethod) ms_Methods[i_fingerprint];
        }

        public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            // Instance lookup in the same static table used by GetRemoteMethodStatic, so both
            // always give the same answer.
            return (XRemoteMethod) ms_Methods[i_fingerprint];
        }

        // Event matcher method
        public override bool EventMatcher(XmlRequestContext i_context) {
            // Defers the match entirely to the base class.
            return base.EventMatcher (i_context);
        }

        public static PackageManager.ClassInfo _classInfo {
            get {
                // A fresh ClassInfo is built on each read: parent XProtocolObject's class info,
                // type DnsHost, version 1, and a single previous-version entry for version 1.
                ArrayList previousVersions = new ArrayList();
                previousVersions.Add(new PackageManager.UserDefinedTypeVersion("DnsHost",1,false));
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo,typeof(DnsHost), "DnsHost", 1, false, previousVersions, "");
            }
        }
    }

    /// <summary>
    /// Describes a host as to be defined in hosts file
    /// </summary>		
    public class DnsHost : DnsHostSkeleton {

        /// <summary>
        /// Nothing to set here, because the skeleton constructor has already created all four
        /// property wrappers before this body runs.
        /// </summary>
        public DnsHost() {
        }
    }
} // namespace valdelin.tscs
