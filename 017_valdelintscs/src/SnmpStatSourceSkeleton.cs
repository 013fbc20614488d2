/*
 * Defines the generated base for an SNMP stat source: an XML meta-schema lists its nine
 * properties, static setup turns that XML into one shared SchemaNode and one remote-method table,
 * and each constructor builds a property holder for every schema entry. Scalar values are read and
 * written through public properties whose setters ignore unchanged values, raise a Changing event
 * directly, store the value and then pass a Changed event to the current ExecContext. The list of
 * SNMP variables is exposed read-only through a typed wrapper whose elements are SnmpStatVariable
 * objects. _classInfo describes the type to the package manager as SnmpStatSource, version 1,
 * chained to the XProtocolObjectSkeleton class info.
 */
using System.Collections;
using System;
namespace valdelin.tscs
{
    /// <summary>
    ///  External Stat Data Source that collects stats via SNMP protocol
    /// </summary>
    public abstract class SnmpStatSourceSkeleton : valdelin.ct.XProtocolObject
    {
        //
        // Constants
        //
        public const string kMetaSchema =
            "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\" ?> \r\n" +
            "            <Node nodeType=\"SnmpStatSource\" baseType=\"\">\r\n" +
            "            \t<PropertyString>\r\n" +
            "            \t\t<name>name</name>\r\n" +
            "            \t\t<displayName>Name</displayName>\r\n" +
            "            \t\t<help>Name of SNMP Stat Source</help>\r\n" +
            "            \t</PropertyString>\r\n" +
            "            \t<PropertyString>\r\n" +
            "            \t\t<name>description</name>\r\n" +
            "            \t\t<displayName>Description</displayName>\r\n" +
            "            \t\t<default></default>\r\n" +
            "            \t\t<help>Description of SNMP Stat Source</help>\r\n" +
            "            \t</PropertyString>\r\n" +
            "            \t<PropertyString>\r\n" +
            "            \t\t<name>snmpHost</name>\r\n" +
            "            \t\t<displayName>SNMP Host</displayName>\r\n" +
            "            \t\t<default></default>\r\n" +
            "            \t\t<help>Target Host Name or IP address of SNMP enabled Device</help>\r\n" +
            "            \t</PropertyString>\r\n" +
            "            \t<PropertyInt>\r\n" +
            "            \t\t<name>snmpPort</name>\r\n" +
            "            \t\t<displayName>SNMP Port</displayName>\r\n" +
            "            \t\t<default>161</default>\r\n" +
            "            \t\t<help>port of SNMP enabled Device</help>\r\n" +
            "            \t</PropertyInt>\r\n" +
            "            \t<PropertyInt>\r\n" +
            "            \t\t<name>snmpVersion</name>\r\n" +
            "            \t\t<displayName>SNMP Version</displayName>\r\n" +
            "            \t\t<default>-1</default>\r\n" +
            "            \t\t<min>-1</min>\r\n" +
            "            \t\t<max>1</max>\r\n" +
            "            \t\t<help>Version of SNMP protocol</help>\r\n" +
            "            \t</PropertyInt>\r\n" +
            "            \t<PropertyString>\r\n" +
            "            \t\t<name>community</name>\r\n" +
            "            \t\t<displayName>Community</displayName>\r\n" +
            "            \t\t<default>public</default>\r\n" +
            "            \t\t<help>SNMP Community string</help>\r\n" +
            "            \t</PropertyString>\r\n" +
            "            \t<PropertyString>\r\n" +
            "            \t\t<name>ysePort</name>\r\n" +
            "            \t\t<displayName>YSE Port</displayName>\r\n" +
            "            \t\t<default></default>\r\n" +
            "            \t\t<help>Internal use only</help>\r\n" +
            "            \t</PropertyString>\r\n" +
            "            \t<PropertyString>\r\n" +
            "            \t\t<name>destination</name>\r\n" +
            "            \t\t<displayName>Destination</displayName>\r\n" +
            "            \t\t<default></default>\r\n" +
            "            \t\t<help>YSE Destination for internal use only</help>\r\n" +
            "            \t</PropertyString>\r\n" +
            "            \t<PropertyNodeList nodeType=\"SnmpStatVariable\">\r\n" +
            "            \t\t<name>snmpVariables</name>\r\n" +
            "            \t\t<displayName>SNMP Variables</displayName>\r\n" +
            "            \t\t<minListLength>1</minListLength> \r\n" +
            "            \t\t<description>Configured for stat data collection SNMP Variables</description>\r\n" +
            "            \t\t<help>Configured for stat data collection SNMP Variables</help>\r\n" +
            "            \t</PropertyNodeList>\r\n" +
            "            </Node>\r\n" +
            "            \r\n        ";
        /// <summary>
        /// Parses kMetaSchema once per type, with the XProtocolObjectSkeleton schema as its base.
        /// The XML is the source of each property's name, display name, help text and default. It
        /// limits snmpVersion to -1 through 1 and requires snmpVariables to hold at least one
        /// SnmpStatVariable. Any property added here needs a matching &lt;name&gt; element in the
        /// XML, because the constructor looks up schemas by that name.
        /// </summary>
        public static readonly valdelin.scs.SchemaNode ms_metaSchema = new valdelin.scs.SchemaNode(
            kMetaSchema, valdelin.ct.XProtocolObjectSkeleton.ms_metaSchema);
        /// <summary>
        /// Remote-method table keyed by fingerprint string, shared by every instance and read by
        /// both GetRemoteMethod variants; it stays null until the static constructor assigns it.
        /// </summary>
        protected static readonly Hashtable ms_Methods = null;

        //
        // Static constructor
        //
        static SnmpStatSourceSkeleton()
        {
            // Hashtable.Clone makes a shallow copy, so entries later added to this table do not
            // appear in the base class table, while the XProtocolObjectSkeleton entries are still
            // found here.
            ms_Methods = (Hashtable)valdelin.ct.XProtocolObjectSkeleton.ms_Methods.Clone();
        }
        //
        // Variables
        //
        /// <summary>
        ///  Name of SNMP Stat Source
        /// </summary>
        protected valdelin.ct.PropertyString m_name = null;
        /// <summary>
        ///  Description of SNMP Stat Source
        /// </summary>
        protected valdelin.ct.PropertyString m_description = null;
        /// <summary>
        ///  Target Host Name or IP address of SNMP enabled Device
        /// </summary>
        protected valdelin.ct.PropertyString m_snmpHost = null;
        /// <summary>
        ///  port of SNMP enabled Device
        /// </summary>
        protected valdelin.ct.PropertyInt m_snmpPort = null;
        /// <summary>
        ///  Version of SNMP protocol
        /// </summary>
        protected valdelin.ct.PropertyInt m_snmpVersion = null;
        /// <summary>
        ///  SNMP Community string
        /// </summary>
        protected valdelin.ct.PropertyString m_community = null;
        /// <summary>
        ///  Internal use only
        /// </summary>
        protected valdelin.ct.PropertyString m_ysePort = null;
        /// <summary>
        ///  YSE Destination for internal use only
        /// </summary>
        protected valdelin.ct.PropertyString m_destination = null;
        /// <summary>
        ///  Configured for stat data collection SNMP Variables
        /// </summary>
        protected MAISnmpStatVariableList m_snmpVariables = null;

        //
        // Constructors
        //
        public SnmpStatSourceSkeleton() : base()
        {
            // Create Properties
            SortedList l_propertyMap = ms_metaSchema.GetPropertyMap();
            // Each holder gets a start value, its schema entry from the property map and this
            // object as owner. The map is a SortedList keyed by property name, so a name missing
            // from the XML gives a null schema instead of an exception at this point.
            m_name = new valdelin.ct.PropertyString(
                "",
                (valdelin.scs.Schema)l_propertyMap["name"],
                this);
            m_description = new valdelin.ct.PropertyString(
                "",
                (valdelin.scs.Schema)l_propertyMap["description"],
                this);
            m_snmpHost = new valdelin.ct.PropertyString(
                "",
                (valdelin.scs.Schema)l_propertyMap["snmpHost"],
                this);
            // 161 repeats the <default> in the schema XML; if one of them changes, the other must
            // change with it, or a new object and the schema would disagree.
            m_snmpPort = new valdelin.ct.PropertyInt(
                161,
                (valdelin.scs.Schema)l_propertyMap["snmpPort"],
                this);
            // -1 is both the schema default and the schema minimum for snmpVersion.
            m_snmpVersion = new valdelin.ct.PropertyInt(
                -1,
                (valdelin.scs.Schema)l_propertyMap["snmpVersion"],
                this);
            // "public" matches the community default declared in the schema XML.
            m_community = new valdelin.ct.PropertyString(
                "public",
                (valdelin.scs.Schema)l_propertyMap["community"],
                this);
            m_ysePort = new valdelin.ct.PropertyString(
                "",
                (valdelin.scs.Schema)l_propertyMap["ysePort"],
                this);
            m_destination = new valdelin.ct.PropertyString(
                "",
                (valdelin.scs.Schema)l_propertyMap["destination"],
                this);
            // The list takes only its schema entry and owner; unlike the scalar holders, it is
            // given no start value here.
            m_snmpVariables = new MAISnmpStatVariableList(
                (valdelin.scs.Schema)l_propertyMap["snmpVariables"],
                this);
        }
        //
        // Methods
        //
        public override void Dispose()
        {
            // The whole body runs only while m_disposed is false, so a second call does nothing
            // once that flag is set.
            if (m_disposed == false)
            {
                // The base object is disposed before any of this class's property holders.
                base.Dispose();
                m_name.Dispose();
                m_description.Dispose();
                m_snmpHost.Dispose();
                m_snmpPort.Dispose();
                m_snmpVersion.Dispose();
                m_community.Dispose();
                m_ysePort.Dispose();
                m_destination.Dispose();
                // The variable list is disposed with the scalar holders, so the list and its
                // contents should not be used after Dispose.
                m_snmpVariables.Dispose();
            }
        }
        //
        // Properties
        //
        public override valdelin.scs.SchemaNode schema
        {
            get
            {
                // Every instance returns the same static SchemaNode, so the schema is never
                // rebuilt per object.
                return ms_metaSchema;
            }
        }
        /// <summary>
        /// Every scalar setter in this class follows the same sequence: capture the old value, stop
        /// if it is unchanged, raise Changing, store, then send Changed through ExecContext.
        /// </summary>
        [valdelin.ct.SerializableProperty]
        public string name
        {
            get
            {
                return m_name.v;
            }
            set
            {
                // The old value is read before it is overwritten so that the Changing and Changed
                // events both carry the same old/new pair.
                object old_value = m_name.v;
                // Object.Equals treats two nulls as equal and calls Equals otherwise. For example,
                // assigning "a" when the name is already "a" returns here, and neither event
                // fires.
                if (System.Object.Equals(old_value, value))
                {
                    return;
                }
                // Changing fires only if it has subscribers and the current context has not
                // disabled events. Handlers run synchronously before the store, so m_name still
                // holds the old value while they run.
                if (EventNameChanging != null && (valdelin.ct.ExecContext.CurrentContext.DisableEvents == false))
                {
                    EventNameChanging(this, new valdelin.ct.ValueChangeEvent(m_name.Name, old_value, value));
                }
                // The new value is stored whether or not Changing was raised.
                m_name.v = value;
                // Unlike Changing, this check does not test DisableEvents. The handler delegate is
                // passed to ExecContext.ProcessEvent, which dispatches it.
                if (EventNameChanged != null)
                {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent(
                        this.EventNameChanged, 
                        this, 
                        new valdelin.ct.ValueChangeEvent(m_name.Name, old_value, value));
                }
            }
        }
        /// <summary>
        ///  Name of SNMP Stat Source
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventNameChanging;
        /// <summary>
        ///  Name of SNMP Stat Source
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventNameChanged;
        /// <summary>
        /// Same change sequence as name, using the description holder and its own pair of events.
        /// </summary>
        [valdelin.ct.SerializableProperty]
        public string description
        {
            get
            {
                return m_description.v;
            }
            set
            {
                object old_value = m_description.v;
                if (System.Object.Equals(old_value, value))
                {
                    return;
                }
                if (EventDescriptionChanging != null && (valdelin.ct.ExecContext.CurrentContext.DisableEvents == false))
                {
                    EventDescriptionChanging(this, new valdelin.ct.ValueChangeEvent(m_description.Name, old_value, value));
                }
                m_description.v = value;
                if (EventDescriptionChanged != null)
                {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent(
                        this.EventDescriptionChanged, 
                        this, 
                        new valdelin.ct.ValueChangeEvent(m_description.Name, old_value, value));
                }
            }
        }
        /// <summary>
        ///  Description of SNMP Stat Source
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventDescriptionChanging;
        /// <summary>
        ///  Description of SNMP Stat Source
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventDescriptionChanged;
        /// <summary>
        /// Same change sequence as name. The value is stored as given; this setter does no
        /// host-name or address validation.
        /// </summary>
        [valdelin.ct.SerializableProperty]
        public string snmpHost
        {
            get
            {
                return m_snmpHost.v;
            }
            set
            {
                object old_value = m_snmpHost.v;
                if (System.Object.Equals(old_value, value))
                {
                    return;
                }
                if (EventSnmpHostChanging != null && (valdelin.ct.ExecContext.CurrentContext.DisableEvents == false))
                {
                    EventSnmpHostChanging(this, new valdelin.ct.ValueChangeEvent(m_snmpHost.Name, old_value, value));
                }
                m_snmpHost.v = value;
                if (EventSnmpHostChanged != null)
                {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent(
                        this.EventSnmpHostChanged, 
                        this, 
                        new valdelin.ct.ValueChangeEvent(m_snmpHost.Name, old_value, value));
                }
            }
        }
        /// <summary>
        ///  Target Host Name or IP address of SNMP enabled Device
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventSnmpHostChanging;
        /// <summary>
        ///  Target Host Name or IP address of SNMP enabled Device
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventSnmpHostChanged;
        /// <summary>
        /// Exposed as long. old_value is the boxed current value and value is boxed in turn for
        /// Object.Equals, so the boxed values' Equals decides whether the setter returns early.
        /// </summary>
        [valdelin.ct.SerializableProperty]
        public long snmpPort
        {
            get
            {
                return m_snmpPort.v;
            }
            set
            {
                object old_value = m_snmpPort.v;
                if (System.Object.Equals(old_value, value))
                {
                    return;
                }
                if (EventSnmpPortChanging != null && (valdelin.ct.ExecContext.CurrentContext.DisableEvents == false))
                {
                    EventSnmpPortChanging(this, new valdelin.ct.ValueChangeEvent(m_snmpPort.Name, old_value, value));
                }
                m_snmpPort.v = value;
                if (EventSnmpPortChanged != null)
                {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent(
                        this.EventSnmpPortChanged, 
                        this, 
                        new valdelin.ct.ValueChangeEvent(m_snmpPort.Name, old_value, value));
                }
            }
        }
        /// <summary>
        ///  port of SNMP enabled Device
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventSnmpPortChanging;
        /// <summary>
        ///  port of SNMP enabled Device
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventSnmpPortChanged;
        /// <summary>
        /// Same change sequence as name. This setter does not itself check the -1 to 1 range that
        /// the schema declares.
        /// </summary>
        [valdelin.ct.SerializableProperty]
        public long snmpVersion
        {
            get
            {
                return m_snmpVersion.v;
            }
            set
            {
                object old_value = m_snmpVersion.v;
                if (System.Object.Equals(old_value, value))
                {
                    return;
                }
                if (EventSnmpVersionChanging != null && (valdelin.ct.ExecContext.CurrentContext.DisableEvents == false))
                {
                    EventSnmpVersionChanging(this, new valdelin.ct.ValueChangeEvent(m_snmpVersion.Name, old_value, value));
                }
                m_snmpVersion.v = value;
                if (EventSnmpVersionChanged != null)
                {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent(
                        this.EventSnmpVersionChanged, 
                        this, 
                        new valdelin.ct.ValueChangeEvent(m_snmpVersion.Name, old_value, value));
                }
            }
        }
        /// <summary>
        ///  Version of SNMP protocol
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventSnmpVersionChanging;
        /// <summary>
        ///  Version of SNMP protocol
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventSnmpVersionChanged;
        /// <summary>
        /// Same change sequence as name, applied to the community string, whose starting value is
        /// "public".
        /// </summary>
        [valdelin.ct.SerializableProperty]
        public string community
        {
            get
            {
                return m_community.v;
            }
            set
            {
                object old_value = m_community.v;
                if (System.Object.Equals(old_value, value))
                {
                    return;
                }
                if (EventCommunityChanging != null && (valdelin.ct.ExecContext.CurrentContext.DisableEvents == false))
                {
                    EventCommunityChanging(this, new valdelin.ct.ValueChangeEvent(m_community.Name, old_value, value));
                }
                m_community.v = value;
                if (EventCommunityChanged != null)
                {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent(
                        this.EventCommunityChanged, 
                        this, 
                        new valdelin.ct.ValueChangeEvent(m_community.Name, old_value, value));
                }
            }
        }
        /// <summary>
        ///  SNMP Community string
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventCommunityChanging;
        /// <summary>
        ///  SNMP Community string
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventCommunityChanged;
        /// <summary>
        /// Same change sequence as name, applied to ysePort, which is stored as a string property
        /// rather than an integer.
        /// </summary>
        [valdelin.ct.SerializableProperty]
        public string ysePort
        {
            get
            {
                return m_ysePort.v;
            }
            set
            {
                object old_value = m_ysePort.v;
                if (System.Object.Equals(old_value, value))
                {
                    return;
                }
                if (EventYsePortChanging != null && (valdelin.ct.ExecContext.CurrentContext.DisableEvents == false))
                {
                    EventYsePortChanging(this, new valdelin.ct.ValueChangeEvent(m_ysePort.Name, old_value, value));
                }
                m_ysePort.v = value;
                if (EventYsePortChanged != null)
                {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent(
                        this.EventYsePortChanged, 
                        this, 
                        new valdelin.ct.ValueChangeEvent(m_ysePort.Name, old_value, value));
                }
            }
        }
        /// <summary>
        ///  Internal use only
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventYsePortChanging;
        /// <summary>
        ///  Internal use only
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventYsePortChanged;
        /// <summary>
        /// Same change sequence as name, applied to the destination string.
        /// </summary>
        [valdelin.ct.SerializableProperty]
        public string destination
        {
            get
            {
                return m_destination.v;
            }
            set
            {
                object old_value = m_destination.v;
                if (System.Object.Equals(old_value, value))
                {
                    return;
                }
                if (EventDestinationChanging != null && (valdelin.ct.ExecContext.CurrentContext.DisableEvents == false))
                {
                    EventDestinationChanging(this, new valdelin.ct.ValueChangeEvent(m_destination.Name, old_value, value));
                }
                m_destination.v = value;
                if (EventDestinationChanged != null)
                {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent(
                        this.EventDestinationChanged, 
                        this, 
                        new valdelin.ct.ValueChangeEvent(m_destination.Name, old_value, value));
                }
            }
        }
        /// <summary>
        ///  YSE Destination for internal use only
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventDestinationChanging;
        /// <summary>
        ///  YSE Destination for internal use only
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventDestinationChanged;
        /// <summary>
        /// Only a getter exists: callers change the contents of the returned list, never the list
        /// instance, and this property raises no change events of its own.
        /// </summary>
        [valdelin.ct.SerializableProperty]
        public SnmpStatSourceSkeleton.MAISnmpStatVariableList snmpVariables
        {
            get
            {
                return m_snmpVariables;
            }
        }
        //
        // Methods
        //
        public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // The Hashtable indexer returns null for an unknown fingerprint, so the caller gets
            // null rather than an exception. A null fingerprint makes the Hashtable throw
            // ArgumentNullException.
            return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
        }
        public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            // The instance version reads the same static table as GetRemoteMethodStatic, so both
            // return the same entry for the same fingerprint.
            return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
        }
        public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context)
        {
            // No matching of its own; the base class decides the result.
            return (base.EventMatcher(i_context));
        }
        /// <summary>
        /// A typed wrapper over PropertyObjectList that holds the SnmpStatVariable entries of the
        /// snmpVariables property.
        /// </summary>
        public class MAISnmpStatVariableList : valdelin.ct.PropertyObjectList
        {
            /// <summary>
            /// The element type passed to the base is SnmpStatVariable, and the parent is the
            /// owning stat source.
            /// </summary>
            public MAISnmpStatVariableList(valdelin.scs.Schema i_schema, valdelin.ct.ServerObjectBase i_parent)
                : base(i_schema, typeof(SnmpStatVariable), false, i_parent)
            {
            }
            /// <summary>
            /// Declared with new, so it hides the base indexer only when accessed through this
            /// type. Code that sees the list as PropertyObjectList uses the base indexer.
            /// </summary>
            public new SnmpStatVariable this[int i_index]
            {
                get
                {
                    // The cast throws InvalidCastException if the stored element is not an
                    // SnmpStatVariable.
                    return ((SnmpStatVariable)(base[i_index]));
                }
                set
                {
                    base[i_index] = value;
                }
            }
            /// <summary>
            /// This method and the Add, Contains, IndexOf and Remove overloads below only narrow
            /// the parameter type to SnmpStatVariable and forward to the base list.
            /// </summary>
            public void Insert(int i_index, SnmpStatVariable i_value)
            {
                base.Insert(i_index, i_value);
            }
            /// <summary>
            /// Returns the index that the base list reports for the added item.
            /// </summary>
            public System.Int32 Add(SnmpStatVariable i_value)
            {
                return base.Add(i_value);
            }
            public System.Boolean Contains(SnmpStatVariable i_value)
            {
                return base.Contains(i_value);
            }
            public System.Int32 IndexOf(SnmpStatVariable i_value)
            {
                return base.IndexOf(i_value);
            }
            public void Remove(SnmpStatVariable i_value)
            {
                base.Remove(i_value);
            }
        }
        /// <summary>
        /// Builds new ClassInfo and version objects on every read; nothing is cached. Declared
        /// static new, so it hides the base class member of the same name.
        /// </summary>
        public static new valdelin.ct.PackageManager.ClassInfo _classInfo
        {
            get
            {
                // The version list holds one entry, for SnmpStatSource version 1, with the same
                // false flag that ClassInfo receives.
                System.Collections.ArrayList o_userDefinedTypeVersions = new System.Collections.ArrayList();
                o_userDefinedTypeVersions.Add(
                    new valdelin.ct.PackageManager.UserDefinedTypeVersion(
                        "SnmpStatSource",
                        1,
                        false));
                // Chains to the XProtocolObjectSkeleton class info as the parent and names
                // typeof(SnmpStatSource) with type name "SnmpStatSource" and version 1.
                return new valdelin.ct.PackageManager.ClassInfo(
                    valdelin.ct.XProtocolObjectSkeleton._classInfo, 
                    typeof(SnmpStatSource), 
                    "SnmpStatSource", 
                    1, 
                    false, 
                    o_userDefinedTypeVersions, 
                    "");
            }
        }
    }
}
