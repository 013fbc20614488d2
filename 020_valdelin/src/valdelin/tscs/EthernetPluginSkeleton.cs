namespace valdelin.tscs
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using valdelin.scs;
    using valdelin.ct;

    /// <summary>
    /// Interface for interacting with the EthernetPlugin.
    /// </summary>
    /// <remarks>
    /// <para>The skeleton class allows the plugin to interact with the server and clients. It provides
    /// value scrubbing and automatic publish updates. It also lets the server re-create the plugin's object
    /// by itself (so you don't have to write a constructor). This is accomplished through a reflection API.</para>
    /// </remarks>

    public abstract class EthernetPluginSkeleton : HardwarePlugin
    {
        /// <summary>
        /// The meta-schema for EthernetPlugin.
        /// </summary>
        /// <remarks>
        /// <para>This is mostly XML coming from the source XML schema files. A few things are added at runtime.</para>
        /// </remarks>

        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?> 
            
            <Node nodeType=""EthernetPlugin"" baseType=""HardwarePlugin"">
            	<help>Configures Ethernet interfaces on Ethernet ports.</help>
            	
                <PropertyString>
                    <obsolete>MacRange list must be used instead. Represents mac for the first element in MacRange list</obsolete>
                    <name>mac</name>
                    <default>aa:bb:cc:00:00:00</default>
                    <description>base value used when the plugin creates a mac addresses.
                    </description>
                    <help>
                    When a range of multiple macs are created with this plugin, this value
                    is the base value used to create the addresses in the range, 
                    this property is used in conjunction with 'incrementBy' as an incrementor.
                    </help>
                </PropertyString>
            
                <PropertyString>
                    <obsolete>MacRange list must be used instead. Represents incrementBy for the first element in MacRange list</obsolete>
                    <name>incrementBy</name>
                    <default>00:00:00:00:00:01</default>
                    <description>Incrementor used when the plugin creates a range of macs.
                    </description>
                    <help>
                    When a range of multiple macs are created with this plugin, this value
                    is the incrementor used to create the addresses in the range, 
                    this property is used in conjunction with 'mac' as a base value.
                    </help>
                </PropertyString> 
            
                <PropertyNodeList nodeType=""MacRange"" type=""sync"">
                    <name>macRangeList</name>
                    <help>The list of MAC ranges. See MacRange for more details.</help>
                </PropertyNodeList>
                
                <PropertyNodeList nodeType=""VlanIdRange"" type=""sync"">
                    <name>vlanRangeList</name>
                    <help>The list of vlan ranges. See VlanIdRange for more details.</help>
                </PropertyNodeList>
            
                <PropertyBoolean>
                    <name>enabled</name>
                    <default>true</default>
                    <description>True enables the plugin, false disables the plugin.
                    </description>
                </PropertyBoolean>
            
            <!--
                <PropertyInt>
                    <name>mtu</name>
                    <default>1500</default>
                    <min>1500</min>
                    <max>1000</max>
                </PropertyInt>
            -->
                <PropertyBoolean>
                    <name>autoNegotiate</name>
                    <default>1</default>
                    <help>If is set then autonegotiation is activated.
                    The purpose of autonegotiation is to find a way for two NICs that share a link to communicate with each other,
                    regardless of whether they both implemented the same Ethernet version or option set.</help>
                </PropertyBoolean>
                
                <PropertyString>
                    <name>speed</name>
                    <default>k100FD</default>        
                    <choices>
                    	<choice value=""k10FD"" name=""10Mbit Full Duplex"" />
                    	<choice value=""k10HD"" name=""10Mbit Half Duplex"" />
                    	<choice value=""k100FD"" name=""100Mbit Full Duplex"" />
                    	<choice value=""k100HD"" name=""100Mbit Half Duplex"" />
                    	<choice value=""k1000""  name=""1000Mbit"" />
                    	<choice value=""k10000"" name=""10Gbit"" />
                    </choices>
                    <help>The communication speed at witch the physical layer will be set.</help>
                </PropertyString>
                
                <PropertyBoolean>
                    <name>advertise10Half</name>
                    <default>1</default>
                </PropertyBoolean>
                
                <PropertyBoolean>
                    <name>advertise10Full</name>
                    <default>1</default>
                </PropertyBoolean>
                
                <PropertyBoolean>
                    <name>advertise100Half</name>
                    <default>1</default>
                </PropertyBoolean>
                
                <PropertyBoolean>
                    <name>advertise100Full</name>
                    <default>1</default>
                </PropertyBoolean>
                
                <PropertyBoolean>
                    <name>advertise1000Full</name>
                    <default>1</default>
                </PropertyBoolean>   
            </Node>
        ";

        /// <summary>
        /// Parsed version of the meta-Scema located in the meta-schema XML.
        /// </summary>

        public static readonly SchemaNode ms_metaSchema;

        /// <summary>
        /// Remote methods defined in the meta-schema, keyed by fingerprint.
        /// </summary>

        protected new static readonly Hashtable ms_Methods;

        static EthernetPluginSkeleton()
        {
            // The parsed schema is built on the base plugin's schema, so properties declared in
            // the base schema are merged with the ones in kMetaSchema. This needs
            // HardwarePluginSkeleton's static state to be ready first, which referencing it here
            // ensures.
            ms_metaSchema = new SchemaNode(kMetaSchema, HardwarePluginSkeleton.ms_metaSchema);
            ms_Methods = null;
            // The base method table is cloned, not shared, so methods added for this type do not
            // leak into the base class's table. The clone is shallow: the method objects
            // themselves are shared.
            ms_Methods = ( System.Collections.Hashtable ) HardwarePluginSkeleton.ms_Methods.Clone();
        }

        /// <summary>
        /// Eventual Handler List of ""EventEnabledChanging"".
        /// </summary>

        private ValueChangeHandler m_enabledChanging;

        /// <summary>
        /// Eventual Handler List of ""EventEnabledChanged"".
        /// </summary>

        private ValueChangeHandler m_enabledChanged;

        /// <summary>
        /// Eventual Handler List of ""EventAutoNegotiateChanging"".
        /// </summary>

        private ValueChangeHandler m_autoNegotiateChanging;

        /// <summary>
        /// Eventual Handler List of ""EventAutoNegotiateChanged"".
        /// </summary>

        private ValueChangeHandler m_autoNegotiateChanged;

        /// <summary>
        /// Eventual Handler List of ""EventSpeedChanging"".
        /// </summary>

        private ValueChangeHandler m_speedChanging;

        /// <summary>
        /// Eventual Handler List of ""EventSpeedChanged"".
        /// </summary>

        private ValueChangeHandler m_speedChanged;

        /// <summary>
        /// Eventual Handler List of ""EventAdvertise10HalfChanging"".
        /// </summary>

        private ValueChangeHandler m_advertise10HalfChanging;

        /// <summary>
        /// Eventual Handler List of ""EventAdvertise10HalfChanged"".
        /// </summary>

        private ValueChangeHandler m_advertise10HalfChanged;

        /// <summary>
        /// Eventual Handler List of ""EventAdvertise10FullChanging"".
        /// </summary>

        private ValueChangeHandler m_advertise10FullChanging;

        /// <summary>
        /// Eventual Handler List of ""EventAdvertise10FullChanged"".
        /// </summary>

        private ValueChangeHandler m_advertise10FullChanged;

        /// <summary>
        /// Eventual Handler List of ""EventAdvertise100HalfChanging"".
        /// </summary>

        private ValueChangeHandler m_advertise100HalfChanging;

        /// <summary>
        /// Eventual Handler List of ""EventAdvertise100HalfChanged"".
        /// </summary>

        private ValueChangeHandler m_advertise100HalfChanged;

        /// <summary>
        /// Eventual Handler List of ""EventAdvertise100FullChanging"".
        /// </summary>

        private ValueChangeHandler m_advertise100FullChanging;

        /// <summary>
        /// Eventual Handler List of ""EventAdvertise100FullChanged"".
        /// </summary>

        private ValueChangeHandler m_advertise100FullChanged;

        /// <summary>
        /// Eventual Handler List of ""EventAdvertise1000FullChanging"".
        /// </summary>

        private ValueChangeHandler m_advertise1000FullChanging;

        /// <summary>
        /// Eventual Handler List of ""EventAdvertise1000FullChanged"".
        /// </summary>

        private ValueChangeHandler m_advertise1000FullChanged;

        /// <summary>
        /// Accessor for property ""mac"".
        /// </summary>

        [Obsolete("MacRange list must be used instead. Represents mac for the first element in MacRange list", false)]
        [SerializableProperty()]
        public abstract string mac
        {
            // The deprecated mac value; the MacRange list is meant to be used instead. The derived
            // class supplies the storage and the mapping to the list.
            get;
            set;
        }

        /// <summary>
        /// Accessor for property ""incrementBy"".
        /// </summary>

        [SerializableProperty()]
        [Obsolete("MacRange list must be used instead. Represents incrementBy for the first element in MacRange list", false)]
        public abstract string incrementBy
        {
            // The deprecated incrementBy value, paired with mac; the MacRange list is meant to be
            // used instead.
            get;
            set;
        }

        /// <summary>
        /// Adding and removing handlers are synchronized on this instance, so concurrent
        /// subscribers do not lose each other's delegates. Raising the event does not take the same
        /// lock. The same pattern applies to every event below.
        /// </summary>
        public event ValueChangeHandler EventEnabledChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_enabledChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_enabledChanging -= value;
            }
        }

        public event ValueChangeHandler EventEnabledChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_enabledChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_enabledChanged -= value;
            }
        }

        public event ValueChangeHandler EventAutoNegotiateChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_autoNegotiateChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_autoNegotiateChanging -= value;
            }
        }

        public event ValueChangeHandler EventAutoNegotiateChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_autoNegotiateChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_autoNegotiateChanged -= value;
            }
        }

        public event ValueChangeHandler EventSpeedChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_speedChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_speedChanging -= value;
            }
        }

        public event ValueChangeHandler EventSpeedChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_speedChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_speedChanged -= value;
            }
        }

        public event ValueChangeHandler EventAdvertise10HalfChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_advertise10HalfChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_advertise10HalfChanging -= value;
            }
        }

        public event ValueChangeHandler EventAdvertise10HalfChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_advertise10HalfChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_advertise10HalfChanged -= value;
            }
        }

        public event ValueChangeHandler EventAdvertise10FullChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_advertise10FullChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_advertise10FullChanging -= value;
            }
        }

        public event ValueChangeHandler EventAdvertise10FullChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_advertise10FullChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_advertise10FullChanged -= value;
            }
        }

        public event ValueChangeHandler EventAdvertise100HalfChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_advertise100HalfChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_advertise100HalfChanging -= value;
            }
        }

        public event ValueChangeHandler EventAdvertise100HalfChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_advertise100HalfChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_advertise100HalfChanged -= value;
            }
        }

        public event ValueChangeHandler EventAdvertise100FullChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_advertise100FullChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_advertise100FullChanging -= value;
            }
        }

        public event ValueChangeHandler EventAdvertise100FullChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_advertise100FullChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_advertise100FullChanged -= value;
            }
        }

        public event ValueChangeHandler EventAdvertise1000FullChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_advertise1000FullChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_advertise1000FullChanging -= value;
            }
        }

        public event ValueChangeHandler EventAdvertise1000FullChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_advertise1000FullChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_advertise1000FullChanged -= value;
            }
        }

        /// <summary>
        /// All property fields start null and are assigned in the constructor. Dispose relies on
        /// every one of them being set.
        /// </summary>
        protected MAIMacRangeList m_macRangeList = null;

        protected MAIVlanIdRangeList m_vlanRangeList = null;

        protected PropertyBool m_enabled = null;

        protected PropertyBool m_autoNegotiate = null;

        protected PropertyString m_speed = null;

        protected PropertyBool m_advertise10Half = null;

        protected PropertyBool m_advertise10Full = null;

        protected PropertyBool m_advertise100Half = null;

        protected PropertyBool m_advertise100Full = null;

        protected PropertyBool m_advertise1000Full = null;

        /// <summary>
        /// Creator for the plugin.
        /// </summary>

        public EthernetPluginSkeleton()
        {
            // Each property object gets its schema entry by name from the merged schema. A name
            // that is missing from kMetaSchema yields a null schema, so these names must match the
            // XML entries exactly.
            SortedList propertyMap = ms_metaSchema.GetPropertyMap();
            m_macRangeList = new MAIMacRangeList(( Schema ) propertyMap[ "macRangeList" ], this);
            m_vlanRangeList = new MAIVlanIdRangeList(( Schema ) propertyMap[ "vlanRangeList" ], this);
            m_enabled = new PropertyBool(true, ( Schema ) propertyMap[ "enabled" ], this);
            // The defaults given here repeat the defaults in kMetaSchema: enabled true,
            // autoNegotiate 1, speed k100FD, and every advertise flag 1. When a default changes,
            // both places must be changed together.
            m_autoNegotiate = new PropertyBool(1, ( Schema ) propertyMap[ "autoNegotiate" ], this);
            // k100FD must be one of the speed choices listed in the schema.
            m_speed = new PropertyString("k100FD", ( Schema ) propertyMap[ "speed" ], this);
            m_advertise10Half = new PropertyBool(1, ( Schema ) propertyMap[ "advertise10Half" ], this);
            m_advertise10Full = new PropertyBool(1, ( Schema ) propertyMap[ "advertise10Full" ], this);
            m_advertise100Half = new PropertyBool(1, ( Schema ) propertyMap[ "advertise100Half" ], this);
            m_advertise100Full = new PropertyBool(1, ( Schema ) propertyMap[ "advertise100Full" ], this);
            m_advertise1000Full = new PropertyBool(1, ( Schema ) propertyMap[ "advertise1000Full" ], this);
        }

        /// <summary>
        /// The m_disposed guard makes a second call do nothing. The base is disposed before the
        /// property objects; every field is assumed non-null, which holds because the constructor
        /// always assigns them all.
        /// </summary>
        public override void Dispose()
        {
            if ( !m_disposed )
            {
                base.Dispose();
                m_macRangeList.Dispose();
                m_vlanRangeList.Dispose();
                m_enabled.Dispose();
                m_autoNegotiate.Dispose();
                m_speed.Dispose();
                m_advertise10Half.Dispose();
                m_advertise10Full.Dispose();
                m_advertise100Half.Dispose();
                m_advertise100Full.Dispose();
                m_advertise1000Full.Dispose();
            }
        }

        /// <summary>
        /// Meta-Schema for the EthernetPlugin object.
        /// </summary>

        public override SchemaNode schema
        {
            get
            {
                return ms_metaSchema;
            }
        }

        /// <summary>
        /// Getter for property ""macRangeList"".
        /// </summary>

        [SerializableProperty()]
        public MAIMacRangeList macRangeList
        {
            get
            {
                return m_macRangeList;
            }
        }

        /// <summary>
        /// Getter for property ""vlanRangeList"".
        /// </summary>

        [SerializableProperty()]
        public MAIVlanIdRangeList vlanRangeList
        {
            get
            {
                return m_vlanRangeList;
            }
        }

        /// <summary>
        /// Getter for property ""enabled"".
        /// </summary>

        [SerializableProperty()]
        public bool enabled
        {
            get
            {
                return m_enabled.v;
            }
            set
            {
                object oldValue = m_enabled.v;
                // A set to the current value returns here, so neither event fires and listeners
                // never see a no-op change. The comparison boxes both sides, so for the bool
                // properties it compares values, and for speed it is string equality.
                if ( object.Equals(oldValue, value) )
                {
                }
                else
                {
                    // The Changing event is raised directly and synchronously, before the store,
                    // and only while the current execution context has events enabled. A handler
                    // that throws stops the setter here, so the old value stays in place.
                    if ( (m_enabledChanging != null) && (!ExecContext.CurrentContext.DisableEvents) )
                    {
                        m_enabledChanging(this, new ValueChangeEvent(m_enabled.Name, oldValue, value));
                    }
                    // The value is stored before the Changed event is raised, so Changed handlers
                    // read the new value through the getter. Any checking of the value happens
                    // inside the property object, not here.
                    m_enabled.v = value;
                    if ( m_enabledChanged != null )
                    {
                        // Unlike Changing, Changed is not checked against DisableEvents here; the
                        // handler list is passed to the execution context, which decides how and
                        // when it runs. Both events carry the same old and new values, taken
                        // before the store.
                        ExecContext.CurrentContext.ProcessEvent(m_enabledChanged, this, new ValueChangeEvent(m_enabled.Name, oldValue, value));
                    }
                }
            }
        }

        /// <summary>
        /// Getter for property ""autoNegotiate"".
        /// </summary>

        [SerializableProperty()]
        public bool autoNegotiate
        {
            get
            {
                return m_autoNegotiate.v;
            }
            set
            {
                object oldValue = m_autoNegotiate.v;
                if ( object.Equals(oldValue, value) )
                {
                }
                else
                {
                    if ( (m_autoNegotiateChanging != null) && (!ExecContext.CurrentContext.DisableEvents) )
                    {
                        m_autoNegotiateChanging(this, new ValueChangeEvent(m_autoNegotiate.Name, oldValue, value));
                    }
                    m_autoNegotiate.v = value;
                    if ( m_autoNegotiateChanged != null )
                    {
                        ExecContext.CurrentContext.ProcessEvent(m_autoNegotiateChanged, this, new ValueChangeEvent(m_autoNegotiate.Name, oldValue, value));
                    }
                }
            }
        }

        /// <summary>
        /// Getter for property ""speed"".
        /// </summary>

        [SerializableProperty()]
        public string speed
        {
            get
            {
                return m_speed.v;
            }
            set
            {
                object oldValue = m_speed.v;
                if ( object.Equals(oldValue, value) )
                {
                }
                else
                {
                    if ( (m_speedChanging != null) && (!ExecContext.CurrentContext.DisableEvents) )
                    {
                        m_speedChanging(this, new ValueChangeEvent(m_speed.Name, oldValue, value));
                    }
                    m_speed.v = value;
                    if ( m_speedChanged != null )
                    {
                        ExecContext.CurrentContext.ProcessEvent(m_speedChanged, this, new ValueChangeEvent(m_speed.Name, oldValue, value));
                    }
                }
            }
        }

        /// <summary>
        /// Getter for property ""advertise10Half"".
        /// </summary>

        [SerializableProperty()]
        public bool advertise10Half
        {
            get
            {
                return m_advertise10Half.v;
            }
            set
            {
                object oldValue = m_advertise10Half.v;
                if ( object.Equals(oldValue, value) )
                {
                }
                else
                {
                    if ( (m_advertise10HalfChanging != null) && (!ExecContext.CurrentContext.DisableEvents) )
                    {
                        m_advertise10HalfChanging(this, new ValueChangeEvent(m_advertise10Half.Name, oldValue, value));
                    }
                    m_advertise10Half.v = value;
                    if ( m_advertise10HalfChanged != null )
                    {
                        ExecContext.CurrentContext.ProcessEvent(m_advertise10HalfChanged, this, new ValueChangeEvent(m_advertise10Half.Name, oldValue, value));
                    }
                }
            }
        }

        /// <summary>
        /// Getter for property ""advertise10Full"".
        /// </summary>

        [SerializableProperty()]
        public bool advertise10Full
        {
            get
            {
                return m_advertise10Full.v;
            }
            set
            {
                object oldValue = m_advertise10Full.v;
                if ( object.Equals(oldValue, value) )
                {
                }
                else
                {
                    if ( (m_advertise10FullChanging != null) && (!ExecContext.CurrentContext.DisableEvents) )
                    {
                        m_advertise10FullChanging(this, new ValueChangeEvent(m_advertise10Full.Name, oldValue, value));
                    }
                    m_advertise10Full.v = value;
                    if ( m_advertise10FullChanged != null )
                    {
                        ExecContext.CurrentContext.ProcessEvent(m_advertise10FullChanged, this, new ValueChangeEvent(m_advertise10Full.Name, oldValue, value));
                    }
                }
            }
        }

        /// <summary>
        /// Getter for property ""advertise100Half"".
        /// </summary>

        [SerializableProperty()]
        public bool advertise100Half
        {
            get
            {
                return m_advertise100Half.v;
            }
            set
            {
                object oldValue = m_advertise100Half.v;
                if ( object.Equals(oldValue, value) )
                {
                }
                else
                {
                    if ( (m_advertise100HalfChanging != null) && (!ExecContext.CurrentContext.DisableEvents) )
                    {
                        m_advertise100HalfChanging(this, new ValueChangeEvent(m_advertise100Half.Name, oldValue, value));
                    }
                    m_advertise100Half.v = value;
                    if ( m_advertise100HalfChanged != null )
                    {
                        ExecContext.CurrentContext.ProcessEvent(m_advertise100HalfChanged, this, new ValueChangeEvent(m_advertise100Half.Name, oldValue, value));
                    }
                }
            }
        }

        /// <summary>
        /// Getter for property ""advertise100Full"".
        /// </summary>

        [SerializableProperty()]
        public bool advertise100Full
        {
            get
            {
                return m_advertise100Full.v;
            }
            set
            {
                object oldValue = m_advertise100Full.v;
                if ( object.Equals(oldValue, value) )
                {
                }
                else
                {
                    if ( (m_advertise100FullChanging != null) && (!ExecContext.CurrentContext.DisableEvents) )
                    {
                        m_advertise100FullChanging(this, new ValueChangeEvent(m_advertise100Full.Name, oldValue, value));
                    }
                    m_advertise100Full.v = value;
                    if ( m_advertise100FullChanged != null )
                    {
                        ExecContext.CurrentContext.ProcessEvent(m_advertise100FullChanged, this, new ValueChangeEvent(m_advertise100Full.Name, oldValue, value));
                    }
                }
            }
        }

        /// <summary>
        /// Getter for property ""advertise1000Full"".
        /// </summary>

        [SerializableProperty()]
        public bool advertise1000Full
        {
            get
            {
                return m_advertise1000Full.v;
            }
            set
            {
                object oldValue = m_advertise1000Full.v;
                if ( object.Equals(oldValue, value) )
                {
                }
                else
                {
                    if ( (m_advertise1000FullChanging != null) && (!ExecContext.CurrentContext.DisableEvents) )
                    {
                        m_advertise1000FullChanging(this, new ValueChangeEvent(m_advertise1000Full.Name, oldValue, value));
                    }
                    m_advertise1000Full.v = value;
                    if ( m_advertise1000FullChanged != null )
                    {
                        ExecContext.CurrentContext.ProcessEvent(m_advertise1000FullChanged, this, new ValueChangeEvent(m_advertise1000Full.Name, oldValue, value));
                    }
                }
            }
        }

        /// <summary>
        /// Static overload of the remote method bank.
        /// </summary>
        /// <remarks>
        /// <para>This static method allows you to get a remote method, defined in the metaschema,
        /// without having to worry about a potential multiple inheritance situation.</para>
        /// </remarks>

        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // An unknown fingerprint returns null, because a Hashtable lookup of a missing key
            // gives null, and the cast of null succeeds. The key must match the fingerprint
            // exactly.
            return ( XRemoteMethod ) ms_Methods[ i_fingerprint ];
        }

        /// <summary>
        /// Meta-data query for remote methods defined in the meta-schema.
        /// </summary>
        /// <returns>Returns null if passed in fingerprint doesn't belong to a method in the meta-schema of this object. The given fingerprint must match the fingerprint exactly.</returns>
        /// <param name="i_fingerprint">The fingerprint of the method we are looking for.</param>

        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            // Reads the same table as GetRemoteMethodStatic, so both always agree for a given
            // fingerprint.
            return ( XRemoteMethod ) ms_Methods[ i_fingerprint ];
        }

        /// <summary>
        /// Match a remote event event with this object.
        /// </summary>
        /// <returns>true if matching is successful.</returns>
        /// <param name="i_context">remote event context</param>
        /// <remarks>This function determines if the current object
        /// should be notified of the remote event. If filters are set,
        /// this will return 'true' only when the event matches the filters.</remarks>

        public override bool EventMatcher(XmlRequestContext i_context)
        {
            // No filters of its own are added; matching is left to the base plugin.
            return base.EventMatcher(i_context);
        }

        /// <summary>
        /// This acts as a unique fingerprint to identify the object (version and type-wise) to the scripts.
        /// </summary>

        public static PackageManager.ClassInfo _classInfo
        {
            get
            {
                // A fresh ClassInfo is built on every read. It chains to the base plugin's
                // ClassInfo and records type version 1 for EthernetPlugin.
                ArrayList list = new ArrayList();
                list.Add(new PackageManager.UserDefinedTypeVersion("EthernetPlugin", 1, false));
                // The type passed here is the concrete EthernetPlugin class, not this abstract
                // skeleton.
                return new PackageManager.ClassInfo(HardwarePluginSkeleton._classInfo, typeof(EthernetPlugin), "EthernetPlugin", 1, false, list, "");
            }
        }

        /// <summary>
        /// Property class for contained type ""valdelin.tscs.MacRange"".
        /// </summary>
        /// <remarks>
        /// <para>This class provides a type-safe interface to the list. The amount of type
        /// checking depends on whether or not the type is dynamic</para>
        /// </remarks>

        public class MAIMacRangeList : PropertyObjectList
        {
            /// <summary>
            /// Creator for the list.
            /// </summary>
            /// <param name="i_schema">metaSchema for the list.</param>
            /// <param name="i_parent">ServerObject that contains the list.</param>

            public MAIMacRangeList(Schema i_schema, ServerObjectBase i_parent) : 
                    base(i_schema, typeof(valdelin.tscs.MacRange), false, i_parent)
            {
            }

            /// <summary>
            /// The getter casts to MacRange, so a stored element of another type throws
            /// InvalidCastException here. The list was created with the MacRange element type,
            /// which keeps such elements out through this typed setter.
            /// </summary>
            public new MacRange this[int i_index]
            {
                get
                {
                    return ( MacRange ) base[ i_index ];
                }
                set
                {
                    base[ i_index ] = value;
                }
            }

            /// <summary>
            /// Insert a new element in the list.
            /// </summary>
            /// <param name="i_index">Where to insert the acutal element.</param>
            /// <param name="i_value">Element to insert.</param>
            /// <remarks>You should be aware that inserting an element in the list will
            /// unlink any already held references to this object at this index.</remarks>

            public new void Insert(int i_index, MacRange i_value)
            {
                base.Insert(i_index, i_value);
            }

            /// <summary>
            /// Appends a new element at the end of the list.
            /// </summary>
            /// <param name="i_value">ServerObject to append.</param>
            /// <returns>The index where the object was added.</returns>
            /// <remarks>Adding a new element to the array while holding references to this
            /// array might invalidate these references. You need to reset each references. Use with care.
            /// </remarks>

            public int Add(MacRange i_value)
            {
                return base.Add(i_value);
            }

            /// <summary>
            /// Find out if a given element exists in the list.
            /// </summary>
            /// <param name="i_value">null for an empty array element, otherwise, 
            /// the object to look for in the list.</param>
            /// <returns>true if the element belongs to the list.</returns>

            public bool Contains(MacRange i_value)
            {
                return base.Contains(i_value);
            }

            /// <summary>
            /// Return the index of a given element in the list.
            /// </summary>
            /// <param name="i_value">null for an empty array element, otherwise, object to look for in the list.</param>
            /// <returns>-1 if the element was not found, the index otherwise.</returns>

            public new int IndexOf(MacRange i_value)
            {
                // The cast to ServerObjectBase selects the base overload taking a server object,
                // not this method, so the call does not recurse.
                return base.IndexOf(i_value);
            }

            /// <summary>
            /// Remove an element from the list.
            /// </summary>
            /// <param name="i_value">Object to remove from the list.</param>
            /// <remarks>Removing an element from the list will force an invalidation of
            /// the items located after the element being removed.</remarks>

            public new void Remove(MacRange i_value)
            {
                base.Remove(i_value);
            }
        }

        /// <summary>
        /// Property class for contained type ""valdelin.tscs.VlanIdRange"".
        /// </summary>
        /// <remarks>
        /// <para>This class provides a type-safe interface to the list. The amount of type
        /// checking depends on whether or not the type is dynamic</para>
        /// </remarks>

        public class MAIVlanIdRangeList : PropertyObjectList
        {
            /// <summary>
            /// Creator for the list.
            /// </summary>
            /// <param name="i_schema">metaSchema for the list.</param>
            /// <param name="i_parent">ServerObject that contains the list.</param>

            public MAIVlanIdRangeList(Schema i_schema, ServerObjectBase i_parent) : 
                    base(i_schema, typeof(valdelin.tscs.VlanIdRange), false, i_parent)
            {
            }

            /// <summary>
            /// The getter casts to VlanIdRange, so a stored element of another type throws
            /// InvalidCastException here.
            /// </summary>
            public new VlanIdRange this[int i_index]
            {
                get
                {
                    return ( VlanIdRange ) base[ i_index ];
                }
                set
                {
                    base[ i_index ] = value;
                }
            }

            /// <summary>
            /// Insert a new element in the list.
            /// </summary>
            /// <param name="i_index">Where to insert the acutal element.</param>
            /// <param name="i_value">Element to insert.</param>
            /// <remarks>You should be aware that inserting an element in the list will
            /// unlink any already held references to this object at this index.</remarks>

            public new void Insert(int i_index, VlanIdRange i_value)
            {
                base.Insert(i_index, i_value);
            }

            /// <summary>
            /// Appends a new element at the end of the list.
            /// </summary>
            /// <param name="i_value">ServerObject to append.</param>
            /// <returns>The index where the object was added.</returns>
            /// <remarks>Adding a new element to the array while holding references to this
            /// array might invalidate these references. You need to reset each references. Use with care.
            /// </remarks>

            public int Add(VlanIdRange i_value)
            {
                return base.Add(i_value);
            }

            /// <summary>
            /// Find out if a given element exists in the list.
            /// </summary>
            /// <param name="i_value">null for an empty array element, otherwise, 
            /// the object to look for in the list.</param>
            /// <returns>true if the element belongs to the list.</returns>

            public bool Contains(VlanIdRange i_value)
            {
                return base.Contains(i_value);
            }

            /// <summary>
            /// Return the index of a given element in the list.
            /// </summary>
            /// <param name="i_value">null for an empty array element, otherwise, object to look for in the list.</param>
            /// <returns>-1 if the element was not found, the index otherwise.</returns>

            public new int IndexOf(VlanIdRange i_value)
            {
                // The cast selects the base overload taking a ServerObjectBase, so this method
                // does not call itself.
                return base.IndexOf(i_value);
            }

            /// <summary>
            /// Remove an element from the list.
            /// </summary>
            /// <param name="i_value">Object to remove from the list.</param>
            /// <remarks>Removing an element from the list will force an invalidation of
            /// the items located after the element being removed.</remarks>

            public new void Remove(VlanIdRange i_value)
            {
                base.Remove(i_value);
            }
        }
    }
}
