/*
 * Defines the server side of the remotely callable PortGroup node. It holds an XML meta-schema
 * that describes the node's properties, structures, lists, enums and methods, together with typed
 * C# classes for those structures and lists and with property accessors that raise change events.
 * A static constructor copies the base class's method table and adds one entry per Method2. Each
 * entry is keyed by a fingerprint built from the method name and its argument directions and
 * types, and points at a static handler. A handler locks the target object, reads positional
 * arguments from the request context and releases them, then calls the matching abstract _impl
 * method that a subclass supplies and writes any out value into the reply. Property values live in
 * schema-bound property objects that the constructor builds from the parsed schema's property map
 * and that Dispose releases.
 */
using System;
using System.Xml;
using System.Collections;
using System.Xml.Serialization;
using valdelin.scs;
using valdelin.ct;



namespace valdelin.tscs
{
    /// <summary>
    /// PortGroup represents the concept of a stack of layers which are to be configured on a group of ports.
    /// </summary>
    public abstract class PortGroupSkeleton : XProtocolObject
    {
        /// <summary>
        /// Verbatim string in which each doubled quote stands for one quote character. It is the
        /// one description that the parsed schema, the constructor's property-map lookups and the
        /// method fingerprints all follow. Each name element of a Property entry must equal the key
        /// the constructor reads from the property map; SortedList returns null for a missing key.
        /// The in and out arguments of each Method2, in their order, must match the fingerprint
        /// registered in the static constructor and the GetArg indexes in its handler. GetIpCount
        /// and GetTestIpAddresses each appear more than once and are told apart only by their
        /// arguments.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""PortGroup"" baseType="""" serverInstantiate=""1""  version=""2"">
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
                    <default></default>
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
                
                <List name=""RangeInformationList"" type=""PortGroup.RangeInformation""/>
            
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
                        <Choice symbol=""kIpSec"" value=""0""/>
                        <Choice symbol=""kIp"" value=""1""/>
                        <Choice symbol=""kEmulatedRouter"" value=""1""/>
                        <Choice symbol=""kPpp"" value=""1""/>
                    </Choices>
                </Enum>
                
                <Enum name=""eIpAllocationMechanism"">
                    <help>List of ways to get an ip address</help>
                    <Choices>
                        <Choice symbol=""kStatic"" value=""0""/>
                        <Choice symbol=""kDynamic"" value=""1""/>
                        <Choice symbol=""kAll"" value=""2""/>
                    </Choices>
                </Enum>
                
                <Enum name=""eProtocol"">
                    <help>List of protocols</help>
                    <Choices>
                        <Choice symbol=""kIpv4"" value=""0""/>
                        <Choice symbol=""kIpv6"" value=""1""/>
                        <Choice symbol=""kAll"" value=""2""/>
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
                
                <List name=""IpPairInfoList"" type=""PortGroup.IpPairInfo""/>
                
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
                    <Argument name=""packageName"" type=""PortGroup.StringVector"" direction=""in"" >
                        <help>Name of the package</help>
                     </Argument>
                    <help>Downloads the specified package to the ports in the port group</help>
                </Method2>
                
                <Method2 name=""SetArpForGateway"">
                    <help>Sets arp for gateway</help>
            		<Argument name=""ipAddress"" direction=""in"" type=""string"">
                        <help>IP address</help>
                     </Argument>
                    <Argument name=""val""   direction=""in"" type=""bool"">
                        <help>If true arp is set</help>
                     </Argument>
                </Method2>
            
                <Method2 name=""GetGatewayMacForIp"">
                     <help>Retrieves the gateway's MAC address for a given IP address</help>
                     <Argument name=""ipAddress""   direction=""in"" type=""string"">
                        <help>IP address</help>
                     </Argument>
                     <Argument name=""gatewayMac""  direction=""out"" type=""string"">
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
                     <Argument name=""port""   direction=""in"" type=""string"">
            			<help>Port descriptor in [chassis];[card];[port] format</help>
                     </Argument>
                     <Argument name=""ipRangeList""  direction=""out"" type=""PortGroup.IpV4V6RangeInfoList"">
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

        /// <summary>
        /// Parsed once, when the type is initialized, and handed the base skeleton's schema as its
        /// second argument. Static field initializers run before the static constructor body, so
        /// this value is ready before ms_Methods is built and before any instance constructor calls
        /// GetPropertyMap on it.
        /// </summary>
        public static readonly SchemaNode  ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);


        /// <summary>
        /// Dispatch table from fingerprint string to XRemoteMethod, shared by every instance. The
        /// null initializer is replaced in the static constructor, which is the one place a static
        /// readonly field may still be assigned. After type initialization the table is only read,
        /// by GetRemoteMethodStatic and GetRemoteMethod.
        /// </summary>
        protected static readonly Hashtable  ms_Methods = null;
        /// <summary>
        /// Backing list for the globalPluginList property. The constructor creates it and the
        /// property exposes it through a getter only, so callers change its contents and never
        /// replace the list itself.
        /// </summary>
        protected PortGroupSkeleton.MAIStackElementPluginList  m_globalPluginList = null;
        /// <summary>
        /// Backing list for branchToNicMap. Like the global plugin list, it is created once per
        /// instance and exposed only through a getter.
        /// </summary>
        protected PortGroupSkeleton.MAIBranchToNicList  m_branchToNicMap = null;

        /// <summary>
        /// Runs once, before the first use of the type. It clones the base table so that entries
        /// added here leave XProtocolObjectSkeleton.ms_Methods unchanged, while inherited
        /// fingerprints still resolve through this table. Hashtable.Add throws ArgumentException
        /// for a key that is already present. Every fingerprint added here must therefore differ
        /// from the others and from each inherited one, or type initialization fails.
        /// </summary>
        static PortGroupSkeleton()
        {
            // Hashtable.Clone is shallow: the copy refers to the same XRemoteMethod objects as the
            // base table, but keys added to the copy do not appear in the base table. The cast is
            // needed because Clone returns object.
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();


            // A fingerprint is the method name followed by one slash-separated segment per
            // argument: the direction prefix in_ or out_ joined to the schema type.
            // DodBeginDownLoad takes name (string) and timeOut (int32) in and gives sessionId
            // (int32) out, which yields DodBeginDownLoad/in_string/in_int32/out_int32. The schema
            // gives name and timeOut no direction attribute, and they appear here as in_. The same
            // string is passed to the XRemoteMethod as its name.
            ms_Methods.Add("DodBeginDownLoad/in_string/in_int32/out_int32",
                new XRemoteMethod("DodBeginDownLoad/in_string/in_int32/out_int32",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_DodBeginDownLoad_1)));
            
            // The schema type octets appears here as in_octets, and the handler reads that
            // argument as byte[]. The method has no out argument, so its reply carries no return
            // value.
            ms_Methods.Add("DodUpLoadFileSegment/in_int32/in_octets",
                new XRemoteMethod("DodUpLoadFileSegment/in_int32/in_octets",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_DodUpLoadFileSegment_2)));
            
            // Single in argument, the session id. It has the same int32 type as the id that
            // DodBeginDownLoad returns, and the handlers only pass it through to the subclass.
            ms_Methods.Add("DodEndDownLoad/in_int32",
                new XRemoteMethod("DodEndDownLoad/in_int32",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_DodEndDownLoad_3)));
            
            // Enum and list types keep their PortGroup. prefix, as written in the schema. The
            // fingerprint therefore has four segments after the name: the allocation mechanism,
            // the protocol, the int32 count and the out IpPairInfoList.
            ms_Methods.Add("GetIps/in_PortGroup.eIpAllocationMechanism/in_PortGroup.eProtocol/in_int32/out_PortGroup.IpPairInfoList",
                new XRemoteMethod("GetIps/in_PortGroup.eIpAllocationMechanism/in_PortGroup.eProtocol/in_int32/out_PortGroup.IpPairInfoList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetIps_4)));
            
            // No in arguments, so the out bool is the only segment.
            ms_Methods.Add("HasDynamicIps/out_bool",
                new XRemoteMethod("HasDynamicIps/out_bool",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_HasDynamicIps_5)));
            
            // First of two GetIpCount entries. Its key GetIpCount/out_int32 differs from the
            // filtered overload's key, so both fit in the table under the same method name.
            ms_Methods.Add("GetIpCount/out_int32",
                new XRemoteMethod("GetIpCount/out_int32",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetIpCount_6)));
            
            // Filtered GetIpCount overload. Its two in enum segments distinguish it from the plain
            // entry above, and it maps to Xml_GetIpCount_7, which calls the three-parameter
            // GetIpCount_impl.
            ms_Methods.Add("GetIpCount/in_PortGroup.eIpAllocationMechanism/in_PortGroup.eProtocol/out_int32",
                new XRemoteMethod("GetIpCount/in_PortGroup.eIpAllocationMechanism/in_PortGroup.eProtocol/out_int32",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetIpCount_7)));
            
            // Out-only entry that returns the list of RangeInformation structures.
            ms_Methods.Add("GetRangeInformationList/out_PortGroup.RangeInformationList",
                new XRemoteMethod("GetRangeInformationList/out_PortGroup.RangeInformationList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetRangeInformationList_8)));
            
            // Out-only entry. The schema declares its out argument as PortGroup.PortList, a list
            // of Port structures, and that is the type in the key.
            ms_Methods.Add("GetPorts/out_PortGroup.PortList",
                new XRemoteMethod("GetPorts/out_PortGroup.PortList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetPorts_9)));
            
            // First of three GetTestIpAddresses entries. It and the next entry have the same in
            // argument and differ only in the out segment, IpAddressList against
            // InterfaceInfoList, so the out type alone selects the handler.
            ms_Methods.Add("GetTestIpAddresses/in_PortGroup.PortList/out_PortGroup.IpAddressList",
                new XRemoteMethod("GetTestIpAddresses/in_PortGroup.PortList/out_PortGroup.IpAddressList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetTestIpAddresses_10)));
            
            // Same name and in argument as the entry above. The out_PortGroup.InterfaceInfoList
            // segment routes to Xml_GetTestIpAddresses_11 and from there to the overload whose out
            // parameter is an InterfaceInfoList.
            ms_Methods.Add("GetTestIpAddresses/in_PortGroup.PortList/out_PortGroup.InterfaceInfoList",
                new XRemoteMethod("GetTestIpAddresses/in_PortGroup.PortList/out_PortGroup.InterfaceInfoList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetTestIpAddresses_11)));
            
            // Third GetTestIpAddresses entry. The allocation-mechanism and protocol segments
            // between the port list and the out list make its key unique.
            ms_Methods.Add("GetTestIpAddresses/in_PortGroup.PortList/in_PortGroup.eIpAllocationMechanism/in_PortGroup.eProtocol/out_PortGroup.IpAddressList",
                new XRemoteMethod("GetTestIpAddresses/in_PortGroup.PortList/in_PortGroup.eIpAllocationMechanism/in_PortGroup.eProtocol/out_PortGroup.IpAddressList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetTestIpAddresses_12)));
            
            // In and out arguments share the type IpAddressList; both appear in the key, in the
            // schema's order.
            ms_Methods.Add("GetShortForm/in_PortGroup.IpAddressList/out_PortGroup.IpAddressList",
                new XRemoteMethod("GetShortForm/in_PortGroup.IpAddressList/out_PortGroup.IpAddressList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetShortForm_13)));
            
            // Out-only entry that returns a list of address strings.
            ms_Methods.Add("GetAllIpAddresses/out_PortGroup.IpAddressList",
                new XRemoteMethod("GetAllIpAddresses/out_PortGroup.IpAddressList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetAllIpAddresses_14)));
            
            // Takes an address list and returns a PortList. By the schema text, an address that is
            // not found yields a port entry with empty strings.
            ms_Methods.Add("GetIpAddressInfo/in_PortGroup.IpAddressList/out_PortGroup.PortList",
                new XRemoteMethod("GetIpAddressInfo/in_PortGroup.IpAddressList/out_PortGroup.PortList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetIpAddressInfo_15)));
            
            // Takes an address list and returns InterfaceInfoList structures for the given
            // addresses.
            ms_Methods.Add("GetInterfaceInfoForIps/in_PortGroup.IpAddressList/out_PortGroup.InterfaceInfoList",
                new XRemoteMethod("GetInterfaceInfoForIps/in_PortGroup.IpAddressList/out_PortGroup.InterfaceInfoList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetInterfaceInfoForIps_16)));
            
            // The out type belongs to StackElementPlugin rather than PortGroup, so the segment
            // reads out_StackElementPlugin.PluginInfoList. The handler declares that value as
            // StackElementPluginSkeleton.PluginInfoList.
            ms_Methods.Add("StackElementPluginInfo/out_StackElementPlugin.PluginInfoList",
                new XRemoteMethod("StackElementPluginInfo/out_StackElementPlugin.PluginInfoList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_StackElementPluginInfo_17)));
            
            // One string in (the plugin type) and one list of StackElementPlugin objects out,
            // using the list type declared under PortGroup.
            ms_Methods.Add("CandidateStackPointRefs/in_string/out_PortGroup.StackElementPluginList",
                new XRemoteMethod("CandidateStackPointRefs/in_string/out_PortGroup.StackElementPluginList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_CandidateStackPointRefs_18)));
            
            // The in argument is the StringVector list from the schema, a list of strings, not a
            // single string.
            ms_Methods.Add("DodPackageToPortGroup/in_PortGroup.StringVector",
                new XRemoteMethod("DodPackageToPortGroup/in_PortGroup.StringVector",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_DodPackageToPortGroup_19)));
            
            // Two in arguments, a string and then a bool, read by the handler at indexes 0 and 1.
            ms_Methods.Add("SetArpForGateway/in_string/in_bool",
                new XRemoteMethod("SetArpForGateway/in_string/in_bool",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_SetArpForGateway_20)));
            
            // String in, string out. The out string is added to the reply as its return value.
            ms_Methods.Add("GetGatewayMacForIp/in_string/out_string",
                new XRemoteMethod("GetGatewayMacForIp/in_string/out_string",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetGatewayMacForIp_21)));
            
            // A method with no arguments has the bare method name as its key, with no slash after
            // it.
            ms_Methods.Add("ForceARPCacheRefresh",
                new XRemoteMethod("ForceARPCacheRefresh",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_ForceARPCacheRefresh_22)));
            
            // The in string is a port descriptor that the schema text gives as
            // [chassis];[card];[port]; the handler passes it through unparsed.
            ms_Methods.Add("GetIpV4V6RangeList/in_string/out_PortGroup.IpV4V6RangeInfoList",
                new XRemoteMethod("GetIpV4V6RangeList/in_string/out_PortGroup.IpV4V6RangeInfoList",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetIpV4V6RangeList_23)));
            
            // Out-only int32. The schema marks the method as internal, but it is registered and
            // dispatched like every other entry.
            ms_Methods.Add("GetStackConfigurationsPerformed/out_int32",
                new XRemoteMethod("GetStackConfigurationsPerformed/out_int32",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_GetStackConfigurationsPerformed_24)));
            
            // The schema type file appears as in_file, and the handler reads that argument as a
            // FileTransferContext.
            ms_Methods.Add("RunScript/in_file",
                new XRemoteMethod("RunScript/in_file",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_RunScript_25)));
            
            // String port id first, then the file. The handler reads them at indexes 0 and 1 in
            // that order.
            ms_Methods.Add("RunScriptOnPort/in_string/in_file",
                new XRemoteMethod("RunScriptOnPort/in_string/in_file",
                XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(
                Xml_RunScriptOnPort_26)));
        }


        /// <summary>
        /// Delegate field behind EventNameChanging. It is null while nobody is subscribed, and the
        /// name setter tests that before it invokes the field.
        /// </summary>
        private ValueChangeHandler  EventNameChangingHandler = null;

        /// <summary>
        /// Custom add and remove accessors keep the delegate in a private field. This lets the
        /// setter test it for null and invoke it directly.
        /// </summary>
        public event ValueChangeHandler  EventNameChanging
        {
            // MethodImplOptions.Synchronized on an instance accessor locks the object itself for
            // the call. Two threads subscribing to the same instance therefore cannot lose each
            // other's combined delegate.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventNameChangingHandler += value; }
            // Removal uses the same per-instance lock as the add accessor above, so adds and
            // removes on one object run one at a time.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventNameChangingHandler -= value; }
        }

        /// <summary>
        /// Delegate field behind EventNameChanged. The setter hands it to the execution context
        /// after the new name has been stored.
        /// </summary>
        private ValueChangeHandler  EventNameChangedHandler = null;

        /// <summary>
        /// Public face of the post-change notification for name. Subscribers receive the old and
        /// new values in a ValueChangeEvent.
        /// </summary>
        public event ValueChangeHandler  EventNameChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventNameChangedHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventNameChangedHandler -= value; }
        }

        /// <summary>
        /// Delegate field for the pre-change category notification. It is invoked synchronously
        /// unless events are disabled in the current context.
        /// </summary>
        private ValueChangeHandler  EventCategoryChangingHandler = null;

        /// <summary>
        /// Accessors for the pre-change category event, serialized per instance like the name
        /// events.
        /// </summary>
        public event ValueChangeHandler  EventCategoryChanging
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventCategoryChangingHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventCategoryChangingHandler -= value; }
        }

        /// <summary>
        /// Delegate field for the post-change category notification. It is dispatched through
        /// ExecContext rather than called directly.
        /// </summary>
        private ValueChangeHandler  EventCategoryChangedHandler = null;

        /// <summary>
        /// Accessors for the post-change category event.
        /// </summary>
        public event ValueChangeHandler  EventCategoryChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventCategoryChangedHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventCategoryChangedHandler -= value; }
        }

        /// <summary>
        /// Delegate field for the pre-change stack notification. The stack setter invokes it
        /// whenever it is non-null and does not consult DisableEvents.
        /// </summary>
        private ValueChangeHandler  EventStackChangingHandler = null;

        /// <summary>
        /// Accessors for the pre-change stack event.
        /// </summary>
        public event ValueChangeHandler  EventStackChanging
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventStackChangingHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventStackChangingHandler -= value; }
        }

        /// <summary>
        /// Delegate field for the post-change stack notification.
        /// </summary>
        private ValueChangeHandler  EventStackChangedHandler = null;

        /// <summary>
        /// Accessors for the post-change stack event.
        /// </summary>
        public event ValueChangeHandler  EventStackChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventStackChangedHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventStackChangedHandler -= value; }
        }

        /// <summary>
        /// Delegate field for the pre-change portController notification. Like the stack setter,
        /// the portController setter calls it without testing DisableEvents.
        /// </summary>
        private ValueChangeHandler  EventPortControllerChangingHandler = null;

        /// <summary>
        /// Accessors for the pre-change portController event.
        /// </summary>
        public event ValueChangeHandler  EventPortControllerChanging
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventPortControllerChangingHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventPortControllerChangingHandler -= value; }
        }

        /// <summary>
        /// Delegate field for the post-change portController notification.
        /// </summary>
        private ValueChangeHandler  EventPortControllerChangedHandler = null;

        /// <summary>
        /// Accessors for the post-change portController event.
        /// </summary>
        public event ValueChangeHandler  EventPortControllerChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventPortControllerChangedHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventPortControllerChangedHandler -= value; }
        }

        /// <summary>
        /// Delegate field for the pre-change IPv4 flag notification. It is skipped while
        /// DisableEvents is set in the current context.
        /// </summary>
        private ValueChangeHandler  EventDoAutoGratArpForIPv4ChangingHandler = null;

        /// <summary>
        /// Accessors for the pre-change IPv4 flag event.
        /// </summary>
        public event ValueChangeHandler  EventDoAutoGratArpForIPv4Changing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventDoAutoGratArpForIPv4ChangingHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventDoAutoGratArpForIPv4ChangingHandler -= value; }
        }

        /// <summary>
        /// Delegate field for the post-change IPv4 flag notification.
        /// </summary>
        private ValueChangeHandler  EventDoAutoGratArpForIPv4ChangedHandler = null;

        /// <summary>
        /// Accessors for the post-change IPv4 flag event.
        /// </summary>
        public event ValueChangeHandler  EventDoAutoGratArpForIPv4Changed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventDoAutoGratArpForIPv4ChangedHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventDoAutoGratArpForIPv4ChangedHandler -= value; }
        }

        /// <summary>
        /// Delegate field for the pre-change IPv6 flag notification. It is skipped while
        /// DisableEvents is set in the current context.
        /// </summary>
        private ValueChangeHandler  EventDoAutoGratArpForIPv6ChangingHandler = null;

        /// <summary>
        /// Accessors for the pre-change IPv6 flag event.
        /// </summary>
        public event ValueChangeHandler  EventDoAutoGratArpForIPv6Changing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventDoAutoGratArpForIPv6ChangingHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventDoAutoGratArpForIPv6ChangingHandler -= value; }
        }

        /// <summary>
        /// Delegate field for the post-change IPv6 flag notification.
        /// </summary>
        private ValueChangeHandler  EventDoAutoGratArpForIPv6ChangedHandler = null;

        /// <summary>
        /// Accessors for the post-change IPv6 flag event.
        /// </summary>
        public event ValueChangeHandler  EventDoAutoGratArpForIPv6Changed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventDoAutoGratArpForIPv6ChangedHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventDoAutoGratArpForIPv6ChangedHandler -= value; }
        }

        /// <summary>
        /// Schema-bound holder for name. Its v field carries the value, and its Name is used as the
        /// property name in change events.
        /// </summary>
        protected PropertyString  m_name = null;
        /// <summary>
        /// Holder for category, created with an empty string that matches the empty default in the
        /// schema.
        /// </summary>
        protected PropertyString  m_category = null;
        /// <summary>
        /// Holds a reference to a StackElementPlugin through Value. The constructor gives it no
        /// initial object, only the element type.
        /// </summary>
        protected PropertyObject  m_stack = null;
        /// <summary>
        /// String list of port ids, exposed directly by the portList getter.
        /// </summary>
        protected PropertyStringList  m_portList = null;
        /// <summary>
        /// Holds the PortController reference. Unlike m_stack, the constructor starts it with a new
        /// PortController instance.
        /// </summary>
        protected PropertyObject  m_portController = null;
        /// <summary>
        /// IPv4 flag holder. The constructor starts it at true, which matches the schema default.
        /// </summary>
        protected PropertyBool  m_doAutoGratArpForIPv4 = null;
        /// <summary>
        /// IPv6 flag holder, also started at true to match the schema default.
        /// </summary>
        protected PropertyBool  m_doAutoGratArpForIPv6 = null;
        /// <summary>
        /// String list of IPv6 targets, exposed directly by its getter.
        /// </summary>
        protected PropertyStringList  m_neighborTargetList = null;

        /// <summary>
        /// Typed view over PropertyObjectList for StackElementPlugin elements. Each member casts or
        /// forwards to the base list, so callers get StackElementPlugin without casting.
        /// </summary>
        public class MAIStackElementPluginList : PropertyObjectList
        {
            /// <summary>
            /// Passes typeof(StackElementPlugin) and true to the base list; the schema marks
            /// globalPluginList as polymorphic="1".
            /// </summary>
            public MAIStackElementPluginList(Schema i_schema, ServerObjectBase i_parent) : base(i_schema, typeof(StackElementPlugin), true, i_parent) {}

            /// <summary>
            /// The new indexer hides the base indexer and casts on read. An element of another
            /// type, stored through a base reference, would make the getter throw
            /// InvalidCastException.
            /// </summary>
            new public StackElementPlugin    this[int i_index]  { get  { return (StackElementPlugin) base[i_index];}  set  { base[i_index] = value; } }

            /// <summary>
            /// Typed overloads that forward to the base list. They narrow the accepted argument to
            /// StackElementPlugin at compile time.
            /// </summary>
            public void    Insert(int i_index, StackElementPlugin i_value) { base.Insert(i_index, i_value); }
            /// <summary>
            /// Returns whatever the base Add returns.
            /// </summary>
            public int    Add(StackElementPlugin i_value) { return base.Add(i_value); }
            /// <summary>
            /// Membership test delegated to the base list.
            /// </summary>
            public bool    Contains(StackElementPlugin i_value) { return base.Contains(i_value); }
            /// <summary>
            /// Declared new because it has the same name as a base IndexOf; it forwards with the
            /// typed argument.
            /// </summary>
            new public int    IndexOf(StackElementPlugin i_value) { return base.IndexOf(i_value); }
            /// <summary>
            /// Removal delegated to the base list.
            /// </summary>
            public void    Remove(StackElementPlugin i_value) { base.Remove(i_value); }
        } // MAIStackElementPluginList

        /// <summary>
        /// Typed view over PropertyObjectList for BranchToNic elements, built the same way as the
        /// plugin list above.
        /// </summary>
        public class MAIBranchToNicList : PropertyObjectList
        {
            /// <summary>
            /// Passes typeof(BranchToNic) and false as the third argument to the base list.
            /// </summary>
            public MAIBranchToNicList(Schema i_schema, ServerObjectBase i_parent) : base(i_schema, typeof(BranchToNic), false, i_parent) {}

            /// <summary>
            /// Casting indexer; a non-BranchToNic element makes the getter throw
            /// InvalidCastException.
            /// </summary>
            new public BranchToNic    this[int i_index]  { get  { return (BranchToNic) base[i_index];}  set  { base[i_index] = value; } }

            /// <summary>
            /// Forwarding members that accept only BranchToNic values.
            /// </summary>
            public void    Insert(int i_index, BranchToNic i_value) { base.Insert(i_index, i_value); }
            /// <summary>
            /// Returns whatever the base Add returns.
            /// </summary>
            public int    Add(BranchToNic i_value) { return base.Add(i_value); }
            /// <summary>
            /// Membership test delegated to the base list.
            /// </summary>
            public bool    Contains(BranchToNic i_value) { return base.Contains(i_value); }
            /// <summary>
            /// Hides the base IndexOf and forwards the typed argument.
            /// </summary>
            new public int    IndexOf(BranchToNic i_value) { return base.IndexOf(i_value); }
            /// <summary>
            /// Removal delegated to the base list.
            /// </summary>
            public void    Remove(BranchToNic i_value) { base.Remove(i_value); }
        } // MAIBranchToNicList

        /// <summary>
        /// Builds every property holder from the parsed schema and passes this as owner to each.
        /// The keys read from the property map must equal the name elements in kMetaSchema, which
        /// is why the schema and this constructor change together.
        /// </summary>
        public PortGroupSkeleton() : base()
        {
            // The property map comes from the static schema, which is parsed once; every instance
            // reads the same map.
            SortedList    _propertyMap = ms_metaSchema.GetPropertyMap();

            // Starts name at the empty string. The schema declares no default for name.
            m_name = new PropertyString("", (Schema) _propertyMap["name"], this);
            // Starts category at the empty string, the schema default.
            m_category = new PropertyString("", (Schema) _propertyMap["category"], this);
            // stack is created with its element type only, so stack returns null until something
            // is assigned.
            m_stack = new PropertyObject((Schema) _propertyMap["stack"], typeof(StackElementPlugin), this);
            // Global plugin list, looked up under the schema key globalPluginList.
            m_globalPluginList = new PortGroupSkeleton.MAIStackElementPluginList((Schema) _propertyMap["globalPluginList"], this);
            // Port id list, empty at creation.
            m_portList = new PropertyStringList((Schema) _propertyMap["portList"], this);
            // portController is the one object property that starts with an instance, so the
            // portController getter returns a PortController without any assignment.
            m_portController = new PropertyObject((Schema) _propertyMap["portController"], new PortController(), this);
            // IPv4 auto-advertising flag, started at true, the schema default.
            m_doAutoGratArpForIPv4 = new PropertyBool(true, (Schema) _propertyMap["doAutoGratArpForIPv4"], this);
            // IPv6 auto-advertising flag, started at true, the schema default.
            m_doAutoGratArpForIPv6 = new PropertyBool(true, (Schema) _propertyMap["doAutoGratArpForIPv6"], this);
            // IPv6 target list, empty at creation.
            m_neighborTargetList = new PropertyStringList((Schema) _propertyMap["neighborTargetList"], this);
            // Branch-to-NIC list, looked up under the schema key branchToNicMap.
            m_branchToNicMap = new PortGroupSkeleton.MAIBranchToNicList((Schema) _propertyMap["branchToNicMap"], this);
        } // PortGroupSkeleton

        /// <summary>
        /// Releases the base object first and then each property holder that the constructor
        /// created.
        /// </summary>
        public override void Dispose()
        {
            // The m_disposed guard means the holders are disposed only while that flag is false.
            if (!m_disposed)
            {
                // Base disposal runs before the members are released. Reordering this changes what
                // the base sees during its own Dispose.
                base.Dispose();

                // Each holder created in the constructor is disposed here. A property added to the
                // constructor needs a matching line in this list.
                m_name.Dispose();
                // Category holder.
                m_category.Dispose();
                // Stack reference holder.
                m_stack.Dispose();
                // Global plugin list.
                m_globalPluginList.Dispose();
                // Port id list.
                m_portList.Dispose();
                // portController holder; it also holds the instance that the constructor created.
                m_portController.Dispose();
                // IPv4 flag holder.
                m_doAutoGratArpForIPv4.Dispose();
                // IPv6 flag holder.
                m_doAutoGratArpForIPv6.Dispose();
                // Neighbor target list.
                m_neighborTargetList.Dispose();
                // Branch-to-NIC list.
                m_branchToNicMap.Dispose();
            } // if
        } // Dispose

        /// <summary>
        /// Every instance reports the one static schema parsed from kMetaSchema.
        /// </summary>
        public override SchemaNode schema { get { return ms_metaSchema; } }

        /// <summary>
        /// Getter returns the holder's value. The setter does nothing when the value is unchanged;
        /// otherwise it raises the changing event, stores the value, then raises the changed event.
        /// </summary>
        [SerializableProperty]
        public string  name
        {
            // Reads straight from the holder, with no event.
            get { return m_name.v; }
            // For example, going from "a" to "b" fires Changing with old "a" and new "b", stores
            // "b", then queues Changed. Setting "a" again while it is "a" returns at once with no
            // event.
            set 
            {
                // The old value is captured before any handler runs, so both events report the
                // same old value.
                string _oldValue = m_name.v;
                // Static object.Equals is true when both values are null or equal. Going from ""
                // to null is a change, so the events fire and null is stored.
                if (object.Equals(_oldValue, value)) return;

                // Skipped with no subscriber, or while the current context has DisableEvents set.
                if ((EventNameChangingHandler != null) && (!ExecContext.CurrentContext.DisableEvents))
                {
                    // Called synchronously, before the store, so handlers still see the old value
                    // in m_name. An exception from a handler leaves the value unchanged.
                    EventNameChangingHandler(this, new ValueChangeEvent(m_name.Name, _oldValue, value));
                }

                // Stored only after the changing handler has returned.
                m_name.v = value;

                // Only tests for a subscriber; DisableEvents is not checked on this path.
                if (EventNameChangedHandler != null)
                {
                    // Handed to ExecContext.CurrentContext.ProcessEvent rather than invoked
                    // directly, with the same old and new values as the changing event.
                    ExecContext.CurrentContext.ProcessEvent(EventNameChangedHandler, this, new ValueChangeEvent(m_name.Name, _oldValue, value));
                }
            }
        }

        /// <summary>
        /// Same pattern as name: early return when unchanged, changing event, store, changed event
        /// through the execution context.
        /// </summary>
        [SerializableProperty]
        public string  category
        {
            // Reads straight from the holder.
            get { return m_category.v; }
            // An equal value returns before any event; a new value gives the Changing, store,
            // Changed sequence.
            set 
            {
                // Old value captured for both events.
                string _oldValue = m_category.v;
                // Static object.Equals covers null on either side without throwing.
                if (object.Equals(_oldValue, value)) return;

                // Suppressed while DisableEvents is set or no one is subscribed.
                if ((EventCategoryChangingHandler != null) && (!ExecContext.CurrentContext.DisableEvents))
                {
                    // Synchronous, before the new value is stored.
                    EventCategoryChangingHandler(this, new ValueChangeEvent(m_category.Name, _oldValue, value));
                }

                // The new category is stored only after pre-change handlers return normally.
                m_category.v = value;

                // Post-change dispatch needs only a subscriber.
                if (EventCategoryChangedHandler != null)
                {
                    // Routed through the execution context, using the holder's Name as the
                    // property name.
                    ExecContext.CurrentContext.ProcessEvent(EventCategoryChangedHandler, this, new ValueChangeEvent(m_category.Name, _oldValue, value));
                }
            }
        }

        /// <summary>
        /// Object-valued property: it casts on read and compares the references on write.
        /// </summary>
        [SerializableProperty]
        public StackElementPlugin  stack
        {
            // A stored object that is not a StackElementPlugin makes this cast throw
            // InvalidCastException; null stays null.
            get { return (StackElementPlugin) m_stack.Value; }
            // Raises the changing event, stores the new value, then raises the changed event, as
            // the string setters do.
            set 
            {
                // Kept as ServerObjectBase because that is what Value returns; no cast is needed
                // to compare or report it.
                ServerObjectBase _oldValue = m_stack.Value;
                // Static object.Equals returns true when both are null or when
                // _oldValue.Equals(value) holds, so assigning the same object raises no event.
                if (object.Equals(_oldValue, value)) return;

                // Only a null test here: the handler runs even while DisableEvents is set, unlike
                // in the name and category setters.
                if (EventStackChangingHandler != null)
                {
                    // The event names the property by the literal "stack"; the changed event below
                    // uses the holder's Name.
                    EventStackChangingHandler(this, new ValueChangeEvent("stack", _oldValue, value));
                }

                // Stored after the pre-change handler returns.
                m_stack.Value = value;

                // Post-change dispatch, gated only on a subscriber.
                if (EventStackChangedHandler != null)
                {
                    // Sent through the execution context with the old and new references.
                    ExecContext.CurrentContext.ProcessEvent(EventStackChangedHandler, this, new ValueChangeEvent(m_stack.Name, _oldValue, value));
                }
            }
        }

        /// <summary>
        /// Getter only: the list is created once in the constructor, and callers change its
        /// contents.
        /// </summary>
        [SerializableProperty]
        public PortGroupSkeleton.MAIStackElementPluginList    globalPluginList { get { return m_globalPluginList; } }

        /// <summary>
        /// Getter only, exposing the holder itself rather than a copy of the strings.
        /// </summary>
        [SerializableProperty]
        public PropertyStringList    portList { get { return m_portList; } }

        /// <summary>
        /// Same write pattern as stack, typed to PortController.
        /// </summary>
        [SerializableProperty]
        public PortController    portController
        {
            // Starts non-null because the constructor stores a new PortController. A
            // non-PortController value makes this cast throw InvalidCastException.
            get { return (PortController) m_portController.Value; }
            // Compares, raises the changing event, stores, then raises the changed event.
            set 
            {
                // Old reference kept for both events.
                ServerObjectBase _oldValue = m_portController.Value;
                // No events and no store when the same object, or null over null, is assigned.
                if (object.Equals(_oldValue, value)) return;

                // As with stack, DisableEvents is not consulted before this handler runs.
                if (EventPortControllerChangingHandler != null)
                {
                    // Reports the property by the literal "portController".
                    EventPortControllerChangingHandler(this, new ValueChangeEvent("portController", _oldValue, value));
                }

                // New reference stored after the pre-change handler.
                m_portController.Value = value;

                // Post-change dispatch, gated only on a subscriber.
                if (EventPortControllerChangedHandler != null)
                {
                    // Queued through the execution context.
                    ExecContext.CurrentContext.ProcessEvent(EventPortControllerChangedHandler, this, new ValueChangeEvent(m_portController.Name, _oldValue, value));
                }
            }
        }

        /// <summary>
        /// bool flag with the same event sequence as the string properties.
        /// </summary>
        [SerializableProperty]
        public bool  doAutoGratArpForIPv4
        {
            // Reads straight from the holder.
            get { return m_doAutoGratArpForIPv4.v; }
            // For example, going from true to false raises Changing(true, false), stores false,
            // then raises Changed.
            set 
            {
                // Old value captured for both events.
                bool _oldValue = m_doAutoGratArpForIPv4.v;
                // Both bools are boxed for object.Equals, which compares their values, so
                // assigning the current value is a no-op.
                if (object.Equals(_oldValue, value)) return;

                // Suppressed while DisableEvents is set.
                if ((EventDoAutoGratArpForIPv4ChangingHandler != null) && (!ExecContext.CurrentContext.DisableEvents))
                {
                    // Synchronous pre-change notification.
                    EventDoAutoGratArpForIPv4ChangingHandler(this, new ValueChangeEvent(m_doAutoGratArpForIPv4.Name, _oldValue, value));
                }

                // Stored after pre-change handlers return.
                m_doAutoGratArpForIPv4.v = value;

                // Post-change dispatch needs only a subscriber.
                if (EventDoAutoGratArpForIPv4ChangedHandler != null)
                {
                    // Routed through the execution context.
                    ExecContext.CurrentContext.ProcessEvent(EventDoAutoGratArpForIPv4ChangedHandler, this, new ValueChangeEvent(m_doAutoGratArpForIPv4.Name, _oldValue, value));
                }
            }
        }

        /// <summary>
        /// IPv6 counterpart of the flag above, with the same sequence and checks.
        /// </summary>
        [SerializableProperty]
        public bool  doAutoGratArpForIPv6
        {
            // Reads straight from the holder.
            get { return m_doAutoGratArpForIPv6.v; }
            // Compare, raise changing event, store, raise changed event.
            set 
            {
                // Old value captured for both events.
                bool _oldValue = m_doAutoGratArpForIPv6.v;
                // Boxed value comparison; an unchanged value raises no events.
                if (object.Equals(_oldValue, value)) return;

                // Suppressed while DisableEvents is set.
                if ((EventDoAutoGratArpForIPv6ChangingHandler != null) && (!ExecContext.CurrentContext.DisableEvents))
                {
                    // Synchronous pre-change notification.
                    EventDoAutoGratArpForIPv6ChangingHandler(this, new ValueChangeEvent(m_doAutoGratArpForIPv6.Name, _oldValue, value));
                }

                // Stored after pre-change handlers return.
                m_doAutoGratArpForIPv6.v = value;

                // Post-change dispatch needs only a subscriber.
                if (EventDoAutoGratArpForIPv6ChangedHandler != null)
                {
                    // Routed through the execution context.
                    ExecContext.CurrentContext.ProcessEvent(EventDoAutoGratArpForIPv6ChangedHandler, this, new ValueChangeEvent(m_doAutoGratArpForIPv6.Name, _oldValue, value));
                }
            }
        }

        /// <summary>
        /// Getter only, exposing the holder directly.
        /// </summary>
        [SerializableProperty]
        public PropertyStringList    neighborTargetList { get { return m_neighborTargetList; } }

        /// <summary>
        /// Getter only, exposing the list created in the constructor.
        /// </summary>
        [SerializableProperty]
        public PortGroupSkeleton.MAIBranchToNicList    branchToNicMap { get { return m_branchToNicMap; } }

        /// <summary>
        /// Typed string list matching the schema's StringVector. Members read and write the
        /// inherited m_list and cast strings on read.
        /// </summary>
        public class StringVector : Udt1List
        {
            /// <summary>
            /// Reports string as the element type of the list.
            /// </summary>
            public override Type ElementType { get { return typeof(string); } }

            /// <summary>
            /// Hides the base indexer; a non-string element makes the getter throw
            /// InvalidCastException.
            /// </summary>
            new public string    this[int i_index]  { get  { return (string) m_list[i_index];}  set  { m_list[i_index] = value; } }

            /// <summary>
            /// Insert, Remove, Contains, IndexOf and Add all forward to m_list with a string
            /// argument.
            /// </summary>
            public void    Insert(int i_index, string i_value) { m_list.Insert(i_index, i_value); }
            /// <summary>
            /// Removal by value, forwarded to m_list.
            /// </summary>
            public void    Remove(string i_value) { m_list.Remove(i_value); }
            /// <summary>
            /// Membership test, forwarded to m_list.
            /// </summary>
            public bool    Contains(string i_value) { return m_list.Contains(i_value); }
            /// <summary>
            /// Position lookup, forwarded to m_list.
            /// </summary>
            public int    IndexOf(string i_value) { return m_list.IndexOf(i_value); }
            /// <summary>
            /// Returns what m_list.Add returns.
            /// </summary>
            public int    Add(string i_value) { return m_list.Add(i_value); }
        } // StringVector

        /// <summary>
        /// C# form of the schema's Port structure: chassis, card, port and management address, each
        /// a plain field behind a property.
        /// </summary>
        public class Port : Udt1Struct
        {
            /// <summary>
            /// Plain get and set pairs with no checks; any value, null included, is stored as
            /// given.
            /// </summary>
            public string    chassis { get { return m_chassis; }  set { m_chassis = value; } }
            /// <summary>
            /// Card number; no range check.
            /// </summary>
            public int    card { get { return m_card; }  set { m_card = value; } }
            /// <summary>
            /// Port number; no range check.
            /// </summary>
            public int    port { get { return m_port; }  set { m_port = value; } }
            /// <summary>
            /// Management address string.
            /// </summary>
            public string    managementIp { get { return m_managementIp; }  set { m_managementIp = value; } }

            /// <summary>
            /// The initial values copy the schema defaults: empty strings and zeros.
            /// </summary>
            private string    m_chassis       = "";
            /// <summary>
            /// Card starts at 0.
            /// </summary>
            private int    m_card          = 0;
            /// <summary>
            /// Port starts at 0.
            /// </summary>
            private int    m_port          = 0;
            /// <summary>
            /// Management address starts empty.
            /// </summary>
            private string    m_managementIp  = "";
        } // Port

        /// <summary>
        /// Single VLAN tag, as an id and a priority, both long to match the schema's int64.
        /// </summary>
        public class VlanInfo : Udt1Struct
        {
            /// <summary>
            /// Plain accessors; no range check on the id.
            /// </summary>
            public long    vlanId { get { return m_vlanId; }  set { m_vlanId = value; } }
            /// <summary>
            /// Plain accessor for the priority.
            /// </summary>
            public long    vlanPriority { get { return m_vlanPriority; }  set { m_vlanPriority = value; } }

            /// <summary>
            /// Starts at 1, the schema default, not at the C# default 0.
            /// </summary>
            private long    m_vlanId        = 1;
            /// <summary>
            /// Starts at 1, the schema default.
            /// </summary>
            private long    m_vlanPriority  = 1;
        } // VlanInfo

        /// <summary>
        /// Typed list of VlanInfo, used as the vlanList member of InterfaceInfo.
        /// </summary>
        public class VlanInfoList : Udt1List
        {
            /// <summary>
            /// Reports VlanInfo as the element type.
            /// </summary>
            public override Type ElementType { get { return typeof(PortGroupSkeleton.VlanInfo); } }

            /// <summary>
            /// Casting indexer; a non-VlanInfo element makes the getter throw InvalidCastException.
            /// </summary>
            new public PortGroupSkeleton.VlanInfo    this[int i_index]  { get  { return (PortGroupSkeleton.VlanInfo) m_list[i_index];}  set  { m_list[i_index] = value; } }

            /// <summary>
            /// Typed forwards to m_list.
            /// </summary>
            public void    Insert(int i_index, PortGroupSkeleton.VlanInfo i_value) { m_list.Insert(i_index, i_value); }
            /// <summary>
            /// Removal by value.
            /// </summary>
            public void    Remove(PortGroupSkeleton.VlanInfo i_value) { m_list.Remove(i_value); }
            /// <summary>
            /// Membership test.
            /// </summary>
            public bool    Contains(PortGroupSkeleton.VlanInfo i_value) { return m_list.Contains(i_value); }
            /// <summary>
            /// Position lookup.
            /// </summary>
            public int    IndexOf(PortGroupSkeleton.VlanInfo i_value) { return m_list.IndexOf(i_value); }
            /// <summary>
            /// Returns what m_list.Add returns.
            /// </summary>
            public int    Add(PortGroupSkeleton.VlanInfo i_value) { return m_list.Add(i_value); }
        } // VlanInfoList

        /// <summary>
        /// One interface entry: address, prefix, MAC address, a connected flag and the VLAN tags
        /// applied to it.
        /// </summary>
        public class InterfaceInfo : Udt1Struct
        {
            /// <summary>
            /// Plain accessors.
            /// </summary>
            public string    ipAddress { get { return m_ipAddress; }  set { m_ipAddress = value; } }
            /// <summary>
            /// Prefix is kept as a string, as in the schema.
            /// </summary>
            public string    prefix { get { return m_prefix; }  set { m_prefix = value; } }
            /// <summary>
            /// MAC address as a string.
            /// </summary>
            public string    macAddress { get { return m_macAddress; }  set { m_macAddress = value; } }
            /// <summary>
            /// Connected flag.
            /// </summary>
            public bool    isConnectedInterface { get { return m_isConnectedInterface; }  set { m_isConnectedInterface = value; } }
            /// <summary>
            /// The setter replaces the whole list; it can also store null.
            /// </summary>
            public PortGroupSkeleton.VlanInfoList    vlanList { get { return m_vlanList; }  set { m_vlanList = value; } }

            /// <summary>
            /// Strings start empty, matching the schema defaults.
            /// </summary>
            private string    m_ipAddress              = "";
            /// <summary>
            /// Prefix starts empty.
            /// </summary>
            private string    m_prefix                 = "";
            /// <summary>
            /// MAC address starts empty.
            /// </summary>
            private string    m_macAddress             = "";
            /// <summary>
            /// Starts true, matching the schema default of 1.
            /// </summary>
            private bool    m_isConnectedInterface   = true;
            /// <summary>
            /// Each instance gets its own empty list, so vlanList is non-null until someone assigns
            /// null.
            /// </summary>
            private PortGroupSkeleton.VlanInfoList    m_vlanList               = new PortGroupSkeleton.VlanInfoList();
        } // InterfaceInfo

        /// <summary>
        /// IP range description: starting address, increment, count and address type, all kept as
        /// given.
        /// </summary>
        public class IpRangeInfo : Udt1Struct
        {
            /// <summary>
            /// Plain accessors.
            /// </summary>
            public string    startingIp { get { return m_startingIp; }  set { m_startingIp = value; } }
            /// <summary>
            /// The increment is kept as a string.
            /// </summary>
            public string    incrementIpBy { get { return m_incrementIpBy; }  set { m_incrementIpBy = value; } }
            /// <summary>
            /// Address count; no range check.
            /// </summary>
            public int    count { get { return m_count; }  set { m_count = value; } }
            /// <summary>
            /// Address type as a free string.
            /// </summary>
            public string    ipType { get { return m_ipType; }  set { m_ipType = value; } }

            /// <summary>
            /// The schema declares empty defaults here; the C# fields start at empty strings and 0.
            /// </summary>
            private string    m_startingIp    = "";
            /// <summary>
            /// Increment starts empty.
            /// </summary>
            private string    m_incrementIpBy = "";
            /// <summary>
            /// Count starts at 0.
            /// </summary>
            private int    m_count         = 0;
            /// <summary>
            /// Address type starts empty.
            /// </summary>
            private string    m_ipType        = "";
        } // IpRangeInfo

        /// <summary>
        /// MAC range description: starting MAC and increment as strings, plus interface id start
        /// and step and a connected flag.
        /// </summary>
        public class MacRangeInfo : Udt1Struct
        {
            /// <summary>
            /// Plain accessors.
            /// </summary>
            public string    startingMac { get { return m_startingMac; }  set { m_startingMac = value; } }
            /// <summary>
            /// The increment is kept as a string.
            /// </summary>
            public string    incrementMacBy { get { return m_incrementMacBy; }  set { m_incrementMacBy = value; } }
            /// <summary>
            /// Starting interface id.
            /// </summary>
            public int    startingInterfaceId { get { return m_startingInterfaceId; }  set { m_startingInterfaceId = value; } }
            /// <summary>
            /// Step between interface ids.
            /// </summary>
            public int    incrementInterfaceIdBy { get { return m_incrementInterfaceIdBy; }  set { m_incrementInterfaceIdBy = value; } }
            /// <summary>
            /// Connected flag.
            /// </summary>
            public bool    isConnected { get { return m_isConnected; }  set { m_isConnected = value; } }

            /// <summary>
            /// Strings start empty.
            /// </summary>
            private string    m_startingMac            = "";
            /// <summary>
            /// Increment starts empty.
            /// </summary>
            private string    m_incrementMacBy         = "";
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_startingInterfaceId    = 0;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_incrementInterfaceIdBy = 0;
            /// <summary>
            /// Starts false, the C# default for bool.
            /// </summary>
            private bool    m_isConnected            = false;
        } // MacRangeInfo

        /// <summary>
        /// Outer and inner VLAN range settings, with an increment mode and an EtherType string. The
        /// schema's own text gives 0, 1 and 2 as the modes for idIncrMode.
        /// </summary>
        public class VlanRangeInfo : Udt1Struct
        {
            /// <summary>
            /// Outer VLAN enable flag.
            /// </summary>
            public bool    enable { get { return m_enable; }  set { m_enable = value; } }
            /// <summary>
            /// First outer VLAN id.
            /// </summary>
            public int    firstId { get { return m_firstId; }  set { m_firstId = value; } }
            /// <summary>
            /// Outer increment step.
            /// </summary>
            public int    incrementStep { get { return m_incrementStep; }  set { m_incrementStep = value; } }
            /// <summary>
            /// Outer increment amount.
            /// </summary>
            public int    increment { get { return m_increment; }  set { m_increment = value; } }
            /// <summary>
            /// Number of unique outer ids.
            /// </summary>
            public int    uniqueCount { get { return m_uniqueCount; }  set { m_uniqueCount = value; } }
            /// <summary>
            /// Outer tag priority.
            /// </summary>
            public int    priority { get { return m_priority; }  set { m_priority = value; } }
            /// <summary>
            /// Inner VLAN enable flag.
            /// </summary>
            public bool    innerEnable { get { return m_innerEnable; }  set { m_innerEnable = value; } }
            /// <summary>
            /// First inner VLAN id.
            /// </summary>
            public int    innerFirstId { get { return m_innerFirstId; }  set { m_innerFirstId = value; } }
            /// <summary>
            /// Inner increment step.
            /// </summary>
            public int    innerIncrementStep { get { return m_innerIncrementStep; }  set { m_innerIncrementStep = value; } }
            /// <summary>
            /// Inner increment amount.
            /// </summary>
            public int    innerIncrement { get { return m_innerIncrement; }  set { m_innerIncrement = value; } }
            /// <summary>
            /// Number of unique inner ids.
            /// </summary>
            public int    innerUniqueCount { get { return m_innerUniqueCount; }  set { m_innerUniqueCount = value; } }
            /// <summary>
            /// Inner tag priority.
            /// </summary>
            public int    innerPriority { get { return m_innerPriority; }  set { m_innerPriority = value; } }
            /// <summary>
            /// No check on the mode value; any int is stored.
            /// </summary>
            public int    idIncrMode { get { return m_idIncrMode; }  set { m_idIncrMode = value; } }
            /// <summary>
            /// EtherType as a string, not parsed here.
            /// </summary>
            public string    etherType { get { return m_etherType; }  set { m_etherType = value; } }

            /// <summary>
            /// Both enable flags start false; all ids, counts and priorities start at 0.
            /// </summary>
            private bool    m_enable          = false;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_firstId         = 0;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_incrementStep   = 0;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_increment       = 0;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_uniqueCount     = 0;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_priority        = 0;
            /// <summary>
            /// Starts false.
            /// </summary>
            private bool    m_innerEnable     = false;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_innerFirstId    = 0;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_innerIncrementStep  = 0;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_innerIncrement  = 0;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_innerUniqueCount  = 0;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_innerPriority   = 0;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_idIncrMode      = 0;
            /// <summary>
            /// The one non-empty string default, copied from the schema's etherType default.
            /// </summary>
            private string    m_etherType       = "0x8100";
        } // VlanRangeInfo

        /// <summary>
        /// Bundles IP, MAC and VLAN range information with the port they belong to.
        /// </summary>
        public class RangeInformation : Udt1Struct
        {
            /// <summary>
            /// Plain accessors; the setters replace the nested object, null included.
            /// </summary>
            public PortGroupSkeleton.IpRangeInfo    ipRangeInfo { get { return m_ipRangeInfo; }  set { m_ipRangeInfo = value; } }
            /// <summary>
            /// MAC range part.
            /// </summary>
            public PortGroupSkeleton.MacRangeInfo    macRangeInfo { get { return m_macRangeInfo; }  set { m_macRangeInfo = value; } }
            /// <summary>
            /// VLAN range part.
            /// </summary>
            public PortGroupSkeleton.VlanRangeInfo    vlanRangeInfo { get { return m_vlanRangeInfo; }  set { m_vlanRangeInfo = value; } }
            /// <summary>
            /// Port part.
            /// </summary>
            public PortGroupSkeleton.Port    port { get { return m_port; }  set { m_port = value; } }

            /// <summary>
            /// Each nested part starts as a fresh object, so a new RangeInformation has no null
            /// members.
            /// </summary>
            private PortGroupSkeleton.IpRangeInfo    m_ipRangeInfo   = new PortGroupSkeleton.IpRangeInfo();
            /// <summary>
            /// Fresh MAC range part.
            /// </summary>
            private PortGroupSkeleton.MacRangeInfo    m_macRangeInfo  = new PortGroupSkeleton.MacRangeInfo();
            /// <summary>
            /// Fresh VLAN range part.
            /// </summary>
            private PortGroupSkeleton.VlanRangeInfo    m_vlanRangeInfo = new PortGroupSkeleton.VlanRangeInfo();
            /// <summary>
            /// Fresh Port.
            /// </summary>
            private PortGroupSkeleton.Port    m_port          = new PortGroupSkeleton.Port();
        } // RangeInformation

        /// <summary>
        /// Typed list returned by GetRangeInformationList.
        /// </summary>
        public class RangeInformationList : Udt1List
        {
            /// <summary>
            /// Reports RangeInformation as the element type.
            /// </summary>
            public override Type ElementType { get { return typeof(PortGroupSkeleton.RangeInformation); } }

            /// <summary>
            /// Casting indexer; a non-RangeInformation element makes the getter throw
            /// InvalidCastException.
            /// </summary>
            new public PortGroupSkeleton.RangeInformation    this[int i_index]  { get  { return (PortGroupSkeleton.RangeInformation) m_list[i_index];}  set  { m_list[i_index] = value; } }

            /// <summary>
            /// Typed forwards to m_list.
            /// </summary>
            public void    Insert(int i_index, PortGroupSkeleton.RangeInformation i_value) { m_list.Insert(i_index, i_value); }
            /// <summary>
            /// Removal by value.
            /// </summary>
            public void    Remove(PortGroupSkeleton.RangeInformation i_value) { m_list.Remove(i_value); }
            /// <summary>
            /// Membership test.
            /// </summary>
            public bool    Contains(PortGroupSkeleton.RangeInformation i_value) { return m_list.Contains(i_value); }
            /// <summary>
            /// Position lookup.
            /// </summary>
            public int    IndexOf(PortGroupSkeleton.RangeInformation i_value) { return m_list.IndexOf(i_value); }
            /// <summary>
            /// Returns what m_list.Add returns.
            /// </summary>
            public int    Add(PortGroupSkeleton.RangeInformation i_value) { return m_list.Add(i_value); }
        } // RangeInformationList

        /// <summary>
        /// Typed list of Port, used both as input and as output by several remote methods.
        /// </summary>
        public class PortList : Udt1List
        {
            /// <summary>
            /// Reports Port as the element type.
            /// </summary>
            public override Type ElementType { get { return typeof(PortGroupSkeleton.Port); } }

            /// <summary>
            /// Casting indexer; an IPort stored here would fail the cast even though it has the
            /// same fields.
            /// </summary>
            new public PortGroupSkeleton.Port    this[int i_index]  { get  { return (PortGroupSkeleton.Port) m_list[i_index];}  set  { m_list[i_index] = value; } }

            /// <summary>
            /// Typed forwards to m_list.
            /// </summary>
            public void    Insert(int i_index, PortGroupSkeleton.Port i_value) { m_list.Insert(i_index, i_value); }
            /// <summary>
            /// Removal by value.
            /// </summary>
            public void    Remove(PortGroupSkeleton.Port i_value) { m_list.Remove(i_value); }
            /// <summary>
            /// Membership test.
            /// </summary>
            public bool    Contains(PortGroupSkeleton.Port i_value) { return m_list.Contains(i_value); }
            /// <summary>
            /// Position lookup.
            /// </summary>
            public int    IndexOf(PortGroupSkeleton.Port i_value) { return m_list.IndexOf(i_value); }
            /// <summary>
            /// Returns what m_list.Add returns.
            /// </summary>
            public int    Add(PortGroupSkeleton.Port i_value) { return m_list.Add(i_value); }
        } // PortList

        /// <summary>
        /// Typed list of InterfaceInfo, returned by one GetTestIpAddresses overload and by
        /// GetInterfaceInfoForIps.
        /// </summary>
        public class InterfaceInfoList : Udt1List
        {
            /// <summary>
            /// Reports InterfaceInfo as the element type.
            /// </summary>
            public override Type ElementType { get { return typeof(PortGroupSkeleton.InterfaceInfo); } }

            /// <summary>
            /// Casting indexer; a non-InterfaceInfo element makes the getter throw
            /// InvalidCastException.
            /// </summary>
            new public PortGroupSkeleton.InterfaceInfo    this[int i_index]  { get  { return (PortGroupSkeleton.InterfaceInfo) m_list[i_index];}  set  { m_list[i_index] = value; } }

            /// <summary>
            /// Typed forwards to m_list.
            /// </summary>
            public void    Insert(int i_index, PortGroupSkeleton.InterfaceInfo i_value) { m_list.Insert(i_index, i_value); }
            /// <summary>
            /// Removal by value.
            /// </summary>
            public void    Remove(PortGroupSkeleton.InterfaceInfo i_value) { m_list.Remove(i_value); }
            /// <summary>
            /// Membership test.
            /// </summary>
            public bool    Contains(PortGroupSkeleton.InterfaceInfo i_value) { return m_list.Contains(i_value); }
            /// <summary>
            /// Position lookup.
            /// </summary>
            public int    IndexOf(PortGroupSkeleton.InterfaceInfo i_value) { return m_list.IndexOf(i_value); }
            /// <summary>
            /// Returns what m_list.Add returns.
            /// </summary>
            public int    Add(PortGroupSkeleton.InterfaceInfo i_value) { return m_list.Add(i_value); }
        } // InterfaceInfoList

        /// <summary>
        /// Same fields and defaults as Port but a separate type, so the two are not interchangeable
        /// in the typed lists.
        /// </summary>
        public class IPort : Udt1Struct
        {
            /// <summary>
            /// Plain accessors with no checks.
            /// </summary>
            public string    chassis { get { return m_chassis; }  set { m_chassis = value; } }
            /// <summary>
            /// Card number.
            /// </summary>
            public int    card { get { return m_card; }  set { m_card = value; } }
            /// <summary>
            /// Port number.
            /// </summary>
            public int    port { get { return m_port; }  set { m_port = value; } }
            /// <summary>
            /// Management address.
            /// </summary>
            public string    managementIp { get { return m_managementIp; }  set { m_managementIp = value; } }

            /// <summary>
            /// Defaults match Port's: empty strings and zeros.
            /// </summary>
            private string    m_chassis       = "";
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_card          = 0;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int    m_port          = 0;
            /// <summary>
            /// Starts empty.
            /// </summary>
            private string    m_managementIp  = "";
        } // IPort

        /// <summary>
        /// Plugin kinds; the numeric values copy the Choice values in the schema.
        /// </summary>
        public enum ePluginType
        {
            /// <summary>
            /// 0 is the default of any enum field, and IpPairInfo also sets this value explicitly
            /// as its initial plugin type.
            /// </summary>
            kIpSec = 0,
            /// <summary>
            /// Value copied from the schema.
            /// </summary>
            kIp = 1,
            /// <summary>
            /// Value copied from the schema.
            /// </summary>
            kEmulatedRouter = 1,
            /// <summary>
            /// Value copied from the schema.
            /// </summary>
            kPpp = 1,
        } // ePluginType

        /// <summary>
        /// Filter for which addresses the GetIps, GetIpCount and GetTestIpAddresses overloads
        /// consider; the handlers pass it through unchanged.
        /// </summary>
        public enum eIpAllocationMechanism
        {
            /// <summary>
            /// Value 0; also the default of an unset field of this type.
            /// </summary>
            kStatic = 0,
            /// <summary>
            /// Value 1.
            /// </summary>
            kDynamic = 1,
            /// <summary>
            /// Value 2, a third choice beside static and dynamic.
            /// </summary>
            kAll = 2,
        } // eIpAllocationMechanism

        /// <summary>
        /// Protocol filter used with the allocation filter in the same remote methods.
        /// </summary>
        public enum eProtocol
        {
            /// <summary>
            /// Value 0.
            /// </summary>
            kIpv4 = 0,
            /// <summary>
            /// Value 1.
            /// </summary>
            kIpv6 = 1,
            /// <summary>
            /// Value 2, a third choice beside IPv4 and IPv6.
            /// </summary>
            kAll = 2,
        } // eProtocol

        /// <summary>
        /// Address pair with the plugin type that creates the first address. The schema text allows
        /// ip2 to be the string 'null' to mark that there is no partner.
        /// </summary>
        public class IpPairInfo : Udt1Struct
        {
            /// <summary>
            /// Plain accessors.
            /// </summary>
            public string    ip1 { get { return m_ip1; }  set { m_ip1 = value; } }
            /// <summary>
            /// Partner address; no check on its content.
            /// </summary>
            public string    ip2 { get { return m_ip2; }  set { m_ip2 = value; } }
            /// <summary>
            /// Plugin type.
            /// </summary>
            public PortGroupSkeleton.ePluginType    pluginType { get { return m_pluginType; }  set { m_pluginType = value; } }

            /// <summary>
            /// Both addresses start as empty strings.
            /// </summary>
            private string    m_ip1        = "";
            /// <summary>
            /// Starts empty.
            /// </summary>
            private string    m_ip2        = "";
            /// <summary>
            /// Starts at kIpSec, the zero value.
            /// </summary>
            private PortGroupSkeleton.ePluginType    m_pluginType = PortGroupSkeleton.ePluginType.kIpSec;
        } // IpPairInfo

        /// <summary>
        /// Typed list returned by GetIps.
        /// </summary>
        public class IpPairInfoList : Udt1List
        {
            /// <summary>
            /// Reports IpPairInfo as the element type.
            /// </summary>
            public override Type ElementType { get { return typeof(PortGroupSkeleton.IpPairInfo); } }

            /// <summary>
            /// Casting indexer; a non-IpPairInfo element makes the getter throw
            /// InvalidCastException.
            /// </summary>
            new public PortGroupSkeleton.IpPairInfo    this[int i_index]  { get  { return (PortGroupSkeleton.IpPairInfo) m_list[i_index];}  set  { m_list[i_index] = value; } }

            /// <summary>
            /// Typed forwards to m_list.
            /// </summary>
            public void    Insert(int i_index, PortGroupSkeleton.IpPairInfo i_value) { m_list.Insert(i_index, i_value); }
            /// <summary>
            /// Removal by value.
            /// </summary>
            public void    Remove(PortGroupSkeleton.IpPairInfo i_value) { m_list.Remove(i_value); }
            /// <summary>
            /// Membership test.
            /// </summary>
            public bool    Contains(PortGroupSkeleton.IpPairInfo i_value) { return m_list.Contains(i_value); }
            /// <summary>
            /// Position lookup.
            /// </summary>
            public int    IndexOf(PortGroupSkeleton.IpPairInfo i_value) { return m_list.IndexOf(i_value); }
            /// <summary>
            /// Returns what m_list.Add returns.
            /// </summary>
            public int    Add(PortGroupSkeleton.IpPairInfo i_value) { return m_list.Add(i_value); }
        } // IpPairInfoList

        /// <summary>
        /// String list with the same shape as StringVector, but a distinct type whose name appears
        /// in many fingerprints.
        /// </summary>
        public class IpAddressList : Udt1List
        {
            /// <summary>
            /// Reports string as the element type.
            /// </summary>
            public override Type ElementType { get { return typeof(string); } }

            /// <summary>
            /// Casting indexer; a non-string element makes the getter throw InvalidCastException.
            /// </summary>
            new public string    this[int i_index]  { get  { return (string) m_list[i_index];}  set  { m_list[i_index] = value; } }

            /// <summary>
            /// Typed forwards to m_list.
            /// </summary>
            public void    Insert(int i_index, string i_value) { m_list.Insert(i_index, i_value); }
            /// <summary>
            /// Removal by value; Contains and IndexOf compare strings by value.
            /// </summary>
            public void    Remove(string i_value) { m_list.Remove(i_value); }
            /// <summary>
            /// Membership test.
            /// </summary>
            public bool    Contains(string i_value) { return m_list.Contains(i_value); }
            /// <summary>
            /// Position lookup.
            /// </summary>
            public int    IndexOf(string i_value) { return m_list.IndexOf(i_value); }
            /// <summary>
            /// Returns what m_list.Add returns.
            /// </summary>
            public int    Add(string i_value) { return m_list.Add(i_value); }
        } // IpAddressList

        /// <summary>
        /// Plain Udt1List of StackElementPlugin, returned by CandidateStackPointRefs. It is a
        /// different type from MAIStackElementPluginList, which is a property list.
        /// </summary>
        public class StackElementPluginList : Udt1List
        {
            /// <summary>
            /// Reports StackElementPlugin as the element type.
            /// </summary>
            public override Type ElementType { get { return typeof(StackElementPlugin); } }

            /// <summary>
            /// Casting indexer; a non-StackElementPlugin element makes the getter throw
            /// InvalidCastException.
            /// </summary>
            new public StackElementPlugin    this[int i_index]  { get  { return (StackElementPlugin) m_list[i_index];}  set  { m_list[i_index] = value; } }

            /// <summary>
            /// Typed forwards to m_list.
            /// </summary>
            public void    Insert(int i_index, StackElementPlugin i_value) { m_list.Insert(i_index, i_value); }
            /// <summary>
            /// Removal by value.
            /// </summary>
            public void    Remove(StackElementPlugin i_value) { m_list.Remove(i_value); }
            /// <summary>
            /// Membership test.
            /// </summary>
            public bool    Contains(StackElementPlugin i_value) { return m_list.Contains(i_value); }
            /// <summary>
            /// Position lookup.
            /// </summary>
            public int    IndexOf(StackElementPlugin i_value) { return m_list.IndexOf(i_value); }
            /// <summary>
            /// Returns what m_list.Add returns.
            /// </summary>
            public int    Add(StackElementPlugin i_value) { return m_list.Add(i_value); }
        } // StackElementPluginList

        /// <summary>
        /// One address range for a port: type, starting address, increment string and count.
        /// </summary>
        public class IpV4V6RangeInfo : Udt1Struct
        {
            /// <summary>
            /// The schema text gives "IPv4" or "IPv6" as values; nothing here enforces that.
            /// </summary>
            public string    ipType { get { return m_ipType; }  set { m_ipType = value; } }
            /// <summary>
            /// Starting address.
            /// </summary>
            public string    startingIp { get { return m_startingIp; }  set { m_startingIp = value; } }
            /// <summary>
            /// Increment kept as a string.
            /// </summary>
            public string    incrementBy { get { return m_incrementBy; }  set { m_incrementBy = value; } }
            /// <summary>
            /// Number of addresses in the range.
            /// </summary>
            public int    count { get { return m_count; }  set { m_count = value; } }

            /// <summary>
            /// Strings start empty.
            /// </summary>
            private string    m_ipType      = "";
            /// <summary>
            /// Starts empty.
            /// </summary>
            private string    m_startingIp  = "";
            /// <summary>
            /// Starts empty.
            /// </summary>
            private string    m_incrementBy = "";
            /// <summary>
            /// Starts at 0, matching the schema's count default.
            /// </summary>
            private int    m_count       = 0;
        } // IpV4V6RangeInfo

        /// <summary>
        /// Typed list returned by GetIpV4V6RangeList.
        /// </summary>
        public class IpV4V6RangeInfoList : Udt1List
        {
            /// <summary>
            /// Reports IpV4V6RangeInfo as the element type.
            /// </summary>
            public override Type ElementType { get { return typeof(PortGroupSkeleton.IpV4V6RangeInfo); } }

            /// <summary>
            /// Casting indexer; a non-IpV4V6RangeInfo element makes the getter throw
            /// InvalidCastException.
            /// </summary>
            new public PortGroupSkeleton.IpV4V6RangeInfo    this[int i_index]  { get  { return (PortGroupSkeleton.IpV4V6RangeInfo) m_list[i_index];}  set  { m_list[i_index] = value; } }

            /// <summary>
            /// Typed forwards to m_list.
            /// </summary>
            public void    Insert(int i_index, PortGroupSkeleton.IpV4V6RangeInfo i_value) { m_list.Insert(i_index, i_value); }
            /// <summary>
            /// Removal by value.
            /// </summary>
            public void    Remove(PortGroupSkeleton.IpV4V6RangeInfo i_value) { m_list.Remove(i_value); }
            /// <summary>
            /// Membership test.
            /// </summary>
            public bool    Contains(PortGroupSkeleton.IpV4V6RangeInfo i_value) { return m_list.Contains(i_value); }
            /// <summary>
            /// Position lookup.
            /// </summary>
            public int    IndexOf(PortGroupSkeleton.IpV4V6RangeInfo i_value) { return m_list.IndexOf(i_value); }
            /// <summary>
            /// Returns what m_list.Add returns.
            /// </summary>
            public int    Add(PortGroupSkeleton.IpV4V6RangeInfo i_value) { return m_list.Add(i_value); }
        } // IpV4V6RangeInfoList


        /////////////////////////////////////////////////////
        //
        // Implementations
        //
        /////////////////////////////////////////////////////

        /// <summary>
        /// DOD start download
        /// </summary>
        protected abstract void    DodBeginDownLoad_impl(string i_name, int i_timeOut, out int o_sessionId);

        /// <summary>
        /// Uploads a file
        /// </summary>
        protected abstract void    DodUpLoadFileSegment_impl(int i_sessionID, byte[] i_segment);

        /// <summary>
        /// End download
        /// </summary>
        protected abstract void    DodEndDownLoad_impl(int i_sessionID);

        /// <summary>
        /// Returns the IpPairInfo list.
        /// </summary>
        protected abstract void    GetIps_impl(PortGroupSkeleton.eIpAllocationMechanism i_allocationMechanism, PortGroupSkeleton.eProtocol i_protocol, int i_count, out PortGroupSkeleton.IpPairInfoList o_pairInfoList);

        /// <summary>
        /// Returns true if dynamic ips are to be created, false otherwise
        /// </summary>
        protected abstract void    HasDynamicIps_impl(out bool o_hasDynamicIps);

        /// <summary>
        /// Returns the number if ips in the PortGroup
        /// </summary>
        protected abstract void    GetIpCount_impl(out int o_ipCount);

        /// <summary>
        /// Returns the number of ips satisfying the filter parameters
        /// </summary>
        protected abstract void    GetIpCount_impl(PortGroupSkeleton.eIpAllocationMechanism i_allocationMechanism, PortGroupSkeleton.eProtocol i_protocol, out int o_ipCount);

        /// <summary>
        /// Returns the range information list
        /// </summary>
        protected abstract void    GetRangeInformationList_impl(out PortGroupSkeleton.RangeInformationList o_rangeInformationList);

        /// <summary>
        /// Returns an array of IPort objects containing description of every port in the port group. All exceptions are passed to the caller
        /// </summary>
        protected abstract void    GetPorts_impl(out PortGroupSkeleton.PortList o_portList);

        /// <summary>
        /// Returns an IpAddressList(an array of strings) containg ips mapped to ports in the portList. All exceptions are passed to the caller 
        /// </summary>
        protected abstract void    GetTestIpAddresses_impl(PortGroupSkeleton.PortList i_portList, out PortGroupSkeleton.IpAddressList o_ipAddressList);

        /// <summary>
        /// Returns an IpAddressList(a list of InterfaceInfo) containg ips and Vlan informations mapped to ports in the portList. All exceptions are passed to the caller 
        /// </summary>
        protected abstract void    GetTestIpAddresses_impl(PortGroupSkeleton.PortList i_portList, out PortGroupSkeleton.InterfaceInfoList o_ipAddressList);

        /// <summary>
        /// Returns the IpAddressList.
        /// </summary>
        protected abstract void    GetTestIpAddresses_impl(PortGroupSkeleton.PortList i_portList, PortGroupSkeleton.eIpAllocationMechanism i_allocationMechanism, PortGroupSkeleton.eProtocol i_protocol, out PortGroupSkeleton.IpAddressList o_ipAddressList);

        /// <summary>
        /// Returns an IpAddressList(an array of strings) containg ips in the short form 
        /// </summary>
        protected abstract void    GetShortForm_impl(PortGroupSkeleton.IpAddressList i_ipAddresses, out PortGroupSkeleton.IpAddressList o_shortIpAddresses);

        /// <summary>
        /// Returns an IpAddressList(an array of strings) containg all the ips. All exceptions are passed to the caller 
        /// </summary>
        protected abstract void    GetAllIpAddresses_impl(out PortGroupSkeleton.IpAddressList o_ipAddressList);

        /// <summary>
        /// Returns a list of port description objects for the corresponding Ip addresses in the ipAddressList. If an ip address does not exists then the corresponding port description object contains empty strings. All exceptions are passed to the caller
        /// </summary>
        protected abstract void    GetIpAddressInfo_impl(PortGroupSkeleton.IpAddressList i_ipAddressList, out PortGroupSkeleton.PortList o_portList);

        /// <summary>
        /// Returns a list of Interface Info structs for the corresponding ips given. All exceptions are passed to the caller 
        /// </summary>
        protected abstract void    GetInterfaceInfoForIps_impl(PortGroupSkeleton.IpAddressList i_ipAddressList, out PortGroupSkeleton.InterfaceInfoList o_interfaceInfoList);

        /// <summary>
        /// Returns the information for a plugin
        /// </summary>
        protected abstract void    StackElementPluginInfo_impl(out StackElementPluginSkeleton.PluginInfoList o_retval);

        /// <summary>
        /// Returns a list of candidates
        /// </summary>
        protected abstract void    CandidateStackPointRefs_impl(string i_pluginType, out PortGroupSkeleton.StackElementPluginList o_candidateList);

        /// <summary>
        /// Downloads the specified package to the ports in the port group
        /// </summary>
        protected abstract void    DodPackageToPortGroup_impl(PortGroupSkeleton.StringVector i_packageName);

        /// <summary>
        /// Sets arp for gateway
        /// </summary>
        protected abstract void    SetArpForGateway_impl(string i_ipAddress, bool i_val);

        /// <summary>
        /// Retrieves the gateway's MAC address for a given IP address
        /// </summary>
        protected abstract void    GetGatewayMacForIp_impl(string i_ipAddress, out string o_gatewayMac);

        /// <summary>
        /// Refresh the ARP cache so that every new test run starts with clean ARP information
        /// </summary>
        protected abstract void    ForceARPCacheRefresh_impl();

        /// <summary>
        /// returns the ip ranges for the specified port
        /// </summary>
        protected abstract void    GetIpV4V6RangeList_impl(string i_port, out PortGroupSkeleton.IpV4V6RangeInfoList o_ipRangeList);

        /// <summary>
        /// This is an internal function. Not intended for general use
        /// </summary>
        protected abstract void    GetStackConfigurationsPerformed_impl(out int o_count);

        /// <summary>
        /// Runs the specified script on all ports in the port group
        /// </summary>
        protected abstract void    RunScript_impl(FileTransferContext i_scriptFile);

        /// <summary>
        /// Runs the specified script on the specified port
        /// </summary>
        protected abstract void    RunScriptOnPort_impl(string i_uniquePortId, FileTransferContext i_scriptFile);


        /////////////////////////////////////////////////////
        //
        // Xml method invokers (skeletons)
        //
        /////////////////////////////////////////////////////


        /// <summary>
        /// Xml skeleton for method DodBeginDownLoad.
        /// </summary>
        private static void    Xml_DodBeginDownLoad_1(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Locals follow the schema arguments in order; _sessionId is filled only through the
            // out parameter of the impl call.
            string _name;
            // Second in argument, the timeout.
            int _timeOut;
            // Written by the impl and sent back as the return value.
            int _sessionId;

            // A Lock on i_object spans argument reading, the impl call and the sending of the
            // reply. The using block disposes it both on normal exit and when anything inside
            // throws.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // GetArg reads by position: index 0 is name and index 1 is timeOut, the order of
                // the in arguments in the schema and the fingerprint. The cast fails if the
                // returned object is not a string.
                _name = (string) i_context.GetArg(typeof(string), 0);
                // Unboxing cast to int; a boxed value of another type throws InvalidCastException.
                _timeOut = (int) i_context.GetArg(typeof(int), 1);
                // Called after the last GetArg and before the impl runs. Every handler in this
                // class calls it once at this point, including those with no in arguments.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).DodBeginDownLoad_impl(_name, _timeOut, out _sessionId);

                // Begun only after the impl has returned. If the impl throws, no reply is begun
                // here and the exception leaves through the using block.
                i_context.BeginResponse();

                // The out session id becomes the reply's return value.
                i_context.AddRetval(_sessionId);

                // Completes and sends the reply while the lock is still held.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method DodUpLoadFileSegment.
        /// </summary>
        private static void    Xml_DodUpLoadFileSegment_2(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Session id read from index 0.
            int _sessionID;
            // The octets argument arrives as a byte array.
            byte[] _segment;

            // Same lock scope as the other handlers: arguments, impl and reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is sessionID.
                _sessionID = (int) i_context.GetArg(typeof(int), 0);
                // Index 1 is the segment; the handler does no length or null check before the impl
                // call.
                _segment = (byte[]) i_context.GetArg(typeof(byte[]), 1);
                // Arguments released before the upload work starts.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).DodUpLoadFileSegment_impl(_sessionID, _segment);

                // The method has no out arguments, so nothing is added between begin and end.
                i_context.BeginResponse();


                // Still sends a reply even though there is nothing to return.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method DodEndDownLoad.
        /// </summary>
        private static void    Xml_DodEndDownLoad_3(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Only in argument.
            int _sessionID;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the session id.
                _sessionID = (int) i_context.GetArg(typeof(int), 0);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).DodEndDownLoad_impl(_sessionID);

                // Empty reply, with no AddRetval.
                i_context.BeginResponse();


                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetIps.
        /// </summary>
        private static void    Xml_GetIps_4(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Three in values and one out list, in schema order.
            PortGroupSkeleton.eIpAllocationMechanism _allocationMechanism;
            // Protocol filter.
            PortGroupSkeleton.eProtocol _protocol;
            // Requested count.
            int _count;
            // Filled by the impl's out parameter.
            PortGroupSkeleton.IpPairInfoList _pairInfoList;

            // Lock on i_object for the whole exchange.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // The cast turns the argument into the enum. C# enum casts accept any underlying
                // integer, not only the defined choices.
                _allocationMechanism = (PortGroupSkeleton.eIpAllocationMechanism) i_context.GetArg(typeof(PortGroupSkeleton.eIpAllocationMechanism), 0);
                // Index 1 is the protocol.
                _protocol = (PortGroupSkeleton.eProtocol) i_context.GetArg(typeof(PortGroupSkeleton.eProtocol), 1);
                // Index 2 is the count. Any int, zero or negative included, reaches GetIps_impl as
                // read.
                _count = (int) i_context.GetArg(typeof(int), 2);
                // Released after all three reads.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetIps_impl(_allocationMechanism, _protocol, _count, out _pairInfoList);

                // Reply started after the list is produced.
                i_context.BeginResponse();

                // The impl's list, which may be null, is passed as is.
                i_context.AddRetval(_pairInfoList);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method HasDynamicIps.
        /// </summary>
        private static void    Xml_HasDynamicIps_5(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Filled by the impl.
            bool _hasDynamicIps;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // No arguments to read, but the release call keeps the same order as the other
                // handlers.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).HasDynamicIps_impl(out _hasDynamicIps);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // The bool becomes the return value.
                i_context.AddRetval(_hasDynamicIps);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetIpCount.
        /// </summary>
        private static void    Xml_GetIpCount_6(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Filled by the unfiltered overload.
            int _ipCount;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // No arguments to read.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetIpCount_impl(out _ipCount);

                // Reply begun after the count is known.
                i_context.BeginResponse();

                // Count returned as is.
                i_context.AddRetval(_ipCount);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetIpCount.
        /// </summary>
        private static void    Xml_GetIpCount_7(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // The two enum filters and the out count, in schema order.
            PortGroupSkeleton.eIpAllocationMechanism _allocationMechanism;
            // Protocol filter.
            PortGroupSkeleton.eProtocol _protocol;
            // Filled by the three-parameter overload.
            int _ipCount;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the allocation mechanism.
                _allocationMechanism = (PortGroupSkeleton.eIpAllocationMechanism) i_context.GetArg(typeof(PortGroupSkeleton.eIpAllocationMechanism), 0);
                // Index 1 is the protocol.
                _protocol = (PortGroupSkeleton.eProtocol) i_context.GetArg(typeof(PortGroupSkeleton.eProtocol), 1);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetIpCount_impl(_allocationMechanism, _protocol, out _ipCount);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // Filtered count returned as is.
                i_context.AddRetval(_ipCount);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetRangeInformationList.
        /// </summary>
        private static void    Xml_GetRangeInformationList_8(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Filled by the impl.
            PortGroupSkeleton.RangeInformationList _rangeInformationList;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // No arguments to read.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetRangeInformationList_impl(out _rangeInformationList);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // The list goes back unchanged.
                i_context.AddRetval(_rangeInformationList);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetPorts.
        /// </summary>
        private static void    Xml_GetPorts_9(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Filled by the impl.
            PortGroupSkeleton.PortList _portList;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // No arguments to read.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetPorts_impl(out _portList);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // PortList returned as is.
                i_context.AddRetval(_portList);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetTestIpAddresses.
        /// </summary>
        private static void    Xml_GetTestIpAddresses_10(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Input port list.
            PortGroupSkeleton.PortList _portList;
            // An IpAddressList as the out local is what makes C# pick the string-list overload of
            // GetTestIpAddresses_impl.
            PortGroupSkeleton.IpAddressList _ipAddressList;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the port list.
                _portList = (PortGroupSkeleton.PortList) i_context.GetArg(typeof(PortGroupSkeleton.PortList), 0);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetTestIpAddresses_impl(_portList, out _ipAddressList);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // Address strings returned.
                i_context.AddRetval(_ipAddressList);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetTestIpAddresses.
        /// </summary>
        private static void    Xml_GetTestIpAddresses_11(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Same input as the handler above.
            PortGroupSkeleton.PortList _portList;
            // An InterfaceInfoList as the out local selects the overload that returns interface
            // structures.
            PortGroupSkeleton.InterfaceInfoList _ipAddressList;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the port list.
                _portList = (PortGroupSkeleton.PortList) i_context.GetArg(typeof(PortGroupSkeleton.PortList), 0);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetTestIpAddresses_impl(_portList, out _ipAddressList);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // Interface structures returned.
                i_context.AddRetval(_ipAddressList);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetTestIpAddresses.
        /// </summary>
        private static void    Xml_GetTestIpAddresses_12(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Port list, then the two filters, then the out list.
            PortGroupSkeleton.PortList _portList;
            // Allocation filter.
            PortGroupSkeleton.eIpAllocationMechanism _allocationMechanism;
            // Protocol filter.
            PortGroupSkeleton.eProtocol _protocol;
            // Filled by the four-parameter overload.
            PortGroupSkeleton.IpAddressList _ipAddressList;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the port list.
                _portList = (PortGroupSkeleton.PortList) i_context.GetArg(typeof(PortGroupSkeleton.PortList), 0);
                // Index 1 is the allocation mechanism.
                _allocationMechanism = (PortGroupSkeleton.eIpAllocationMechanism) i_context.GetArg(typeof(PortGroupSkeleton.eIpAllocationMechanism), 1);
                // Index 2 is the protocol.
                _protocol = (PortGroupSkeleton.eProtocol) i_context.GetArg(typeof(PortGroupSkeleton.eProtocol), 2);
                // Released after all three reads.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetTestIpAddresses_impl(_portList, _allocationMechanism, _protocol, out _ipAddressList);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // Filtered address strings returned.
                i_context.AddRetval(_ipAddressList);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetShortForm.
        /// </summary>
        private static void    Xml_GetShortForm_13(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Input addresses.
            PortGroupSkeleton.IpAddressList _ipAddresses;
            // Filled by the impl.
            PortGroupSkeleton.IpAddressList _shortIpAddresses;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the address list.
                _ipAddresses = (PortGroupSkeleton.IpAddressList) i_context.GetArg(typeof(PortGroupSkeleton.IpAddressList), 0);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetShortForm_impl(_ipAddresses, out _shortIpAddresses);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // Shortened list returned.
                i_context.AddRetval(_shortIpAddresses);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetAllIpAddresses.
        /// </summary>
        private static void    Xml_GetAllIpAddresses_14(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Filled by the impl.
            PortGroupSkeleton.IpAddressList _ipAddressList;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // No arguments to read.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetAllIpAddresses_impl(out _ipAddressList);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // All addresses returned.
                i_context.AddRetval(_ipAddressList);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetIpAddressInfo.
        /// </summary>
        private static void    Xml_GetIpAddressInfo_15(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Input addresses.
            PortGroupSkeleton.IpAddressList _ipAddressList;
            // Filled by the impl.
            PortGroupSkeleton.PortList _portList;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the address list.
                _ipAddressList = (PortGroupSkeleton.IpAddressList) i_context.GetArg(typeof(PortGroupSkeleton.IpAddressList), 0);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetIpAddressInfo_impl(_ipAddressList, out _portList);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // Port list returned.
                i_context.AddRetval(_portList);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetInterfaceInfoForIps.
        /// </summary>
        private static void    Xml_GetInterfaceInfoForIps_16(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Input addresses.
            PortGroupSkeleton.IpAddressList _ipAddressList;
            // Filled by the impl.
            PortGroupSkeleton.InterfaceInfoList _interfaceInfoList;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the address list.
                _ipAddressList = (PortGroupSkeleton.IpAddressList) i_context.GetArg(typeof(PortGroupSkeleton.IpAddressList), 0);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetInterfaceInfoForIps_impl(_ipAddressList, out _interfaceInfoList);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // Interface list returned.
                i_context.AddRetval(_interfaceInfoList);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method StackElementPluginInfo.
        /// </summary>
        private static void    Xml_StackElementPluginInfo_17(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Declared with the list type from StackElementPluginSkeleton, which matches the
            // out_StackElementPlugin.PluginInfoList segment of the fingerprint.
            StackElementPluginSkeleton.PluginInfoList _retval;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // No arguments to read.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).StackElementPluginInfo_impl(out _retval);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // Plugin information returned.
                i_context.AddRetval(_retval);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method CandidateStackPointRefs.
        /// </summary>
        private static void    Xml_CandidateStackPointRefs_18(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Plugin type string.
            string _pluginType;
            // Filled by the impl.
            PortGroupSkeleton.StackElementPluginList _candidateList;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the plugin type; it is passed on without a check.
                _pluginType = (string) i_context.GetArg(typeof(string), 0);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).CandidateStackPointRefs_impl(_pluginType, out _candidateList);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // Candidate list returned.
                i_context.AddRetval(_candidateList);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method DodPackageToPortGroup.
        /// </summary>
        private static void    Xml_DodPackageToPortGroup_19(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // List of package names.
            PortGroupSkeleton.StringVector _packageName;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the StringVector.
                _packageName = (PortGroupSkeleton.StringVector) i_context.GetArg(typeof(PortGroupSkeleton.StringVector), 0);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).DodPackageToPortGroup_impl(_packageName);

                // No out arguments, so the reply is empty.
                i_context.BeginResponse();


                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method SetArpForGateway.
        /// </summary>
        private static void    Xml_SetArpForGateway_20(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Address, then flag, as in the schema.
            string _ipAddress;
            // Flag passed through to the impl.
            bool _val;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the address.
                _ipAddress = (string) i_context.GetArg(typeof(string), 0);
                // Index 1 is the flag.
                _val = (bool) i_context.GetArg(typeof(bool), 1);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).SetArpForGateway_impl(_ipAddress, _val);

                // Empty reply.
                i_context.BeginResponse();


                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetGatewayMacForIp.
        /// </summary>
        private static void    Xml_GetGatewayMacForIp_21(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Address to look up.
            string _ipAddress;
            // Filled by the impl.
            string _gatewayMac;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the address.
                _ipAddress = (string) i_context.GetArg(typeof(string), 0);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetGatewayMacForIp_impl(_ipAddress, out _gatewayMac);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // The MAC string becomes the return value.
                i_context.AddRetval(_gatewayMac);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method ForceARPCacheRefresh.
        /// </summary>
        private static void    Xml_ForceARPCacheRefresh_22(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // No locals: this method has neither in nor out arguments.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Still releases the request's arguments before the impl runs.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).ForceARPCacheRefresh_impl();

                // Empty reply.
                i_context.BeginResponse();


                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetIpV4V6RangeList.
        /// </summary>
        private static void    Xml_GetIpV4V6RangeList_23(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Port descriptor string.
            string _port;
            // Filled by the impl.
            PortGroupSkeleton.IpV4V6RangeInfoList _ipRangeList;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the descriptor; it is passed on unparsed.
                _port = (string) i_context.GetArg(typeof(string), 0);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetIpV4V6RangeList_impl(_port, out _ipRangeList);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // Range list returned.
                i_context.AddRetval(_ipRangeList);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method GetStackConfigurationsPerformed.
        /// </summary>
        private static void    Xml_GetStackConfigurationsPerformed_24(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Filled by the impl.
            int _count;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // No arguments to read.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).GetStackConfigurationsPerformed_impl(out _count);

                // Reply begun after the impl returns.
                i_context.BeginResponse();

                // Count returned as is.
                i_context.AddRetval(_count);

                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method RunScript.
        /// </summary>
        private static void    Xml_RunScript_25(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // The file argument arrives as a FileTransferContext.
            FileTransferContext _scriptFile;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the script file.
                _scriptFile = (FileTransferContext) i_context.GetArg(typeof(FileTransferContext), 0);
                // Released before the impl call.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).RunScript_impl(_scriptFile);

                // Empty reply.
                i_context.BeginResponse();


                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Xml skeleton for method RunScriptOnPort.
        /// </summary>
        private static void    Xml_RunScriptOnPort_26(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Port id first, as in the schema.
            string _uniquePortId;
            // Script file second.
            FileTransferContext _scriptFile;

            // Lock held across the impl and the reply.
            using (Lock _lock_i_object = new Lock(i_object))
            {
                // Index 0 is the port id.
                _uniquePortId = (string) i_context.GetArg(typeof(string), 0);
                // Index 1 is the file context.
                _scriptFile = (FileTransferContext) i_context.GetArg(typeof(FileTransferContext), 1);
                // Released after both reads.
                i_context.ReleaseArgs();

                ((PortGroupSkeleton)i_object).RunScriptOnPort_impl(_uniquePortId, _scriptFile);

                // Empty reply.
                i_context.BeginResponse();


                // Sent under the lock.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Looks up a handler without an instance. The Hashtable indexer returns null for an
        /// unknown fingerprint, so callers must test for null.
        /// </summary>
        public static XRemoteMethod    GetRemoteMethodStatic(string i_fingerprint)
        {
            // A cast of null gives null, so an unknown key yields null rather than an exception.
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Instance form of the same lookup, reading the table that holds both the inherited and
        /// the PortGroup fingerprints.
        /// </summary>
        public override XRemoteMethod    GetRemoteMethod(string i_fingerprint)
        {
            // Returns null for an unknown fingerprint.
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Adds no matching of its own and defers to the base implementation.
        /// </summary>
        public override bool  EventMatcher(XmlRequestContext i_context)
        {
            // The base result is returned unchanged.
            return base.EventMatcher(i_context);
        }

        /// <summary>
        /// Builds a new descriptor on every read, so the callers never share one instance.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo
        {
            // Lists the ten structure types with version 1 and flag false, then PortGroup itself
            // with version 2 and flag true, matching the version attributes in kMetaSchema.
            get
            {
                // Lists and enums from the schema are not entered here; only the structures and
                // the node are.
                ArrayList _udts = new ArrayList();
                // Port structure, version 1.
                _udts.Add(new PackageManager.UserDefinedTypeVersion("PortGroup.Port", 1, false));
                // VlanInfo, version 1.
                _udts.Add(new PackageManager.UserDefinedTypeVersion("PortGroup.VlanInfo", 1, false));
                // InterfaceInfo, version 1.
                _udts.Add(new PackageManager.UserDefinedTypeVersion("PortGroup.InterfaceInfo", 1, false));
                // IpRangeInfo, version 1.
                _udts.Add(new PackageManager.UserDefinedTypeVersion("PortGroup.IpRangeInfo", 1, false));
                // MacRangeInfo, version 1.
                _udts.Add(new PackageManager.UserDefinedTypeVersion("PortGroup.MacRangeInfo", 1, false));
                // VlanRangeInfo, version 1.
                _udts.Add(new PackageManager.UserDefinedTypeVersion("PortGroup.VlanRangeInfo", 1, false));
                // RangeInformation, version 1.
                _udts.Add(new PackageManager.UserDefinedTypeVersion("PortGroup.RangeInformation", 1, false));
                // IPort, version 1.
                _udts.Add(new PackageManager.UserDefinedTypeVersion("PortGroup.IPort", 1, false));
                // IpPairInfo, version 1.
                _udts.Add(new PackageManager.UserDefinedTypeVersion("PortGroup.IpPairInfo", 1, false));
                // IpV4V6RangeInfo, version 1.
                _udts.Add(new PackageManager.UserDefinedTypeVersion("PortGroup.IpV4V6RangeInfo", 1, false));
                // The node itself, at version 2 as in the Node element, and the only entry flagged
                // true.
                _udts.Add(new PackageManager.UserDefinedTypeVersion("PortGroup", 2, true));
                // Built over the base skeleton's class info, with typeof(PortGroup), the node
                // name, version 2, the structure list and an empty final string.
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(PortGroup), "PortGroup", 2, true, _udts, "");
            }
        }
    }
}
