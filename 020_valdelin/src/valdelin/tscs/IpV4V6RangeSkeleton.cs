/*
 * Defines the abstract server-side object for an IP address range: its properties and remote
 * methods are declared in an XML schema string, and each property is kept in a holder object built
 * from that schema. The static constructor copies the base class's remote-method table and adds
 * three entries keyed by fingerprint strings. GetRemoteMethod and GetRemoteMethodStatic look
 * handlers up in that table. Each handler locks the target object, reads its arguments, calls an
 * abstract _impl method that a subclass supplies, and replies with the out value. Property setters
 * share one pattern: compare, raise the Changing event, store, then hand the Changed event to the
 * current ExecContext.
 */
using System;
using System.Collections;

using valdelin.ct;
using valdelin.scs;
using valdelin.tscs;

namespace valdelin.tscs
{
    /// <summary>
    /// A subclass must supply the vlan getter and the three AutoGenerate*_impl methods. Everything
    /// else here, including property storage, change events, remote dispatch and registration, is
    /// complete in this class.
    /// </summary>
    public abstract class IpV4V6RangeSkeleton : XProtocolObject
    {
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""IpV4V6Range"" baseType="""">
            
                <help>
                Manages a range of IP addresses within a IpV4V6 stack element plugin.
                </help>
                
                <PropertyString>
                    <name>name</name>
                    <default>ip-</default>
                    <description>Unique name of the range.</description>
                    <help>Unique name of the range.</help>
                </PropertyString>
            
                <PropertyNode nodeType=""Vlan"">
                    <obsolete>use ethernet instead</obsolete> 
                    <name>vlan</name>
                    <help>not implemented</help>
                </PropertyNode>	
            
                <PropertyNode nodeType=""MacRange""  polymorphic=""1"">
                    <help>The MAC range from the Ethernet plugin used to associate the interfaces from. 
                    See MacRange for more details.</help>
                    <name>macRange</name>
                </PropertyNode>
            
                <PropertyNode nodeType=""VlanIdRange""  polymorphic=""1"">
                    <help>The VlanId range from the Ethernet plugin used to associate the Vlan info from. 
                    See VlanIdRange for more details.</help>
                    <name>vlanRange</name>
                </PropertyNode>
                
                <PropertyNode nodeType=""AtmRange""  polymorphic=""1"">
                    <help>The ATM range from the ATM plugin used to associate the ATM info from. 
                    See AtmRange for more details.</help>
                    <name>atmRange</name>
                </PropertyNode>
                
                <PropertyNode nodeType=""PvcRange""  polymorphic=""1"">
                    <help>The PVC range from the ATM plugin used to associate the PVC info from. 
                    See PvcRange for more details.</help>
                    <name>pvcRange</name>
                </PropertyNode>
            
                <Method2 name=""AutoGenerateMacRange"">
                     <help>Generate or remove a MAC range on demand.</help>
                     <Argument name=""generate"" direction=""in"" type=""bool"">
                        <help>
                        If this field is true generate a new mac range. If the value is set to false
                        the mac range associated is deleted.</help>
                     </Argument>
                     <Argument name=""success"" direction=""out"" type=""bool"">
                        <help>Return value is true if the range was generated.</help>
                     </Argument>
                </Method2>
                
                <Method2 name=""AutoGenerateAtmRange"">
                     <help>Generate or remove an ATM range on demand.</help>
                     <Argument name=""success"" direction=""out"" type=""bool"">
                        <help>Return value is true if the range was generated.</help>
                     </Argument>
                </Method2>
                
                <Method2 name=""AutoGeneratePvcRange"">
                     <help>Generate or remove a PVC range on demand.</help>
                     <Argument name=""success"" direction=""out"" type=""bool"">
                        <help>Return value is true if the range was generated.</help>
                     </Argument>
                </Method2>
               
                <PropertyBoolean>
                    <name>generateStatistics</name>
                    <default>false</default>
                    <help>
                    If this value is true, statistics will be generated for this range.
                    </help>
                </PropertyBoolean>
            
                <PropertyBoolean>
                    <name>enabled</name>
                    <default>true</default>
                    <help>
                    If this value is false, the range is not included in the
                    configuration.
                    </help>
                </PropertyBoolean>
                
                <PropertyString>
                    <name>ipType</name>
                    <default>IPv4</default>
                    <choices>
                        <choice value=""IPv4"" name=""IPv4"" />
                        <choice value=""IPv6"" name=""IPv6"" />
                    </choices>
                    <help>
                    Defines the version of IP address style to be 
                    used for describing the range.
                    </help>
                </PropertyString>
                
                <PropertyString>
                    <name>ipAddress</name>
                    <default>10.10.10.2</default>
                    <help>
                    Defines the base address to be used for enumerating all the addresses
                    in the range.
                    </help>
                </PropertyString>
            
                <PropertyString>
                    <name>incrementBy</name>
                    <default>0.0.0.1</default>
                    <help>
                    Defines the increment to be used for enumerating all the addresses
                    in the range.
                    </help>
                </PropertyString>
                
                <PropertyString>
                    <name>gatewayAddress</name>
                    <default>10.10.10.1</default>
                    <help>
                    Defines the gateway to be associated with all the addresses
                    created in the range.
                    </help>
                </PropertyString>
            
                <PropertyInt>
                    <name>prefix</name>
                    <default>24</default>
                    <min>0</min>
                    <max>128</max>
                    <help>
                    Defines the length (in bits) of the mask to be used 
                    in conjunction with all the addresses created in the range.
                    e.g., a prefix of 24 = 255.255.255.0 for IPv4.
                    </help>
                </PropertyInt>
            
                <PropertyInt>
                    <name>count</name>
                    <default>1</default>
                    <min>1</min>
                    <help>
                    The total number of addresses to be created for the range.
                    </help>
                </PropertyInt>
                
                <PropertyInt>
                    <name>mss</name>
                    <default>1460</default>
                    <min>0</min>
                    <max>65495</max>
                    <help>
                    The Maximum Segment Size, defines the maximum length of the data.
                    TCP MSS = MTU - TCP header size - IP header size.
                    Theoretically, this value can be as large as 65495, but such a large value is never used
                    For Ethernet the maximum value for MSS is 1460 = 1500-40.
                    </help>
                </PropertyInt>
               
                <PropertyNode nodeType=""DhcpSettings"" polymorphic=""1"">
                    <name>dhcpSettings</name>
                    <help>
                    Object representing properties used by DHCP.
                    </help>
                </PropertyNode>
                
                <PropertyString type=""sync"">
                    <name>addressAllocationMechanism</name>
                    <default>static</default>
                    <choices>
                        <choice value=""static"" name=""static"" />
                        <choice value=""dhcp"" name=""dhcp"" />
                    </choices>
                    <help>
                    How the addresses are assigned.
                    </help>
                </PropertyString>
            
            	<PropertyBoolean>
            		<name>autoMacGeneration</name>
            		<default>0</default>
            		<description>If set, MAC addresses will be auto-generated based on IP</description>
            	</PropertyBoolean>
            	
            </Node>
        ";
 
        /// <summary>
        /// Parsed once per type from kMetaSchema, with the base class's schema as parent. The
        /// constructor looks property schemas up in this node's map by the &lt;name&gt; values in
        /// the XML, so renaming a property in the XML requires the same change in the constructor.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema =
            new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
        /// <summary>
        /// Maps a fingerprint string to its XRemoteMethod. It is null until the static constructor
        /// runs, and it is shared by every instance of this class.
        /// </summary>
        static protected readonly System.Collections.Hashtable ms_Methods = null;
        static IpV4V6RangeSkeleton()
        {
            // Hashtable.Clone makes a shallow copy, so the Add calls below extend only this
            // class's table and leave the base table unchanged. Add throws on a key that is
            // already present, so a fingerprint duplicating one inherited from the base would make
            // type initialisation fail.
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
            // A fingerprint is the method name followed by one "direction_type" part per argument,
            // in schema order. Here that gives "/in_bool/out_bool" for the generate and success
            // arguments. The two methods below have only an out argument, so their keys end in
            // "/out_bool".
            ms_Methods.Add(@"AutoGenerateMacRange/in_bool/out_bool", new XRemoteMethod(@"AutoGenerateMacRange/in_bool/out_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_AutoGenerateMacRange_1)));
			ms_Methods.Add(@"AutoGenerateAtmRange/out_bool", new XRemoteMethod(@"AutoGenerateAtmRange/out_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_AutoGenerateAtmRange_2)));
			ms_Methods.Add(@"AutoGeneratePvcRange/out_bool", new XRemoteMethod(@"AutoGeneratePvcRange/out_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_AutoGeneratePvcRange_3)));
        }

/// <summary>
/// One holder per schema property. Each is created in the constructor and released in Dispose. The
/// public properties read and write through these holders: .v for scalar values and .Value for
/// object references.
/// </summary>
protected PropertyString m_name = null;
protected PropertyObject m_macRange = null;
protected PropertyObject m_vlanRange = null;
protected PropertyObject m_atmRange = null;
protected PropertyObject m_pvcRange = null;
protected PropertyBool m_generateStatistics = null;
protected PropertyBool m_enabled = null;
protected PropertyString m_ipType = null;
protected PropertyString m_ipAddress = null;
protected PropertyString m_incrementBy = null;
protected PropertyString m_gatewayAddress = null;
protected PropertyInt m_prefix = null;
protected PropertyInt m_count = null;
protected PropertyInt m_mss = null;
protected PropertyObject m_dhcpSettings = null;
protected PropertyString m_addressAllocationMechanism = null;
protected PropertyBool m_autoMacGeneration = null;
public IpV4V6RangeSkeleton() : base()
{
	// The map is keyed by property name. The "as Schema" cast yields null if a name is missing or
	// maps to something other than a Schema.
	System.Collections.SortedList propertyList = ms_metaSchema.GetPropertyMap();
	m_name = new PropertyString("ip-", propertyList["name"] as Schema, this);
	// Object-valued holders receive the expected CLR type instead of a default value. The schema
	// marks these properties polymorphic.
	m_macRange = new PropertyObject(propertyList["macRange"] as Schema, typeof(MacRange), this);
	m_vlanRange = new PropertyObject(propertyList["vlanRange"] as Schema, typeof(VlanIdRange), this);
	m_atmRange = new PropertyObject(propertyList["atmRange"] as Schema, typeof(AtmRange), this);
	m_pvcRange = new PropertyObject(propertyList["pvcRange"] as Schema, typeof(PvcRange), this);
	m_generateStatistics = new PropertyBool(false, propertyList["generateStatistics"] as Schema, this);
	m_enabled = new PropertyBool(true, propertyList["enabled"] as Schema, this);
	m_ipType = new PropertyString("IPv4", propertyList["ipType"] as Schema, this);
	m_ipAddress = new PropertyString("10.10.10.2", propertyList["ipAddress"] as Schema, this);
	m_incrementBy = new PropertyString("0.0.0.1", propertyList["incrementBy"] as Schema, this);
	m_gatewayAddress = new PropertyString("10.10.10.1", propertyList["gatewayAddress"] as Schema, this);
	m_prefix = new PropertyInt(24, propertyList["prefix"] as Schema, this);
	m_count = new PropertyInt(1, propertyList["count"] as Schema, this);
	m_mss = new PropertyInt(1460, propertyList["mss"] as Schema, this);
	m_dhcpSettings = new PropertyObject(propertyList["dhcpSettings"] as Schema, typeof(DhcpSettings), this);
	m_addressAllocationMechanism = new PropertyString("static", propertyList["addressAllocationMechanism"] as Schema, this);
	// Uses 0 as the initial value, mirroring the <default>0</default> entry in the schema, while
	// the other boolean holders use false or true.
	m_autoMacGeneration = new PropertyBool(0, propertyList["autoMacGeneration"] as Schema, this);
}

/// <summary>
/// Runs its body only while m_disposed is false. This method reads the flag but does not set it.
/// The base object is disposed first, then every property holder.
/// </summary>
public override void Dispose()
{
	if(!m_disposed)
	{
		base.Dispose();
		m_name.Dispose();
		m_macRange.Dispose();
		m_vlanRange.Dispose();
		m_atmRange.Dispose();
		m_pvcRange.Dispose();
		m_generateStatistics.Dispose();
		m_enabled.Dispose();
		m_ipType.Dispose();
		m_ipAddress.Dispose();
		m_incrementBy.Dispose();
		m_gatewayAddress.Dispose();
		m_prefix.Dispose();
		m_count.Dispose();
		m_mss.Dispose();
		m_dhcpSettings.Dispose();
		m_addressAllocationMechanism.Dispose();
		m_autoMacGeneration.Dispose();
	}
}

/// <summary>
/// Obsolete both here and in the schema. Subclasses must implement the getter; it has no setter and
/// no change events.
/// </summary>
[Obsolete("use ethernet instead")]
[SerializableProperty]
public abstract Vlan vlan { get; }

/// <summary>
/// Every instance returns the same static schema node.
/// </summary>
public override SchemaNode schema { get { return ms_metaSchema; } }

[SerializableProperty]
public string name
{
	// If the new value equals the stored one, the setter returns with no store and no events.
	// Changing is raised directly on the caller's thread, and only when it has subscribers and the
	// current context does not disable events. An exception from a Changing handler propagates
	// before the store, so the old value stays. Changed is passed to ProcessEvent whether or not
	// events are disabled. For example, assigning "ip-" to a fresh object does nothing, because
	// "ip-" is the initial value.
	set 
	{ 
		object o = m_name.v;
		if(Object.Equals(o, value)) { return; }
		if(EventNameChanging != null && !ExecContext.CurrentContext.DisableEvents)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_name.Name, o, value);
			EventNameChanging(this, e);
		}
		m_name.v = value; 
		if(EventNameChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_name.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventNameChanged, this, e);
		}
	}
	get { return m_name.v; }
}
public event ValueChangeHandler EventNameChanging;
public event ValueChangeHandler EventNameChanged;

[SerializableProperty]
public MacRange macRange
{
	// Object setters differ from the scalar ones: the Changing event is raised without checking
	// DisableEvents. Its event name is the literal "macRange", while Changed uses the holder's
	// Name. Object.Equals returns true for the same reference or two nulls; otherwise it defers to
	// the stored object's Equals.
	set 
	{ 
		ServerObjectBase o = m_macRange.Value;
		if(Object.Equals(o, value)) { return; }
		if(EventMacRangeChanging != null)
		{
			ValueChangeEvent e = new ValueChangeEvent("macRange", o, value);
			EventMacRangeChanging(this, e);
		}
		m_macRange.Value = value; 
		if(EventMacRangeChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_macRange.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventMacRangeChanged, this, e);
		}
	}
	// The cast throws InvalidCastException if the holder contains an object that is neither a
	// MacRange nor derived from one.
	get { return (MacRange)m_macRange.Value; }
}
public event ValueChangeHandler EventMacRangeChanging;
public event ValueChangeHandler EventMacRangeChanged;

[SerializableProperty]
public VlanIdRange vlanRange
{
	// Follows the same object-setter pattern as macRange: the Changing event is not gated by
	// DisableEvents, and its name is the literal "vlanRange".
	set 
	{ 
		ServerObjectBase o = m_vlanRange.Value;
		if(Object.Equals(o, value)) { return; }
		if(EventVlanRangeChanging != null)
		{
			ValueChangeEvent e = new ValueChangeEvent("vlanRange", o, value);
			EventVlanRangeChanging(this, e);
		}
		m_vlanRange.Value = value; 
		if(EventVlanRangeChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_vlanRange.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventVlanRangeChanged, this, e);
		}
	}
	// The cast requires the stored object to be a VlanIdRange or a subclass of it.
	get { return (VlanIdRange)m_vlanRange.Value; }
}
public event ValueChangeHandler EventVlanRangeChanging;
public event ValueChangeHandler EventVlanRangeChanged;

[SerializableProperty]
public AtmRange atmRange
{
	// Follows the object-setter pattern: equality check, ungated Changing event named "atmRange",
	// store, then Changed through the context.
	set 
	{ 
		ServerObjectBase o = m_atmRange.Value;
		if(Object.Equals(o, value)) { return; }
		if(EventAtmRangeChanging != null)
		{
			ValueChangeEvent e = new ValueChangeEvent("atmRange", o, value);
			EventAtmRangeChanging(this, e);
		}
		m_atmRange.Value = value; 
		if(EventAtmRangeChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_atmRange.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventAtmRangeChanged, this, e);
		}
	}
	get { return (AtmRange)m_atmRange.Value; }
}
public event ValueChangeHandler EventAtmRangeChanging;
public event ValueChangeHandler EventAtmRangeChanged;

[SerializableProperty]
public PvcRange pvcRange
{
	// Follows the object-setter pattern: equality check, ungated Changing event named "pvcRange",
	// store, then Changed through the context.
	set 
	{ 
		ServerObjectBase o = m_pvcRange.Value;
		if(Object.Equals(o, value)) { return; }
		if(EventPvcRangeChanging != null)
		{
			ValueChangeEvent e = new ValueChangeEvent("pvcRange", o, value);
			EventPvcRangeChanging(this, e);
		}
		m_pvcRange.Value = value; 
		if(EventPvcRangeChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_pvcRange.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventPvcRangeChanged, this, e);
		}
	}
	get { return (PvcRange)m_pvcRange.Value; }
}
public event ValueChangeHandler EventPvcRangeChanging;
public event ValueChangeHandler EventPvcRangeChanged;

[SerializableProperty]
public bool generateStatistics
{
	// The old value is boxed into an object, and Object.Equals on two boxed bools compares their
	// values. Assigning false while the value is already false therefore returns early, which is
	// the case for a new instance.
	set 
	{ 
		object o = m_generateStatistics.v;
		if(Object.Equals(o, value)) { return; }
		if(EventGenerateStatisticsChanging != null && !ExecContext.CurrentContext.DisableEvents)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_generateStatistics.Name, o, value);
			EventGenerateStatisticsChanging(this, e);
		}
		m_generateStatistics.v = value; 
		if(EventGenerateStatisticsChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_generateStatistics.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventGenerateStatisticsChanged, this, e);
		}
	}
	get { return m_generateStatistics.v; }
}
public event ValueChangeHandler EventGenerateStatisticsChanging;
public event ValueChangeHandler EventGenerateStatisticsChanged;

[SerializableProperty]
public bool enabled
{
	// Follows the scalar-setter pattern. The initial value is true, so assigning true to a new
	// object does nothing.
	set 
	{ 
		object o = m_enabled.v;
		if(Object.Equals(o, value)) { return; }
		if(EventEnabledChanging != null && !ExecContext.CurrentContext.DisableEvents)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_enabled.Name, o, value);
			EventEnabledChanging(this, e);
		}
		m_enabled.v = value; 
		if(EventEnabledChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_enabled.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventEnabledChanged, this, e);
		}
	}
	get { return m_enabled.v; }
}
public event ValueChangeHandler EventEnabledChanging;
public event ValueChangeHandler EventEnabledChanged;

[SerializableProperty]
public string ipType
{
	// This setter does not check the value against the schema's IPv4/IPv6 choices. Any string
	// reaches the holder.
	set 
	{ 
		object o = m_ipType.v;
		if(Object.Equals(o, value)) { return; }
		if(EventIpTypeChanging != null && !ExecContext.CurrentContext.DisableEvents)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_ipType.Name, o, value);
			EventIpTypeChanging(this, e);
		}
		m_ipType.v = value; 
		if(EventIpTypeChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_ipType.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventIpTypeChanged, this, e);
		}
	}
	get { return m_ipType.v; }
}
public event ValueChangeHandler EventIpTypeChanging;
public event ValueChangeHandler EventIpTypeChanged;

[SerializableProperty]
public string ipAddress
{
	set 
	{ 
		object o = m_ipAddress.v;
		if(Object.Equals(o, value)) { return; }
		if(EventIpAddressChanging != null && !ExecContext.CurrentContext.DisableEvents)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_ipAddress.Name, o, value);
			EventIpAddressChanging(this, e);
		}
		m_ipAddress.v = value; 
		if(EventIpAddressChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_ipAddress.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventIpAddressChanged, this, e);
		}
	}
	get { return m_ipAddress.v; }
}
public event ValueChangeHandler EventIpAddressChanging;
public event ValueChangeHandler EventIpAddressChanged;

[SerializableProperty]
public string incrementBy
{
	set 
	{ 
		object o = m_incrementBy.v;
		if(Object.Equals(o, value)) { return; }
		if(EventIncrementByChanging != null && !ExecContext.CurrentContext.DisableEvents)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_incrementBy.Name, o, value);
			EventIncrementByChanging(this, e);
		}
		m_incrementBy.v = value; 
		if(EventIncrementByChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_incrementBy.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventIncrementByChanged, this, e);
		}
	}
	get { return m_incrementBy.v; }
}
public event ValueChangeHandler EventIncrementByChanging;
public event ValueChangeHandler EventIncrementByChanged;

[SerializableProperty]
public string gatewayAddress
{
	// Follows the scalar-setter pattern, storing the string unchanged.
	set 
	{ 
		object o = m_gatewayAddress.v;
		if(Object.Equals(o, value)) { return; }
		if(EventGatewayAddressChanging != null && !ExecContext.CurrentContext.DisableEvents)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_gatewayAddress.Name, o, value);
			EventGatewayAddressChanging(this, e);
		}
		m_gatewayAddress.v = value; 
		if(EventGatewayAddressChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_gatewayAddress.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventGatewayAddressChanged, this, e);
		}
	}
	get { return m_gatewayAddress.v; }
}
public event ValueChangeHandler EventGatewayAddressChanging;
public event ValueChangeHandler EventGatewayAddressChanged;

[SerializableProperty]
public long prefix
{
	// This setter applies no range check itself; the schema declares 0 to 128. The default of 24
	// is the value used in the schema's IPv4 example of 255.255.255.0.
	set 
	{ 
		object o = m_prefix.v;
		if(Object.Equals(o, value)) { return; }
		if(EventPrefixChanging != null && !ExecContext.CurrentContext.DisableEvents)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_prefix.Name, o, value);
			EventPrefixChanging(this, e);
		}
		m_prefix.v = value; 
		if(EventPrefixChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_prefix.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventPrefixChanged, this, e);
		}
	}
	get { return m_prefix.v; }
}
public event ValueChangeHandler EventPrefixChanging;
public event ValueChangeHandler EventPrefixChanged;

[SerializableProperty]
public long count
{
	// The schema sets a minimum of 1, but this setter compares and stores without checking bounds,
	// so it passes 0 or negative values to the holder as they are.
	set 
	{ 
		object o = m_count.v;
		if(Object.Equals(o, value)) { return; }
		if(EventCountChanging != null && !ExecContext.CurrentContext.DisableEvents)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_count.Name, o, value);
			EventCountChanging(this, e);
		}
		m_count.v = value; 
		if(EventCountChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_count.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventCountChanged, this, e);
		}
	}
	get { return m_count.v; }
}
public event ValueChangeHandler EventCountChanging;
public event ValueChangeHandler EventCountChanged;

[SerializableProperty]
public long mss
{
	// The schema allows 0 to 65495 with a default of 1460. Its help text derives 1460 as 1500
	// minus 40. This setter checks neither bound.
	set 
	{ 
		object o = m_mss.v;
		if(Object.Equals(o, value)) { return; }
		if(EventMssChanging != null && !ExecContext.CurrentContext.DisableEvents)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_mss.Name, o, value);
			EventMssChanging(this, e);
		}
		m_mss.v = value; 
		if(EventMssChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_mss.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventMssChanged, this, e);
		}
	}
	get { return m_mss.v; }
}
public event ValueChangeHandler EventMssChanging;
public event ValueChangeHandler EventMssChanged;

[SerializableProperty]
public DhcpSettings dhcpSettings
{
	// Follows the object-setter pattern: the Changing event is raised whenever it has subscribers,
	// and it is named by the literal "dhcpSettings".
	set 
	{ 
		ServerObjectBase o = m_dhcpSettings.Value;
		if(Object.Equals(o, value)) { return; }
		if(EventDhcpSettingsChanging != null)
		{
			ValueChangeEvent e = new ValueChangeEvent("dhcpSettings", o, value);
			EventDhcpSettingsChanging(this, e);
		}
		m_dhcpSettings.Value = value; 
		if(EventDhcpSettingsChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_dhcpSettings.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventDhcpSettingsChanged, this, e);
		}
	}
	get { return (DhcpSettings)m_dhcpSettings.Value; }
}
public event ValueChangeHandler EventDhcpSettingsChanging;
public event ValueChangeHandler EventDhcpSettingsChanged;

/// <summary>
/// Setter changes on this property go through the same compare, Changing, store and Changed
/// sequence as the other scalars.
/// </summary>
[SerializableProperty]
public string addressAllocationMechanism
{
	// Any string is stored; the schema choices "static" and "dhcp" are not enforced in this
	// setter.
	set 
	{ 
		object o = m_addressAllocationMechanism.v;
		if(Object.Equals(o, value)) { return; }
		if(EventAddressAllocationMechanismChanging != null && !ExecContext.CurrentContext.DisableEvents)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_addressAllocationMechanism.Name, o, value);
			EventAddressAllocationMechanismChanging(this, e);
		}
		m_addressAllocationMechanism.v = value; 
		if(EventAddressAllocationMechanismChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_addressAllocationMechanism.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventAddressAllocationMechanismChanged, this, e);
		}
	}
	get { return m_addressAllocationMechanism.v; }
}
public event ValueChangeHandler EventAddressAllocationMechanismChanging;
public event ValueChangeHandler EventAddressAllocationMechanismChanged;

[SerializableProperty]
public bool autoMacGeneration
{
	// Follows the scalar-setter pattern. The initial value comes from the 0 passed in the
	// constructor.
	set 
	{ 
		object o = m_autoMacGeneration.v;
		if(Object.Equals(o, value)) { return; }
		if(EventAutoMacGenerationChanging != null && !ExecContext.CurrentContext.DisableEvents)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_autoMacGeneration.Name, o, value);
			EventAutoMacGenerationChanging(this, e);
		}
		m_autoMacGeneration.v = value; 
		if(EventAutoMacGenerationChanged != null)
		{
			ValueChangeEvent e = new ValueChangeEvent(m_autoMacGeneration.Name, o, value);
			ExecContext.CurrentContext.ProcessEvent(EventAutoMacGenerationChanged, this, e);
		}
	}
	get { return m_autoMacGeneration.v; }
}
public event ValueChangeHandler EventAutoMacGenerationChanging;
public event ValueChangeHandler EventAutoMacGenerationChanged;

/// <summary>
/// The Hashtable indexer returns null for a missing key, so an unknown fingerprint yields null
/// rather than throwing.
/// </summary>
public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
{
	XRemoteMethod o = ms_Methods[i_fingerprint] as XRemoteMethod;
	return o;
}
/// <summary>
/// Reads the same static table as GetRemoteMethodStatic, so a caller holding a base-class reference
/// can still reach this class's three entries and the inherited ones.
/// </summary>
public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
{
	XRemoteMethod o = ms_Methods[i_fingerprint] as XRemoteMethod;
	return o;
}

	/// <summary>
	/// The whole call runs under a Lock on the target object, which the using block releases even
	/// if the implementation throws. In that case no response is sent from here. Argument 0 is read
	/// before ReleaseArgs, so the order of those two calls matters. The cast throws if the handler
	/// is invoked on an object that is not an IpV4V6RangeSkeleton.
	/// </summary>
	private static void Xml_AutoGenerateMacRange_1(ServerObjectBase i_object, XmlRequestContext i_context)
	{
		bool i_generate;
		bool o_success;
		using (Lock l = new Lock(i_object))
		{
			i_generate = (bool)i_context.GetArg(typeof(bool), 0);
			i_context.ReleaseArgs();
			((IpV4V6RangeSkeleton)i_object).AutoGenerateMacRange_impl(i_generate, out o_success);
			// The response is built and sent while the lock is still held. It carries the single
			// success value written by the implementation.
			i_context.BeginResponse();
			i_context.AddRetval(o_success);
			i_context.EndAndSendResponse();
		}
	}
	
	/// <summary>
	/// There is no input argument, but ReleaseArgs is still called before the implementation runs,
	/// as in the other handlers.
	/// </summary>
	private static void Xml_AutoGenerateAtmRange_2(ServerObjectBase i_object, XmlRequestContext i_context)
	{
		bool o_success;
		using (Lock l = new Lock(i_object))
		{
			i_context.ReleaseArgs();
			((IpV4V6RangeSkeleton)i_object).AutoGenerateAtmRange_impl(out o_success);
			i_context.BeginResponse();
			i_context.AddRetval(o_success);
			i_context.EndAndSendResponse();
		}
	}
	
	/// <summary>
	/// Has the same shape as the ATM handler: lock, release arguments, call the implementation,
	/// then reply with its success flag.
	/// </summary>
	private static void Xml_AutoGeneratePvcRange_3(ServerObjectBase i_object, XmlRequestContext i_context)
	{
		bool o_success;
		using (Lock l = new Lock(i_object))
		{
			i_context.ReleaseArgs();
			((IpV4V6RangeSkeleton)i_object).AutoGeneratePvcRange_impl(out o_success);
			i_context.BeginResponse();
			i_context.AddRetval(o_success);
			i_context.EndAndSendResponse();
		}
	}
	
    /// <summary>
    /// Subclasses implement these. As out parameters, o_success must be assigned on every return
    /// path. Its value becomes the sole return value sent back by the matching Xml_ handler.
    /// </summary>
    protected abstract void AutoGenerateMacRange_impl(bool i_generate, out bool o_success);
    protected abstract void AutoGenerateAtmRange_impl(out bool o_success);
    protected abstract void AutoGeneratePvcRange_impl(out bool o_success);

/// <summary>
/// Adds nothing to the base behaviour and returns its result unchanged.
/// </summary>
public override bool EventMatcher(XmlRequestContext i_context)
{
	return base.EventMatcher(i_context);
}

        /// <summary>
        /// Each get builds a new list and a new ClassInfo. It links this class to its parent's
        /// class info and to the concrete IpV4V6Range type, under the type name "IpV4V6Range" and
        /// version 1.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo
        {
            get
            {
            	ArrayList udts = new ArrayList();
            
#pragma warning disable 0618
            	// Warning 0618 reports use of an obsolete member. It is suppressed only around
            	// this constructor call.
            	udts.Add(new PackageManager.UserDefinedTypeVersion(
                        "IpV4V6Range", 1, false));
#pragma warning restore 0618
  
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(IpV4V6Range), "IpV4V6Range", 1, false,
                    udts, "");
            }
        }
    } // class IpV4V6RangeSkeleton
}
