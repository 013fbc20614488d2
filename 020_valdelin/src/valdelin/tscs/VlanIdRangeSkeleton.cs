/*
 * Holds the configuration of a VLAN ID range as fifteen typed properties: outer tag settings,
 * inner tag settings and two common options. An embedded XML schema declares each property's name,
 * default and bounds. It is parsed once into a static SchemaNode chained to the
 * XProtocolObjectSkeleton schema, and every instance builds one property holder per entry from
 * that node's property map. All public accessors follow one setter protocol: ignore an unchanged
 * value, raise a Changing event unless the current ExecContext disables events, store through the
 * holder, then pass a Changed event to ExecContext.ProcessEvent. Remote method lookup uses a
 * static table cloned from the base skeleton.
 */
using System;
using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    /// <summary>
    /// Abstract, so it is never instantiated directly; _classInfo at the end registers
    /// typeof(VlanIdRange) with the PackageManager at version 1.
    /// </summary>
    public abstract class VlanIdRangeSkeleton : XProtocolObject
    {
        /// <summary>
        /// Schema text for the node type VlanIdRange. The names in the name elements are the keys
        /// the constructor uses to fetch each Schema, so renaming one here needs the same change
        /// there. The defaults here are repeated as literals in the constructor (for example
        /// uniqueCount 4094, idIncrMode 2, etherType "0x8100"), so the two must be kept in step.
        /// The setters in this class do not compare values against min, max or choices themselves.
        /// Both id ranges stop at 4094, increment stops at 4093, and priority spans 0 to 7.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""VlanIdRange"" baseType="""">
            	<description>Range of multiple VLANs for fine grained configuration</description>
            
            	<PropertyString>
            	    <name>name</name>
            	    <default>VLAN-</default>
            	    <description>The unique name by which a range can be referred from other forms.
            	    When a range is created this field has an automatically generated value and can be changed by user.
            	    Currently a VLAN range can be referred by Emulated Router and IP ranges.</description>
            	</PropertyString>
            
            	<!-- outer VLAN info -->
            
                <PropertyBoolean>
                    <name>enable</name>
                    <default>false</default>
                    <description>Enable the outer VLAN.</description>
                </PropertyBoolean>
            
                <PropertyInt>
                    <name>firstId</name>
                    <default>1</default>
                    <min>0</min>
                    <max>4094</max>
                    <description>The first ID to be used for the outer VLAN tag.</description>
                </PropertyInt>
            
            	<PropertyInt>
                    <name>incrementStep</name>
                    <default>1</default>
                    <min>0</min>
                    <max>1000000000</max>
                    <description>Frequency of outer VLAN ID increment. E.g., value of 10 means increment VLAN ID once for every 10 IP addresse.</description>
                </PropertyInt>
            
            	<PropertyInt>
                    <name>increment</name>
                    <default>1</default>
                    <min>0</min>
                    <max>4093</max>
                    <description>Amount of increment per increment step for outer VLAN. E.g. increment step = 10 and increment = 2 means increment VLAN ID by 2 for every 10 Ips</description>
                </PropertyInt>
            
                <PropertyInt>
                    <name>uniqueCount</name>
                    <default>4094</default>
                    <min>1</min>
                    <max>4094</max>
                    <description>Number of unique outer VLAN IDs to use.</description>
                </PropertyInt>
            
            	<PropertyInt>
                    <name>priority</name>
                    <default>1</default>
                    <min>0</min>
                    <max>7</max>
                    <description>The 802.1Q priority to be used for the outer VLAN tag.</description>
                </PropertyInt>
            
            	<!-- inner VLAN info -->
            
                <PropertyBoolean>
                    <name>innerEnable</name>
                    <default>false</default>
                    <description>Enable the inner VLAN.</description>
                </PropertyBoolean>
            
                <PropertyInt>
                    <name>innerFirstId</name>
                    <default>1</default>
                    <min>0</min>
                    <max>4094</max>
                    <description>The first ID to be used for the inner VLAN tag.</description>
                </PropertyInt>
            
            	<PropertyInt>
                    <name>innerIncrementStep</name>
                    <default>1</default>
                    <min>0</min>
                    <max>1000000000</max>
                    <description>Frequency of inner VLAN ID increment. E.g., value of 10 means increment VLAN ID once for every 10 IP addresse.</description>
                </PropertyInt>
            
            	<PropertyInt>
                    <name>innerIncrement</name>
                    <default>1</default>
                    <min>0</min>
                    <max>4093</max>
                    <description>Amount of increment per increment step for Inner VLAN. E.g. increment step = 10 and increment = 2 means increment VLAN ID by 2 for every 10 Ips</description>
                </PropertyInt>
            
                <PropertyInt>
                    <name>innerUniqueCount</name>
                    <default>4094</default>
                    <min>1</min>
                    <max>4094</max>
                    <description>Number of unique inner VLAN IDs to use.</description>
                </PropertyInt>
            
            	<PropertyInt>
                    <name>innerPriority</name>
                    <default>1</default>
                    <min>0</min>
                    <max>7</max>
                    <description>The 802.1Q priority to be used for the inner VLAN tag.</description>
                </PropertyInt>
            
                <!-- common options -->
                <!-- common options -->
            
                <PropertyInt>
                    <name>idIncrMode</name>
                    <default>2</default>
                    <choices>
                        <choice name=""Outer First"" value=""0"" />
                        <choice name=""Inner First"" value=""1"" />
                        <choice name=""Both"" value=""2"" />
                    </choices>
                    <description>Method used to increment VLAN IDs.
                    May take the following values: 0 (Outer VLAN first), 1 (Inner VLAN first), 2 (Both).</description>
                </PropertyInt>
            
                <PropertyString>
                    <name>etherType</name>
                    <default>0x8100</default>
                    <choices>
                        <choice name=""EAPS (0x8100)"" value=""0x8100"" />
                        <choice name=""802.1AD (0x88A8)"" value=""0x88A8"" />
                        <choice name=""VLAN TAG (0x9100)"" value=""0x9100"" />
                        <choice name=""VLAN TAG (0x9200)"" value=""0x9200"" />
                    </choices>
                    <description>The Ethernet Type value in the VLAN Tag.</description>
                </PropertyString>
            
            </Node>
        ";
        /// <summary>
        /// Built during type initialization, before the static constructor body runs, from the text
        /// above plus the base skeleton's node. Reading the base field also forces
        /// XProtocolObjectSkeleton's own static setup. The schema property returns this same
        /// instance for every object, so it is shared and never rebuilt.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);

        /// <summary>
        /// There is one Changing/Changed pair per property. Changing handlers are invoked directly
        /// inside the setter before the store. Changed handlers are handed to
        /// ExecContext.CurrentContext.ProcessEvent after the store, so when and how they run is
        /// decided there.
        /// </summary>
        public event ValueChangeHandler EventNameChanging;
        public event ValueChangeHandler EventNameChanged;
        public event ValueChangeHandler EventEnableChanging;
        public event ValueChangeHandler EventEnableChanged;
        public event ValueChangeHandler EventFirstIdChanging;
        public event ValueChangeHandler EventFirstIdChanged;
        public event ValueChangeHandler EventIncrementStepChanging;
        public event ValueChangeHandler EventIncrementStepChanged;
        public event ValueChangeHandler EventIncrementChanging;
        public event ValueChangeHandler EventIncrementChanged;
        public event ValueChangeHandler EventUniqueCountChanging;
        public event ValueChangeHandler EventUniqueCountChanged;
        public event ValueChangeHandler EventPriorityChanging;
        public event ValueChangeHandler EventPriorityChanged;
        public event ValueChangeHandler EventInnerEnableChanging;
        public event ValueChangeHandler EventInnerEnableChanged;
        public event ValueChangeHandler EventInnerFirstIdChanging;
        public event ValueChangeHandler EventInnerFirstIdChanged;
        public event ValueChangeHandler EventInnerIncrementStepChanging;
        public event ValueChangeHandler EventInnerIncrementStepChanged;
        public event ValueChangeHandler EventInnerIncrementChanging;
        public event ValueChangeHandler EventInnerIncrementChanged;
        public event ValueChangeHandler EventInnerUniqueCountChanging;
        public event ValueChangeHandler EventInnerUniqueCountChanged;
        public event ValueChangeHandler EventInnerPriorityChanging;
        public event ValueChangeHandler EventInnerPriorityChanged;
        public event ValueChangeHandler EventIdIncrModeChanging;
        public event ValueChangeHandler EventIdIncrModeChanged;
        public event ValueChangeHandler EventEtherTypeChanging;
        public event ValueChangeHandler EventEtherTypeChanged;

        /// <summary>
        /// Method table keyed by fingerprint string, read by GetRemoteMethodStatic and
        /// GetRemoteMethod. It is declared null and filled only in the static constructor, which
        /// readonly allows.
        /// </summary>
        protected static readonly Hashtable ms_Methods = null;
        /// <summary>
        /// Copies the base table so that entries added for this type do not appear in
        /// XProtocolObjectSkeleton.ms_Methods. Hashtable.Clone is shallow: the key strings and
        /// method objects are shared with the base table, and only the table itself is new. Nothing
        /// in this class adds entries, so the copy starts identical to the base.
        /// </summary>
        static VlanIdRangeSkeleton() {
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
        }

        /// <summary>
        /// Backing holders for the fifteen properties, null until the constructor runs; each is
        /// owned by this object and released in Dispose. Accessors read and write the holder's v,
        /// and the event payloads take the property name from the holder's Name.
        /// </summary>
        protected PropertyString m_name = null;
        protected PropertyBool m_enable = null;
        protected PropertyInt m_firstId = null;
        protected PropertyInt m_incrementStep = null;
        protected PropertyInt m_increment = null;
        protected PropertyInt m_uniqueCount = null;
        protected PropertyInt m_priority = null;
        protected PropertyBool m_innerEnable = null;
        protected PropertyInt m_innerFirstId = null;
        protected PropertyInt m_innerIncrementStep = null;
        protected PropertyInt m_innerIncrement = null;
        protected PropertyInt m_innerUniqueCount = null;
        protected PropertyInt m_innerPriority = null;
        protected PropertyInt m_idIncrMode = null;
        protected PropertyString m_etherType = null;

        /// <summary>
        /// Creates all fifteen holders in schema order. They must exist before any accessor or
        /// Dispose runs, because neither checks a holder for null.
        /// </summary>
        public VlanIdRangeSkeleton() {
            // Map from property name to Schema. The non-generic SortedList indexer returns null
            // for a missing key and the cast lets null through, so a mismatched name passes null
            // to the holder's constructor instead of failing at the lookup.
            SortedList properties = ms_metaSchema.GetPropertyMap();
            // Starting values equal the schema defaults, and each holder also receives this object
            // as its owner. Integer holders are seeded with long literals such as 1L because the
            // accessors return their v as long.
            m_name = new PropertyString("VLAN-", (Schema)properties["name"], this);
            m_enable = new PropertyBool(false, (Schema)properties["enable"], this);
            m_firstId = new PropertyInt(1L, (Schema)properties["firstId"], this);
            m_incrementStep = new PropertyInt(1L, (Schema)properties["incrementStep"], this);
            m_increment = new PropertyInt(1L, (Schema)properties["increment"], this);
            // uniqueCount and innerUniqueCount start at 4094, the maximum the schema allows, while
            // the id, step, increment and priority fields start at 1.
            m_uniqueCount = new PropertyInt(4094L, (Schema)properties["uniqueCount"], this);
            m_priority = new PropertyInt(1L, (Schema)properties["priority"], this);
            m_innerEnable = new PropertyBool(false, (Schema)properties["innerEnable"], this);
            m_innerFirstId = new PropertyInt(1L, (Schema)properties["innerFirstId"], this);
            m_innerIncrementStep = new PropertyInt(1L, (Schema)properties["innerIncrementStep"], this);
            m_innerIncrement = new PropertyInt(1L, (Schema)properties["innerIncrement"], this);
            m_innerUniqueCount = new PropertyInt(4094L, (Schema)properties["innerUniqueCount"], this);
            m_innerPriority = new PropertyInt(1L, (Schema)properties["innerPriority"], this);
            // idIncrMode starts at 2, the schema's "Both" choice; 0 and 1 are Outer First and
            // Inner First.
            m_idIncrMode = new PropertyInt(2L, (Schema)properties["idIncrMode"], this);
            // etherType is held as text, not a number, so "0x8100" is stored and compared as a
            // string.
            m_etherType = new PropertyString("0x8100", (Schema)properties["etherType"], this);
        }

        /// <summary>
        /// The whole body is skipped once m_disposed is true. Base cleanup runs before the fifteen
        /// holders are disposed, so a property added to this class needs its own Dispose call in
        /// this list.
        /// </summary>
        public override void Dispose() {
            if (!m_disposed) {
                base.Dispose();
                m_name.Dispose();
                m_enable.Dispose();
                m_firstId.Dispose();
                m_incrementStep.Dispose();
                m_increment.Dispose();
                m_uniqueCount.Dispose();
                m_priority.Dispose();
                m_innerEnable.Dispose();
                m_innerFirstId.Dispose();
                m_innerIncrementStep.Dispose();
                m_innerIncrement.Dispose();
                m_innerUniqueCount.Dispose();
                m_innerPriority.Dispose();
                m_idIncrMode.Dispose();
                m_etherType.Dispose();
            }
        }

        /// <summary>
        /// Every instance reports the same static node, so all objects of this type share one
        /// schema.
        /// </summary>
        public override SchemaNode schema { get { return ms_metaSchema; } }

        /// <summary>
        /// Reads and writes go through m_name. This setter shows the pattern every accessor below
        /// repeats, differing only in holder and event pair.
        /// </summary>
        [SerializableProperty]
        public string name
        {
            get { return m_name.v; }
            set {
                // The old value is captured as object so it can be compared and carried in both
                // event payloads. For the long properties this boxes the value, and Object.Equals
                // then compares the boxed longs by value.
                object oldValue = m_name.v;
                // A write of the current value returns here with no events: setting "VLAN-" on a
                // new object changes nothing and notifies nobody. For strings, two nulls also
                // count as equal.
                if (Object.Equals(oldValue, value))
                    return;
                // Raised synchronously, and only when at least one handler is attached and the
                // current ExecContext does not disable events. If a handler throws, the exception
                // leaves the setter before the store, so the value stays unchanged.
                if (EventNameChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventNameChanging(this, new ValueChangeEvent(m_name.Name, oldValue, value));
                // The store comes after Changing so that handlers there still see the old value
                // through the getter.
                m_name.v = value;
                // Unlike Changing, this check does not read DisableEvents. The event, the sender
                // and a new payload go to ProcessEvent whenever a handler exists.
                if (EventNameChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventNameChanged, this, new ValueChangeEvent(m_name.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public bool enable
        {
            get { return m_enable.v; }
            // Per the schema text, this turns the outer VLAN on or off. Changing it leaves the
            // outer id fields as they are.
            set {
                object oldValue = m_enable.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventEnableChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventEnableChanging(this, new ValueChangeEvent(m_enable.Name, oldValue, value));
                m_enable.v = value;
                if (EventEnableChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventEnableChanged, this, new ValueChangeEvent(m_enable.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public long firstId
        {
            get { return m_firstId.v; }
            // Starting outer id; the schema allows 0 to 4094. Writing 1 over the default 1 returns
            // early with no events.
            set {
                object oldValue = m_firstId.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventFirstIdChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventFirstIdChanging(this, new ValueChangeEvent(m_firstId.Name, oldValue, value));
                m_firstId.v = value;
                if (EventFirstIdChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventFirstIdChanged, this, new ValueChangeEvent(m_firstId.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public long incrementStep
        {
            get { return m_incrementStep.v; }
            // The schema describes the step as how many IP addresses share one outer id before it
            // changes. With step 10 and increment 2 from firstId 100, addresses 1 to 10 use 100
            // and addresses 11 to 20 use 102. The range is 0 to 1000000000.
            set {
                object oldValue = m_incrementStep.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventIncrementStepChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventIncrementStepChanging(this, new ValueChangeEvent(m_incrementStep.Name, oldValue, value));
                m_incrementStep.v = value;
                if (EventIncrementStepChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventIncrementStepChanged, this, new ValueChangeEvent(m_incrementStep.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public long increment
        {
            get { return m_increment.v; }
            // Amount added per step, 0 to 4093 in the schema; it works with incrementStep as in
            // the example above.
            set {
                object oldValue = m_increment.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventIncrementChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventIncrementChanging(this, new ValueChangeEvent(m_increment.Name, oldValue, value));
                m_increment.v = value;
                if (EventIncrementChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventIncrementChanged, this, new ValueChangeEvent(m_increment.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public long uniqueCount
        {
            get { return m_uniqueCount.v; }
            // Count of distinct outer ids, 1 to 4094. Unlike the other integer fields, its minimum
            // is 1, not 0.
            set {
                object oldValue = m_uniqueCount.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventUniqueCountChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventUniqueCountChanging(this, new ValueChangeEvent(m_uniqueCount.Name, oldValue, value));
                m_uniqueCount.v = value;
                if (EventUniqueCountChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventUniqueCountChanged, this, new ValueChangeEvent(m_uniqueCount.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public long priority
        {
            get { return m_priority.v; }
            // 802.1Q priority of the outer tag. The schema limits it to 0 through 7, the values a
            // three-bit priority field can hold.
            set {
                object oldValue = m_priority.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventPriorityChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventPriorityChanging(this, new ValueChangeEvent(m_priority.Name, oldValue, value));
                m_priority.v = value;
                if (EventPriorityChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventPriorityChanged, this, new ValueChangeEvent(m_priority.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public bool innerEnable
        {
            get { return m_innerEnable.v; }
            // Turns the inner VLAN on or off per the schema. It is independent of enable, and each
            // flag has its own event pair.
            set {
                object oldValue = m_innerEnable.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventInnerEnableChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventInnerEnableChanging(this, new ValueChangeEvent(m_innerEnable.Name, oldValue, value));
                m_innerEnable.v = value;
                if (EventInnerEnableChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventInnerEnableChanged, this, new ValueChangeEvent(m_innerEnable.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public long innerFirstId
        {
            get { return m_innerFirstId.v; }
            // Inner counterpart of firstId, with the same 0 to 4094 range and default 1.
            set {
                object oldValue = m_innerFirstId.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventInnerFirstIdChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventInnerFirstIdChanging(this, new ValueChangeEvent(m_innerFirstId.Name, oldValue, value));
                m_innerFirstId.v = value;
                if (EventInnerFirstIdChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventInnerFirstIdChanged, this, new ValueChangeEvent(m_innerFirstId.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public long innerIncrementStep
        {
            get { return m_innerIncrementStep.v; }
            // Inner counterpart of incrementStep: the same 0 to 1000000000 range and the same
            // addresses-per-change rule, applied to the inner id.
            set {
                object oldValue = m_innerIncrementStep.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventInnerIncrementStepChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventInnerIncrementStepChanging(this, new ValueChangeEvent(m_innerIncrementStep.Name, oldValue, value));
                m_innerIncrementStep.v = value;
                if (EventInnerIncrementStepChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventInnerIncrementStepChanged, this, new ValueChangeEvent(m_innerIncrementStep.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public long innerIncrement
        {
            get { return m_innerIncrement.v; }
            // Inner counterpart of increment, 0 to 4093.
            set {
                object oldValue = m_innerIncrement.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventInnerIncrementChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventInnerIncrementChanging(this, new ValueChangeEvent(m_innerIncrement.Name, oldValue, value));
                m_innerIncrement.v = value;
                if (EventInnerIncrementChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventInnerIncrementChanged, this, new ValueChangeEvent(m_innerIncrement.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public long innerUniqueCount
        {
            get { return m_innerUniqueCount.v; }
            // Inner counterpart of uniqueCount, 1 to 4094, default 4094.
            set {
                object oldValue = m_innerUniqueCount.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventInnerUniqueCountChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventInnerUniqueCountChanging(this, new ValueChangeEvent(m_innerUniqueCount.Name, oldValue, value));
                m_innerUniqueCount.v = value;
                if (EventInnerUniqueCountChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventInnerUniqueCountChanged, this, new ValueChangeEvent(m_innerUniqueCount.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public long innerPriority
        {
            get { return m_innerPriority.v; }
            // Inner tag priority, 0 to 7 like the outer one.
            set {
                object oldValue = m_innerPriority.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventInnerPriorityChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventInnerPriorityChanging(this, new ValueChangeEvent(m_innerPriority.Name, oldValue, value));
                m_innerPriority.v = value;
                if (EventInnerPriorityChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventInnerPriorityChanged, this, new ValueChangeEvent(m_innerPriority.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public long idIncrMode
        {
            get { return m_idIncrMode.v; }
            // Selects which tag's id advances: 0 outer first, 1 inner first, 2 both. It is stored
            // as long, and this setter does not check the value against those three choices.
            set {
                object oldValue = m_idIncrMode.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventIdIncrModeChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventIdIncrModeChanging(this, new ValueChangeEvent(m_idIncrMode.Name, oldValue, value));
                m_idIncrMode.v = value;
                if (EventIdIncrModeChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventIdIncrModeChanged, this, new ValueChangeEvent(m_idIncrMode.Name, oldValue, value));
            }
        }
        [SerializableProperty]
        public string etherType
        {
            get { return m_etherType.v; }
            // Ether type as a hex string. Object.Equals compares it as ordinal text, so "0x8100"
            // and "0X8100" count as different values and switching between them raises events.
            set {
                object oldValue = m_etherType.v;
                if (Object.Equals(oldValue, value))
                    return;
                if (EventEtherTypeChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventEtherTypeChanging(this, new ValueChangeEvent(m_etherType.Name, oldValue, value));
                m_etherType.v = value;
                if (EventEtherTypeChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(EventEtherTypeChanged, this, new ValueChangeEvent(m_etherType.Name, oldValue, value));
            }
        }

        /// <summary>
        /// Looks up a remote method by fingerprint without an instance. Hashtable's indexer returns
        /// null for an unknown key and the cast passes null on, so callers get null rather than an
        /// exception.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) { return (XRemoteMethod)ms_Methods[i_fingerprint]; }
        /// <summary>
        /// Instance form of the same lookup, reading the same static table and giving the same null
        /// result for an unknown fingerprint.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint) { return (XRemoteMethod)ms_Methods[i_fingerprint]; }
        /// <summary>
        /// Adds no matching of its own; the decision is left to the base class.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context) { return base.EventMatcher(i_context); }

        /// <summary>
        /// Builds a new ClassInfo on every read, with the base skeleton's ClassInfo as the parent
        /// entry.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo
        {
            get
            {
                // The dependency list has one entry, the user-defined type "VlanIdRange" at
                // version 1.
                ArrayList dependsArrayList = new ArrayList();
                dependsArrayList.Add(new PackageManager.UserDefinedTypeVersion("VlanIdRange", 1, false));
                // The arguments, in order, are the parent info, the runtime type VlanIdRange, the
                // name "VlanIdRange", version 1, a false flag and an empty string, each passed as
                // is.
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(VlanIdRange), "VlanIdRange", 1, false, dependsArrayList, "");
            }
        }
    }
}
