/*
 * Holds three DHCP settings (a server IP, a per-range timeout and an IA type) as properties of a
 * protocol object, each described by a schema. The XML in kMetaSchema is parsed once into the
 * static ms_metaSchema. The constructor then takes one schema per property from its property map
 * and wraps each value in a PropertyString or PropertyInt. Every setter follows the same order:
 * return if the value is unchanged, run the Changing handlers, store the value, then hand the
 * Changed handlers to the current ExecContext. The remote-method table starts as a copy of
 * XProtocolObject's, and DhcpSettings itself adds only a constructor.
 */
namespace valdelin.tscs {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;

    using valdelin.scs;
    using valdelin.ct;

    /// <summary>
    /// Abstract class that holds all DhcpSettings state and behaviour; the concrete DhcpSettings
    /// type below contributes nothing beyond a public constructor.
    /// </summary>
    public abstract class DhcpSettingsSkeleton : XProtocolObject {
        // this is the meta-schema description of the server object. It defines the static nature
        // of the object. The class info can be used to create the other part of the meta schema:
        // the inherited schema, if any. 
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            <Node nodeType=""DhcpSettings"" baseType="""">
                <help>Node to represent dhcp settings</help>
                <PropertyString>
                    <name>dhcpServerIp</name>
                    <default>0.0.0.0</default>
                    <regex>^\s*(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\s*$</regex>
            		<regexDescription>This is not a valid IP address.</regexDescription>
                    <description>Server identifier from which DHCP responses should be honored.</description>
                </PropertyString>
                <PropertyInt>
                    <name>timeOut</name>
                    <default>10</default>
                    <min>1</min>
                    <help>Time out value per range</help>
                </PropertyInt>
                <PropertyString>
                    <name>iaType</name>
                    <default>IANA</default>
                    <choices>
                        <choice value='IANA' name='Permanent' description='Permanent'></choice>
                        <choice value='IATA' name='Temporary' description='Temporary'></choice>
                        <choice value='IAPD' name='Prefix Delegation' description='Prefix Delegation'></choice>
                    </choices>
                    <description>Specify the ia-type which is only valid for DHCPv6</description>
                </PropertyString>
            </Node>
        ";

        // Parse the string representation and turn it into an internal object.
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);

        // This returns the remote methods supported by this class. We start from an empty table.
        protected static readonly Hashtable ms_Methods = null;

        // hook for major event
        private ValueChangeHandler EventDhcpServerIpChangingHandlers = null;
        /// <summary>
        /// One Changing and one Changed delegate field per property; each stays null until a
        /// handler is added, and every setter tests for null before raising anything.
        /// </summary>
        private ValueChangeHandler EventDhcpServerIpChangedHandlers = null;
        private ValueChangeHandler EventTimeOutChangingHandlers = null;
        private ValueChangeHandler EventTimeOutChangedHandlers = null;
        private ValueChangeHandler EventIaTypeChangingHandlers = null;
        private ValueChangeHandler EventIaTypeChangedHandlers = null;

        // Static constructor for pre-compilation
        static DhcpSettingsSkeleton()
        {
            // Hashtable.Clone makes a shallow copy, so entries later added to this class's table
            // do not appear in XProtocolObjectSkeleton's table, while the XRemoteMethod objects
            // themselves are shared between the two.
            ms_Methods = (Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone();
        }

        // Public event attachment points
        public event ValueChangeHandler EventDhcpServerIpChanging {
            // Synchronized on an instance accessor locks the object itself, so two threads
            // subscribing at once cannot both read the old delegate and lose one handler when the
            // combined delegate is stored back.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventDhcpServerIpChangingHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventDhcpServerIpChangingHandlers -= value;
            }
        }

        public event ValueChangeHandler EventDhcpServerIpChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventDhcpServerIpChangedHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                // Removing a handler that was never added leaves the delegate unchanged, and
                // removing the last one sets the field back to null, which silences the matching
                // setter.
                EventDhcpServerIpChangedHandlers -= value;
            }
        }

        public event ValueChangeHandler EventTimeOutChanging {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventTimeOutChangingHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventTimeOutChangingHandlers -= value;
            }
        }

        public event ValueChangeHandler EventTimeOutChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventTimeOutChangedHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventTimeOutChangedHandlers -= value;
            }
        }

        public event ValueChangeHandler EventIaTypeChanging {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventIaTypeChangingHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventIaTypeChangingHandlers -= value;
            }
        }

        public event ValueChangeHandler EventIaTypeChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventIaTypeChangedHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventIaTypeChangedHandlers -= value;
            }
        }


        // Child Properties. Cannot be serialized in initializers.
        protected PropertyString m_dhcpServerIp = null;
        protected PropertyInt m_timeOut = null;
        protected PropertyString m_iaType = null;

        public DhcpSettingsSkeleton() {
            SortedList propsMap;
            propsMap = ms_metaSchema.GetPropertyMap();
            m_dhcpServerIp = new PropertyString("0.0.0.0", (Schema)propsMap["dhcpServerIp"], this);
            m_timeOut = new PropertyInt(10L, (Schema)propsMap["timeOut"], this);
            m_iaType = new PropertyString("IANA", (Schema)propsMap["iaType"], this);
        }

        /// <summary>
        /// Runs only while m_disposed is false; the base object is disposed first, then each of the
        /// three property wrappers created in the constructor.
        /// </summary>
        public override void Dispose() {
            if (! m_disposed) {
                base.Dispose();
                m_dhcpServerIp.Dispose();
                m_timeOut.Dispose();
                m_iaType.Dispose();
            }
        }

        public override SchemaNode schema {
            get {
                // All instances share this single SchemaNode, parsed once from kMetaSchema with
                // XProtocolObject's schema as its parent.
                return ms_metaSchema;
            }
        }

        [SerializableProperty]
        public string dhcpServerIp {
            get {
                return m_dhcpServerIp.v;
            }
            set {
                object oldValue = m_dhcpServerIp.v;
                if (Object.Equals(oldValue, value)) {
                    return;
                }

                // -- Fire Pre-Value-Change event here
                if (EventDhcpServerIpChangingHandlers != null && ! ExecContext.CurrentContext.DisableEvents) {
                    // Changing handlers run synchronously before the store, and only when the
                    // current ExecContext has not disabled events; if one throws, the assignment
                    // below is skipped and the old value remains.
                    EventDhcpServerIpChangingHandlers(this, new ValueChangeEvent(m_dhcpServerIp.Name,oldValue,value));
                }

                // -- Setting new value here
                m_dhcpServerIp.v = value;

                // -- Put the event in the queue here
                if (EventDhcpServerIpChangedHandlers != null) {
                    // Changed handlers are not invoked directly but passed, with a new event
                    // carrying the old and new values, to the current context's ProcessEvent; this
                    // branch does not test DisableEvents itself.
                    ExecContext.CurrentContext.ProcessEvent(EventDhcpServerIpChangedHandlers,this,new ValueChangeEvent(m_dhcpServerIp.Name,oldValue,value));
                }
            }
        }

        [SerializableProperty]
        public long timeOut {
            get {
                return m_timeOut.v;
            }
            set {
                object oldValue = m_timeOut.v;
                // oldValue and value are both boxed longs, which Object.Equals compares by value;
                // assigning 10 over the default 10 returns early, and assigning 30 produces events
                // with old 10 and new 30.
                if (Object.Equals(oldValue, value)) {
                    return;
                }

                // -- Fire Pre-Value-Change event here
                if (EventTimeOutChangingHandlers != null && ! ExecContext.CurrentContext.DisableEvents) {
                    EventTimeOutChangingHandlers(this, new ValueChangeEvent(m_timeOut.Name,oldValue,value));
                }

                // -- Setting new value here
                m_timeOut.v = value;

                // -- Put the event in the queue here
                if (EventTimeOutChangedHandlers != null) {
                    ExecContext.CurrentContext.ProcessEvent(EventTimeOutChangedHandlers,this,new ValueChangeEvent(m_timeOut.Name,oldValue,value));
                }

            }
        }

        [SerializableProperty]
        public string iaType {
            get {
                return m_iaType.v;
            }
            set {
                // The schema limits iaType to IANA, IATA or IAPD, but this setter checks only
                // equality with the current value before raising events and storing.
                object oldValue = m_iaType.v;
                if (Object.Equals(oldValue, value)) {
                    return;
                }

                // -- Fire Pre-Value-Change event here
                if (EventIaTypeChangingHandlers != null && ! ExecContext.CurrentContext.DisableEvents) {
                    EventIaTypeChangingHandlers(this, new ValueChangeEvent(m_iaType.Name,oldValue,value));
                }

                // -- Setting new value here
                m_iaType.v = value;

                // -- Put the event in the queue here
                if (EventIaTypeChangedHandlers != null) {
                    ExecContext.CurrentContext.ProcessEvent(EventIaTypeChangedHandlers,this,new ValueChangeEvent(m_iaType.Name,oldValue,value));
                }

            }
        }

        // Support for remote methods goes here.        
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
            // Hashtable's indexer returns null for a fingerprint it does not hold, so an
            // unregistered method yields null here rather than an exception.
            return (XRemoteMethod) ms_Methods[i_fingerprint];
        }

        public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            // Instance form of the same lookup; it reads the static table shared by every
            // instance.
            return (XRemoteMethod) ms_Methods[i_fingerprint];
        }

        // Event matcher method
        public override bool EventMatcher(XmlRequestContext i_context) {
            // Adds no matching of its own, so the result is entirely the base class's decision.
            return base.EventMatcher (i_context);
        }

        public static PackageManager.ClassInfo _classInfo {
            get {
                // Builds a new ClassInfo on every read: linked to XProtocolObject's class info,
                // for type DhcpSettings at version 1, with one previous-version entry, also
                // version 1.
                ArrayList previousVersions = new ArrayList();
                previousVersions.Add(new PackageManager.UserDefinedTypeVersion("DhcpSettings",1,false));
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo,typeof(DhcpSettings), "DhcpSettings", 1, false, previousVersions, "");
            }
        }
    }

    /// <summary>
    /// Node to represent dhcp settings
    /// </summary>		
    public class DhcpSettings : DhcpSettingsSkeleton {

        /// <summary>
        /// Empty, because every property and its starting value is already set up by the skeleton
        /// constructor, which runs first.
        /// </summary>
        public DhcpSettings() {
        }
    }
} // namespace valdelin.tscs
