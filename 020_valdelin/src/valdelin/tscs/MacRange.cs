/*
 * Models a configured range of MAC addresses, with a unique name, a base address, a per-address
 * increment and an MTU. The abstract skeleton builds the property schema once per type from an
 * embedded XML description, wraps each field in a Property object and raises Changing and Changed
 * events around every setter. The concrete class hands out consecutive blocks through
 * reserveRange, which advances an in-memory allocated counter until resetAllocation clears it. It
 * also checks both address strings during validation and refuses removal from an Ethernet plugin's
 * list while other modules still reference the range.
 */
using valdelin.ct;
using Address = valdelin.ct.Address;
using valdelin.scs;
using System.Text;
using System.Collections;

namespace valdelin.tscs
{
    /// <summary>
    /// Holds the schema-driven state; _classInfo registers the concrete MacRange, not this abstract
    /// type, as the class to instantiate.
    /// </summary>
    public abstract class MacRangeSkeleton: XProtocolObject
    {
        public static readonly SchemaNode ms_metaSchema;
        /// <summary>
        /// Runs once per type. The schema node is chained to the base schema so inherited
        /// properties resolve. The method table is a clone, so entries added for this type leave
        /// the base table untouched.
        /// </summary>
        static MacRangeSkeleton()
        {
            ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
            ms_Methods = null;
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
        }

        /// <summary>
        /// The default values here are repeated as literals in the constructor, so change both
        /// together. The mtu min and max are declared here and are not checked by the mtu setter.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""MacRange"" baseType="""">
                <help>Range of multiple MAC addresses for fine grained configuration</help>
            
                <PropertyString>
                    <name>name</name>
                    <default>mac-</default>
                    <description>Unique name of the range.</description>
                    <help>Unique name of the range.</help>
                </PropertyString>
            
                <!-- Ethernet Range info  -->
                <PropertyString>
                    <name>mac</name>
                    <default>aa:bb:cc:00:00:00</default>
                    <description>base value used when the plugin creates a mac addresses.</description>
                    <help>
                    When a range of multiple MACs are created with this plugin, this value
                    is the base value used to create the addresses in the range,
                    this property is used in conjunction with 'incrementBy' as an incrementor.
                    </help>
                </PropertyString>
            
                <PropertyString>
                    <name>incrementBy</name>
                    <default>00:00:00:00:00:01</default>
                    <description>Incrementor used when the plugin creates a range of MACs.</description>
                    <help>
                    When a range of multiple macs are created with this plugin, this value
                    is the incrementor used to create the addresses in the range,
                    this property is used in conjunction with 'mac' as a base value.
                    </help>
                </PropertyString>
            
                <PropertyInt>
                    <name>mtu</name>
                    <default>1500</default>
                    <min>500</min>
                    <max>9500</max>
                    <help>Maximum Transmission Unit.
                    The largest packet that a given network medium can carry.
                    Ethernet, for example, has a fixed MTU of 1500 bytes, ATM has a fixed MTU of 48 bytes,
                    and PPP has a negotiated MTU that is usually between 500 and 2000 bytes.</help>
                </PropertyInt>
            
            </Node>
        ";
    
        /// <summary>
        /// Maps remote-method fingerprints to XRemoteMethod objects, starting as a copy of the base
        /// table.
        /// </summary>
        protected static readonly Hashtable ms_Methods;

        protected PropertyString m_name = null;
        protected PropertyString m_mac = null;
        protected PropertyString m_incrementBy = null;
        protected PropertyInt m_mtu = null;

        public MacRangeSkeleton()
        {
            // Each property object is bound to the Schema entry of the same name; a name missing
            // from kMetaSchema would give a null Schema here rather than an exception.
            SortedList ht = ms_metaSchema.GetPropertyMap();
            m_name = new PropertyString("mac-", (Schema)ht["name"], this);
            m_mac = new PropertyString("aa:bb:cc:00:00:00", (Schema)ht["mac"], this);
            m_incrementBy = new PropertyString("00:00:00:00:00:01", (Schema)ht["incrementBy"], this);
            m_mtu = new PropertyInt(1500, (Schema)ht["mtu"], this);
        }

        public override void Dispose()
        {
            // Work is skipped once m_disposed is set; the base object is released before its four
            // property wrappers.
            if (m_disposed == false)
            {
                base.Dispose();
                m_name.Dispose();
                m_mac.Dispose();
                m_incrementBy.Dispose();
                m_mtu.Dispose();
            }
        }
    
        public override SchemaNode schema
        {
            get { return ms_metaSchema; }
        }
    
        public event ValueChangeHandler EventNameChanging;
        public event ValueChangeHandler EventNameChanged;
        [SerializableProperty]
        public string name
        {
            get
            {
                return m_name.v;
            }
            set
            {
                // An equal value returns early, so no events fire. Otherwise Changing runs
                // synchronously before the store, unless events are disabled for the current
                // context, and a handler that throws leaves the old value in place. Changed is
                // handed to ExecContext.ProcessEvent after the store, with old and new values.
                string oldVal = m_name.v;
                if (object.Equals(oldVal, value))
                {
                    return;
                }
                if (EventNameChanging != null && !ExecContext.CurrentContext.DisableEvents)
                {
                    EventNameChanging(this, new ValueChangeEvent(m_name.Name, oldVal, value));
                }
                m_name.v = value;
                if (EventNameChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventNameChanged,
                                            this, new ValueChangeEvent(m_name.Name, oldVal, value));
                }
            }
        }

        public event ValueChangeHandler EventMacChanging;
        public event ValueChangeHandler EventMacChanged;
        [SerializableProperty]
        public string mac
        {
            get
            {
                return m_mac.v;
            }
            set
            {
                // Same sequence as name: nothing happens on an equal value, Changing fires before
                // the store and Changed goes through ProcessEvent after it.
                string oldVal = m_mac.v;
                if (object.Equals(oldVal, value))
                {
                    return;
                }
                if (EventMacChanging != null && !ExecContext.CurrentContext.DisableEvents)
                {
                    EventMacChanging(this, new ValueChangeEvent(m_mac.Name, oldVal, value));
                }
                m_mac.v = value;
                if (EventMacChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventMacChanged,
                                            this, new ValueChangeEvent(m_mac.Name, oldVal, value));
                }
            }
        }

        public event ValueChangeHandler EventIncrementByChanging;
        public event ValueChangeHandler EventIncrementByChanged;
        [SerializableProperty]
        public string incrementBy
        {
            get
            {
                return m_incrementBy.v;
            }
            set
            {
                string oldVal = m_incrementBy.v;
                if (object.Equals(oldVal, value))
                {
                    return;
                }
                if (EventIncrementByChanging != null && !ExecContext.CurrentContext.DisableEvents)
                {
                    EventIncrementByChanging(this, new ValueChangeEvent(m_incrementBy.Name, oldVal, value));
                }
                m_incrementBy.v = value;
                if (EventIncrementByChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventIncrementByChanged,
                                            this, new ValueChangeEvent(m_incrementBy.Name, oldVal, value));
                }
            }
        }

        public event ValueChangeHandler EventMtuChanging;
        public event ValueChangeHandler EventMtuChanged;
        [SerializableProperty]
        public long mtu
        {
            get
            {
                return m_mtu.v;
            }
            set
            {
                // oldVal and value are boxed longs here, so object.Equals compares the numbers;
                // setting 1500 over 1500 returns early.
                long oldVal = m_mtu.v;
                if (object.Equals(oldVal, value))
                {
                    return;
                }
                if (EventMtuChanging != null && !ExecContext.CurrentContext.DisableEvents)
                {
                    EventMtuChanging(this, new ValueChangeEvent(m_mtu.Name, oldVal, value));
                }
                m_mtu.v = value;
                if (EventMtuChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventMtuChanged,
                                            this, new ValueChangeEvent(m_mtu.Name, oldVal, value));
                }
            }
        }

        /// <summary>
        /// A Hashtable yields null for an unknown key, so an unknown fingerprint returns null
        /// rather than throwing.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }
        /// <summary>
        /// Builds a fresh ClassInfo on each read, registering the name MacRange at version 1
        /// beneath XProtocolObjectSkeleton's class info and mapping it to the concrete MacRange
        /// type.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo
        {
            get
            {
                ArrayList userDefinedTypes = new ArrayList();
                userDefinedTypes.Add(new PackageManager.UserDefinedTypeVersion("MacRange", 1, false));
                PackageManager.ClassInfo myClassInfo = new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo,
                        typeof(MacRange), "MacRange", 1, false, userDefinedTypes, "");
                return myClassInfo;
            }
        }
    }

    public class MacRange : MacRangeSkeleton
    {
        /// <summary>
        /// Counts the addresses already handed out by reserveRange. Unlike the schema fields, it is
        /// absent from kMetaSchema and carries no SerializableProperty attribute.
        /// </summary>
        private long m_allocated = 0;

        public MacRange()
        {
            // Hooks the release of a reference so beforeReferenceRemove can veto it by throwing.
            EventBeforeReleaseReference += new ReferenceChangeHandler( beforeReferenceRemove );
        }

        public long allocated
        {
            get { return m_allocated; }
            set 
            {
                m_allocated = value;
            }
        }

        public void resetAllocation()
        {
            allocated = 0;
        }

        /// <summary>
        /// Hands out the next i_numberOfReservations addresses. The start is base + increment ×
        /// allocated, computed as BigInteger, and allocated then grows by the count. Example: the
        /// base converts to N and the increment to 1, with allocated at 5. Reserving 3 starts at
        /// N+5 and leaves allocated at 8, so the next call starts at N+8. The increment is passed
        /// on as its original string.
        /// </summary>
        public ReservedMacRange reserveRange(int i_numberOfReservations, int i_currentFreeId)
        {
            BigInteger number = Address.Mac.AddressToNumber(mac);
            BigInteger increment = Address.Mac.AddressToNumber(incrementBy);

            number += increment * allocated;
            
            ReservedMacRange result = new ReservedMacRange(i_currentFreeId,
                    Address.Mac.NumberToAddress(number), 
                    incrementBy,
                    i_numberOfReservations,
                    (int)this.mtu);
            allocated += i_numberOfReservations;

            return result;
        }

        /// <summary>
        /// Vetoes removing this range from an Ethernet plugin's macRangeList while more than one
        /// reference exists. It throws a ServerException whose text lists the other modules using
        /// the range. With RefCount of 1 or less, or another property name or referrer type, it
        /// returns and the release goes ahead.
        /// </summary>
        private void beforeReferenceRemove(object i_sender, ReferenceChangeEvent i_event)
        {
            if( this.RefCount > 1 && i_event.PropertyName == "macRangeList" &&  i_event.Referrer is EthernetPlugin)
            {
                 ReferenceInfo[] refInfos = this.GetReferences();
                 StringBuilder enumText = new StringBuilder(); 
                 StackElementPlugin ownerPlugin = this.GetAncestor( typeof(StackElementPlugin) ) as StackElementPlugin;
                 // Records plugins already named, so a module holding several references appears
                 // once in the message.
                 System.Collections.Hashtable processed = new System.Collections.Hashtable(); 

                enumText.AppendFormat("The MAC range '{0}' cannot be deleted because is already used by:", this.name);
                for(int i = 0; i < refInfos.Length; i++)
                {
                    ServerObjectBase referrer = refInfos[i].Referrer;
                    if (referrer == null)
                        continue;
                    StackElementPlugin stackPlugin = null;
                    // A referrer may be the plugin itself or an object nested inside one; both
                    // resolve to the enclosing StackElementPlugin.
                    if( referrer is StackElementPlugin )
                    {
                        stackPlugin = referrer as StackElementPlugin;    
                    }
                    else
                    {
                        stackPlugin = referrer.GetAncestor(typeof(StackElementPlugin)) as StackElementPlugin;
                    }

                    // The plugin that owns this range is left out of the list.
                    if( stackPlugin.objectId != ownerPlugin.objectId && !processed.ContainsKey(stackPlugin) )
                    {
                        processed[stackPlugin] = 0;
                        enumText.Append("\r\n").Append("- module '").Append(stackPlugin.comment).Append("'");
                    }
                }
                throw new ServerException("Valdelin.VerificationError", enumText.ToString());
            }
        }

        /// <summary>
        /// Checks mac and incrementBy independently, so both can be reported in one pass.
        /// VerifyMacAddress returns null for an acceptable address; any other result is recorded
        /// under a location such as 'Plugin eth1, Range mac-, Field MAC'.
        /// </summary>
        protected override void Verifier(XProtocolObjectSkeleton.eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo)
        {
            string invalidValue = valdelin.scs.Verifier.VerifyMacAddress(this.mac);
            if (invalidValue != null)
            {
                string location = this.GetLocationDescription();
                string locationMac = location + ", Field MAC";

                this.AddPropertyInvalidEntry(i_vInfo, locationMac, this.mac, invalidValue);
            }
            invalidValue = valdelin.scs.Verifier.VerifyMacAddress(this.incrementBy);
            if (invalidValue != null)
            {
                string location = this.GetLocationDescription();
                string locationIncBy = location + ", Field Increment By";

                this.AddPropertyInvalidEntry(i_vInfo, locationIncBy, this.incrementBy, invalidValue);
            }
        }
        
        /// <summary>
        /// Names the enclosing StackElementPlugin by its comment and this range by its name, for
        /// use in validation messages.
        /// </summary>
        public string GetLocationDescription()
        {
            StackElementPlugin myPlugin = this.GetAncestor(typeof(StackElementPlugin)) as StackElementPlugin;

            return string.Format("Plugin {0}, Range {1}", myPlugin.comment, this.name);
        }
    }
}
