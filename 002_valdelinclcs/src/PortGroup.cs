/*
 * Client-side proxy for a remote object that describes a stack of layers to be configured on a
 * group of ports, together with the typed values its remote methods exchange. Instances come from
 * an ITransactionContext through _Create. The protected constructor calls init, which builds one
 * property holder per schema property, and each public accessor calls _Prefetch before touching
 * those holders. Each remote method has a builder overload that names the method, appends
 * arguments with their directions and queues the request on _Context, plus blocking and begin
 * overloads and usually a wait overload, all built on GenericCallback. _Metaschema restates the
 * same properties, structs, lists, enums and methods as XML and is served through _Schema.
 */
#pragma warning disable 1591, 0169

using System.Collections;
namespace valdelin.clcs { 
	/// <summary>
	/// Proxy type derived from XProtocolObject. Its constructor is protected, so code outside the
	/// class hierarchy gets instances only through the _Create factories and the transaction
	/// context they call.
	/// </summary>
	public class PortGroup : XProtocolObject
	{
		/// <summary>
		/// Property names as they appear in the metaschema &lt;name&gt; elements. init passes some
		/// of these constants and, for others, identical string literals to the property
		/// constructors. Renaming a property therefore means changing the constant, the literal in
		/// init and the XML together.
		/// </summary>
		public const string k_name = "name";
		public const string k_category = "category";
		public const string k_stack = "stack";
		public const string k_globalPluginList = "globalPluginList";
		public const string k_portList = "portList";
		public const string k_portController = "portController";
		public const string k_doAutoGratArpForIPv4 = "doAutoGratArpForIPv4";
		public const string k_doAutoGratArpForIPv6 = "doAutoGratArpForIPv6";
		public const string k_neighborTargetList = "neighborTargetList";
		public const string k_branchToNicMap = "branchToNicMap";
		
		/// <summary>
		/// Asks the context for a brand-new object of this type. The cast assumes the context
		/// builds a PortGroup for typeof(PortGroup); any other returned type throws
		/// InvalidCastException.
		/// </summary>
		public static PortGroup _Create(ITransactionContext i_context)
		{
			return (PortGroup)i_context.CreateNewObject(typeof(PortGroup));
		}
		
		/// <summary>
		/// Passes i_objectId and this type to the context's CreateOrGetObject. Whether an existing
		/// proxy is reused for that id is up to the context. The cast behaves as in the
		/// parameterless factory.
		/// </summary>
		public static PortGroup _Create(ITransactionContext i_context, long i_objectId)
		{
			return (PortGroup)i_context.CreateOrGetObject(typeof(PortGroup), i_objectId);
		}
		
		/// <summary>
		/// XML description of this node type, returned by _Schema. Its Property entries match the
		/// holders built in init, and its Struct, List and Enum entries match the nested classes.
		/// Its Method2 entries match the request builders below, which send the same method names
		/// with arguments in the same order and direction. The node and the category property carry
		/// version 2, the threshold the category getter checks against ms_serverClassVersion. When
		/// either this text or the code changes, the other has to change with it.
		/// </summary>
		public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""PortGroup"" baseType="""" serverInstantiate=""1"" version=""2"">
  <help>PortGroup represents the concept of a stack of layers which are to be configured on a group of ports.</help>
  <PropertyString permission=""rw"">
    <name>name</name>
    <description>Name of the PortGroup</description>
  </PropertyString>
  <PropertyString version=""2"">
    <name>category</name>
    <description>Category of port group. Used be ZalraRix to separate 'Client Network Configuration'
        from 'Server Network Configuration'. Contains category Id like 'Network.Config.Client'.
        Hidden from user. Automatically assigned by Stack Manager application based on sub-tree selection.</description>
    <default>
    </default>
  </PropertyString>
  <PropertyNode nodeType=""StackElementPlugin"" polymorphic=""1"">
    <name>stack</name>
    <description>Reference to the stack of layers</description>
  </PropertyNode>
  <PropertyNodeList nodeType=""StackElementPlugin"" polymorphic=""1"">
    <name>globalPluginList</name>
    <description>Reference to the list of global plugins</description>
  </PropertyNodeList>
  <PropertyStringList>
    <name>portList</name>
    <description>List of port ids belonging to the group</description>
  </PropertyStringList>
  <PropertyNode nodeType=""PortController"" polymorphic=""0"">
    <name>portController</name>
  </PropertyNode>
  <PropertyBoolean>
    <name>doAutoGratArpForIPv4</name>
    <default>true</default>
    <description>Advertise all IPv4 addresses to all neighbors</description>
  </PropertyBoolean>
  <PropertyBoolean>
    <name>doAutoGratArpForIPv6</name>
    <default>true</default>
    <description>Advertise all IPv6 addresses to all neighbors</description>
  </PropertyBoolean>
  <PropertyStringList>
    <name>neighborTargetList</name>
    <description>List of IPv6 neighbor to which neighbor solicitations will be sent for advertising purpose.
        Set doAutoGratArpForIPv6 to false if you want to advertise to specific targets only.</description>
  </PropertyStringList>
  <List name=""StringVector"" type=""string"" />
  <Method2 name=""DodBeginDownLoad"">
    <help>DOD start download</help>
    <Argument name=""name"" type=""string"">
      <help>Name of the file to download</help>
    </Argument>
    <Argument name=""timeOut"" type=""int32"">
      <help>Time out limit</help>
    </Argument>
    <Argument name=""sessionId"" direction=""out"" type=""int32"">
      <help>Session id</help>
    </Argument>
  </Method2>
  <Method2 name=""DodUpLoadFileSegment"">
    <help>Uploads a file</help>
    <Argument name=""sessionID"" type=""int32"">
      <help>Session id</help>
    </Argument>
    <Argument name=""segment"" type=""octets"">
      <help>Segment name to upload</help>
    </Argument>
  </Method2>
  <Method2 name=""DodEndDownLoad"">
    <help>End download</help>
    <Argument name=""sessionID"" type=""int32"">
      <help>Session id</help>
    </Argument>
  </Method2>
  <Struct name=""Port"" version=""1"">
    <help>Structure representing a port</help>
    <Member name=""chassis"" type=""string"" default="""" version=""1"">
      <help>Chassis identifier</help>
    </Member>
    <Member name=""card"" type=""int32"" default=""0"" version=""1"">
      <help>Card number</help>
    </Member>
    <Member name=""port"" type=""int32"" default=""0"" version=""1"">
      <help>Port number</help>
    </Member>
    <Member name=""managementIp"" type=""string"" default="""" version=""1"">
      <help>Management ip</help>
    </Member>
  </Struct>
  <PropertyNodeList nodeType=""BranchToNic"" polimorphic=""1"">
    <name>branchToNicMap</name>
    <description>Branch ids to nic address map</description>
  </PropertyNodeList>
  <Struct name=""VlanInfo"" version=""1"">
    <help>Structure representing an VLAN tag.</help>
    <Member name=""vlanId"" type=""int64"" default=""1"" version=""1"">
      <help>Vlan id</help>
    </Member>
    <Member name=""vlanPriority"" type=""int64"" default=""1"" version=""1"">
      <help>Vlan priority</help>
    </Member>
  </Struct>
  <List name=""VlanInfoList"" type=""PortGroup.VlanInfo"" />
  <Struct name=""InterfaceInfo"" version=""1"">
    <help>Structure representing an interface</help>
    <Member name=""ipAddress"" type=""string"" default="""" version=""1"">
      <help>IP address of the interface</help>
    </Member>
    <Member name=""prefix"" type=""string"" default="""" version=""1"">
      <help>Subnet prefix</help>
    </Member>
    <Member name=""macAddress"" type=""string"" default="""" version=""1"">
      <help>MAC address of the interface</help>
    </Member>
    <Member name=""isConnectedInterface"" type=""bool"" default=""1"" version=""1"">
      <help>State of the interface</help>
    </Member>
    <Member name=""vlanList"" type=""PortGroup.VlanInfoList"" default="""" version=""1"">
      <help>The VLAN tags used for this interface.</help>
    </Member>
  </Struct>
  <Struct name=""IpRangeInfo"" version=""1"">
    <help>Structure to represent ip range information</help>
    <Member name=""startingIp"" type=""string"" default="""" version=""1"">
      <help>Starting ip for the range</help>
    </Member>
    <Member name=""incrementIpBy"" type=""string"" default="""" version=""1"">
      <help>Increment ip by</help>
    </Member>
    <Member name=""count"" type=""int32"" default="""" version=""1"">
      <help>Number of ips</help>
    </Member>
    <Member name=""ipType"" type=""string"" default="""" version=""1"">
      <help>Whether Ipv4 or Ipv6</help>
    </Member>
  </Struct>
  <Struct name=""MacRangeInfo"" version=""1"">
    <help>Structure to represent mac range information</help>
    <Member name=""startingMac"" type=""string"" default="""" version=""1"">
      <help>Starting mac</help>
    </Member>
    <Member name=""incrementMacBy"" type=""string"" default="""" version=""1"">
      <help>Increment for mac</help>
    </Member>
    <Member name=""startingInterfaceId"" type=""int32"" default="""" version=""1"">
      <help>Starting interface id</help>
    </Member>
    <Member name=""incrementInterfaceIdBy"" type=""int32"" default="""" version=""1"">
      <help>Increment for interface id</help>
    </Member>
    <Member name=""isConnected"" type=""bool"" default="""" version=""1"">
      <help>Whether the interface is connected or not</help>
    </Member>
  </Struct>
  <Struct name=""VlanRangeInfo"" version=""1"">
    <help>Structure to represent vlan range information</help>
    <Member name=""enable"" type=""bool"" default="""" version=""1"">
      <help>Enable the outer VLAN.</help>
    </Member>
    <Member name=""firstId"" type=""int32"" default="""" version=""1"">
      <help>The first ID to be used for the outer VLAN tag.</help>
    </Member>
    <Member name=""incrementStep"" type=""int32"" default="""" version=""1"">
      <help>Frequency with which the outer VLAN ID is to be incremented.</help>
    </Member>
    <Member name=""increment"" type=""int32"" default="""" version=""1"">
      <help>Amount if increase between outer VLAN IDs.</help>
    </Member>
    <Member name=""uniqueCount"" type=""int32"" default="""" version=""1"">
      <help>Number of unique outer VLAN IDs to use.</help>
    </Member>
    <Member name=""priority"" type=""int32"" default="""" version=""1"">
      <help>The 802.1Q priority to be used for the outer VLAN tag.</help>
    </Member>
    <Member name=""innerEnable"" type=""bool"" default="""" version=""1"">
      <help>Enable the inner VLAN.</help>
    </Member>
    <Member name=""innerFirstId"" type=""int32"" default="""" version=""1"">
      <help>The first ID to be used for the inner VLAN tag.</help>
    </Member>
    <Member name=""innerIncrementStep"" type=""int32"" default="""" version=""1"">
      <help>Frequency with which the inner VLAN ID is to be incremented.</help>
    </Member>
    <Member name=""innerIncrement"" type=""int32"" default="""" version=""1"">
      <help>Amount if increase between inner VLAN IDs.</help>
    </Member>
    <Member name=""innerUniqueCount"" type=""int32"" default="""" version=""1"">
      <help>Number of unique inner VLAN IDs to use.</help>
    </Member>
    <Member name=""innerPriority"" type=""int32"" default="""" version=""1"">
      <help>The 802.1Q priority to be used for the inner VLAN tag.</help>
    </Member>
    <Member name=""idIncrMode"" type=""int32"" default="""" version=""1"">
      <help>Method used to increment VLAN IDs.
            May take the following values: 0 (Outer VLAN first), 1 (Inner VLAN first), 2 (Both).</help>
    </Member>
    <Member name=""etherType"" type=""string"" default=""0x8100"" version=""1"">
      <help>The Ethernet Type value in the VLAN Tag.</help>
    </Member>
  </Struct>
  <Struct name=""RangeInformation"" version=""1"">
    <help>Structure to represent the range information for Ip, Vlan and Mac</help>
    <Member name=""ipRangeInfo"" type=""PortGroup.IpRangeInfo"" default="""" version=""1"">
      <help>Ip range information</help>
    </Member>
    <Member name=""macRangeInfo"" type=""PortGroup.MacRangeInfo"" default="""" version=""1"">
      <help>Mac range information</help>
    </Member>
    <Member name=""vlanRangeInfo"" type=""PortGroup.VlanRangeInfo"" default="""" version=""1"">
      <help>Vlan range information</help>
    </Member>
    <Member name=""port"" type=""PortGroup.Port"" default="""" version=""1"">
      <help>Port on which these are created</help>
    </Member>
  </Struct>
  <List name=""RangeInformationList"" type=""PortGroup.RangeInformation"" />
  <List name=""PortList"" type=""PortGroup.Port"" />
  <List name=""InterfaceInfoList"" type=""PortGroup.InterfaceInfo"" />
  <Struct name=""IPort"" version=""1"">
    <help>Represents a port</help>
    <Member name=""chassis"" type=""string"" default="""" version=""1"">
      <help>Chassis identifier</help>
    </Member>
    <Member name=""card"" type=""int32"" default=""0"" version=""1"">
      <help>Card number</help>
    </Member>
    <Member name=""port"" type=""int32"" default=""0"" version=""1"">
      <help>Port number</help>
    </Member>
    <Member name=""managementIp"" type=""string"" default="""" version=""1"">
      <help>Management ip</help>
    </Member>
  </Struct>
  <Enum name=""ePluginType"">
    <help>List of plugin types</help>
    <Choices>
      <Choice symbol=""kIpSec"" value=""0"" />
      <Choice symbol=""kIp"" value=""1"" />
      <Choice symbol=""kEmulatedRouter"" value=""1"" />
      <Choice symbol=""kPpp"" value=""1"" />
    </Choices>
  </Enum>
  <Enum name=""eIpAllocationMechanism"">
    <help>List of ways to get an ip address</help>
    <Choices>
      <Choice symbol=""kStatic"" value=""0"" />
      <Choice symbol=""kDynamic"" value=""1"" />
      <Choice symbol=""kAll"" value=""2"" />
    </Choices>
  </Enum>
  <Enum name=""eProtocol"">
    <help>List of protocols</help>
    <Choices>
      <Choice symbol=""kIpv4"" value=""0"" />
      <Choice symbol=""kIpv6"" value=""1"" />
      <Choice symbol=""kAll"" value=""2"" />
    </Choices>
  </Enum>
  <Struct name=""IpPairInfo"" version=""1"">
    <help>Represents an IP pair with information about the plugin</help>
    <Member name=""ip1"" type=""string"" default="""" version=""1"">
      <help>IP address that will be created as part of this PortGroup</help>
    </Member>
    <Member name=""ip2"" type=""string"" default="""" version=""1"">
      <help>Represents the partner ip. This can be 'null' to signify an absence of a pair.</help>
    </Member>
    <Member name=""pluginType"" type=""PortGroup.ePluginType"" default="""" version=""1"">
      <help>The plugin type that is going to create IP1</help>
    </Member>
  </Struct>
  <List name=""IpPairInfoList"" type=""PortGroup.IpPairInfo"" />
  <Method2 name=""GetIps"">
    <help>Returns the IpPairInfo list.</help>
    <Argument name=""allocationMechanism"" direction=""in"" type=""PortGroup.eIpAllocationMechanism"">
      <help>IP address allocation mechanism</help>
    </Argument>
    <Argument name=""protocol"" direction=""in"" type=""PortGroup.eProtocol"">
      <help>Protocol type</help>
    </Argument>
    <Argument name=""count"" direction=""in"" type=""int32"">
      <help>The number if ips that should be returned in the list</help>
    </Argument>
    <Argument name=""pairInfoList"" direction=""out"" type=""PortGroup.IpPairInfoList"">
      <help>List of IpPairInfo</help>
    </Argument>
  </Method2>
  <Method2 name=""HasDynamicIps"">
    <help>Returns true if dynamic ips are to be created, false otherwise</help>
    <Argument name=""hasDynamicIps"" direction=""out"" type=""bool"">
      <help>true if dynamic ips are present, false otherwise</help>
    </Argument>
  </Method2>
  <Method2 name=""GetIpCount"">
    <help>Returns the number if ips in the PortGroup</help>
    <Argument name=""ipCount"" direction=""out"" type=""int32"">
      <help>IP count</help>
    </Argument>
  </Method2>
  <Method2 name=""GetIpCount"">
    <help>Returns the number of ips satisfying the filter parameters</help>
    <Argument name=""allocationMechanism"" direction=""in"" type=""PortGroup.eIpAllocationMechanism"">
      <help>IP address allocation mechanism</help>
    </Argument>
    <Argument name=""protocol"" direction=""in"" type=""PortGroup.eProtocol"">
      <help>Protocol type</help>
    </Argument>
    <Argument name=""ipCount"" direction=""out"" type=""int32"">
      <help>IP count</help>
    </Argument>
  </Method2>
  <Method2 name=""GetRangeInformationList"">
    <help>Returns the range information list</help>
    <Argument name=""rangeInformationList"" direction=""out"" type=""PortGroup.RangeInformationList"">
      <help>List of range information structures</help>
    </Argument>
  </Method2>
  <Method2 name=""GetPorts"">
    <help>Returns an array of IPort objects containing description of every port in the port group. All exceptions are passed to the caller</help>
    <Argument name=""portList"" direction=""out"" type=""PortGroup.PortList"">
      <help>List of ports</help>
    </Argument>
  </Method2>
  <List name=""IpAddressList"" type=""string"" />
  <Method2 name=""GetTestIpAddresses"">
    <help>Returns an IpAddressList(an array of strings) containg ips mapped to ports in the portList. All exceptions are passed to the caller </help>
    <Argument name=""portList"" direction=""in"" type=""PortGroup.PortList"">
      <help>A list of port description objects (IPort)</help>
    </Argument>
    <Argument name=""ipAddressList"" direction=""out"" type=""PortGroup.IpAddressList"">
      <help>List of ip addresses</help>
    </Argument>
  </Method2>
  <Method2 name=""GetTestIpAddresses"">
    <help>Returns an IpAddressList(a list of InterfaceInfo) containg ips and Vlan informations mapped to ports in the portList. All exceptions are passed to the caller </help>
    <Argument name=""portList"" direction=""in"" type=""PortGroup.PortList"">
      <help>A list of port description objects (IPort)</help>
    </Argument>
    <Argument name=""ipAddressList"" direction=""out"" type=""PortGroup.InterfaceInfoList"">
      <help>List of informations</help>
    </Argument>
  </Method2>
  <Method2 name=""GetTestIpAddresses"">
    <help>Returns the IpAddressList.</help>
    <Argument name=""portList"" direction=""in"" type=""PortGroup.PortList"">
      <help>A list of port description objects (IPort)</help>
    </Argument>
    <Argument name=""allocationMechanism"" direction=""in"" type=""PortGroup.eIpAllocationMechanism"">
      <help>IP address allocation mechanism</help>
    </Argument>
    <Argument name=""protocol"" direction=""in"" type=""PortGroup.eProtocol"">
      <help>Protocol type</help>
    </Argument>
    <Argument name=""ipAddressList"" direction=""out"" type=""PortGroup.IpAddressList"">
      <help>List of ip addresses</help>
    </Argument>
  </Method2>
  <Method2 name=""GetShortForm"">
    <help>Returns an IpAddressList(an array of strings) containg ips in the short form </help>
    <Argument name=""ipAddresses"" direction=""in"" type=""PortGroup.IpAddressList"">
      <help>A list of ip addresses</help>
    </Argument>
    <Argument name=""shortIpAddresses"" direction=""out"" type=""PortGroup.IpAddressList"">
      <help>List of ip addresses</help>
    </Argument>
  </Method2>
  <Method2 name=""GetAllIpAddresses"">
    <help>Returns an IpAddressList(an array of strings) containg all the ips. All exceptions are passed to the caller </help>
    <Argument name=""ipAddressList"" direction=""out"" type=""PortGroup.IpAddressList"">
      <help>List of ip addresses</help>
    </Argument>
  </Method2>
  <Method2 name=""GetIpAddressInfo"">
    <help>Returns a list of port description objects for the corresponding Ip addresses in the ipAddressList. If an ip address does not exists then the corresponding port description object contains empty strings. All exceptions are passed to the caller</help>
    <Argument name=""ipAddressList"" direction=""in"" type=""PortGroup.IpAddressList"">
      <help>List of IP addresses</help>
    </Argument>
    <Argument name=""portList"" direction=""out"" type=""PortGroup.PortList"">
      <help>List of ports</help>
    </Argument>
  </Method2>
  <Method2 name=""GetInterfaceInfoForIps"">
    <help>Returns a list of Interface Info structs for the corresponding ips given. All exceptions are passed to the caller </help>
    <Argument name=""ipAddressList"" direction=""in"" type=""PortGroup.IpAddressList"">
      <help>List of ip addresses</help>
    </Argument>
    <Argument name=""interfaceInfoList"" direction=""out"" type=""PortGroup.InterfaceInfoList"">
      <help>List of interfaces</help>
    </Argument>
  </Method2>
  <Method2 name=""StackElementPluginInfo"">
    <help>Returns the information for a plugin</help>
    <Argument name=""retval"" direction=""out"" type=""StackElementPlugin.PluginInfoList"">
      <help>Plugin information list</help>
    </Argument>
  </Method2>
  <List name=""StackElementPluginList"" type=""StackElementPlugin"" />
  <Method2 name=""CandidateStackPointRefs"">
    <help>Returns a list of candidates</help>
    <Argument name=""pluginType"" direction=""in"" type=""string"">
      <help>Type of plugin</help>
    </Argument>
    <Argument name=""candidateList"" direction=""out"" type=""PortGroup.StackElementPluginList"">
      <help>List of candidates</help>
    </Argument>
  </Method2>
  <Method2 name=""DodPackageToPortGroup"">
    <Argument name=""packageName"" type=""PortGroup.StringVector"" direction=""in"">
      <help>Name of the package</help>
    </Argument>
    <help>Downloads the specified package to the ports in the port group</help>
  </Method2>
  <Method2 name=""SetArpForGateway"">
    <help>Sets arp for gateway</help>
    <Argument name=""ipAddress"" direction=""in"" type=""string"">
      <help>IP address</help>
    </Argument>
    <Argument name=""val"" direction=""in"" type=""bool"">
      <help>If true arp is set</help>
    </Argument>
  </Method2>
  <Method2 name=""GetGatewayMacForIp"">
    <help>Retrieves the gateway's MAC address for a given IP address</help>
    <Argument name=""ipAddress"" direction=""in"" type=""string"">
      <help>IP address</help>
    </Argument>
    <Argument name=""gatewayMac"" direction=""out"" type=""string"">
      <help>MAC address for the gateway</help>
    </Argument>
  </Method2>
  <Method2 name=""ForceARPCacheRefresh"">
    <help>Refresh the ARP cache so that every new test run starts with clean ARP information</help>
  </Method2>
  <Struct name=""IpV4V6RangeInfo"" version=""1"">
    <help>Represents an IP range information</help>
    <Member name=""ipType"" type=""string"" default="""" version=""1"">
      <help>""IPv4"" or ""IPv6""</help>
    </Member>
    <Member name=""startingIp"" type=""string"" default="""" version=""1"">
      <help>The first IP address of the range</help>
    </Member>
    <Member name=""incrementBy"" type=""string"" default="""" version=""1"">
      <help>The increment string for obtaining a new IP address from the previous</help>
    </Member>
    <Member name=""count"" type=""int32"" default=""0"" version=""1"">
      <help>number of IPs in the range</help>
    </Member>
  </Struct>
  <List name=""IpV4V6RangeInfoList"" type=""PortGroup.IpV4V6RangeInfo"" />
  <Method2 name=""GetIpV4V6RangeList"">
    <help>returns the ip ranges for the specified port</help>
    <Argument name=""port"" direction=""in"" type=""string"">
      <help>Port descriptor in [chassis];[card];[port] format</help>
    </Argument>
    <Argument name=""ipRangeList"" direction=""out"" type=""PortGroup.IpV4V6RangeInfoList"">
      <help>A list of ip range info structures for the specified port</help>
    </Argument>
  </Method2>
  <Method2 name=""GetStackConfigurationsPerformed"">
    <Argument name=""count"" direction=""out"" type=""int32"">
      <help>This is an internal function. Not intended for general use</help>
    </Argument>
  </Method2>
  <Method2 name=""RunScript"">
    <help>Runs the specified script on all ports in the port group</help>
    <Argument name=""scriptFile"" type=""file"">
      <help>The name of the script file to run on the ports</help>
    </Argument>
  </Method2>
  <Method2 name=""RunScriptOnPort"">
    <help>Runs the specified script on the specified port</help>
    <Argument name=""uniquePortId"" type=""string"">
      <help>Unique id of the port</help>
    </Argument>
    <Argument name=""scriptFile"" type=""file"">
      <help>The name of the script file to run on the port</help>
    </Argument>
  </Method2>
</Node>
";
		
		#region server defined symbols
		internal static bool ms_serverInstantiate = false;
		
		/// <summary>
		/// Class version that the category getter compares against 2. It starts at 1, and because
		/// it is internal, static and writable, one value is shared by every PortGroup in the
		/// assembly.
		/// </summary>
		internal static int ms_serverClassVersion = 1;
		#endregion
		
		
		/// <summary>
		/// Runs the base constructor with the context and id first and only then init. Any code
		/// reached from the base constructor therefore still sees every property field as null.
		/// </summary>
		protected PortGroup(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)		{
			init();
		}
		
		/// <summary>
		/// Typed view of the globalPluginList property. The base receives the property name, the
		/// owning object and typeof(StackElementPlugin), and each member here only adds a cast or a
		/// typed parameter before delegating to the untyped base.
		/// </summary>
		public class StackElementPlugin_List : PropertySubNodeList
		{
			/// <summary>
			/// init passes "globalPluginList", the same name as the metaschema PropertyNodeList
			/// entry, together with the owning PortGroup as i_container.
			/// </summary>
			public StackElementPlugin_List(string i_name, ClientObjectBase i_container) : base(i_name, i_container, typeof(StackElementPlugin), true, false)		{
			}
			
			/// <summary>
			/// Reads cast the stored item to StackElementPlugin, so an element of another type
			/// placed through the untyped base raises InvalidCastException here. Writes pass the
			/// value straight to the base indexer.
			/// </summary>
			public StackElementPlugin this[int i_index]
			{
				get
				{
					return (StackElementPlugin)base[i_index];
				}
				set
				{
					base[i_index] = value;
				}
			}
			
			/// <summary>
			/// Declared new rather than override, so a caller holding this list as
			/// PropertySubNodeList gets the base ToArray and not this typed array. The same hiding
			/// applies to Insert and Remove below.
			/// </summary>
			public new StackElementPlugin[] ToArray()
			{
				return (StackElementPlugin[]) base.ToArray(typeof(StackElementPlugin));
			}
			
			public new void Insert(int i_index, StackElementPlugin i_value)
			{
				base.Insert (i_index, i_value);
			}
			
			/// <summary>
			/// Returns whatever index the base Add reports for the appended plugin.
			/// </summary>
			public int Add (StackElementPlugin i_value)
			{
				return base.Add(i_value);
			}
			
			/// <summary>
			/// Contains and IndexOf only narrow the parameter type; matching is whatever the base
			/// uses.
			/// </summary>
			public bool Contains (StackElementPlugin i_value)
			{
				return base.Contains(i_value);
			}
			
			public int IndexOf (StackElementPlugin i_value)
			{
				return base.IndexOf(i_value);
			}
			
			public new void Remove (StackElementPlugin i_value)
			{
				base.Remove (i_value);
			}
			
			/// <summary>
			/// Gives the same result as the indexer, offered as a method for callers that cannot
			/// use an indexer.
			/// </summary>
			public StackElementPlugin Get(int i_index)
			{
				return this[i_index];
			}
		}
		
		/// <summary>
		/// Typed list of strings used as the package-name argument of DodPackageToPortGroup. Every
		/// member works directly on InnerList. ElementType reports string, which must match the
		/// casts in the indexer, Get and ToArray.
		/// </summary>
		public class StringVector : UdtList
		{
			public string this[int i_index]
			{
				get
				{
					// The cast to string accepts a stored null and returns it. Any non-string
					// element placed in InnerList by other code makes this throw
					// InvalidCastException.
					return (string)InnerList[i_index];
				}
				set
				{
					InnerList[i_index] = value;
				}
			}
			
			/// <summary>
			/// Returns the index at which InnerList stored the value. Insert below places the value
			/// at i_index and shifts later items up by one.
			/// </summary>
			public int Add(string i_value)
			{
				return InnerList.Add(i_value);
			}
			
			public void Insert(int i_index, string i_value)
			{
				InnerList.Insert(i_index, i_value);
			}
			
			public string Get(int i_index)
			{
				return (string)InnerList[i_index];
			}
			
			/// <summary>
			/// Builds a string array with one slot per item. The new keyword hides the base
			/// ToArray, so only callers typed as StringVector get this version.
			/// </summary>
			public new string[] ToArray()
			{
				return (string[])InnerList.ToArray(typeof(string));
			}
			
			/// <summary>
			/// The three CopyTo overloads copy into a caller-supplied array. i_start is the first
			/// destination index, and i_from with i_count chooses a slice of the list; for example,
			/// i_from 2 and i_count 3 copy items 2, 3 and 4.
			/// </summary>
			public new void CopyTo(string[] i_array)
			{
				InnerList.CopyTo(i_array);
			}
			
			public new void CopyTo(string[] i_array, int i_start)
			{
				InnerList.CopyTo(i_array, i_start);
			}
			
			public new void CopyTo(int i_from, string[] i_array, int i_start, int i_count)
			{
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}
			
			/// <summary>
			/// Appends the array's items, in order, after the current last item. InsertRange places
			/// them starting at i_index instead.
			/// </summary>
			public void AddRange(string[] i_array)
			{
				InnerList.AddRange(i_array);
			}
			
			public void InsertRange(int i_index, string[] i_array)
			{
				InnerList.InsertRange(i_index, i_array);
			}
			
			/// <summary>
			/// Reports the element type to the UdtList base. It has to name the same type that the
			/// casts above use.
			/// </summary>
			public override System.Type ElementType
			{
				get
				{
					return typeof(string);
				}
			}
		}
		
		/// <summary>
		/// Port value struct matching the metaschema Port struct: a chassis identifier, card and
		/// port numbers, and a management IP. Field defaults repeat the schema defaults, so a new
		/// Port starts with empty strings and zeros.
		/// </summary>
		public class Port : UdtStruct
		{
			/// <summary>
			/// Struct version constant, equal to the version attribute on the Port struct in the
			/// metaschema.
			/// </summary>
			public const int kVersion = 1;
			
			public string chassis
			{
				get
				{
					return m_chassis;
				}
				set
				{
					m_chassis = value;
				}
			}
			
			public int card
			{
				get
				{
					return m_card;
				}
				set
				{
					m_card = value;
				}
			}
			
			public int port
			{
				get
				{
					return m_port;
				}
				set
				{
					m_port = value;
				}
			}
			
			public string managementIp
			{
				get
				{
					return m_managementIp;
				}
				set
				{
					m_managementIp = value;
				}
			}
			
			#region server defined symbols		
			/// <summary>
			/// Per-struct server version, separate from the PortGroup field of the same name
			/// because each nested class declares its own static.
			/// </summary>
			internal static int ms_serverClassVersion = 1;
			#endregion
			/// <summary>
			/// Strings start empty rather than null, so readers of a fresh Port get "" for chassis
			/// and managementIp.
			/// </summary>
			private string m_chassis = string.Empty;
			private int m_card = 0;
			private int m_port = 0;
			private string m_managementIp = string.Empty;
		}
		
		/// <summary>
		/// Typed view of the branchToNicMap property with BranchToNic elements. It mirrors
		/// StackElementPlugin_List member for member. It differs only in element type and in
		/// passing false as the fourth base argument, where that list passes true.
		/// </summary>
		public class BranchToNic_List : PropertySubNodeList
		{
			public BranchToNic_List(string i_name, ClientObjectBase i_container) : base(i_name, i_container, typeof(BranchToNic), false, false)		{
			}
			
			public BranchToNic this[int i_index]
			{
				get
				{
					// The cast throws InvalidCastException for any stored element that is not a
					// BranchToNic.
					return (BranchToNic)base[i_index];
				}
				set
				{
					base[i_index] = value;
				}
			}
			
			/// <summary>
			/// Hidden with new, so only callers typed as BranchToNic_List get the BranchToNic
			/// array.
			/// </summary>
			public new BranchToNic[] ToArray()
			{
				return (BranchToNic[]) base.ToArray(typeof(BranchToNic));
			}
			
			public new void Insert(int i_index, BranchToNic i_value)
			{
				base.Insert (i_index, i_value);
			}
			
			public int Add (BranchToNic i_value)
			{
				return base.Add(i_value);
			}
			
			public bool Contains (BranchToNic i_value)
			{
				return base.Contains(i_value);
			}
			
			public int IndexOf (BranchToNic i_value)
			{
				return base.IndexOf(i_value);
			}
			
			public new void Remove (BranchToNic i_value)
			{
				base.Remove (i_value);
			}
			
			/// <summary>
			/// Equivalent to the indexer.
			/// </summary>
			public BranchToNic Get(int i_index)
			{
				return this[i_index];
			}
		}
		
		/// <summary>
		/// One VLAN tag. Id and priority are long to match the schema's int64 members.
		/// </summary>
		public class VlanInfo : UdtStruct
		{
			public const int kVersion = 1;
			
			public long vlanId
			{
				get
				{
					return m_vlanId;
				}
				set
				{
					m_vlanId = value;
				}
			}
			
			public long vlanPriority
			{
				get
				{
					return m_vlanPriority;
				}
				set
				{
					m_vlanPriority = value;
				}
			}
			
			#region server defined symbols		
			internal static int ms_serverClassVersion = 1;
			#endregion
			/// <summary>
			/// Both start at 1 rather than 0, following the schema default attributes for vlanId
			/// and vlanPriority.
			/// </summary>
			private long m_vlanId = 1;
			private long m_vlanPriority = 1;
		}
		
		/// <summary>
		/// Ordered list of VlanInfo tags; each InterfaceInfo.vlanList is one of these.
		/// </summary>
		public class VlanInfoList : UdtList
		{
			public VlanInfo this[int i_index]
			{
				get
				{
					// The cast fails with InvalidCastException for elements that are not VlanInfo.
					return (VlanInfo)InnerList[i_index];
				}
				set
				{
					InnerList[i_index] = value;
				}
			}
			
			public int Add(VlanInfo i_value)
			{
				return InnerList.Add(i_value);
			}
			
			public void Insert(int i_index, VlanInfo i_value)
			{
				InnerList.Insert(i_index, i_value);
			}
			
			public VlanInfo Get(int i_index)
			{
				return (VlanInfo)InnerList[i_index];
			}
			
			/// <summary>
			/// New ToArray returning VlanInfo[]; it hides the base method rather than overriding
			/// it.
			/// </summary>
			public new VlanInfo[] ToArray()
			{
				return (VlanInfo[])InnerList.ToArray(typeof(VlanInfo));
			}
			
			public new void CopyTo(VlanInfo[] i_array)
			{
				InnerList.CopyTo(i_array);
			}
			
			public new void CopyTo(VlanInfo[] i_array, int i_start)
			{
				InnerList.CopyTo(i_array, i_start);
			}
			
			public new void CopyTo(int i_from, VlanInfo[] i_array, int i_start, int i_count)
			{
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}
			
			public void AddRange(VlanInfo[] i_array)
			{
				InnerList.AddRange(i_array);
			}
			
			public void InsertRange(int i_index, VlanInfo[] i_array)
			{
				InnerList.InsertRange(i_index, i_array);
			}
			
			/// <summary>
			/// Must stay VlanInfo to agree with the casts above.
			/// </summary>
			public override System.Type ElementType {
				get {
					return typeof(VlanInfo);
				}
			}
		}
		
		/// <summary>
		/// One interface: address, prefix and MAC as strings, a connected flag and its VLAN tags.
		/// This is the element type of the InterfaceInfoList returned by the second
		/// GetTestIpAddresses overload and by GetInterfaceInfoForIps.
		/// </summary>
		public class InterfaceInfo : UdtStruct
		{
			public const int kVersion = 1;
			
			public string ipAddress
			{
				get
				{
					return m_ipAddress;
				}
				set
				{
					m_ipAddress = value;
				}
			}
			
			public string prefix
			{
				get
				{
					return m_prefix;
				}
				set
				{
					m_prefix = value;
				}
			}
			
			public string macAddress
			{
				get
				{
					return m_macAddress;
				}
				set
				{
					m_macAddress = value;
				}
			}
			
			public bool isConnectedInterface
			{
				get
				{
					return m_isConnectedInterface;
				}
				set
				{
					m_isConnectedInterface = value;
				}
			}
			
			/// <summary>
			/// Setting this replaces the list object, so any other reference to the previous list
			/// keeps the old tags.
			/// </summary>
			public VlanInfoList vlanList
			{
				get
				{
					return m_vlanList;
				}
				set
				{
					m_vlanList = value;
				}
			}
			
			#region server defined symbols		
			internal static int ms_serverClassVersion = 1;
			#endregion
			private string m_ipAddress = string.Empty;
			private string m_prefix = string.Empty;
			private string m_macAddress = string.Empty;
			/// <summary>
			/// True, matching the schema default "1" for isConnectedInterface.
			/// </summary>
			private bool m_isConnectedInterface = true;
			/// <summary>
			/// Each InterfaceInfo gets its own empty list at construction. Instances share a
			/// VlanInfoList only if a caller assigns the same list to several of them.
			/// </summary>
			private VlanInfoList m_vlanList = new VlanInfoList();
		}
		
		/// <summary>
		/// IP range: a starting address, an increment kept as a string, a count and an IP type
		/// string. It is one of the four parts of RangeInformation.
		/// </summary>
		public class IpRangeInfo : UdtStruct
		{
			public const int kVersion = 1;
			
			public string startingIp
			{
				get
				{
					return m_startingIp;
				}
				set
				{
					m_startingIp = value;
				}
			}
			
			/// <summary>
			/// Kept as text like startingIp, so no address arithmetic happens in this class.
			/// </summary>
			public string incrementIpBy
			{
				get
				{
					return m_incrementIpBy;
				}
				set
				{
					m_incrementIpBy = value;
				}
			}
			
			/// <summary>
			/// Starts at 0; the schema gives an empty default for this int32 member.
			/// </summary>
			public int count
			{
				get
				{
					return m_count;
				}
				set
				{
					m_count = value;
				}
			}
			
			public string ipType
			{
				get
				{
					return m_ipType;
				}
				set
				{
					m_ipType = value;
				}
			}
			
			#region server defined symbols		
			internal static int ms_serverClassVersion = 1;
			#endregion
			private string m_startingIp = string.Empty;
			private string m_incrementIpBy = string.Empty;
			private int m_count = 0;
			private string m_ipType = string.Empty;
		}
		
		/// <summary>
		/// MAC range: a starting MAC with a string increment, a starting interface id with an
		/// integer increment, and a connected flag. It is another part of RangeInformation.
		/// </summary>
		public class MacRangeInfo : UdtStruct
		{
			public const int kVersion = 1;
			
			public string startingMac
			{
				get
				{
					return m_startingMac;
				}
				set
				{
					m_startingMac = value;
				}
			}
			
			public string incrementMacBy
			{
				get
				{
					return m_incrementMacBy;
				}
				set
				{
					m_incrementMacBy = value;
				}
			}
			
			public int startingInterfaceId
			{
				get
				{
					return m_startingInterfaceId;
				}
				set
				{
					m_startingInterfaceId = value;
				}
			}
			
			public int incrementInterfaceIdBy
			{
				get
				{
					return m_incrementInterfaceIdBy;
				}
				set
				{
					m_incrementInterfaceIdBy = value;
				}
			}
			
			public bool isConnected
			{
				get
				{
					return m_isConnected;
				}
				set
				{
					m_isConnected = value;
				}
			}
			
			#region server defined symbols		
			internal static int ms_serverClassVersion = 1;
			#endregion
			private string m_startingMac = string.Empty;
			private string m_incrementMacBy = string.Empty;
			private int m_startingInterfaceId = 0;
			private int m_incrementInterfaceIdBy = 0;
			/// <summary>
			/// Starts false; every field in this struct starts empty, zero or false.
			/// </summary>
			private bool m_isConnected = false;
		}
		
		/// <summary>
		/// Outer and inner VLAN tag ranges. Each side has an enable flag, first id, increment step,
		/// increment, unique count and priority. Per the schema help, idIncrMode picks which side
		/// advances: 0 outer first, 1 inner first, 2 both.
		/// </summary>
		public class VlanRangeInfo : UdtStruct
		{
			public const int kVersion = 1;
			
			public bool enable
			{
				get
				{
					return m_enable;
				}
				set
				{
					m_enable = value;
				}
			}
			
			public int firstId
			{
				get
				{
					return m_firstId;
				}
				set
				{
					m_firstId = value;
				}
			}
			
			public int incrementStep
			{
				get
				{
					return m_incrementStep;
				}
				set
				{
					m_incrementStep = value;
				}
			}
			
			public int increment
			{
				get
				{
					return m_increment;
				}
				set
				{
					m_increment = value;
				}
			}
			
			public int uniqueCount
			{
				get
				{
					return m_uniqueCount;
				}
				set
				{
					m_uniqueCount = value;
				}
			}
			
			public int priority
			{
				get
				{
					return m_priority;
				}
				set
				{
					m_priority = value;
				}
			}
			
			public bool innerEnable
			{
				get
				{
					return m_innerEnable;
				}
				set
				{
					m_innerEnable = value;
				}
			}
			
			public int innerFirstId
			{
				get
				{
					return m_innerFirstId;
				}
				set
				{
					m_innerFirstId = value;
				}
			}
			
			public int innerIncrementStep
			{
				get
				{
					return m_innerIncrementStep;
				}
				set
				{
					m_innerIncrementStep = value;
				}
			}
			
			public int innerIncrement
			{
				get
				{
					return m_innerIncrement;
				}
				set
				{
					m_innerIncrement = value;
				}
			}
			
			public int innerUniqueCount
			{
				get
				{
					return m_innerUniqueCount;
				}
				set
				{
					m_innerUniqueCount = value;
				}
			}
			
			public int innerPriority
			{
				get
				{
					return m_innerPriority;
				}
				set
				{
					m_innerPriority = value;
				}
			}
			
			/// <summary>
			/// The schema help describes only 0, 1 and 2; the property stores any int as given.
			/// </summary>
			public int idIncrMode
			{
				get
				{
					return m_idIncrMode;
				}
				set
				{
					m_idIncrMode = value;
				}
			}
			
			public string etherType
			{
				get
				{
					return m_etherType;
				}
				set
				{
					m_etherType = value;
				}
			}
			
			#region server defined symbols		
			internal static int ms_serverClassVersion = 1;
			#endregion
			/// <summary>
			/// Both enable flags start false, and every id, step, count and priority starts at 0. A
			/// fresh VlanRangeInfo therefore has both outer and inner VLAN disabled until enable or
			/// innerEnable is set.
			/// </summary>
			private bool m_enable = false;
			private int m_firstId = 0;
			private int m_incrementStep = 0;
			private int m_increment = 0;
			private int m_uniqueCount = 0;
			private int m_priority = 0;
			private bool m_innerEnable = false;
			private int m_innerFirstId = 0;
			private int m_innerIncrementStep = 0;
			private int m_innerIncrement = 0;
			private int m_innerUniqueCount = 0;
			private int m_innerPriority = 0;
			private int m_idIncrMode = 0;
			/// <summary>
			/// Defaults to the text "0x8100", the schema default for the tag's Ethernet type and
			/// the standard IEEE 802.1Q tag type. It is stored as a string, not a number.
			/// </summary>
			private string m_etherType = "0x8100";
		}
		
		/// <summary>
		/// Bundles the IP, MAC and VLAN ranges with the port they are created on.
		/// GetRangeInformationList returns a list of these.
		/// </summary>
		public class RangeInformation : UdtStruct
		{
			public const int kVersion = 1;
			
			public IpRangeInfo ipRangeInfo
			{
				get
				{
					return m_ipRangeInfo;
				}
				set
				{
					m_ipRangeInfo = value;
				}
			}
			
			public MacRangeInfo macRangeInfo
			{
				get
				{
					return m_macRangeInfo;
				}
				set
				{
					m_macRangeInfo = value;
				}
			}
			
			public VlanRangeInfo vlanRangeInfo
			{
				get
				{
					return m_vlanRangeInfo;
				}
				set
				{
					m_vlanRangeInfo = value;
				}
			}
			
			public Port port
			{
				get
				{
					return m_port;
				}
				set
				{
					m_port = value;
				}
			}
			
			#region server defined symbols		
			internal static int ms_serverClassVersion = 1;
			#endregion
			/// <summary>
			/// All four parts are created with the struct, so a fresh RangeInformation holds no
			/// null part. The setters can still replace a part with null.
			/// </summary>
			private IpRangeInfo m_ipRangeInfo = new IpRangeInfo();
			private MacRangeInfo m_macRangeInfo = new MacRangeInfo();
			private VlanRangeInfo m_vlanRangeInfo = new VlanRangeInfo();
			private Port m_port = new Port();
		}
		
		/// <summary>
		/// List returned by GetRangeInformationList, one RangeInformation per entry.
		/// </summary>
		public class RangeInformationList : UdtList
		{
			public RangeInformation this[int i_index]
			{
				get
				{
					return (RangeInformation)InnerList[i_index];
				}
				set
				{
					InnerList[i_index] = value;
				}
			}
			
			public int Add(RangeInformation i_value)
			{
				return InnerList.Add(i_value);
			}
			
			public void Insert(int i_index, RangeInformation i_value)
			{
				InnerList.Insert(i_index, i_value);
			}
			
			public RangeInformation Get(int i_index)
			{
				return (RangeInformation)InnerList[i_index];
			}
			
			/// <summary>
			/// Hidden with new; through a UdtList reference the base ToArray runs instead.
			/// </summary>
			public new RangeInformation[] ToArray()
			{
				return (RangeInformation[])InnerList.ToArray(typeof(RangeInformation));
			}
			
			public new void CopyTo(RangeInformation[] i_array)
			{
				InnerList.CopyTo(i_array);
			}
			
			public new void CopyTo(RangeInformation[] i_array, int i_start)
			{
				InnerList.CopyTo(i_array, i_start);
			}
			
			public new void CopyTo(int i_from, RangeInformation[] i_array, int i_start, int i_count)
			{
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}
			
			public void AddRange(RangeInformation[] i_array)
			{
				InnerList.AddRange(i_array);
			}
			
			public void InsertRange(int i_index, RangeInformation[] i_array)
			{
				InnerList.InsertRange(i_index, i_array);
			}
			
			public override System.Type ElementType {
				get {
					return typeof(RangeInformation);
				}
			}
		}
		
		/// <summary>
		/// List of Port values exchanged by GetPorts, GetTestIpAddresses and GetIpAddressInfo.
		/// </summary>
		public class PortList : UdtList
		{
			public Port this[int i_index]
			{
				get
				{
					return (Port)InnerList[i_index];
				}
				set
				{
					InnerList[i_index] = value;
				}
			}
			
			public int Add(Port i_value)
			{
				return InnerList.Add(i_value);
			}
			
			public void Insert(int i_index, Port i_value)
			{
				InnerList.Insert(i_index, i_value);
			}
			
			public Port Get(int i_index)
			{
				return (Port)InnerList[i_index];
			}
			
			public new Port[] ToArray()
			{
				return (Port[])InnerList.ToArray(typeof(Port));
			}
			
			public new void CopyTo(Port[] i_array)
			{
				InnerList.CopyTo(i_array);
			}
			
			public new void CopyTo(Port[] i_array, int i_start)
			{
				InnerList.CopyTo(i_array, i_start);
			}
			
			public new void CopyTo(int i_from, Port[] i_array, int i_start, int i_count)
			{
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}
			
			public void AddRange(Port[] i_array)
			{
				InnerList.AddRange(i_array);
			}
			
			public void InsertRange(int i_index, Port[] i_array)
			{
				InnerList.InsertRange(i_index, i_array);
			}
			
			/// <summary>
			/// Must name Port to match the casts in the indexer, Get and ToArray.
			/// </summary>
			public override System.Type ElementType
			{
				get
				{
					return typeof(Port);
				}
			}
		}
		
		/// <summary>
		/// Holds the InterfaceInfo results of GetTestIpAddresses and GetInterfaceInfoForIps.
		/// </summary>
		public class InterfaceInfoList : UdtList
		{
			public InterfaceInfo this[int i_index]
			{
				get
				{
					return (InterfaceInfo)InnerList[i_index];
				}
				set
				{
					InnerList[i_index] = value;
				}
			}
			
			public int Add(InterfaceInfo i_value)
			{
				return InnerList.Add(i_value);
			}
			
			public void Insert(int i_index, InterfaceInfo i_value)
			{
				InnerList.Insert(i_index, i_value);
			}
			
			public InterfaceInfo Get(int i_index)
			{
				return (InterfaceInfo)InnerList[i_index];
			}
			
			public new InterfaceInfo[] ToArray()
			{
				return (InterfaceInfo[])InnerList.ToArray(typeof(InterfaceInfo));
			}
			
			public new void CopyTo(InterfaceInfo[] i_array)
			{
				InnerList.CopyTo(i_array);
			}
			
			public new void CopyTo(InterfaceInfo[] i_array, int i_start)
			{
				InnerList.CopyTo(i_array, i_start);
			}
			
			public new void CopyTo(int i_from, InterfaceInfo[] i_array, int i_start, int i_count)
			{
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}
			
			public void AddRange(InterfaceInfo[] i_array)
			{
				InnerList.AddRange(i_array);
			}
			
			public void InsertRange(int i_index, InterfaceInfo[] i_array)
			{
				InnerList.InsertRange(i_index, i_array);
			}
			
			public override System.Type ElementType {
				get {
					return typeof(InterfaceInfo);
				}
			}
		}
		
		/// <summary>
		/// Has the same members and defaults as Port but is a separate class, so a value of one
		/// type cannot be cast to the other. The metaschema lists it as its own IPort struct.
		/// </summary>
		public class IPort : UdtStruct
		{
			public const int kVersion = 1;
			
			public string chassis
			{
				get
				{
					return m_chassis;
				}
				set
				{
					m_chassis = value;
				}
			}
			
			public int card
			{
				get
				{
					return m_card;
				}
				set
				{
					m_card = value;
				}
			}
			
			public int port
			{
				get
				{
					return m_port;
				}
				set
				{
					m_port = value;
				}
			}
			
			public string managementIp
			{
				get
				{
					return m_managementIp;
				}
				set
				{
					m_managementIp = value;
				}
			}
			
			#region server defined symbols		
			internal static int ms_serverClassVersion = 1;
			#endregion
			private string m_chassis = string.Empty;
			private int m_card = 0;
			private int m_port = 0;
			private string m_managementIp = string.Empty;
		}
		/// <summary>
		/// Values copy the Choice values of the ePluginType enum in the metaschema, including kIp,
		/// kEmulatedRouter and kPpp all being 1. The two descriptions agree only while both are
		/// edited together.
		/// </summary>
		public enum ePluginType {kIpSec = 0, kIp = 1, kEmulatedRouter = 1, kPpp = 1}
		/// <summary>
		/// Allocation filter for GetIps, GetIpCount and GetTestIpAddresses; kAll is 2 here and in
		/// eProtocol.
		/// </summary>
		public enum eIpAllocationMechanism {kStatic = 0, kDynamic = 1, kAll = 2}
		/// <summary>
		/// Protocol filter passed alongside eIpAllocationMechanism. Its values 0, 1 and 2 match the
		/// metaschema Choices.
		/// </summary>
		public enum eProtocol {kIpv4 = 0, kIpv6 = 1, kAll = 2}
		
		/// <summary>
		/// One IP, its optional partner and the plugin type that creates ip1. GetIps returns a list
		/// of these.
		/// </summary>
		public class IpPairInfo : UdtStruct
		{
			public const int kVersion = 1;
			
			public string ip1
			{
				get
				{
					return m_ip1;
				}
				set
				{
					m_ip1 = value;
				}
			}
			
			/// <summary>
			/// The schema help says this can be 'null' to mark that ip1 has no partner. The field
			/// itself starts as an empty string.
			/// </summary>
			public string ip2
			{
				get
				{
					return m_ip2;
				}
				set
				{
					m_ip2 = value;
				}
			}
			
			public ePluginType pluginType
			{
				get
				{
					return m_pluginType;
				}
				set
				{
					m_pluginType = value;
				}
			}
			
			#region server defined symbols		
			internal static int ms_serverClassVersion = 1;
			#endregion
			private string m_ip1 = string.Empty;
			private string m_ip2 = string.Empty;
			/// <summary>
			/// Starts at kIpSec, the enum member with value 0.
			/// </summary>
			private ePluginType m_pluginType = ePluginType.kIpSec;
		}
		
		/// <summary>
		/// Out-argument type of GetIps.
		/// </summary>
		public class IpPairInfoList : UdtList
		{
			public IpPairInfo this[int i_index]
			{
				get
				{
					return (IpPairInfo)InnerList[i_index];
				}
				set
				{
					InnerList[i_index] = value;
				}
			}
			
			public int Add(IpPairInfo i_value)
			{
				return InnerList.Add(i_value);
			}
			
			public void Insert(int i_index, IpPairInfo i_value)
			{
				InnerList.Insert(i_index, i_value);
			}
			
			public IpPairInfo Get(int i_index)
			{
				return (IpPairInfo)InnerList[i_index];
			}
			
			public new IpPairInfo[] ToArray()
			{
				return (IpPairInfo[])InnerList.ToArray(typeof(IpPairInfo));
			}
			
			public new void CopyTo(IpPairInfo[] i_array)
			{
				InnerList.CopyTo(i_array);
			}
			
			public new void CopyTo(IpPairInfo[] i_array, int i_start)
			{
				InnerList.CopyTo(i_array, i_start);
			}
			
			public new void CopyTo(int i_from, IpPairInfo[] i_array, int i_start, int i_count)
			{
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}
			
			public void AddRange(IpPairInfo[] i_array)
			{
				InnerList.AddRange(i_array);
			}
			
			public void InsertRange(int i_index, IpPairInfo[] i_array)
			{
				InnerList.InsertRange(i_index, i_array);
			}
			
			public override System.Type ElementType {
				get {
					return typeof(IpPairInfo);
				}
			}
		}
		
		/// <summary>
		/// String list shaped like StringVector but a distinct type. The IP methods take
		/// IpAddressList parameters, so a StringVector cannot stand in for one at compile time.
		/// </summary>
		public class IpAddressList : UdtList
		{
			public string this[int i_index]
			{
				get
				{
					return (string)InnerList[i_index];
				}
				set
				{
					InnerList[i_index] = value;
				}
			}
			
			public int Add(string i_value)
			{
				return InnerList.Add(i_value);
			}
			
			public void Insert(int i_index, string i_value)
			{
				InnerList.Insert(i_index, i_value);
			}
			
			public string Get(int i_index)
			{
				return (string)InnerList[i_index];
			}
			
			/// <summary>
			/// Hidden ToArray returning string[].
			/// </summary>
			public new string[] ToArray()
			{
				return (string[])InnerList.ToArray(typeof(string));
			}
			
			public new void CopyTo(string[] i_array)
			{
				InnerList.CopyTo(i_array);
			}
			
			public new void CopyTo(string[] i_array, int i_start)
			{
				InnerList.CopyTo(i_array, i_start);
			}
			
			public new void CopyTo(int i_from, string[] i_array, int i_start, int i_count)
			{
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}
			
			public void AddRange(string[] i_array)
			{
				InnerList.AddRange(i_array);
			}
			
			public void InsertRange(int i_index, string[] i_array)
			{
				InnerList.InsertRange(i_index, i_array);
			}
			
			public override System.Type ElementType
			{
				get
				{
					return typeof(string);
				}
			}
		}
		
		/// <summary>
		/// Plain UdtList of plugins and the out type of CandidateStackPointRefs. Unlike
		/// StackElementPlugin_List, it takes no property name or owner when created.
		/// </summary>
		public class StackElementPluginList : UdtList
		{
			public StackElementPlugin this[int i_index]
			{
				get
				{
					return (StackElementPlugin)InnerList[i_index];
				}
				set
				{
					InnerList[i_index] = value;
				}
			}
			
			public int Add(StackElementPlugin i_value)
			{
				return InnerList.Add(i_value);
			}
			
			public void Insert(int i_index, StackElementPlugin i_value)
			{
				InnerList.Insert(i_index, i_value);
			}
			
			public StackElementPlugin Get(int i_index)
			{
				return (StackElementPlugin)InnerList[i_index];
			}
			
			public new StackElementPlugin[] ToArray()
			{
				return (StackElementPlugin[])InnerList.ToArray(typeof(StackElementPlugin));
			}
			
			public new void CopyTo(StackElementPlugin[] i_array)
			{
				InnerList.CopyTo(i_array);
			}
			
			public new void CopyTo(StackElementPlugin[] i_array, int i_start)
			{
				InnerList.CopyTo(i_array, i_start);
			}
			
			public new void CopyTo(int i_from, StackElementPlugin[] i_array, int i_start, int i_count)
			{
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}
			
			public void AddRange(StackElementPlugin[] i_array)
			{
				InnerList.AddRange(i_array);
			}
			
			public void InsertRange(int i_index, StackElementPlugin[] i_array)
			{
				InnerList.InsertRange(i_index, i_array);
			}
			
			public override System.Type ElementType {
				get {
					return typeof(StackElementPlugin);
				}
			}
		}
		
		/// <summary>
		/// One IPv4 or IPv6 range for a port: type text, first address, increment text and count.
		/// GetIpV4V6RangeList returns a list of these.
		/// </summary>
		public class IpV4V6RangeInfo : UdtStruct
		{
			public const int kVersion = 1;
			
			public string ipType
			{
				get
				{
					return m_ipType;
				}
				set
				{
					m_ipType = value;
				}
			}
			
			public string startingIp
			{
				get
				{
					return m_startingIp;
				}
				set
				{
					m_startingIp = value;
				}
			}
			
			public string incrementBy
			{
				get
				{
					return m_incrementBy;
				}
				set
				{
					m_incrementBy = value;
				}
			}
			
			public int count
			{
				get
				{
					return m_count;
				}
				set
				{
					m_count = value;
				}
			}
			
			#region server defined symbols		
			internal static int ms_serverClassVersion = 1;
			#endregion
			private string m_ipType = string.Empty;
			private string m_startingIp = string.Empty;
			private string m_incrementBy = string.Empty;
			/// <summary>
			/// Count starts at 0, matching the schema default.
			/// </summary>
			private int m_count = 0;
		}
		
		/// <summary>
		/// Out type of GetIpV4V6RangeList.
		/// </summary>
		public class IpV4V6RangeInfoList : UdtList
		{
			public IpV4V6RangeInfo this[int i_index]
			{
				get
				{
					return (IpV4V6RangeInfo)InnerList[i_index];
				}
				set
				{
					InnerList[i_index] = value;
				}
			}
			
			public int Add(IpV4V6RangeInfo i_value)
			{
				return InnerList.Add(i_value);
			}
			
			public void Insert(int i_index, IpV4V6RangeInfo i_value)
			{
				InnerList.Insert(i_index, i_value);
			}
			
			public IpV4V6RangeInfo Get(int i_index)
			{
				return (IpV4V6RangeInfo)InnerList[i_index];
			}
			
			public new IpV4V6RangeInfo[] ToArray()
			{
				return (IpV4V6RangeInfo[])InnerList.ToArray(typeof(IpV4V6RangeInfo));
			}
			
			public new void CopyTo(IpV4V6RangeInfo[] i_array)
			{
				InnerList.CopyTo(i_array);
			}
			
			public new void CopyTo(IpV4V6RangeInfo[] i_array, int i_start)
			{
				InnerList.CopyTo(i_array, i_start);
			}
			
			public new void CopyTo(int i_from, IpV4V6RangeInfo[] i_array, int i_start, int i_count)
			{
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}
			
			public void AddRange(IpV4V6RangeInfo[] i_array)
			{
				InnerList.AddRange(i_array);
			}
			
			public void InsertRange(int i_index, IpV4V6RangeInfo[] i_array)
			{
				InnerList.InsertRange(i_index, i_array);
			}
			
			public override System.Type ElementType {
				get {
					return typeof(IpV4V6RangeInfo);
				}
			}
		}
		
		/// <summary>
		/// Holders for the ten schema properties. All start null and are set only by init, which
		/// the constructor calls; every accessor below relies on init having run.
		/// </summary>
		internal PropertyString m_name = null;
		internal PropertyString m_category = null;
		internal PropertySubNode m_stack = null;
		internal StackElementPlugin_List m_globalPluginList = null;
		internal PropertyStringList m_portList = null;
		internal PropertySubNode m_portController = null;
		internal PropertyBool m_doAutoGratArpForIPv4 = null;
		internal PropertyBool m_doAutoGratArpForIPv6 = null;
		internal PropertyStringList m_neighborTargetList = null;
		internal BranchToNic_List m_branchToNicMap = null;
		
		/// <summary>
		/// Creates the property holders in schema order, giving each its name and this object as
		/// owner. The holders for doAutoGratArpForIPv4 and doAutoGratArpForIPv6 receive true as
		/// their first argument, matching the schema default of true for both. Every name passed
		/// here must match the metaschema exactly.
		/// </summary>
		private void init()
		{
			// ############# PropertyString
			m_name = new PropertyString("name", this, false);
			// ############# PropertyString
			m_category = new PropertyString(k_category, this, false);
			// ############# PropertySubNode
			m_stack = new PropertySubNode("stack", this, typeof(StackElementPlugin), true, false);
			// ############# PropertyList
			m_globalPluginList = new StackElementPlugin_List("globalPluginList", this);
			// ############# PropertyStringList
			m_portList = new PropertyStringList("portList", this, false);
			// ############# PropertySubNode
			m_portController = new PropertySubNode("portController", this, typeof(PortController), false, false);
			// ############# PropertyBool
			m_doAutoGratArpForIPv4 = new PropertyBool(true, k_doAutoGratArpForIPv4, this, false);
			// ############# PropertyBool
			m_doAutoGratArpForIPv6 = new PropertyBool(true, k_doAutoGratArpForIPv6, this, false);
			// ############# PropertyStringList
			m_neighborTargetList = new PropertyStringList("neighborTargetList", this, false);
			// ############# PropertyList
			m_branchToNicMap = new BranchToNic_List("branchToNicMap", this);
		}
		/// <summary>
		/// Plain read-write string property; both the getter and the setter call _Prefetch before
		/// using m_name.
		/// </summary>
		public string name
		{
			get {
				_Prefetch();
				return m_name.Value;
			}
			set {
				_Prefetch();
				m_name.Value = value;
			}
		}
		
		public string category
		{
			get {
				// Guards category, which the schema marks as version 2. With ms_serverClassVersion
				// at its starting value 1, 1 < 2, so the getter throws VersionException before
				// reaching _Prefetch. It returns a value only once that field is 2 or more.
				if (ms_serverClassVersion < 2)
				{
					throw new VersionException("Client/Server version mismatch for property category");
				}
				_Prefetch();
				return m_category.Value;
			}
			set {
				_Prefetch();
				m_category.Value = value;
			}
		}
		
		/// <summary>
		/// The getter casts the sub-node value to StackElementPlugin. The setter stores any
		/// StackElementPlugin, subclasses included.
		/// </summary>
		public StackElementPlugin stack
		{
			get {
				_Prefetch();
				return (StackElementPlugin)m_stack.Value;
			}
			set {
				_Prefetch();
				m_stack.Value = value;
			}
		}
		
		/// <summary>
		/// Has no setter, so callers edit the returned list object in place rather than replacing
		/// it.
		/// </summary>
		public StackElementPlugin_List globalPluginList {
			get {
				_Prefetch();
				return m_globalPluginList;
			}
		}
		
		/// <summary>
		/// Exposes the PropertyStringList holder itself, so callers add or remove port id strings
		/// on it directly.
		/// </summary>
		public PropertyStringList portList {
			get {
				_Prefetch();
				return m_portList;
			}
		}
		
		/// <summary>
		/// Read-only. The getter casts the stored node to PortController, and this class offers no
		/// way to set it.
		/// </summary>
		public PortController portController
		{
			get {
				_Prefetch();
				return (PortController)m_portController.Value;
			}
		}
		
		/// <summary>
		/// Defaults to true through the PropertyBool built in init. The schema help says IPv4
		/// addresses are then advertised to all neighbors.
		/// </summary>
		public bool doAutoGratArpForIPv4
		{
			get {
				_Prefetch();
				return m_doAutoGratArpForIPv4.Value;
			}
			set {
				_Prefetch();
				m_doAutoGratArpForIPv4.Value = value;
			}
		}
		
		/// <summary>
		/// Works like the IPv4 flag. Per the schema help, it must be false for neighborTargetList
		/// alone to choose where IPv6 advertisements go.
		/// </summary>
		public bool doAutoGratArpForIPv6
		{
			get {
				_Prefetch();
				return m_doAutoGratArpForIPv6.Value;
			}
			set {
				_Prefetch();
				m_doAutoGratArpForIPv6.Value = value;
			}
		}
		
		/// <summary>
		/// Editable list of IPv6 neighbor targets, returned as the holder object.
		/// </summary>
		public PropertyStringList neighborTargetList {
			get {
				_Prefetch();
				return m_neighborTargetList;
			}
		}
		
		#region public methods
		/// <summary>
		/// Builder form that the other overloads call. It creates a request for this object and
		/// sets the callback before BeginRequest. It then names the remote method, appends name and
		/// timeout as inputs and the session id as an output, closes the request and queues it.
		/// Arguments must follow the order of the DodBeginDownLoad Method2 entry.
		/// </summary>
		public void DodBeginDownLoad(string i_name, int i_timeOut, int o_sessionId, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("DodBeginDownLoad");
			call.AddStringArg(i_name, eArgumentDirection.kIn);
			call.AddInt32Arg(i_timeOut, eArgumentDirection.kIn);
			// Registered with direction kOut. The result comes back through the callback's
			// argument list, not through this by-value parameter.
			call.AddInt32Arg(o_sessionId, eArgumentDirection.kOut);
			call.EndRequest();
			// The second argument is true exactly when a callback was supplied. The blocking and
			// begin overloads always pass one, so only a direct call with a null callback sends
			// false.
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		/// <summary>
		/// Blocking form: waits on a fresh GenericCallback, then reads the first returned argument
		/// into o_sessionId. For example, DodBeginDownLoad("pkg", 30, ref id) queues with a
		/// callback, blocks in WaitOne and sets id from sync[0]. A returned value that is not a
		/// boxed int makes the cast throw.
		/// </summary>
		public void DodBeginDownLoad( string i_name, int i_timeOut, ref int o_sessionId)
		{
			GenericCallback sync = new GenericCallback();
			DodBeginDownLoad(i_name, i_timeOut, o_sessionId, sync.Callback);
			sync.WaitOne();
			o_sessionId = (int)sync[0];
		}
		
		/// <summary>
		/// Begin form: queues the call and hands back the GenericCallback without waiting. The
		/// caller can do other work and later finish with the overload that takes the handle.
		/// </summary>
		public void DodBeginDownLoad(out GenericCallback o_sync, string i_name, int i_timeOut, int o_sessionId)
		{
			o_sync = new GenericCallback();
			DodBeginDownLoad(i_name, i_timeOut, o_sessionId, o_sync.Callback);
		}
		
		/// <summary>
		/// Wait form: blocks on a handle from the begin overload and copies its first argument into
		/// o_sessionId. A handle from another method may hold a different type at index 0, and the
		/// int cast would then throw.
		/// </summary>
		public void DodBeginDownLoad(GenericCallback i_sync, ref int o_sessionId)
		{
			i_sync.WaitOne();
			o_sessionId = (int)i_sync[0];
		}
		
		/// <summary>
		/// Sends the session id and the segment bytes as an octets input. Nothing is returned, so
		/// the callback only signals completion.
		/// </summary>
		public void DodUpLoadFileSegment(int i_sessionID, byte[] i_segment, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("DodUpLoadFileSegment");
			call.AddInt32Arg(i_sessionID, eArgumentDirection.kIn);
			call.AddOctetsArg(i_segment, eArgumentDirection.kIn);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		/// <summary>
		/// Blocks until the upload call completes; there is no result to copy.
		/// </summary>
		public void DodUpLoadFileSegment( int i_sessionID, byte[] i_segment)
		{
			GenericCallback sync = new GenericCallback();
			DodUpLoadFileSegment(i_sessionID, i_segment, sync.Callback);
			sync.WaitOne();
		}
		
		public void DodUpLoadFileSegment(out GenericCallback o_sync, int i_sessionID, byte[] i_segment)
		{
			o_sync = new GenericCallback();
			DodUpLoadFileSegment(i_sessionID, i_segment, o_sync.Callback);
		}
		
		/// <summary>
		/// Finishes a begun upload by waiting on its handle.
		/// </summary>
		public void DodUpLoadFileSegment(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}
		
		/// <summary>
		/// Takes the session id as its only argument, the value that DodBeginDownLoad returned.
		/// </summary>
		public void DodEndDownLoad(int i_sessionID, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("DodEndDownLoad");
			call.AddInt32Arg(i_sessionID, eArgumentDirection.kIn);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		/// <summary>
		/// Blocking form; returns once the callback has fired.
		/// </summary>
		public void DodEndDownLoad( int i_sessionID)
		{
			GenericCallback sync = new GenericCallback();
			DodEndDownLoad(i_sessionID, sync.Callback);
			sync.WaitOne();
		}
		
		public void DodEndDownLoad(out GenericCallback o_sync, int i_sessionID)
		{
			o_sync = new GenericCallback();
			DodEndDownLoad(i_sessionID, o_sync.Callback);
		}
		
		public void DodEndDownLoad(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}
		
		/// <summary>
		/// Read-only accessor returning the live BranchToNic list holder after _Prefetch.
		/// </summary>
		public PortGroup.BranchToNic_List branchToNicMap
		{
			get
			{
				_Prefetch();
				return m_branchToNicMap;
			}
		}
		
		/// <summary>
		/// Sends allocation mechanism and protocol as typed enum arguments, the count as int32 and
		/// the pair list as output, in Method2 order. The blocking and wait forms take the result
		/// from the callback, not from the o_pairInfoList instance passed in.
		/// </summary>
		public void GetIps(eIpAllocationMechanism i_allocationMechanism, eProtocol i_protocol, int i_count, IpPairInfoList o_pairInfoList, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetIps");
			call.AddArg(i_allocationMechanism, typeof(PortGroup.eIpAllocationMechanism), eArgumentDirection.kIn);
			call.AddArg(i_protocol, typeof(PortGroup.eProtocol), eArgumentDirection.kIn);
			call.AddInt32Arg(i_count, eArgumentDirection.kIn);
			call.AddArg(o_pairInfoList, typeof(PortGroup.IpPairInfoList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetIps(eIpAllocationMechanism i_allocationMechanism, eProtocol i_protocol, int i_count, ref IpPairInfoList o_pairInfoList)
		{
			GenericCallback sync = new GenericCallback();
			GetIps(i_allocationMechanism, i_protocol, i_count, o_pairInfoList, sync.Callback);
			sync.WaitOne();
			// Points the caller's variable at the list found at index 0, which need not be the
			// object that was passed in.
			o_pairInfoList = (PortGroup.IpPairInfoList)sync[0];
		}
		
		public void GetIps(out GenericCallback o_sync, eIpAllocationMechanism i_allocationMechanism, eProtocol i_protocol, int i_count, IpPairInfoList o_pairInfoList)
		{
			o_sync = new GenericCallback();
			GetIps(i_allocationMechanism, i_protocol, i_count, o_pairInfoList, o_sync.Callback);
		}
		
		public void GetIps(GenericCallback i_sync, ref IpPairInfoList o_pairInfoList)
		{
			i_sync.WaitOne();
			o_pairInfoList = (PortGroup.IpPairInfoList)i_sync[0];
		}
		
		/// <summary>
		/// Registers the bool as an output only and sends no inputs; the answer is read back from
		/// the callback.
		/// </summary>
		public void HasDynamicIps(bool o_hasDynamicIps, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("HasDynamicIps");
			call.AddBoolArg(o_hasDynamicIps, eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void HasDynamicIps( ref bool o_hasDynamicIps)
		{
			GenericCallback sync = new GenericCallback();
			HasDynamicIps(o_hasDynamicIps, sync.Callback);
			sync.WaitOne();
			// Unboxes the first returned argument as bool; a non-bool result makes the cast throw.
			o_hasDynamicIps = (bool)sync[0];
		}
		
		public void HasDynamicIps(out GenericCallback o_sync, bool o_hasDynamicIps)
		{
			o_sync = new GenericCallback();
			HasDynamicIps(o_hasDynamicIps, o_sync.Callback);
		}
		
		public void HasDynamicIps(GenericCallback i_sync, ref bool o_hasDynamicIps)
		{
			i_sync.WaitOne();
			o_hasDynamicIps = (bool)i_sync[0];
		}
		
		/// <summary>
		/// Unfiltered count: one int32 output and no inputs. It shares the remote name GetIpCount
		/// with the filtered form; their argument lists differ, matching the two Method2 entries.
		/// </summary>
		public void GetIpCount(int o_ipCount, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetIpCount");
			call.AddInt32Arg(o_ipCount, eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetIpCount( ref int o_ipCount)
		{
			GenericCallback sync = new GenericCallback();
			GetIpCount(o_ipCount, sync.Callback);
			sync.WaitOne();
			o_ipCount = (int)sync[0];
		}
		
		public void GetIpCount(out GenericCallback o_sync, int o_ipCount)
		{
			o_sync = new GenericCallback();
			GetIpCount(o_ipCount, o_sync.Callback);
		}
		
		/// <summary>
		/// Waits and unboxes index 0 as int. Because both GetIpCount variants return a single int,
		/// this also finishes a filtered call started with the four-argument begin overload.
		/// </summary>
		public void GetIpCount(GenericCallback i_sync, ref int o_ipCount)
		{
			i_sync.WaitOne();
			o_ipCount = (int)i_sync[0];
		}
		
		/// <summary>
		/// Filtered count: the allocation mechanism and protocol enums go first, then the int32
		/// output, as in the second GetIpCount Method2 entry. For example, kStatic and kIpv4 send
		/// the values 0 and 0.
		/// </summary>
		public void GetIpCount(eIpAllocationMechanism i_allocationMechanism, eProtocol i_protocol, int o_ipCount, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetIpCount");
			call.AddArg(i_allocationMechanism, typeof(PortGroup.eIpAllocationMechanism), eArgumentDirection.kIn);
			call.AddArg(i_protocol, typeof(PortGroup.eProtocol), eArgumentDirection.kIn);
			call.AddInt32Arg(o_ipCount, eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetIpCount(eIpAllocationMechanism i_allocationMechanism, eProtocol i_protocol, ref int o_ipCount)
		{
			GenericCallback sync = new GenericCallback();
			GetIpCount(i_allocationMechanism, i_protocol, o_ipCount, sync.Callback);
			sync.WaitOne();
			o_ipCount = (int)sync[0];
		}
		
		/// <summary>
		/// Begin form of the filtered count; finish it with GetIpCount(GenericCallback, ref int).
		/// </summary>
		public void GetIpCount(out GenericCallback o_sync, eIpAllocationMechanism i_allocationMechanism, eProtocol i_protocol, int o_ipCount)
		{
			o_sync = new GenericCallback();
			GetIpCount(i_allocationMechanism, i_protocol, o_ipCount, o_sync.Callback);
		}
		
		/// <summary>
		/// Asks for the range list. The output is declared as PortGroup.RangeInformationList, the
		/// same type the blocking and wait forms cast the result to.
		/// </summary>
		public void GetRangeInformationList(RangeInformationList o_rangeInformationList, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetRangeInformationList");
			call.AddArg(o_rangeInformationList, typeof(PortGroup.RangeInformationList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetRangeInformationList( ref RangeInformationList o_rangeInformationList)
		{
			GenericCallback sync = new GenericCallback();
			GetRangeInformationList(o_rangeInformationList, sync.Callback);
			sync.WaitOne();
			o_rangeInformationList = (PortGroup.RangeInformationList)sync[0];
		}
		
		public void GetRangeInformationList(out GenericCallback o_sync, RangeInformationList o_rangeInformationList)
		{
			o_sync = new GenericCallback();
			GetRangeInformationList(o_rangeInformationList, o_sync.Callback);
		}
		
		public void GetRangeInformationList(GenericCallback i_sync, ref RangeInformationList o_rangeInformationList)
		{
			i_sync.WaitOne();
			o_rangeInformationList = (PortGroup.RangeInformationList)i_sync[0];
		}
		
		/// <summary>
		/// Asks for every port in the group as a PortList output; the schema help says exceptions
		/// reach the caller.
		/// </summary>
		public void GetPorts(PortList o_portList, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetPorts");
			call.AddArg(o_portList, typeof(PortGroup.PortList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetPorts( ref PortList o_portList)
		{
			GenericCallback sync = new GenericCallback();
			GetPorts(o_portList, sync.Callback);
			sync.WaitOne();
			o_portList = (PortGroup.PortList)sync[0];
		}
		
		public void GetPorts(out GenericCallback o_sync, PortList o_portList)
		{
			o_sync = new GenericCallback();
			GetPorts(o_portList, o_sync.Callback);
		}
		
		public void GetPorts(GenericCallback i_sync, ref PortList o_portList)
		{
			i_sync.WaitOne();
			o_portList = (PortGroup.PortList)i_sync[0];
		}
		
		/// <summary>
		/// First of three GetTestIpAddresses builders that send the same remote name with different
		/// argument lists. This one sends a PortList input and expects a string IpAddressList. The
		/// C# compiler chooses among them by the output list type and by whether the enum filters
		/// are present.
		/// </summary>
		public void GetTestIpAddresses(PortList i_portList, IpAddressList o_ipAddressList, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetTestIpAddresses");
			call.AddArg(i_portList, typeof(PortGroup.PortList), eArgumentDirection.kIn);
			call.AddArg(o_ipAddressList, typeof(PortGroup.IpAddressList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetTestIpAddresses( PortList i_portList, ref IpAddressList o_ipAddressList)
		{
			GenericCallback sync = new GenericCallback();
			GetTestIpAddresses(i_portList, o_ipAddressList, sync.Callback);
			sync.WaitOne();
			o_ipAddressList = (PortGroup.IpAddressList)sync[0];
		}
		
		public void GetTestIpAddresses(out GenericCallback o_sync, PortList i_portList, IpAddressList o_ipAddressList)
		{
			o_sync = new GenericCallback();
			GetTestIpAddresses(i_portList, o_ipAddressList, o_sync.Callback);
		}
		
		public void GetTestIpAddresses(GenericCallback i_sync, ref IpAddressList o_ipAddressList)
		{
			i_sync.WaitOne();
			o_ipAddressList = (PortGroup.IpAddressList)i_sync[0];
		}
		
		/// <summary>
		/// Same input as the previous overload but with an InterfaceInfoList output. Each result
		/// carries prefix, MAC, connection state and VLAN tags as well as the IP.
		/// </summary>
		public void GetTestIpAddresses(PortList i_portList, InterfaceInfoList o_ipAddressList, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetTestIpAddresses");
			call.AddArg(i_portList, typeof(PortGroup.PortList), eArgumentDirection.kIn);
			call.AddArg(o_ipAddressList, typeof(PortGroup.InterfaceInfoList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetTestIpAddresses( PortList i_portList, ref InterfaceInfoList o_ipAddressList)
		{
			GenericCallback sync = new GenericCallback();
			GetTestIpAddresses(i_portList, o_ipAddressList, sync.Callback);
			sync.WaitOne();
			o_ipAddressList = (PortGroup.InterfaceInfoList)sync[0];
		}
		
		public void GetTestIpAddresses(out GenericCallback o_sync, PortList i_portList, InterfaceInfoList o_ipAddressList)
		{
			o_sync = new GenericCallback();
			GetTestIpAddresses(i_portList, o_ipAddressList, o_sync.Callback);
		}
		
		public void GetTestIpAddresses(GenericCallback i_sync, ref InterfaceInfoList o_ipAddressList)
		{
			i_sync.WaitOne();
			o_ipAddressList = (PortGroup.InterfaceInfoList)i_sync[0];
		}
		
		/// <summary>
		/// Filtered variant: the port list, then the allocation mechanism and protocol enums, then
		/// the output list, in the third Method2 entry's order.
		/// </summary>
		public void GetTestIpAddresses(PortList i_portList, eIpAllocationMechanism i_allocationMechanism, eProtocol i_protocol, IpAddressList o_ipAddressList, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetTestIpAddresses");
			call.AddArg(i_portList, typeof(PortGroup.PortList), eArgumentDirection.kIn);
			call.AddArg(i_allocationMechanism, typeof(PortGroup.eIpAllocationMechanism), eArgumentDirection.kIn);
			call.AddArg(i_protocol, typeof(PortGroup.eProtocol), eArgumentDirection.kIn);
			call.AddArg(o_ipAddressList, typeof(PortGroup.IpAddressList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetTestIpAddresses( PortList i_portList, eIpAllocationMechanism i_allocationMechanism, eProtocol i_protocol, ref IpAddressList o_ipAddressList)
		{
			GenericCallback sync = new GenericCallback();
			GetTestIpAddresses(i_portList, i_allocationMechanism, i_protocol, o_ipAddressList, sync.Callback);
			sync.WaitOne();
			o_ipAddressList = (PortGroup.IpAddressList)sync[0];
		}
		
		/// <summary>
		/// Begin form with filters; finish it with GetTestIpAddresses(GenericCallback, ref
		/// IpAddressList), which reads an IpAddressList at index 0.
		/// </summary>
		public void GetTestIpAddresses(out GenericCallback o_sync, PortList i_portList, eIpAllocationMechanism i_allocationMechanism, eProtocol i_protocol, IpAddressList o_ipAddressList)
		{
			o_sync = new GenericCallback();
			GetTestIpAddresses(i_portList, i_allocationMechanism, i_protocol, o_ipAddressList, o_sync.Callback);
		}
		
		/// <summary>
		/// Sends a list of addresses and receives their short forms in another IpAddressList. Both
		/// arguments use the same list type but opposite directions.
		/// </summary>
		public void GetShortForm(IpAddressList i_ipAddresses, IpAddressList o_shortIpAddresses, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetShortForm");
			call.AddArg(i_ipAddresses, typeof(PortGroup.IpAddressList), eArgumentDirection.kIn);
			call.AddArg(o_shortIpAddresses, typeof(PortGroup.IpAddressList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetShortForm( IpAddressList i_ipAddresses, ref IpAddressList o_shortIpAddresses)
		{
			GenericCallback sync = new GenericCallback();
			GetShortForm(i_ipAddresses, o_shortIpAddresses, sync.Callback);
			sync.WaitOne();
			o_shortIpAddresses = (PortGroup.IpAddressList)sync[0];
		}
		
		public void GetShortForm(out GenericCallback o_sync, IpAddressList i_ipAddresses, IpAddressList o_shortIpAddresses)
		{
			o_sync = new GenericCallback();
			GetShortForm(i_ipAddresses, o_shortIpAddresses, o_sync.Callback);
		}
		
		public void GetShortForm(GenericCallback i_sync, ref IpAddressList o_shortIpAddresses)
		{
			i_sync.WaitOne();
			o_shortIpAddresses = (PortGroup.IpAddressList)i_sync[0];
		}
		
		/// <summary>
		/// Takes no inputs; the whole address list comes back as the single output.
		/// </summary>
		public void GetAllIpAddresses(IpAddressList o_ipAddressList, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetAllIpAddresses");
			call.AddArg(o_ipAddressList, typeof(PortGroup.IpAddressList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetAllIpAddresses( ref IpAddressList o_ipAddressList)
		{
			GenericCallback sync = new GenericCallback();
			GetAllIpAddresses(o_ipAddressList, sync.Callback);
			sync.WaitOne();
			o_ipAddressList = (PortGroup.IpAddressList)sync[0];
		}
		
		public void GetAllIpAddresses(out GenericCallback o_sync, IpAddressList o_ipAddressList)
		{
			o_sync = new GenericCallback();
			GetAllIpAddresses(o_ipAddressList, o_sync.Callback);
		}
		
		public void GetAllIpAddresses(GenericCallback i_sync, ref IpAddressList o_ipAddressList)
		{
			i_sync.WaitOne();
			o_ipAddressList = (PortGroup.IpAddressList)i_sync[0];
		}
		
		/// <summary>
		/// Maps each address in the input to a Port. The schema help says an unknown address yields
		/// a Port whose strings are empty.
		/// </summary>
		public void GetIpAddressInfo(IpAddressList i_ipAddressList, PortList o_portList, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetIpAddressInfo");
			call.AddArg(i_ipAddressList, typeof(PortGroup.IpAddressList), eArgumentDirection.kIn);
			call.AddArg(o_portList, typeof(PortGroup.PortList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetIpAddressInfo( IpAddressList i_ipAddressList, ref PortList o_portList)
		{
			GenericCallback sync = new GenericCallback();
			GetIpAddressInfo(i_ipAddressList, o_portList, sync.Callback);
			sync.WaitOne();
			o_portList = (PortGroup.PortList)sync[0];
		}
		
		public void GetIpAddressInfo(out GenericCallback o_sync, IpAddressList i_ipAddressList, PortList o_portList)
		{
			o_sync = new GenericCallback();
			GetIpAddressInfo(i_ipAddressList, o_portList, o_sync.Callback);
		}
		
		public void GetIpAddressInfo(GenericCallback i_sync, ref PortList o_portList)
		{
			i_sync.WaitOne();
			o_portList = (PortGroup.PortList)i_sync[0];
		}
		
		/// <summary>
		/// Returns InterfaceInfo records for the given addresses, using the same IpAddressList
		/// input as GetIpAddressInfo.
		/// </summary>
		public void GetInterfaceInfoForIps(IpAddressList i_ipAddressList, InterfaceInfoList o_interfaceInfoList, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetInterfaceInfoForIps");
			call.AddArg(i_ipAddressList, typeof(PortGroup.IpAddressList), eArgumentDirection.kIn);
			call.AddArg(o_interfaceInfoList, typeof(PortGroup.InterfaceInfoList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetInterfaceInfoForIps( IpAddressList i_ipAddressList, ref InterfaceInfoList o_interfaceInfoList)
		{
			GenericCallback sync = new GenericCallback();
			GetInterfaceInfoForIps(i_ipAddressList, o_interfaceInfoList, sync.Callback);
			sync.WaitOne();
			o_interfaceInfoList = (PortGroup.InterfaceInfoList)sync[0];
		}
		
		public void GetInterfaceInfoForIps(out GenericCallback o_sync, IpAddressList i_ipAddressList, InterfaceInfoList o_interfaceInfoList)
		{
			o_sync = new GenericCallback();
			GetInterfaceInfoForIps(i_ipAddressList, o_interfaceInfoList, o_sync.Callback);
		}
		
		public void GetInterfaceInfoForIps(GenericCallback i_sync, ref InterfaceInfoList o_interfaceInfoList)
		{
			i_sync.WaitOne();
			o_interfaceInfoList = (PortGroup.InterfaceInfoList)i_sync[0];
		}
		
		/// <summary>
		/// The output type comes from the StackElementPlugin class rather than PortGroup, so the
		/// cast in the blocking form depends on that class's PluginInfoList.
		/// </summary>
		public void StackElementPluginInfo(StackElementPlugin.PluginInfoList o_retval, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("StackElementPluginInfo");
			call.AddArg(o_retval, typeof(StackElementPlugin.PluginInfoList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void StackElementPluginInfo( ref StackElementPlugin.PluginInfoList o_retval)
		{
			GenericCallback sync = new GenericCallback();
			StackElementPluginInfo(o_retval, sync.Callback);
			sync.WaitOne();
			o_retval = (StackElementPlugin.PluginInfoList)sync[0];
		}
		
		public void StackElementPluginInfo(out GenericCallback o_sync, StackElementPlugin.PluginInfoList o_retval)
		{
			o_sync = new GenericCallback();
			StackElementPluginInfo(o_retval, o_sync.Callback);
		}
		
		public void StackElementPluginInfo(GenericCallback i_sync, ref StackElementPlugin.PluginInfoList o_retval)
		{
			i_sync.WaitOne();
			o_retval = (StackElementPlugin.PluginInfoList)i_sync[0];
		}
		
		/// <summary>
		/// Sends the plugin type as a plain string and receives the candidates as a
		/// StackElementPluginList.
		/// </summary>
		public void CandidateStackPointRefs(string i_pluginType, StackElementPluginList o_candidateList, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("CandidateStackPointRefs");
			call.AddStringArg(i_pluginType, eArgumentDirection.kIn);
			call.AddArg(o_candidateList, typeof(PortGroup.StackElementPluginList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void CandidateStackPointRefs( string i_pluginType, ref StackElementPluginList o_candidateList)
		{
			GenericCallback sync = new GenericCallback();
			CandidateStackPointRefs(i_pluginType, o_candidateList, sync.Callback);
			sync.WaitOne();
			o_candidateList = (PortGroup.StackElementPluginList)sync[0];
		}
		
		public void CandidateStackPointRefs(out GenericCallback o_sync, string i_pluginType, StackElementPluginList o_candidateList)
		{
			o_sync = new GenericCallback();
			CandidateStackPointRefs(i_pluginType, o_candidateList, o_sync.Callback);
		}
		
		public void CandidateStackPointRefs(GenericCallback i_sync, ref StackElementPluginList o_candidateList)
		{
			i_sync.WaitOne();
			o_candidateList = (PortGroup.StackElementPluginList)i_sync[0];
		}
		
		/// <summary>
		/// Sends the package names as a StringVector input with no output, so the callback only
		/// signals completion.
		/// </summary>
		public void DodPackageToPortGroup(StringVector i_packageName, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("DodPackageToPortGroup");
			call.AddArg(i_packageName, typeof(PortGroup.StringVector), eArgumentDirection.kIn);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void DodPackageToPortGroup( StringVector i_packageName)
		{
			GenericCallback sync = new GenericCallback();
			DodPackageToPortGroup(i_packageName, sync.Callback);
			sync.WaitOne();
		}
		
		public void DodPackageToPortGroup(out GenericCallback o_sync, StringVector i_packageName)
		{
			o_sync = new GenericCallback();
			DodPackageToPortGroup(i_packageName, o_sync.Callback);
		}
		
		public void DodPackageToPortGroup(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}
		
		/// <summary>
		/// Sends an address and a bool flag, both as inputs; there is no result.
		/// </summary>
		public void SetArpForGateway(string i_ipAddress, bool i_val, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("SetArpForGateway");
			call.AddStringArg(i_ipAddress, eArgumentDirection.kIn);
			call.AddBoolArg(i_val, eArgumentDirection.kIn);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void SetArpForGateway( string i_ipAddress, bool i_val)
		{
			GenericCallback sync = new GenericCallback();
			SetArpForGateway(i_ipAddress, i_val, sync.Callback);
			sync.WaitOne();
		}
		
		public void SetArpForGateway(out GenericCallback o_sync, string i_ipAddress, bool i_val)
		{
			o_sync = new GenericCallback();
			SetArpForGateway(i_ipAddress, i_val, o_sync.Callback);
		}
		
		public void SetArpForGateway(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}
		
		/// <summary>
		/// The gateway MAC string is registered as an output. The blocking and wait forms replace
		/// the caller's string with index 0 of the callback.
		/// </summary>
		public void GetGatewayMacForIp(string i_ipAddress, string o_gatewayMac, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetGatewayMacForIp");
			call.AddStringArg(i_ipAddress, eArgumentDirection.kIn);
			call.AddStringArg(o_gatewayMac, eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetGatewayMacForIp( string i_ipAddress, ref string o_gatewayMac)
		{
			GenericCallback sync = new GenericCallback();
			GetGatewayMacForIp(i_ipAddress, o_gatewayMac, sync.Callback);
			sync.WaitOne();
			o_gatewayMac = (string)sync[0];
		}
		
		public void GetGatewayMacForIp(out GenericCallback o_sync, string i_ipAddress, string o_gatewayMac)
		{
			o_sync = new GenericCallback();
			GetGatewayMacForIp(i_ipAddress, o_gatewayMac, o_sync.Callback);
		}
		
		public void GetGatewayMacForIp(GenericCallback i_sync, ref string o_gatewayMac)
		{
			i_sync.WaitOne();
			o_gatewayMac = (string)i_sync[0];
		}
		
		/// <summary>
		/// The only request here with no arguments: it names the method and closes.
		/// </summary>
		public void ForceARPCacheRefresh(ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("ForceARPCacheRefresh");
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		/// <summary>
		/// Blocks until the refresh call completes.
		/// </summary>
		public void ForceARPCacheRefresh()
		{
			GenericCallback sync = new GenericCallback();
			ForceARPCacheRefresh(sync.Callback);
			sync.WaitOne();
		}
		
		public void ForceARPCacheRefresh(out GenericCallback o_sync)
		{
			o_sync = new GenericCallback();
			ForceARPCacheRefresh(o_sync.Callback);
		}
		
		public void ForceARPCacheRefresh(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}
		
		/// <summary>
		/// i_port uses the [chassis];[card];[port] text format from the schema help; for example,
		/// chassis "c1", card 2 and port 3 give "c1;2;3".
		/// </summary>
		public void GetIpV4V6RangeList(string i_port, IpV4V6RangeInfoList o_ipRangeList, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetIpV4V6RangeList");
			call.AddStringArg(i_port, eArgumentDirection.kIn);
			call.AddArg(o_ipRangeList, typeof(PortGroup.IpV4V6RangeInfoList), eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetIpV4V6RangeList( string i_port, ref IpV4V6RangeInfoList o_ipRangeList)
		{
			GenericCallback sync = new GenericCallback();
			GetIpV4V6RangeList(i_port, o_ipRangeList, sync.Callback);
			sync.WaitOne();
			o_ipRangeList = (PortGroup.IpV4V6RangeInfoList)sync[0];
		}
		
		public void GetIpV4V6RangeList(out GenericCallback o_sync, string i_port, IpV4V6RangeInfoList o_ipRangeList)
		{
			o_sync = new GenericCallback();
			GetIpV4V6RangeList(i_port, o_ipRangeList, o_sync.Callback);
		}
		
		public void GetIpV4V6RangeList(GenericCallback i_sync, ref IpV4V6RangeInfoList o_ipRangeList)
		{
			i_sync.WaitOne();
			o_ipRangeList = (PortGroup.IpV4V6RangeInfoList)i_sync[0];
		}
		
		/// <summary>
		/// Returns a count as a single int32 output; the schema help marks the method as internal.
		/// </summary>
		public void GetStackConfigurationsPerformed(int o_count, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("GetStackConfigurationsPerformed");
			call.AddInt32Arg(o_count, eArgumentDirection.kOut);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void GetStackConfigurationsPerformed( ref int o_count)
		{
			GenericCallback sync = new GenericCallback();
			GetStackConfigurationsPerformed(o_count, sync.Callback);
			sync.WaitOne();
			o_count = (int)sync[0];
		}
		
		public void GetStackConfigurationsPerformed(out GenericCallback o_sync, int o_count)
		{
			o_sync = new GenericCallback();
			GetStackConfigurationsPerformed(o_count, o_sync.Callback);
		}
		
		public void GetStackConfigurationsPerformed(GenericCallback i_sync, ref int o_count)
		{
			i_sync.WaitOne();
			o_count = (int)i_sync[0];
		}
		
		/// <summary>
		/// Sends the script through AddRemoteFileArg, matching the file-typed argument in the
		/// schema.
		/// </summary>
		public void RunScript(RemoteFile i_scriptFile, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("RunScript");
			call.AddRemoteFileArg(i_scriptFile, eArgumentDirection.kIn);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void RunScript( RemoteFile i_scriptFile)
		{
			GenericCallback sync = new GenericCallback();
			RunScript(i_scriptFile, sync.Callback);
			sync.WaitOne();
		}
		
		public void RunScript(out GenericCallback o_sync, RemoteFile i_scriptFile)
		{
			o_sync = new GenericCallback();
			RunScript(i_scriptFile, o_sync.Callback);
		}
		
		public void RunScript(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}
		
		/// <summary>
		/// Sends the port id first, then the script file, as in the RunScriptOnPort Method2 entry.
		/// </summary>
		public void RunScriptOnPort(string i_uniquePortId, RemoteFile i_scriptFile, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest call = _Context.CreateProtocolRequest(this);
			call.Callback = i_callBack;
			call.BeginRequest();
			call.AddMethod("RunScriptOnPort");
			call.AddStringArg(i_uniquePortId, eArgumentDirection.kIn);
			call.AddRemoteFileArg(i_scriptFile, eArgumentDirection.kIn);
			call.EndRequest();
			_Context.QueueRequest(call, (i_callBack != null), false);
		}
		
		public void RunScriptOnPort( string i_uniquePortId, RemoteFile i_scriptFile)
		{
			GenericCallback sync = new GenericCallback();
			RunScriptOnPort(i_uniquePortId, i_scriptFile, sync.Callback);
			sync.WaitOne();
		}
		
		public void RunScriptOnPort(out GenericCallback o_sync, string i_uniquePortId, RemoteFile i_scriptFile)
		{
			o_sync = new GenericCallback();
			RunScriptOnPort(i_uniquePortId, i_scriptFile, o_sync.Callback);
		}
		
		/// <summary>
		/// Waits on a begun RunScriptOnPort call; there is no result.
		/// </summary>
		public void RunScriptOnPort(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}
		#endregion public methods
		
		/// <summary>
		/// Returns the constant _Metaschema, the same string for every PortGroup instance.
		/// </summary>
		public override string _Schema
		{
			get
			{
				return _Metaschema;
			}
		}
		
	} // Class
} // end namespace
