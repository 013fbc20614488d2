/*
 * Defines the configurable properties of the SONET/ATM hardware plugin and the change notification
 * around them. An XML meta-schema names six properties with their defaults, ranges and choices. It
 * is parsed once into a static SchemaNode, and the constructor pulls each property's Schema from
 * that node's property map to build the backing Property objects. Each public property reads and
 * writes through its backing object, raising a Changing event before the store and a Changed event
 * after it, both carrying the property name and the old and new values. Remote methods are looked
 * up by fingerprint in a static table cloned from HardwarePluginSkeleton's when the type
 * initializes.
 */
using System;
using System.IO;
using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    public abstract class SonetATMBasePluginSkeleton : HardwarePlugin
    {
        /// <summary>
        /// The constructor looks up each property's Schema by the name strings given here, so
        /// renaming a property means changing both this XML and the matching smap key. Defaults
        /// here match the literal initial values passed in the constructor.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""SonetATMBasePlugin"" baseType=""HardwarePlugin"">
            	<PropertyString>
                    <name>interfaceType</name>
                    <description>Values can be kOC3, kOC12, KSTM1, kSTM4 </description>
                    <default>kOC12</default>
                    <choices>
                    	<choice value=""kOC3"" name=""OC3"" />
                    	<choice value=""kOC12"" name=""OC12"" />
                    	<choice value=""kOC48"" name=""OC48"" />
                    	<choice value=""kOC192"" name=""OC192"" />
                    	<choice value=""kSTM1"" name=""STM1"" />
                    	<choice value=""kSTM4"" name=""STM4"" />
                    	<choice value=""kSTM16"" name=""STM16"" />
                    	<choice value=""kSTM64"" name=""STM64"" />
                    </choices>
                </PropertyString>
                <PropertyInt>
            		<name>c2Transmit</name>
            		<default>19</default>
            		<min>0</min>
                    <max>255</max>
                    <description>Value of Path signal label(C2 byte) to transmit.</description>
                </PropertyInt>  
                <PropertyInt>
            		<name>c2Expected</name>
            		<default>19</default>
            		<min>0</min>
                    <max>255</max>
                    <description>Value of Path signal label(C2 byte) expected.</description>
                </PropertyInt>   
                <PropertyString>
            		<name>transmitClocking</name>
            		<description>values are ""internal"" or ""recovered"" or ""external""</description>
            		<default>internal</default>
                    <choices>
                    	<choice value=""internal"" name=""Internal"" />
                    	<choice value=""recovered"" name=""Recovered"" />
                    	<choice value=""external""  name=""External"" />
                    </choices>
                </PropertyString>
                <PropertyString>
            		<name>crc</name>
            		<description>Values are crc16, crc32</description>
            		<default>kcrc16</default>
                    <choices>
                    	<choice value=""kcrc16"" name=""CRC-16"" />
                    	<choice value=""kcrc32"" name=""CRC-32"" />
                    </choices>
                </PropertyString>
                <PropertyBoolean>
            		<name>dataScrambling</name>
            		<description>Enable data scrambling. </description>
            		<default>false</default>		
                </PropertyBoolean>
            </Node>
        ";

        /// <summary>
        /// Static field initializers run before the static constructor body, so this node is
        /// already built when ms_Methods is cloned. It is parsed once per type and also receives
        /// HardwarePluginSkeleton's schema node.
        /// </summary>
        public  readonly static SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, HardwarePluginSkeleton.ms_metaSchema);

        /// <summary>
        /// This maps a fingerprint string to an XRemoteMethod. The null here is replaced in the
        /// static constructor, which is the only place a static readonly field may be assigned
        /// after its initializer.
        /// </summary>
        protected readonly static Hashtable ms_Methods = null;

        #region Events
        /// <summary>
        /// Each property has a private Changing/Changed event pair, and each private event is
        /// wrapped by a public event. The add and remove accessors lock on this, so subscriptions
        /// made from several threads do not lose one another's handlers.
        /// </summary>
        private event ValueChangeHandler  m_interfaceTypeChanging;
        public event ValueChangeHandler EventInterfaceTypeChanging
        {
            add
            {
                lock (this)
                {
                    this.m_interfaceTypeChanging += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_interfaceTypeChanging -= value; 
                }
            }
        }
        /// <summary>
        /// This is the post-store counterpart of m_interfaceTypeChanging. It is dispatched through
        /// ExecContext.ProcessEvent rather than invoked directly.
        /// </summary>
        private event ValueChangeHandler  m_interfaceTypeChanged;
        public event ValueChangeHandler EventInterfaceTypeChanged
        {
            add
            {
                lock (this)
                {
                    this.m_interfaceTypeChanged += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_interfaceTypeChanged -= value; 
                }
            }
        }
        private event ValueChangeHandler  m_c2TransmitChanging;
        public event ValueChangeHandler EventC2TransmitChanging
        {
            add
            {
                lock (this)
                {
                    this.m_c2TransmitChanging += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_c2TransmitChanging -= value; 
                }
            }
        }
        private event ValueChangeHandler  m_c2TransmitChanged;
        public event ValueChangeHandler EventC2TransmitChanged
        {
            add
            {
                lock (this)
                {
                    this.m_c2TransmitChanged += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_c2TransmitChanged -= value; 
                }
            }
        }
        private event ValueChangeHandler  m_c2ExpectedChanging;
        public event ValueChangeHandler EventC2ExpectedChanging
        {
            add
            {
                lock (this)
                {
                    this.m_c2ExpectedChanging += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_c2ExpectedChanging -= value; 
                }
            }
        }
        private event ValueChangeHandler  m_c2ExpectedChanged;
        public event ValueChangeHandler EventC2ExpectedChanged
        {
            add
            {
                lock (this)
                {
                    this.m_c2ExpectedChanged += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_c2ExpectedChanged -= value; 
                }
            }
        }
        private event ValueChangeHandler  m_transmitClockingChanging;
        public event ValueChangeHandler EventTransmitClockingChanging
        {
            add
            {
                lock (this)
                {
                    this.m_transmitClockingChanging += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_transmitClockingChanging -= value; 
                }
            }
        }
        private event ValueChangeHandler  m_transmitClockingChanged;
        public event ValueChangeHandler EventTransmitClockingChanged
        {
            add
            {
                lock (this)
                {
                    this.m_transmitClockingChanged += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_transmitClockingChanged -= value; 
                }
            }
        }
        private event ValueChangeHandler  m_crcChanging;
        public event ValueChangeHandler EventCrcChanging
        {
            add
            {
                lock (this)
                {
                    this.m_crcChanging += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_crcChanging -= value; 
                }
            }
        }
        private event ValueChangeHandler  m_crcChanged;
        public event ValueChangeHandler EventCrcChanged
        {
            add
            {
                lock (this)
                {
                    this.m_crcChanged += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_crcChanged -= value; 
                }
            }
        }
        private event ValueChangeHandler  m_dataScramblingChanging;
        public event ValueChangeHandler EventDataScramblingChanging
        {
            add
            {
                lock (this)
                {
                    this.m_dataScramblingChanging += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_dataScramblingChanging -= value; 
                }
            }
        }
        private event ValueChangeHandler  m_dataScramblingChanged;
        public event ValueChangeHandler EventDataScramblingChanged
        {
            add
            {
                lock (this)
                {
                    this.m_dataScramblingChanged += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_dataScramblingChanged -= value; 
                }
            }
        }
        #endregion

        /// <summary>
        /// The backing holders keep each value together with its Schema. They are null until the
        /// constructor runs, after which all six are set; Dispose and every getter rely on that.
        /// </summary>
        protected PropertyString m_interfaceType = null;
        protected PropertyInt m_c2Transmit = null;
        protected PropertyInt m_c2Expected = null;
        protected PropertyString m_transmitClocking = null;
        protected PropertyString m_crc = null;
        protected PropertyBool m_dataScrambling = null;

        /// <summary>
        /// Cloning gives this type its own table instead of sharing the base's Hashtable instance.
        /// Hashtable.Clone is shallow, so both tables still point at the same XRemoteMethod
        /// objects.
        /// </summary>
        static SonetATMBasePluginSkeleton()
        {
            ms_Methods = (Hashtable)HardwarePluginSkeleton.ms_Methods.Clone();
        }

        /// <summary>
        /// GetPropertyMap returns a SortedList keyed by property name. Each property gets its
        /// initial value, its schema entry and this object as owner, with values equal to the
        /// schema defaults (for example 19 for both C2 properties).
        /// </summary>
        public SonetATMBasePluginSkeleton()
        { 
            SortedList smap = ms_metaSchema.GetPropertyMap();
            m_interfaceType = new PropertyString("kOC12", (Schema)smap["interfaceType"], this);
            m_c2Transmit = new PropertyInt(19, (Schema)smap["c2Transmit"], this);
            m_c2Expected = new PropertyInt(19, (Schema)smap["c2Expected"], this);
            m_transmitClocking = new PropertyString("internal", (Schema)smap["transmitClocking"], this);
            // The schema lists only "kcrc16" and "kcrc32" as choices, and both this initial
            // value and the schema default are "kcrc16".
            m_crc = new PropertyString("kcrc16", (Schema)smap["crc"], this);
            m_dataScrambling = new PropertyBool(false, (Schema)smap["dataScrambling"], this);
        }

        /// <summary>
        /// The m_disposed flag makes this body run only while it is false. The base state is
        /// disposed first, then the six property holders.
        /// </summary>
        public override void Dispose()
        {
            if (!this.m_disposed)
            {
                base.Dispose();
                m_interfaceType.Dispose();
                m_c2Transmit.Dispose();
                m_c2Expected.Dispose();
                m_transmitClocking.Dispose();
                m_crc.Dispose();
                m_dataScrambling.Dispose();
            }
        }

        /// <summary>
        /// Returns the node built from kMetaSchema, so schema-driven code sees this type's six
        /// properties rather than only the base node.
        /// </summary>
        public override SchemaNode schema 
		{ 
			get
			{
				return ms_metaSchema; 
			}
		} 
        /// <summary>
        /// All six setters follow this pattern. If the new value equals the stored one, nothing is
        /// stored and no event fires. Otherwise Changing handlers run synchronously before the
        /// store, and Changed handlers run after it through ProcessEvent. For example, setting
        /// "kOC3" over the default "kOC12" passes ("interfaceType", "kOC12", "kOC3") to both
        /// events.
        /// </summary>
        [SerializableProperty]        
        public string  interfaceType
        {
            get { return m_interfaceType.v ; }
            set 
            {
                // The old value is boxed so that object.Equals can compare it with the incoming
                // value by content. For strings this compares the characters, not the references.
                object oldValue = m_interfaceType.v;
                if (object.Equals(oldValue, value))
                    return;
                                                
                // Changing handlers are skipped when the current ExecContext has DisableEvents
                // set. If a handler throws, the store below never happens, so the old value
                // survives.
                if (this.m_interfaceTypeChanging != null && !global::valdelin.ct.ExecContext.CurrentContext.DisableEvents)
                    this.m_interfaceTypeChanging(this, new ValueChangeEvent(m_interfaceType.Name, oldValue, value));

                m_interfaceType.v = value;
                // The Changed dispatch is not gated on DisableEvents here; whatever ProcessEvent
                // does with that flag decides delivery.
                if (this.m_interfaceTypeChanged!=null)
                    global::valdelin.ct.ExecContext.CurrentContext.ProcessEvent(this.m_interfaceTypeChanged, this, new ValueChangeEvent(m_interfaceType.Name, oldValue, value));
            }
        }
        /// <summary>
        /// The schema allows 0 to 255 with a default of 19, and the value is exposed as long.
        /// </summary>
        [SerializableProperty]        
        public long  c2Transmit
        {
            get { return m_c2Transmit.v ; }
            set 
            {
                // Both sides box to Int64 here, so object.Equals compares numerically. Setting 19
                // over 19 returns early, while 20 over 19 raises both events.
                object oldValue = m_c2Transmit.v;
                if (object.Equals(oldValue, value))
                    return;
                                                
                if (this.m_c2TransmitChanging != null && !global::valdelin.ct.ExecContext.CurrentContext.DisableEvents)
                    this.m_c2TransmitChanging(this, new ValueChangeEvent(m_c2Transmit.Name, oldValue, value));

                m_c2Transmit.v = value;
                if (this.m_c2TransmitChanged!=null)
                    global::valdelin.ct.ExecContext.CurrentContext.ProcessEvent(this.m_c2TransmitChanged, this, new ValueChangeEvent(m_c2Transmit.Name, oldValue, value));
            }
        }
        /// <summary>
        /// The expected C2 byte uses the same 0 to 255 schema range and default of 19 as
        /// c2Transmit. Its events are independent of c2Transmit's.
        /// </summary>
        [SerializableProperty]        
        public long  c2Expected
        {
            get { return m_c2Expected.v ; }
            set 
            {
                object oldValue = m_c2Expected.v;
                if (object.Equals(oldValue, value))
                    return;
                                                
                if (this.m_c2ExpectedChanging != null && !global::valdelin.ct.ExecContext.CurrentContext.DisableEvents)
                    this.m_c2ExpectedChanging(this, new ValueChangeEvent(m_c2Expected.Name, oldValue, value));

                m_c2Expected.v = value;
                if (this.m_c2ExpectedChanged!=null)
                    global::valdelin.ct.ExecContext.CurrentContext.ProcessEvent(this.m_c2ExpectedChanged, this, new ValueChangeEvent(m_c2Expected.Name, oldValue, value));
            }
        }
        /// <summary>
        /// The schema lists "internal", "recovered" and "external" as choices, with "internal" as
        /// the default.
        /// </summary>
        [SerializableProperty]        
        public string  transmitClocking
        {
            get { return m_transmitClocking.v ; }
            set 
            {
                object oldValue = m_transmitClocking.v;
                if (object.Equals(oldValue, value))
                    return;
                                                
                if (this.m_transmitClockingChanging != null && !global::valdelin.ct.ExecContext.CurrentContext.DisableEvents)
                    this.m_transmitClockingChanging(this, new ValueChangeEvent(m_transmitClocking.Name, oldValue, value));

                m_transmitClocking.v = value;
                if (this.m_transmitClockingChanged!=null)
                    global::valdelin.ct.ExecContext.CurrentContext.ProcessEvent(this.m_transmitClockingChanged, this, new ValueChangeEvent(m_transmitClocking.Name, oldValue, value));
            }
        }
        /// <summary>
        /// The schema choices are "kcrc16" and "kcrc32". Comparisons are exact string matches, so
        /// case and the k prefix matter: "kCRC16" would count as a change.
        /// </summary>
        [SerializableProperty]        
        public string  crc
        {
            get { return m_crc.v ; }
            set 
            {
                object oldValue = m_crc.v;
                if (object.Equals(oldValue, value))
                    return;
                                                
                if (this.m_crcChanging != null && !global::valdelin.ct.ExecContext.CurrentContext.DisableEvents)
                    this.m_crcChanging(this, new ValueChangeEvent(m_crc.Name, oldValue, value));

                m_crc.v = value;
                if (this.m_crcChanged!=null)
                    global::valdelin.ct.ExecContext.CurrentContext.ProcessEvent(this.m_crcChanged, this, new ValueChangeEvent(m_crc.Name, oldValue, value));
            }
        }
        /// <summary>
        /// Both values box to Boolean, so assigning the current value (false by default) returns
        /// early without events.
        /// </summary>
        [SerializableProperty]        
        public bool  dataScrambling
        {
            get { return m_dataScrambling.v ; }
            set 
            {
                object oldValue = m_dataScrambling.v;
                if (object.Equals(oldValue, value))
                    return;
                                                
                if (this.m_dataScramblingChanging != null && !global::valdelin.ct.ExecContext.CurrentContext.DisableEvents)
                    this.m_dataScramblingChanging(this, new ValueChangeEvent(m_dataScrambling.Name, oldValue, value));

                m_dataScrambling.v = value;
                if (this.m_dataScramblingChanged!=null)
                    global::valdelin.ct.ExecContext.CurrentContext.ProcessEvent(this.m_dataScramblingChanged, this, new ValueChangeEvent(m_dataScrambling.Name, oldValue, value));
            }
        }
        
        /// <summary>
        /// A fingerprint missing from the table gives null from the Hashtable indexer, so the cast
        /// yields null instead of throwing. Callers must check for it.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(String i_fingerprint)
        {
			return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Uses the same static table as GetRemoteMethodStatic, so instance and static lookups
        /// always agree for a given fingerprint.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(String i_fingerprint)
        { 
			return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Adds no matching logic of its own and returns whatever the base class decides.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context)
        {

            return base.EventMatcher(i_context);
        }
        /// <summary>
        /// A new ClassInfo and version list are built on every read. The list holds a single entry
        /// for "SonetATMBasePlugin" at version 1. The info is parented on
        /// HardwarePluginSkeleton._classInfo and registers the concrete SonetATMBasePlugin type
        /// rather than this abstract skeleton.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo
        {
            get
            {
				ArrayList v = new ArrayList();
			    v.Add(new PackageManager.UserDefinedTypeVersion("SonetATMBasePlugin", 1, false));
                return new PackageManager.ClassInfo(HardwarePluginSkeleton._classInfo, typeof(SonetATMBasePlugin), "SonetATMBasePlugin", 1, false, v, "");
            }
        }
    }
}
