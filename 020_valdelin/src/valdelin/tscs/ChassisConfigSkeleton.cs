/*
 * Declares the abstract server-side skeleton for a chassis and port configuration object. An
 * embedded XML meta-schema describes the object's two properties, its struct, list and enum types,
 * and its remote methods. Each active Method2 entry in that schema is matched by one protected
 * abstract _impl method, which a derived class must supply. Schema inputs appear as i_ parameters
 * and outputs as out o_ parameters, in the order the schema lists them. Static fields hold a
 * schema node and a method table shared by every instance. Two private handlers are paired by name
 * with the two schema properties.
 */
using System;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    public abstract partial class ChassisConfigSkeleton : XProtocolObject
    {
        /// <summary>
        /// This is a verbatim string, so each doubled quote inside stands for one quote character
        /// in the XML text. As a const, its value is compiled into every caller that reads it. The
        /// Node root declares the chassisChain and useConfigLayerV2 properties, then the types the
        /// methods exchange, then one Method2 per operation. The SetUserData entry sits inside an
        /// XML comment, so it declares nothing and has no _impl below. Every struct and member is
        /// marked version 1. Enum values run from 0 without gaps, so a value such as 3 in
        /// eLinkState is kLinkDown.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""ChassisConfig"" baseType="""">
                <description>Object to provide certain services related to Chassis and port CPUs.</description>
            	<help>ChassisConfig object provides services to obtain Chassis and port configuration information,  
            	perform certain functions on the ports like takeOwnership, reboot port cpu etc.,, and
            	configure port's layer1 parameters.
            	</help>      
                <PropertyNodeList nodeType=""Chassis"">
                    <name>chassisChain</name>
                    <description>The chassis chain object containing information about chassis chain.</description>
                </PropertyNodeList>
                
                <PropertyBoolean>
            		<name>useConfigLayerV2</name>
            		<description>Boolean to indicate whether to use ConfigLayerV2 for TestConfigure</description>
                </PropertyBoolean>
                
                <Struct name=""PortAddress"" version=""1"">
                    <help>Structure to hold information about the complete address of a port in a chassis.</help>
                    <Member name=""chassisHostName"" type=""string"" default="""" version=""1"" >
            			<help>DNS name of the chassis.</help>
                    </Member>
                    <Member name=""cardId"" type=""int32"" default=""0"" version=""1"" >
            			<help>Identifier of the card the port belongs to.</help>
                    </Member>
                    <Member name=""portId"" type=""int32"" default=""0"" version=""1"" >
            			<help>Identifier of the port.</help>
                    </Member>
                </Struct>
            
                <List name=""PortAddressVector"" type=""ChassisConfig.PortAddress"" >
            		<help>List of Port address structure.</help>
                </List>
            
                <Enum name=""eLinkState"">
                    <Choices>
                        <Choice symbol=""kLinkUp"" value=""0"" >
            				<help>Represent the port Link up state.</help>
                        </Choice>
                        <Choice symbol=""kLinkLoopBack"" value=""1"" >
            				<help>Represent port Loop back state.</help>
                        </Choice>
                        <Choice symbol=""kLinkPPPUp"" value=""2"" >
            				<help>Represent the port Link pppUp state.</help>
                        </Choice>
                        <Choice symbol=""kLinkDown"" value=""3"" >
            				<help>Represent the port Link down state.</help>
                        </Choice>
                    </Choices>
                    <help>Value of the port link state</help>
                </Enum>
                
                <Enum name=""eLayer1Type"">
                    <Choices>
                        <Choice symbol=""kLayer1GenericType"" value=""0"" >
            				<help>Generic type neither ethernet nor ATM.</help>
                        </Choice>
                        <Choice symbol=""kBasicEthernetGenericType"" value=""1"" >
            				<help>Basic Ethernet card type that only has autoNegotiate.</help>
                        </Choice>
                        <Choice symbol=""kEthernetFiberType"" value=""2"" >
            				<help>Card is of type SFPS4.</help>
                        </Choice>
                        <Choice symbol=""kEthernetFiberOnlyType"" value=""3"" >
            				<help>Card has only Fiber type.</help>
                        </Choice>
                        <Choice symbol=""kEthernetGenericType"" value=""4"" >
            				<help>Generic ethernet card like TXS4, TXS8 and ALM.</help>
                        </Choice>
                        <Choice symbol=""kEthernetELMType"" value=""5"" >
            				<help>Card of ELM type which has master/slave.</help>
                        </Choice>
                        <Choice symbol=""kEthernetDualPhyType"" value=""6"" >
            				<help>Card of type STXS4 with Copper/Fiber options.</help>
                        </Choice>
                        <Choice symbol=""kGigabitEthernetGenericType"" value=""7"" >
            				<help>Basic Gigabit Ethernet type.</help>
                        </Choice>
                        <Choice symbol=""kGigabitXAUIType"" value=""8"" >
            				<help>Card of XAUI type.</help>
                        </Choice>
                        <Choice symbol=""kGigabitXenPakType"" value=""9"" >
            				<help>Card of XenPAk type.</help>
                        </Choice>
                        <Choice symbol=""kFiberGenericType"" value=""10"" >
            				<help>Card to represnt generic Sonet type.</help>
                        </Choice>
                        <Choice symbol=""kATMGenericType"" value=""11"" >
            				<help>ATM type card.</help>
                        </Choice>
                        <Choice symbol=""kPOSGenericType"" value=""12"" >
            				<help>POS type card or ATM card in POS Mode.</help>
                        </Choice>
                        <Choice symbol=""kTenGigabitWANType"" value=""13"" >
            				<help>Card in 10 Gigabit LAN ethernet mode. </help>
                        </Choice>
                        <Choice symbol=""kTenGigabitLANType"" value=""14"" >
            				<help>Card in 10 gigabit WAN ethernet mode.</help>
                        </Choice>
                    </Choices>
                    <help>The Layer1 type of the card.</help>
                </Enum>
            
            	<Enum name=""eFileFormat"">
                    <Choices>
                        <Choice symbol=""kTxtFormat"" value=""0"" >
            				<help>a text file suitable for import into a database.</help>
                        </Choice>
                        <Choice symbol=""kCapFormat"" value=""1"" >
            				<help>a binary format for use with IxExplorer's File Import function.</help>
                        </Choice>
                        <Choice symbol=""kEncFormat"" value=""2"" >
            				<help>a binary format for use with NAI's Sniffer program (Snifer 4.x).</help>
                        </Choice>
                        <Choice symbol=""kEncOldFormat"" value=""3"" >
            				<help>a binary format for use with NAI's Sniffer program (Snifer 1.x).</help>
                        </Choice>
                    </Choices>
                    <help>The type of the file</help>
                </Enum>
                
                <List name=""Layer1TypeList"" type=""ChassisConfig.eLayer1Type"" >
            		<help>List of enumerators of type eLayer1Type.</help>
                </List>
            
            	<Struct name=""Port"" version=""1"">
            		<help>Structure to hold information about a port.</help>
                    <Member name=""portAddr"" type=""ChassisConfig.PortAddress"" version=""1"" >
            			<help>Embedded structure containing port Address information.</help>
                    </Member>
                    <Member name=""typeName"" type=""string"" version=""1"" >
            			<help>Typename of the port</help>
                    </Member>
                    <Member name=""owner"" type=""string"" version=""1"" >
            			<help>Name of the port owner.</help>
                    </Member>
                    <Member name=""linkSt"" type=""ChassisConfig.eLinkState"" version=""1"" >
            			<help>The link state of the port.</help>
                    </Member>
                    <Member name=""speed"" type=""int32"" version=""1"" >
            			<help>The link speed of the port.</help>
                    </Member>
                    <Member name=""duplex"" type=""int32"" version=""1"" >
            			<help>The duplex of the port(either half or full).</help>
                    </Member>
                    <Member name=""uniquePortNo"" type=""string"" version=""1"" >
            			<help>The unique identifier used to identify the port. 
            			     It is unique to the chassis/card/port combination.
            			</help>
                    </Member>
                    <Member name=""layer1Class"" type=""string"" version=""1"" >
            			<help>String representing the layer1 class of the port. This can be Ethernet, ATM or POS.</help>
                    </Member>
                    <Member name=""allowedLayer1Type"" type=""ChassisConfig.Layer1TypeList"" version=""1"" >
            			<help>List of layer1types that can be applicable for this port in the current mode.</help>
                    </Member>
                </Struct>
            
                <List name=""PortVector"" type=""ChassisConfig.Port"" >
            		<help>List of Port structures.</help>
                </List>    
                
            	<Struct name=""Card"" version=""1"">
            		<help>Structure to hold information about a card in a chassis.</help>
                    <Member name=""cardId"" type=""int32"" version=""1"" >
            			<help>Identifier of the card.</help>
                    </Member>
                    <Member name=""typeName"" type=""string"" version=""1"" >
                    	<help>Name of card type.</help>
                    </Member>
                    <Member name=""cardVersion"" type=""int32"" version=""1"" >
                    	<help>Version of the card.</help>
                    </Member>
                    <Member name=""fpgaVersion"" type=""int32"" version=""1"" >
                    	<help>FPGA version of the card.</help>
                    </Member>
                    <Member name=""portVector"" type=""ChassisConfig.PortVector"" version=""1"" >
                    	<help>List of port structures containing information about all 
                    	      the ports in the card.
                    	</help>
                    </Member>
                </Struct>
            
                <List name=""CardVector"" type=""ChassisConfig.Card"" >
            		<help>List of card structures.</help>
                </List>
            
                <List name=""StringVector"" type=""string"" >
            		<help>List of strings.</help>
            	</List>
            		
                <Struct name=""XPChassis"" version=""1"">
            		<help>Structure to hold the complete information about a Chassis.</help>
                    <Member name=""chassisId"" type=""int32"" version=""1"" >
                    	<help>Identifier for the Chassis.</help>
                    </Member>
                    <Member name=""chassisName"" type=""string"" version=""1"" >
                    	<help>Name of the Chassis.</help>
                    </Member>
                    <Member name=""managementIp"" type=""string"" version=""1"" >
                    	<help>Management IP or the base address of the chassis.</help>
                    </Member>
                    <Member name=""typeName"" type=""string"" version=""1"" >
                    	<help>Type of the chassis.</help>
                    </Member>
                    <Member name=""sequenceNumber"" type=""int32"" version=""1"" >
                    	<help>A number indicating sequence of the chassis.</help>
                    </Member>
                    <Member name=""cardVector"" type=""ChassisConfig.CardVector"" version=""1"" >
                    	<help>List of card strutures containing information 
                    	      about all the cards in the chassis.
                    	</help>
                    </Member>
                    <Member name=""master"" type=""bool"" version=""1"" >
                    	<help>boolean indicating whether the chassis is a master.(in a chain).</help>
                    </Member>
                </Struct>
            
              <Enum name=""eTimeSource"">
                <Choices>
                  <Choice symbol=""kInternal"" value=""0"" >
                    <help>Internal timing for chassis.</help>
                  </Choice>
                  <Choice symbol=""kGpsServer"" value=""1"" >
                    <help>GPS unit.</help>
                  </Choice>
                  <Choice symbol=""kCdma"" value=""2"" >
                    <help>CDMA unit.</help>
                  </Choice>
                  <Choice symbol=""kGpsAfd1Server"" value=""3"" >
                    <help>GPS receiver.</help>
                  </Choice>
                </Choices>
                <help>Indicates the source for the time server for a chassis.</help>
              </Enum>
                
                <Struct name=""XPChassis2"" version=""1"">
            		<help>Structure to hold the complete information about a Chassis.</help>
                    <Member name=""chassisId"" type=""int32"" version=""1"" >
                    	<help>Identifier for the Chassis.</help>
                    </Member>
                    <Member name=""chassisName"" type=""string"" version=""1"" >
                    	<help>Name of the Chassis.</help>
                    </Member>
                    <Member name=""managementIp"" type=""string"" version=""1"" >
                    	<help>Management IP or the base address of the chassis.</help>
                    </Member>
                    <Member name=""typeName"" type=""string"" version=""1"" >
                    	<help>Type of the chassis.</help>
                    </Member>
                    <Member name=""sequenceNumber"" type=""int32"" version=""1"" >
                    	<help>A number indicating sequence of the chassis.</help>
                    </Member>
                    <Member name=""cardVector"" type=""ChassisConfig.CardVector"" version=""1"" >
                    	<help>List of card strutures containing information 
                    	      about all the cards in the chassis.
                    	</help>
                    </Member>
                    <Member name=""master"" type=""bool"" version=""1"" >
                    	<help>boolean indicating whether the chassis is a master.(in a chain).</help>
                    </Member>
                    <Member name=""cableLength"" type=""int32"" version=""1"" >
                    	<help>Cable Length from previous chassis to the current chassis in a chain.</help>
                    </Member>
                    <Member name=""timeSource"" type=""ChassisConfig.eTimeSource"" version=""1"">
                        <help>The time source for the chassis.</help>
                    </Member>
                </Struct>
                
                <Struct name=""Layer1"" version=""1"">
            		<help>Structure to hold information to set Layer1 information for the chassis.</help>
                    <Member name=""chassisHostName"" type=""string"" version=""1"" >
                    	<help>Host name of the chassis.</help>
                    </Member>
                    <Member name=""xml"" type=""string"" version=""1"" >
                    	<help>XML string containing information about the layer1 settings.</help>
                    </Member>
                </Struct>
            
                <Struct name=""PackagePort"" version=""1"">
            		<help>Structure to hold information on Dod packages to download and the ports to download to..</help>
                    <Member name=""portAddr"" type=""ChassisConfig.PortAddress"" version=""1"" >
                    	<help>Port address structure conatining information regarding the port.</help>
                    </Member>
                    <Member name=""packages"" type=""ChassisConfig.StringVector"" version=""1"" >
                    	<help>List of packages to download.</help>
                    </Member>
                </Struct>
            
                <List name=""Layer1ConfigVector"" type=""ChassisConfig.Layer1"" >
            		<help>List of Layer1 structures.</help>
                </List>
                <List name=""PackagePortVector"" type=""ChassisConfig.PackagePort"" >
            		<help>List of packagePort structures.</help>
                </List>
            
            	<List name=""LongVector"" type=""int32"" >
            		<help>List of longs.</help>
            	</List>
            	<List name=""BoolVector"" type=""bool"" >
            		<help>List of booleans.</help>
            	</List>
            	
            	<Struct name=""ChNicAddress"" version=""1"">
                    <help>Struct to represent Nic Address</help>
                    <Member name=""chassisIp"" type=""string"" version=""1"">
            	        <help>Chassis ip</help>
            	    </Member>
            	    <Member name=""cardId"" type=""int32"" version=""1"">
            	        <help>Card id</help>
            	    </Member>
            	    <Member name=""portId"" type=""int32"" version=""1"">
            	        <help>Port id</help>
            	    </Member>
            	    <Member name=""nicId"" type=""int32"" version=""1"">
            	        <help>Nic id</help>
            	    </Member>
                </Struct>
            	
            	<Struct name=""ChNic"" version=""1"">
            	    <help>Struct representing a NIC</help>
            	    <Member name=""nicAddress"" type=""ChassisConfig.ChNicAddress"" version=""1"">
            	        <help>The id of the NIC</help>
            	    </Member>
            	    <Member name=""typeName"" type=""string"" version=""1"">
            	        <help>Name of the type</help>
            	    </Member>
            	    <Member name=""linkState"" type=""int32"" version=""1"">
            	        <help>Whether the link is up or down</help>
            	    </Member>
            	    <Member name=""speed"" type=""int32"" version=""1"">
            	        <help>Speed</help>
            	    </Member>
            	    <Member name=""duplex"" type=""int32"" version=""1"">
            	        <help>Whether half or full duplex</help>
            	    </Member>
            	    <Member name=""physicalType"" type=""ChassisConfig.eLayer1Type"" version=""1"">
            	        <help>Physical type</help>
            	    </Member>
            	</Struct>
            	
            	<List name=""SeqNicVector"" type=""ChassisConfig.ChNic"" >
            		<help>List of NIC structures.</help>
                </List>
            	
               
                
                <List name=""SeqNicAddressVector"" type=""ChassisConfig.ChNicAddress"" >
            		<help>List of Nic Addresses structures.</help>
                </List>
            
                <Enum name=""ePortAttribute"">
                    <Choices>
                        <Choice symbol=""kControlData"" value=""0"" >
            				<help>Attribute to represent control or data capability.</help>
                        </Choice>
                        <Choice symbol=""kPacketGroup"" value=""1"" >
            				<help>Packet group attribute representing regular and wide packet group.</help>
                        </Choice>
                        <Choice symbol=""kDataCaptureCapability"" value=""2"" >
            				<help>Data capture capability.</help>
                        </Choice>
                        <Choice symbol=""kMediaType"" value=""3"" >
            				<help>Media type of the card(copper of fiber).</help>
                        </Choice>
                        <Choice symbol=""kCardMode"" value=""4"" >
            				<help>Attribute to represent Mode of the card.</help>
                        </Choice>
                        <Choice symbol=""kSpeed"" value=""5"" >
            				<help>Speed attribute.</help>
                        </Choice>
                    </Choices>
                    <help>Port attributes.</help>
                </Enum>
                
                			
                <Enum name=""ePortCapabilityValues"">
                    <Choices>
            			<Choice symbol=""kControl"" value=""0"" >
            				<help>Denotes Control capability.</help>
                        </Choice>
                        <Choice symbol=""kData"" value=""1"" >
            				<help>Denotes data capability.</help>
                        </Choice>
                        <Choice symbol=""kRegularPacketGroup"" value=""2"" >
            				<help>Denotes regular packet group receive mode capability.</help>
                        </Choice>
                        <Choice symbol=""kWidePacketGroup"" value=""3"" >
            				<help>Denotes wide packet group receive mode capability.</help>
                        </Choice>
                        <Choice symbol=""kDataCaptureCapable"" value=""4"" >
            				<help>Denotes data capture capability.</help>
                        </Choice>
                        <Choice symbol=""kCopper"" value=""5"" >
            				<help>Denotes card supports copper.</help>
                        </Choice>
                        <Choice symbol=""kFiber"" value=""6"" >
            				<help>Denotes card supports fiber.</help>
                        </Choice>
                        <Choice symbol=""kGenericEthernetMode"" value=""7"" >
            				<help>Denotes the card supports generic ethernet.</help>
                        </Choice>
                        <Choice symbol=""kTenGigLANMode"" value=""8"" >
            				<help>Denotes the card supports 10 Gigabit LAN.</help>
                        </Choice>
                        <Choice symbol=""kTenGigWANMode"" value=""9"" >
            				<help>Denotes the card supports 10 gigabit WAN.</help>
                        </Choice>
                        <Choice symbol=""kATMMode"" value=""10"" >
            				<help>Denotes the card supports ATM.</help>
                        </Choice>
                        <Choice symbol=""kPOSMode"" value=""11"" >
            				<help>Denotes the card supports POS.</help>
                        </Choice>            
                        <Choice symbol=""kOC48POSMode"" value=""12"" >
            				<help>Denotes the card supports OC 48 POS.</help>
                        </Choice>
                        <Choice symbol=""kOC192POSMode"" value=""13"" >
            				<help>Denotes that the card supports OC 192 POS.</help>
                        </Choice>
                        <Choice symbol=""kHalf10"" value=""14"" >
            				<help>Denotes the card supports 10 Half duplex speed.</help>
                        </Choice>
                        <Choice symbol=""kFull10"" value=""15"" >
            				<help>Denotes that the card supports 10 Full duplex speed.</help>
                        </Choice>
                        <Choice symbol=""kHalf100"" value=""16"" >
            				<help>Denotes that the card supports 100 Half duplex speed.</help>
                        </Choice>
                        <Choice symbol=""kFull100"" value=""17"" >
            				<help>Denotes the card supports 100 full duplex speed.</help>
                        </Choice>
                        <Choice symbol=""kFull1000"" value=""18"" >
            				<help>Denotes the card supports Gigabit speed.</help>
                        </Choice>
                    </Choices>
                    <help></help>
                </Enum>
                
                
                <Struct name=""CapabilityMatrix"" version=""1"">
                    <help>Structure containing an enumerator denoting a particular kind of capability and a boolean that is true if the 
                          port has that capability. For example if the enum if kFiber and boolean is true it means the port supports fiber mode.</help>
                    <Member name=""portAttrib"" type=""ChassisConfig.ePortCapabilityValues"" version=""1"">
            	        <help>The enumerator representing the capability</help>
            	    </Member>
            	    <Member name=""featureCapability"" type=""bool"" version=""1"">
            	        <help>Boolean value representing whether the capability value is supported or not.</help>
            	    </Member>
                </Struct>
                
                <List name=""CapabilityMatrixVector"" type=""ChassisConfig.CapabilityMatrix"" >
            		<help>List of capabilityMatrix structures.</help>
                </List>
                
                <Struct name=""PortAddressWithProperties"" version=""1"">
                    <help>Structure representing the capability values of one port.</help>        
            	    <Member name=""cardID"" type=""int32"" version=""1"">
            	        <help>Identifier of the card.</help>
            	    </Member>
            	    <Member name=""portID"" type=""int32"" version=""1"">
            	        <help>Identifier of the port.</help>
            	    </Member>
            	    <Member name=""capabilityVector"" type=""ChassisConfig.CapabilityMatrixVector"" version=""1"">
            	        <help>Capability list containing the information about the capability of the port.
            	        The list has one capabilityMatrix for each ePortCapabilityValues enumerator.</help>
            	    </Member>
                </Struct>
                
                <List name=""PortAddressWithPropertiesVector"" type=""ChassisConfig.PortAddressWithProperties"" >
            		<help>List of PortAddressWithProperties structure.</help>
                </List>
            
                <List name=""PortCapabilityEnumVector"" type=""ChassisConfig.ePortCapabilityValues"" >
            		<help>List of Port attribute enumerators.</help>
                </List>
            
            	
                <Method2 name=""EstablishConnection"">
                    <help>Make a connection to the hardware manager.</help>
                    <Argument name=""chassisHostName"" type=""string"" direction=""in"" >
            			<help>List of ports of which to take ownership.</help>
            		</Argument>
                    <Argument name=""retval"" type=""bool"" direction=""out"" >
            			<help>List of ports of which to take ownership.</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""TakeOwnership"">
                    <help>-deprecated- Take the ownership( optionally can force the taking of ownership)of a set of ports.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>List of ports of which to take ownership.</help>
            		</Argument>
                    <Argument name=""forced"" type=""bool"" direction=""in"" >
            			<help>Whether ownership should be taken forced.</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""ClearOwnership"">
                    <help>-deprecated- Clear the ownership( optionally can force the clearing of ownership)of a set of ports.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>List of ports of which to clear ownership.</help>
            		</Argument>
                    <Argument name=""forced"" type=""bool"" direction=""in"" >
            			<help>Whether ownership should be force cleared.</help>
            		</Argument>
                </Method2>
                
                <Method2 name=""TakeOwnership_V2"">
                    <help>Take the ownership( optionally can force the taking of ownership) of a set of ports.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>List of ports of which to take ownership.</help>
            		</Argument>
                    <Argument name=""forced"" type=""bool"" direction=""in"" >
            			<help>Whether ownership should be taken forced.</help>
            		</Argument>
            		<Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"" >
            			<help>List of ports that could not be taken.</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""ClearOwnership_V2"">
                    <help>Take the ownership( optionally can force the taking of ownership)of a set of ports.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>List of ports of which to take ownership.</help>
            		</Argument>
                    <Argument name=""forced"" type=""bool"" direction=""in"" >
            			<help>Whether ownership should be taken forced.</help>
            		</Argument>
            		<Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"" >
            			<help>List of ports that could not be cleared.</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""GetPortInformation"">
                    <help>Get the current port information such as speed, link state etc., for a set of ports. </help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to get information.</help>
            		</Argument>
                    <Argument name=""portInfo"" type=""ChassisConfig.PortVector"" direction=""out"" >
            			<help>Reference to the port info structure.</help>
            		</Argument>
                </Method2>
            
                <!--
                <Method2 name=""SetUserData"">
                    <help>Set the user data information in the chassis.</help>
                    <Argument name=""chassisHostName"" type=""string"" direction=""in"" >
            			<help>Name of the chassis.</help>
                    </Argument>
                    <Argument name=""username"" type=""string"" direction=""in"" >
            			<help>Name of the user.</help>
                    </Argument>
                    <Argument name=""comment"" type=""string"" direction=""in"" >
            			<help>Comment to add.</help>
                    </Argument>
                    <Argument name=""timeout"" type=""int32"" direction=""in"" >
            			<help>Timeout period in seconds.</help>
                    </Argument>
                </Method2>
                -->
            
                <Method2 name=""ResetPortCpu"">
                    <help>Reboot the port CPU</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to reboot.</help>
            		</Argument>
                </Method2>
            
            	<Method2 name=""ResetPortCpu_V2"">
                    <help>Reboot the port CPU</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to reboot.</help>
            		</Argument>
            		<Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"" >
            			<help>List of ports that failed to reboot.</help>
            		</Argument>
                </Method2>  
                
                <Method2 name=""SetFactoryDefaults"">
                    <help>Set the settings on the ports back to what was in factory defaults.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of Ports to set the factory defaults.</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""SetFactoryDefaults_V2"">
                    <help>Set the settings on the ports back to what was in factory defaults.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of Ports to set the factory defaults.</help>
                    </Argument>
                    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"" >
            			<help>List of ports that failed to set to factory defaults.</help>
            		</Argument>
                </Method2>
                
                <Method2 name=""SetModeDefaults"">
                    <help>Set the settings on the ports back to what was in mode defaults.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of Ports to set the factory defaults.</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""SetModeDefaults_V2"">
                    <help>Set the settings on the ports back to what was in mode defaults.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of Ports to set the mode defaults.</help>
                    </Argument>
                    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"" >
            			<help>List of ports that failed to set to mode defaults.</help>
            		</Argument>
                </Method2>
                
                <Method2 name=""ConfigurePhysical"">
                    <help>Configure layer1 information on the ports.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Ports to write the changes to.</help>
                    </Argument>
                    <Argument name=""xml"" type=""string"" direction=""in"" >
            			<help>The string containing the xml data.</help>
            		</Argument>
                </Method2>
            			
                <Method2 name=""SetBaseAddress"">
                    <help>Method to set the base management ip address used for the ports.</help>
                    <Argument name=""chassisHostName"" type=""string"" direction=""in"" >
            			<help>DNS name of the chassis.</help>
            		</Argument>
                    <Argument name=""baseIpAddress"" type=""string"" direction=""in"" >
            			<help>Base IP address to set to.</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""WriteChangesToPort"">
                    <help>Method to enforce changes on the IxServer after making changes to a port via the chPort structure.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Ports to write the changes to.</help>
                    </Argument>
                    
                </Method2>
            
                <Method2 name=""ClearPcpuGrpTimeStamp"">
                    <help>Method to synchronize the time stamp on ports even within a chassis.</help>
                    <Argument name=""chassisHostName"" type=""string"" direction=""in"" >
            			<help>Dns name or IP address of the Chassis.</help>
            		</Argument>
                </Method2>
            
               <Method2 name=""StartCapture"">
                    <help>Method to start capture on ports.</help>
            	<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to start capture</help>
            		</Argument>
                </Method2>
            
               <Method2 name=""StopCapture"">
                    <help>Method to stop capture on ports.</help>
            	<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to stop capture</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""StartTransmit"">
                    <help>Method to start transmsit.</help>
            	<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to start transmit.</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""StopTransmit"">
                    <help>Method to stop transmsit.</help>
            	<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to stop transmit.</help>
            		</Argument>
                </Method2>
            
            	<Method2 name=""StartLatency"">
                    <help>Method to start latency on ports.</help>
            	<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to start latency</help>
            		</Argument>
                </Method2>
            
               <Method2 name=""StopLatency"">
                    <help>Method to stop latency on ports.</help>
            	<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to stop latency</help>
            		</Argument>
                </Method2>
                
                <Method2 name=""ClearTimeStamp"">
                    <help>Method to clear all time stamps in order to synchronize the time stamps throughout the chassis chain.</help>
            		<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to clear the timestamps.</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""SwitchToCapture"">
                    <help>Method to switch the ports to capture mode.</help>
            		<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to switch to capture mode.</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""SwitchToPacketGroup"">
                    <help>Method to switch the ports to packet groups mode.</help>
            		<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to switch to packet groups mode.</help>
            		</Argument>
            		<Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"" >
            			<help>List of ports that failed to switch to packets .</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""SwitchToWidePacketGroup"">
                    <help>Method to switch the ports to wide packet groups mode.</help>
            		<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to switch to wide packet groups mode.</help>
            		</Argument>
            		<Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"" >
            			<help>List of ports that failed to switch to wide packets.</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""SwitchToPacketStreams"">
                    <help>Method to switch the ports to packet streams mode.</help>
            	<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to switch to packet streams mode.</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""SwitchToAdvancedScheduler"">
                    <help>Method to switch to advanced streams scheduler mode.</help>
            	<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to switch to advanced streams scheduler mode.</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""SimulateLinkState"">
                    <help>Method to simulate the link (up and down).</help>
            	<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to simulate the link.</help>
            		</Argument>
            	<Argument name=""linkStateUp"" type=""bool"" direction=""in"" >
            			<help>TRUE if you want to have the link up and FALSE if simulate cable disconnect</help>
            		</Argument>
                </Method2>
            
                <Method2 name=""SetCaptureFile"">
                    <help>Method to write the capture buffer to a file.</help>
            	<Argument name=""port"" type=""string"" direction=""in"" >
            			<help>the port.</help>
            		</Argument>
            	<Argument name=""numPackets"" type=""int32"" direction=""in"" >
            		<help>Number of packets to retrieve.</help>
            	</Argument>
            	<Argument name=""exportFileName"" type=""string"" direction=""in"" >
            			<help>File name of the exported file capture buffer.</help>
            		</Argument>
                </Method2>
                
                <Method2 name=""SetCaptureFile_V2"">
                    <help>Method to write the capture buffer to a file.</help>
            	<Argument name=""port"" type=""string"" direction=""in"" >
            			<help>the port.</help>
            		</Argument>
            	<Argument name=""numPackets"" type=""int32"" direction=""in"" >
            		<help>Number of packets to retrieve.</help>
            	</Argument>
            	<Argument name=""fileFormat"" type=""ChassisConfig.eFileFormat"" direction=""in"" >
            			<help>Format of the file.</help>
            		</Argument>
            	<Argument name=""outFile"" direction=""out"" type=""file"">
                        <help>file on the client with capture buffer</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""ImportPrtFile_V2"">
                    <help>Method to import a port configuration to a list of ports.</help>
            	<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to import the file.</help>
            		</Argument>
            	<Argument name=""inFile"" direction=""in"" type=""file"">
                        <help>file port configuration</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""GetPortMemory"">
                    <help>Method for getting the memory of a port.</help>
            	<Argument name=""port"" type=""string"" direction=""in"" >
            			<help>the port.</help>
            		</Argument>
            	<Argument name=""mbytes"" type=""int32"" direction=""out"" >
            			<help>number of Mbytes of the CPU port.</help>
            		</Argument>
                </Method2>
            
            	<!--void GetMemory(in string port, out LongVector mbytesVector) raises (valdelin::Error);-->
            	<Method2 name=""GetMemory"">
                    <help>Method for getting the memory of a list of port.</help>
            	<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to switch to advanced streams scheduler mode.</help>
            		</Argument>
            	<Argument name=""mbytesVector"" type=""ChassisConfig.LongVector"" direction=""out"" >
            			<help>list of number of Mbytes of the CPU ports.</help>
            		</Argument>
                </Method2>
                
                <Method2 name=""FileBeginDownLoad"">
                <help>Method to signify beginning upload a File to the test server.This method must be used in conjunction with 
                FileUploadSegment and FileEndDonwload.</help>
                     <Argument name=""filename"" type=""string"">
                     <help>Name of the file.</help>
                     </Argument>
                     <Argument name=""sessionId"" direction=""out"" type=""int32"">
            			<help>Session ID for upload the fileto tgest server.</help>
                     </Argument>
                </Method2>
                    
                <Method2 name=""FileUploadSegment"">
                <help>Method to upload a segment to testServer. This method must be called using the sessionID obtained by a call to
                FileBeginDownload methof.</help>
                     <Argument name=""sessionID"" type=""int32"">
            			<help>The session ID for the upload.</help>
                     </Argument>
                     <Argument name=""segment"" type=""octets"">
            			<help>The bytes containing the file segment.</help>
                     </Argument>
                </Method2>
            
                <Method2 name=""FileEndDownLoad"">
                <help>Method to indicate that the file upload is complete.</help>
                     <Argument name=""sessionID"" type=""int32"">
            			<help>The session ID for the upload.</help>
                     </Argument>
                </Method2>
                
                <Method2 name=""ImportPrtFile"">
                <help>Method to import a prt file.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to import the file</help>
            		</Argument>
            		<Argument name=""sessionID"" type=""int32"">
            			<help>Session ID for importing the file.</help>
            		</Argument>		
                    <Argument name=""retval"" type=""bool"" direction=""out"" >
            			<help>Return value of the method. If true, indicates success.</help>
            		</Argument>
                </Method2>
                
                <Method2 name=""GetChassisTopology"">
                    <help>Get the complete information about the topology of the chassis, including card and port information.</help>
                    <Argument name=""chassisHostName"" type=""string"" direction=""in"" >
            			<help>Dns name or IP address of the Chassis.</help>
            		</Argument>
                    <Argument name=""chassis"" type=""ChassisConfig.XPChassis"" direction=""out"" >
            			<help>Reference to the structure containing the chassis topology information.</help>
            		</Argument>
                </Method2>    
                
                <Method2 name=""GetDetailedChassisTopology"">
                    <help>Get the complete information about the topology of the chassis, including card and port information. This method also 
                          returns the capabilities of each of the ports in the chassis.
                    </help>
                    <Argument name=""chassisHostName"" type=""string"" direction=""in"" >
            			<help>Dns name or IP address of the Chassis.</help>
            		</Argument>
                    <Argument name=""chassis"" type=""ChassisConfig.XPChassis2"" direction=""out"" >
            			<help>Reference to the structure containing the chassis topology information.</help>
            		</Argument>
            		<Argument name=""portVec"" type=""ChassisConfig.PortAddressWithPropertiesVector"" direction=""out"" >
            			<help>Reference to the structure containing the Port capabilities information.</help>
            		</Argument>
                </Method2>
                
            
                <Method2 name=""CreateChassisChain"">
                    <help>Creates the chassis chain the chassis using the configured chassis chain information.</help>
                </Method2>
                
                <Method2 name=""EstablishChassisConnection"">
            		<help>EstablishConnection to the chassis</help>
            		<Argument name=""chassisHostName"" type=""string"" direction=""in"" >
            			<help>DNS name of the chassis.</help>
            		</Argument>
            		<Argument name=""retval"" type=""string"" direction=""out"" >
            			<help>DNS name of ip address of the connected chassis. If already connected with a different
            			alias, returns that alias.</help>
            		</Argument>
            	</Method2>
            	
            	<Method2 name=""ClearStatistics"">
                    <help>Method to start transmsit.</help>
            		<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to clear statistics.</help>
            		</Argument>
                </Method2>
                
                <Method2 name=""ClearStatistics_V2"">
                    <help>Method to clear statistics. The method returns also the ports on which stats could not be cleared.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
                        <help>Set of ports to clear statistics.</help>
                    </Argument>
                    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"" >
                        <help>List of ports that could not be cleared of statistics.</help>
                    </Argument>
                </Method2>
            
            	<Method2 name=""GetNicVector"">
                    <help>Returns the list of Nics for a particular port</help>
                    <Argument name=""uniquePortId"" type=""string"" direction=""in"">
                        <help>Port id for which the Nics are required</help>
                    </Argument>
                    <Argument name=""nics"" type=""ChassisConfig.SeqNicVector"" direction=""out"">
                        <help>Vector representing Nics</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""SetFactoryDefaultsForNics"">
                    <help>Set the factory defaults</help>
                    <Argument name=""nics"" type=""ChassisConfig.SeqNicAddressVector"" direction=""in"">
                        <help>Nics for which the settings are to be made</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""ConfigurePhysicalForNics"">
                    <help>Configure physical properties for Nics  </help>
                    <Argument name=""nics"" type=""ChassisConfig.SeqNicAddressVector"" direction=""in"">
                        <help>Vector of nics</help>
                    </Argument>
                    <Argument name=""xml"" type=""string"" direction=""in"">
                        <help>xml file that contains the configuration information.</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""StartTrafficGeneration"">
                    <help>Method to invoke a set of methods on a list of ports. This is a wrapper method that calls
                          StopTransmit, StopLatency, ClearStatistics, ClearTimeStamp.</help>
            		<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of  ports to call the wrapper API on.</help>
            		</Argument>
                </Method2>
                
                
                <Method2 name=""InvokeTranslatorModuleFunc"">
                    <help>Method to invoke a translator module function in a chassis.</help>
            		<Argument name=""chassisHostName"" type=""string"" direction=""in"" >
            			<help>Hostname of the chassis to talk to.</help>
            		</Argument>
            		<Argument name=""xml_in"" type=""string"" direction=""in"" >
            			<help>xml file to be sent to the translator Module</help>
            		</Argument>
            		<Argument name=""xmlStream"" type=""string"" direction=""out"" >
            			<help>xml file response from the translator Module</help>
            		</Argument>		
                </Method2>
                
                
                
                <Method2 name=""DownloadPackagesToPorts"">
                    <help>Method to download one package to a set of ports.</help>
            		<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>List of ports to download to.</help>
            		</Argument>
            		<Argument name=""File"" type=""file"" direction=""in"" >
            			<help>Package to download.</help>
            		</Argument>
            		<Argument name=""fileName"" type=""string"" direction=""in"" >
            			<help>Package name to download.</help>
            		</Argument>			
                </Method2>
                
                
                <Method2 name=""DeletePackagesFromPorts"">
                    <help>Method to delete packages from a set of ports.</help>
            		<Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>List of ports to delete packages from.</help>
            		</Argument>
            		<Argument name=""packages"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Package to delete.</help>
            		</Argument>	
                </Method2>
                
                
                
                <Method2 name=""InvokeTranslatorModuleFuncWithCompression"">
                    <help>Method to call Translator module with compressed input and output streams.</help>
            		<Argument name=""chassisHostName"" type=""string"" direction=""in"" >
            			<help>Hostname of the chassis.</help>
            		</Argument>
            		<Argument name=""xml_in"" type=""file"" direction=""in"" >
            			<help>Compressed xml file stream  to be sent to the translator Module</help>
            		</Argument>
            		<Argument name=""xmlStream"" type=""file"" direction=""out"" >
            			<help>Compressed xml file stream received from the translator Module. </help>
            		</Argument>		
                </Method2>
                
                <Method2 name=""RebootPortCpuAndBlockUntilReady"">
                    <help>Method to reboot the ports and then check if the ports are all ready.Method returns when all ports are ready.</help>
                    <Argument name=""portsIn"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to reboot and check for status.</help>
            		</Argument>
            		<Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"" >
            			<help>List of ports that could not be rebooted.</help>
            		</Argument>
                </Method2>
                
                <Method2 name=""ConfigurePhysical_V2"">
                    <help>Configure layer1 information on the ports and return failed ports.</help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Ports to write the changes to.</help>
                    </Argument>
                    <Argument name=""xml"" type=""string"" direction=""in"" >
            			<help>The string containing the xml data.</help>
            		</Argument>
            		<Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"" >
            			<help>List of ports that could not be set with Layer1 partamters.</help>
            		</Argument>
                </Method2>
                
                <Method2 name=""PingChassis"">
            		<help>Try connecting to chassis and see if it is up and Ixserver is also up</help>
            		<Argument name=""chassisHostName"" type=""string"" direction=""in"" >
            			<help>The string containing the chassisHostname.</help>
            		</Argument>
            		<Argument name=""retval"" type=""bool"" direction=""out"" >
            			<help>Return value of the method. If true, indicates success.</help>
            		</Argument>
                </Method2>
                
                <Method2 name=""GetPortInformation_V2"">
                    <help>Get the current port information such as speed, link state etc., for a set of ports.
            				Return the failed ports.
                    </help>
                    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"" >
            			<help>Set of ports to get port information.</help>
            		</Argument>
                    <Argument name=""portInfo"" type=""ChassisConfig.PortVector"" direction=""out"" >
            			<help>Reference to the port info structure.</help>
            		</Argument>
            		<Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"" >
            			<help>List of ports for which port information could not be obtained.</help>
            		</Argument>
                </Method2>
            	
            	<Method2 name=""GetFailedPortsForLayer1"">
                    <help>Method to obtain failed ports from ConfigLayer_V2 through TestConfigure method.
                    </help>
                    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"" >
            			<help>List of ports for Layer1 failed.</help>
            		</Argument>
            	</Method2>
            	
            	<Method2 name=""RemoveChassisConnectionCache"">
            		<help>Remove Chassis Connection Cache from testserver.</help>
            		<Argument name=""chassisHostName"" type=""string"" direction=""in"" >
            			<help>DNS name of the chassis.</help>
            		</Argument>
            	</Method2>
            	
                <Struct name=""CPDNicAddress"" version=""1"">
            	    <help>Struct representing a NIC</help>
            	    <Member name=""machineIp"" type=""string"" version=""1"">
            	        <help>Machine ip</help>
            	    </Member>
            	    <Member name=""nicId"" type=""int32"" version=""1"">
            	        <help>NIC id</help>
            	    </Member>
            	</Struct>
            	
            	<List name=""CPDNicAddressVector"" type=""ChassisConfig.CPDNicAddress"" >
            		<help>List of NIC structures.</help>
                </List>
                
                <Method2 name=""GetVersion"">
            		<help>Returns the PCDAP version</help>
            		<Argument name=""machineIp"" type=""string"" direction=""in"" >
            			<help>Machine ip.</help>
            		</Argument>
            		<Argument name=""version"" type=""string"" direction=""out"" >
            			<help>PCDAP version for the given machine ip</help>
            		</Argument>
            	</Method2>
            	
            	<Method2 name=""GetManagementNicVector"">
            		<help>Returns a vector of nic addresses</help>
            		<Argument name=""machineIp"" type=""string"" direction=""in"" >
            			<help>Machine ip</help>
            		</Argument>
            		<Argument name=""nicVector"" type=""ChassisConfig.CPDNicAddressVector"" direction=""out"" >
            			<help>Vector of nic addresses</help>
            		</Argument>
            	</Method2>
            	
            	<Method2 name=""SetHostname"">
            		<help>Sets the host name for the given pcdap machine</help>
            		<Argument name=""machineIp"" type=""string"" direction=""in"" >
            			<help>Machine ip</help>
            		</Argument>
            		<Argument name=""hostname"" type=""string"" direction=""in"" >
            			<help>Hostname to be set</help>
            		</Argument>
            	</Method2>
            	
            	<Method2 name=""SetDnsServer"">
            		<help>Sets the dns server for the given pcdap machine</help>
            		<Argument name=""machineIp"" type=""string"" direction=""in"" >
            			<help>Machine ip</help>
            		</Argument>
            		<Argument name=""dnsServer"" type=""int32"" direction=""in"" >
            			<help>Hostname to be set</help>
            		</Argument>
            	</Method2>
            	
            	<Method2 name=""GetHardwareManagerBuildVersion"">
            		<help>Gets the version</help>
            		<Argument name=""machineIp"" type=""string"" direction=""in"" >
            			<help>Machine ip</help>
            		</Argument>
            		<Argument name=""version"" type=""string"" direction=""out"" >
            			<help>Version</help>
            		</Argument>
            	</Method2>
            	
            	<Method2 name=""SetDhcp"">
            		<help>Sets the nic to use DHCP</help>
            		<Argument name=""nicAddress"" type=""ChassisConfig.CPDNicAddress"" direction=""in"" >
            			<help>Nic address</help>
            		</Argument>
            	</Method2>
            	
            	<Method2 name=""SetStaticIp"">
            		<help>Sets the nic to use static ip</help>
            		<Argument name=""nicAddress"" type=""ChassisConfig.CPDNicAddress"" direction=""in"" >
            			<help>Nic address</help>
            		</Argument>
            		<Argument name=""ip"" type=""int32"" direction=""in"" >
            			<help>Ip</help>
            		</Argument>
            		<Argument name=""netmask"" type=""int32"" direction=""in"" >
            			<help>Netmask</help>
            		</Argument>
            		<Argument name=""gateway"" type=""int32"" direction=""in"" >
            			<help>Gateway</help>
            		</Argument>
            	</Method2>
            	
            	<Method2 name=""GetKernelCrashDump"">
            		<help>Returns the last kernel crash dump</help>
            		<Argument name=""machineIp"" type=""string"" direction=""in"" >
            			<help>Machine ip</help>
            		</Argument>
            		<Argument name=""crashDump"" type=""string"" direction=""out"" >
            			<help>Kernel crash dump</help>
            		</Argument>
            	</Method2>
            	
            	<Method2 name=""CPDConfigurePhysical"">
            		<help>Configures the physical properties</help>
            		<Argument name=""nicAddressVector"" type=""ChassisConfig.CPDNicAddressVector"" direction=""in"" >
            			<help>Nic addresses</help>
            		</Argument>
            		<Argument name=""configuration"" type=""string"" direction=""in"" >
            			<help>Configuration to be set</help>
            		</Argument>
            	</Method2>
            	<Method2 name=""DoesChassisSupportMultiNic"">
                    <help>Returns true if the chassis is a PCDAP.</help>
                    <Argument name=""chassisHostName"" type=""string"" direction=""in"" >
            			<help>Dns name or IP address of the Chassis.</help>
            		</Argument>
            		<Argument name=""retVal"" type=""bool"" direction=""out"" >
            			<help>Return value.</help>
            		</Argument>
                </Method2>    
                <Method2 name=""GetIxOSVersion"">
            		<help>Returns the IxosVersion at the specified chassis address</help>
            		<Argument name=""machineIp"" type=""string"" direction=""in"" >
            			<help>Chassis Address.</help>
            		</Argument>
            		<Argument name=""version"" type=""string"" direction=""out"" >
            			<help>IXOS version</help>
            		</Argument>
            	</Method2>
            
                <Method2 name=""SetDelayStartTransmitTime"">
                    <help>Set the number of seconds to delay test application after a start. Applicable for chassis chain.</help>
                    <Argument name=""masterChassisIp"" type=""string"" direction=""in"" >
                        <help>The master of the chassis chain.</help>
                    </Argument>
                    <Argument name=""delay"" type=""int32"" direction=""in"" >
                        <help>The delay value to be set.</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""GetDelayStartTransmitTime"">
                    <help>Get the number of seconds to delay test application after a start. Applicable for chassis chain.</help>
                    <Argument name=""masterChassisIp"" type=""string"" direction=""in"" >
                        <help>The master of the chassis chain.</help>
                    </Argument>
                    <Argument name=""delay"" type=""int32"" direction=""out"" >
                        <help>The return value.</help>
                    </Argument>
                </Method2>
            
              <Method2 name=""GetChassisTimeSource"">
                <help>Get the source for the time server of the chassis.</help>
                <Argument name=""chassisIp"" type=""string"" direction=""in"" >
                  <help>The chassis IP.</help>
                </Argument>
                <Argument name=""source"" type=""ChassisConfig.eTimeSource"" direction=""out"" >
                  <help>The return value.</help>
                </Argument>
              </Method2>
            
            </Node>
            
            	
        ";

        /// <summary>
        /// This field is static and readonly, so one SchemaNode is shared by all
        /// ChassisConfigSkeleton instances and can be assigned only in its declaration or in a
        /// static constructor. It is public, so code outside the class hierarchy can read it, but
        /// no code can replace it once the type is initialized.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema;
        /// <summary>
        /// This method table is shared by every instance and is visible to derived classes because
        /// it is protected. readonly fixes only the reference, so entries can still be added or
        /// removed. Hashtable is non-generic, so keys and values come back as object and need a
        /// cast at each lookup.
        /// </summary>
        protected static readonly System.Collections.Hashtable ms_Methods;

        /// <summary>
        /// Backs EstablishConnection, which takes one host name and returns a bool. C# requires the
        /// implementation to assign o_retval on every normal return path. Unlike
        /// EstablishChassisConnection_impl, this method reports only success or failure, not the
        /// name the chassis is known by.
        /// </summary>
        protected abstract void EstablishConnection_impl(string i_chassisHostName, out bool o_retval);

        /// <summary>
        /// The schema marks TakeOwnership deprecated. Nothing in this signature reports a port that
        /// could not be taken, so a caller needing per-port outcomes uses TakeOwnership_V2_impl,
        /// which accepts the same two inputs. i_forced selects whether ownership is taken by force.
        /// </summary>
        protected abstract void TakeOwnership_impl(StringVector i_ports, bool i_forced);

        /// <summary>
        /// This is the deprecated counterpart of TakeOwnership_impl, and it releases ownership
        /// instead. It has the same inputs and likewise no way to report which ports failed;
        /// ClearOwnership_V2_impl adds that list.
        /// </summary>
        protected abstract void ClearOwnership_impl(StringVector i_ports, bool i_forced);

        /// <summary>
        /// Takes the same inputs as TakeOwnership_impl and adds o_portsFailed, which names the
        /// ports that could not be taken. The out rule forces an assignment before every normal
        /// return, so the implementation must decide what an all-success result looks like. A
        /// caller can then retry or report just those entries instead of the whole input list.
        /// </summary>
        protected abstract void TakeOwnership_V2_impl(StringVector i_ports, bool i_forced, out StringVector o_portsFailed);

        /// <summary>
        /// Has the same argument shape as TakeOwnership_V2_impl: ports and a force flag go in, and
        /// failures come out. o_portsFailed names the ports whose ownership could not be cleared.
        /// Callers should inspect that list, not assume every input port was released.
        /// </summary>
        protected abstract void ClearOwnership_V2_impl(StringVector i_ports, bool i_forced, out StringVector o_portsFailed);

        /// <summary>
        /// Fills a PortVector of Port records for the requested port strings. Each record nests a
        /// PortAddress (chassis host name, card and port ids) and adds owner, link state, speed,
        /// duplex, a unique port number, the layer1 class and the allowed eLayer1Type values. For
        /// example, linkSt 3 reads as kLinkDown. There is no failure list here;
        /// GetPortInformation_V2_impl adds one.
        /// </summary>
        protected abstract void GetPortInformation_impl(StringVector i_ports, out PortVector o_portInfo);

        /// <summary>
        /// Reboots the CPUs of the listed ports without reporting per-port results.
        /// ResetPortCpu_V2_impl returns the ports that failed. RebootPortCpuAndBlockUntilReady_impl
        /// also waits until the ports are ready before returning.
        /// </summary>
        protected abstract void ResetPortCpu_impl(StringVector i_ports);

        /// <summary>
        /// Reboots the listed port CPUs and names in o_portsFailed those that failed to reboot. Per
        /// the schema, returning says nothing about readiness after the reboot; that waiting is
        /// what RebootPortCpuAndBlockUntilReady_impl adds.
        /// </summary>
        protected abstract void ResetPortCpu_V2_impl(StringVector i_ports, out StringVector o_portsFailed);

        /// <summary>
        /// Returns the listed ports to factory defaults, with no per-port outcome.
        /// SetFactoryDefaults_V2_impl reports the failures. SetModeDefaults_impl resets to the
        /// current mode's defaults instead.
        /// </summary>
        protected abstract void SetFactoryDefaults_impl(StringVector i_ports);

        /// <summary>
        /// Resets the listed ports to factory defaults and returns those that could not be reset in
        /// o_portsFailed. Ports absent from that list are the ones the implementation considers
        /// reset.
        /// </summary>
        protected abstract void SetFactoryDefaults_V2_impl(StringVector i_ports, out StringVector o_portsFailed);

        /// <summary>
        /// Resets the listed ports to their mode defaults rather than factory defaults, so
        /// mode-specific choices survive where a factory reset would clear them. It reports no
        /// failures; SetModeDefaults_V2_impl does.
        /// </summary>
        protected abstract void SetModeDefaults_impl(StringVector i_ports);

        /// <summary>
        /// The mode-default reset that also reports, in o_portsFailed, the ports that could not be
        /// reset. It has the same input shape as SetFactoryDefaults_V2_impl, so callers can swap
        /// between the two resets without changing their failure handling.
        /// </summary>
        protected abstract void SetModeDefaults_V2_impl(StringVector i_ports, out StringVector o_portsFailed);

        /// <summary>
        /// Writes layer1 settings, given as one XML string, to every listed port. The schema types
        /// i_xml only as a string, so its content is checked by the implementation, not by this
        /// signature. There is no failure list here; ConfigurePhysical_V2_impl returns one.
        /// ConfigurePhysicalForNics_impl does the same job addressed by NIC instead of by port
        /// string.
        /// </summary>
        protected abstract void ConfigurePhysical_impl(StringVector i_ports, string i_xml);

        /// <summary>
        /// Sets the base management IP address for a chassis, named by host name. Both values are
        /// plain strings, so any address format check falls to the implementation. This acts on a
        /// whole chassis, not on a port list.
        /// </summary>
        protected abstract void SetBaseAddress_impl(string i_chassisHostName, string i_baseIpAddress);

        /// <summary>
        /// The schema ties this call to port changes already made through a port structure, so it
        /// belongs after those edits. It pushes them to the listed ports and reports nothing back.
        /// </summary>
        protected abstract void WriteChangesToPort_impl(StringVector i_ports);

        /// <summary>
        /// Acts on a whole chassis, named by host name, to align port timestamps within that
        /// chassis. ClearTimeStamp_impl instead takes an explicit port list, which may span a
        /// chassis chain.
        /// </summary>
        protected abstract void ClearPcpuGrpTimeStamp_impl(string i_chassisHostName);

        /// <summary>
        /// Starts capture on the listed ports. It pairs with StopCapture_impl, and the capture
        /// buffer is later read out through SetCaptureFile_impl or SetCaptureFile_V2_impl. No
        /// failure list is returned.
        /// </summary>
        protected abstract void StartCapture_impl(StringVector i_ports);

        /// <summary>
        /// Stops capture on the listed ports started by StartCapture_impl. After this, the buffered
        /// packets can be exported with the SetCaptureFile methods. No per-port outcome is
        /// returned.
        /// </summary>
        protected abstract void StopCapture_impl(StringVector i_ports);

        /// <summary>
        /// Starts transmit on the listed ports. It pairs with StopTransmit_impl. The schema's
        /// StartTrafficGeneration description runs StopTransmit, not this call, among its wrapped
        /// steps.
        /// </summary>
        protected abstract void StartTransmit_impl(StringVector i_ports);

        /// <summary>
        /// Stops transmit on the listed ports. The schema lists it first among the calls
        /// StartTrafficGeneration wraps, ahead of stopping latency and clearing statistics and
        /// timestamps.
        /// </summary>
        protected abstract void StopTransmit_impl(StringVector i_ports);

        /// <summary>
        /// Starts latency measurement on the listed ports. It pairs with StopLatency_impl. Nothing
        /// is returned, so a caller learns of per-port problems only through whatever the
        /// implementation raises.
        /// </summary>
        protected abstract void StartLatency_impl(StringVector i_ports);

        /// <summary>
        /// Stops latency measurement on the listed ports. The schema's StartTrafficGeneration
        /// description places it second, after StopTransmit and before the clears.
        /// </summary>
        protected abstract void StopLatency_impl(StringVector i_ports);

        /// <summary>
        /// Clears timestamps on the listed ports so they line up across the chassis chain. Because
        /// it takes a port list, one call can cover ports on several chassis, unlike
        /// ClearPcpuGrpTimeStamp_impl, which covers one chassis by host name.
        /// </summary>
        protected abstract void ClearTimeStamp_impl(StringVector i_ports);

        /// <summary>
        /// Switches the listed ports into capture mode. Unlike the two packet-group switches that
        /// follow, it has no failure list, so every port is treated alike in the result.
        /// </summary>
        protected abstract void SwitchToCapture_impl(StringVector i_ports);

        /// <summary>
        /// Switches the listed ports into regular packet-group mode. o_portsFailed names those that
        /// could not switch, which matters because not every port has this capability.
        /// ePortCapabilityValues lists kRegularPacketGroup (2) as the matching capability.
        /// </summary>
        protected abstract void SwitchToPacketGroup_impl(StringVector i_ports, out StringVector o_portsFailed);

        /// <summary>
        /// The wide packet-group switch. Its shape matches SwitchToPacketGroup_impl, including the
        /// o_portsFailed list. The matching capability enumerator is kWidePacketGroup (3), so a
        /// port reporting that flag false in its capability vector is expected to appear among the
        /// failures.
        /// </summary>
        protected abstract void SwitchToWidePacketGroup_impl(StringVector i_ports, out StringVector o_portsFailed);

        /// <summary>
        /// Switches the listed ports into packet streams mode. There is no failure list, unlike the
        /// packet-group switches, so a port that cannot switch shows up only through whatever the
        /// implementation raises.
        /// </summary>
        protected abstract void SwitchToPacketStreams_impl(StringVector i_ports);

        /// <summary>
        /// Switches the listed ports into advanced streams scheduler mode. Like
        /// SwitchToPacketStreams_impl, it returns nothing per port.
        /// </summary>
        protected abstract void SwitchToAdvancedScheduler_impl(StringVector i_ports);

        /// <summary>
        /// Simulates link state on the listed ports. i_linkStateUp true brings the link up, and
        /// false simulates a cable disconnect. One call applies the same state to every listed
        /// port, so mixed up and down states need separate calls.
        /// </summary>
        protected abstract void SimulateLinkState_impl(StringVector i_ports, bool i_linkStateUp);

        /// <summary>
        /// Writes up to i_numPackets packets from one port's capture buffer to a file named by
        /// i_exportFileName. The file name is a string handled where the implementation runs,
        /// whereas SetCaptureFile_V2_impl hands the file back to the client.
        /// </summary>
        protected abstract void SetCaptureFile_impl(string i_port, int i_numPackets, string i_exportFileName);

        /// <summary>
        /// Exports one port's capture buffer in the eFileFormat chosen by the caller. Values run
        /// from 0 (kTxtFormat) to 3 (kEncOldFormat). The schema's file-typed output maps to an out
        /// FileTransferContext that carries the content back to the client. The implementation must
        /// assign it before returning.
        /// </summary>
        protected abstract void SetCaptureFile_V2_impl(string i_port, int i_numPackets, eFileFormat i_fileFormat, out FileTransferContext o_outFile);

        /// <summary>
        /// Imports a port configuration file into the listed ports. The file arrives as a
        /// FileTransferContext in one call. ImportPrtFile_impl instead takes a session id built up
        /// by the FileBeginDownLoad, FileUploadSegment and FileEndDownLoad calls.
        /// </summary>
        protected abstract void ImportPrtFile_V2_impl(StringVector i_ports, FileTransferContext i_inFile);

        /// <summary>
        /// Returns the memory of a single port CPU as an int count of megabytes. GetMemory_impl
        /// does the same for a list of ports in one call.
        /// </summary>
        protected abstract void GetPortMemory_impl(string i_port, out int o_mbytes);

        /// <summary>
        /// Returns per-port CPU memory in megabytes for a list of ports. LongVector is declared in
        /// the schema as a list of int32, so each entry is a 32-bit count.
        /// </summary>
        protected abstract void GetMemory_impl(StringVector i_ports, out LongVector o_mbytesVector);

        /// <summary>
        /// Opens an upload session for a named file and returns its id in o_sessionId. That id is
        /// the only link between this call, the FileUploadSegment_impl calls that carry the data
        /// and FileEndDownLoad_impl, which closes the upload, so every later call must pass the
        /// same value. The schema gives i_filename no direction, and it arrives here as an input.
        /// </summary>
        protected abstract void FileBeginDownLoad_impl(string i_filename, out int o_sessionId);

        /// <summary>
        /// Adds one segment of bytes to the upload identified by i_sessionID. The schema type
        /// octets maps to byte[]. The id must come from FileBeginDownLoad_impl, since this method
        /// has no way to open a session itself.
        /// </summary>
        protected abstract void FileUploadSegment_impl(int i_sessionID, byte[] i_segment);

        /// <summary>
        /// Marks the upload for i_sessionID as complete. It is the last of the three upload calls,
        /// after FileBeginDownLoad_impl and any FileUploadSegment_impl calls for that id.
        /// </summary>
        protected abstract void FileEndDownLoad_impl(int i_sessionID);

        /// <summary>
        /// Imports a port configuration file into the listed ports. The file is identified by a
        /// session id from the upload calls rather than passed directly. o_retval true signals
        /// success. This is the only outcome reported, with no list of failed ports.
        /// </summary>
        protected abstract void ImportPrtFile_impl(StringVector i_ports, int i_sessionID, out bool o_retval);

        /// <summary>
        /// Returns a chassis as one nested XPChassis value. A caller walks it from cardVector to
        /// each Card, on to its portVector, and down to each Port, whose PortAddress names chassis,
        /// card and port. The master flag marks the chassis that leads a chain.
        /// </summary>
        protected abstract void GetChassisTopology_impl(string i_chassisHostName, out XPChassis o_chassis);

        /// <summary>
        /// Extends GetChassisTopology_impl in two ways. XPChassis2 adds cableLength from the
        /// previous chassis and timeSource. o_portVec gives, per card and port id, a capability
        /// vector with one CapabilityMatrix per ePortCapabilityValues enumerator. With values 0 to
        /// 18, that is 19 entries per port, each pairing an enumerator with a supported flag.
        /// </summary>
        protected abstract void GetDetailedChassisTopology_impl(string i_chassisHostName, out XPChassis2 o_chassis, out PortAddressWithPropertiesVector o_portVec);

        /// <summary>
        /// Has no arguments, because the schema has it build the chain from the configured chassis
        /// chain information. Per the schema, the chassisChain property holds that information, so
        /// the property is set before this call.
        /// </summary>
        protected abstract void CreateChassisChain_impl();

        /// <summary>
        /// Connects to a chassis and returns the name the connection is known by. If the chassis is
        /// already connected under a different alias, that alias comes back instead of the input.
        /// So callers should key later calls on o_retval, not on i_chassisHostName.
        /// </summary>
        protected abstract void EstablishChassisConnection_impl(string i_chassisHostName, out string o_retval);

        /// <summary>
        /// Clears statistics on the listed ports, with no per-port outcome. The schema's
        /// StartTrafficGeneration description runs this third, after stopping transmit and latency.
        /// </summary>
        protected abstract void ClearStatistics_impl(StringVector i_ports);

        /// <summary>
        /// Clears statistics on the listed ports and returns in o_portsFailed those that could not
        /// be cleared. The other ports are the ones whose counters the implementation reset.
        /// </summary>
        protected abstract void ClearStatistics_V2_impl(StringVector i_ports, out StringVector o_portsFailed);

        /// <summary>
        /// Returns the NICs of one port, identified by a string id. Each ChNic carries a
        /// ChNicAddress (chassis IP, card, port and NIC ids), a type name, speed, duplex and an
        /// eLayer1Type physical type. Its linkState is a plain int32, not eLinkState.
        /// </summary>
        protected abstract void GetNicVector_impl(string i_uniquePortId, out SeqNicVector o_nics);

        /// <summary>
        /// The NIC-level counterpart of SetFactoryDefaults_impl. Targets are ChNicAddress values
        /// rather than port strings, so several NICs behind one port can be reset individually. No
        /// failures are reported.
        /// </summary>
        protected abstract void SetFactoryDefaultsForNics_impl(SeqNicAddressVector i_nics);

        /// <summary>
        /// Applies the layer1 XML in i_xml to NICs addressed by ChNicAddress. It mirrors
        /// ConfigurePhysical_impl for port strings and likewise returns no failure list.
        /// </summary>
        protected abstract void ConfigurePhysicalForNics_impl(SeqNicAddressVector i_nics, string i_xml);

        /// <summary>
        /// The schema describes this as a wrapper that runs StopTransmit, StopLatency,
        /// ClearStatistics and ClearTimeStamp on the listed ports. After it, the same ports have
        /// transmit and latency stopped and their counters and timestamps cleared. It reports no
        /// failures of its own.
        /// </summary>
        protected abstract void StartTrafficGeneration_impl(StringVector i_ports);

        /// <summary>
        /// Sends an XML string to a module on the chassis named by host name and returns the
        /// module's XML reply as a string. Both directions are uncompressed text;
        /// InvokeTranslatorModuleFuncWithCompression_impl exchanges the same kind of data as
        /// compressed file streams.
        /// </summary>
        protected abstract void InvokeTranslatorModuleFunc_impl(string i_chassisHostName, string i_xml_in, out string o_xmlStream);

        /// <summary>
        /// Downloads one package to every listed port. The package content comes in a
        /// FileTransferContext, and its name comes separately in i_fileName. No per-port outcome is
        /// returned.
        /// </summary>
        protected abstract void DownloadPackagesToPorts_impl(StringVector i_ports, FileTransferContext i_File, string i_fileName);

        /// <summary>
        /// Removes the packages named in i_packages from each listed port. Both inputs are string
        /// lists, so packages are identified only by name and no file content is involved, unlike
        /// DownloadPackagesToPorts_impl.
        /// </summary>
        protected abstract void DeletePackagesFromPorts_impl(StringVector i_ports, StringVector i_packages);

        /// <summary>
        /// Performs the same exchange as InvokeTranslatorModuleFunc_impl, but both request and
        /// reply travel as FileTransferContext streams holding compressed XML. The compression
        /// format is not fixed by this signature, so both sides must agree on it.
        /// </summary>
        protected abstract void InvokeTranslatorModuleFuncWithCompression_impl(string i_chassisHostName, FileTransferContext i_xml_in, out FileTransferContext o_xmlStream);

        /// <summary>
        /// Reboots the listed port CPUs and, per the schema, returns only once all ports are ready.
        /// The calling thread therefore blocks for the whole reboot. o_portsFailed names the ports
        /// that could not be rebooted. The input is named i_portsIn here, unlike the i_ports used
        /// elsewhere.
        /// </summary>
        protected abstract void RebootPortCpuAndBlockUntilReady_impl(StringVector i_portsIn, out StringVector o_portsFailed);

        /// <summary>
        /// Applies layer1 XML to the listed ports like ConfigurePhysical_impl, and also reports in
        /// o_portsFailed the ports that could not take the layer1 parameters.
        /// </summary>
        protected abstract void ConfigurePhysical_V2_impl(StringVector i_ports, string i_xml, out StringVector o_portsFailed);

        /// <summary>
        /// Checks whether a chassis, named by host name, is reachable and its server process is up.
        /// o_retval true means both checks passed. No connection state is returned.
        /// </summary>
        protected abstract void PingChassis_impl(string i_chassisHostName, out bool o_retval);

        /// <summary>
        /// Fills port information like GetPortInformation_impl and also lists the ports whose
        /// information could not be obtained. Both out parameters must be assigned before a normal
        /// return, even when one of them is empty.
        /// </summary>
        protected abstract void GetPortInformation_V2_impl(StringVector i_ports, out PortVector o_portInfo, out StringVector o_portsFailed);

        /// <summary>
        /// Takes no input and returns the ports whose layer1 configuration failed. Per the schema,
        /// the list comes from the ConfigLayer_V2 path of TestConfigure, which the useConfigLayerV2
        /// property selects.
        /// </summary>
        protected abstract void GetFailedPortsForLayer1_impl(out StringVector o_portsFailed);

        /// <summary>
        /// Removes the test server's cached connection for the chassis named by i_chassisHostName.
        /// It takes the same host-name string that EstablishChassisConnection_impl receives.
        /// </summary>
        protected abstract void RemoveChassisConnectionCache_impl(string i_chassisHostName);

        /// <summary>
        /// Starts the group of calls keyed by a machine IP string instead of a chassis host name or
        /// port list. It returns a version string for that machine.
        /// </summary>
        protected abstract void GetVersion_impl(string i_machineIp, out string o_version);

        /// <summary>
        /// Lists the management NICs of a machine. Each CPDNicAddress pairs the machine IP with a
        /// NIC id, and that pair is the address SetDhcp_impl and SetStaticIp_impl take.
        /// </summary>
        protected abstract void GetManagementNicVector_impl(string i_machineIp, out CPDNicAddressVector o_nicVector);

        /// <summary>
        /// Sets the host name of the machine at i_machineIp. Both values are strings.
        /// </summary>
        protected abstract void SetHostname_impl(string i_machineIp, string i_hostname);

        /// <summary>
        /// Sets the DNS server for the machine at i_machineIp. The server is passed as an int32.
        /// </summary>
        protected abstract void SetDnsServer_impl(string i_machineIp, int i_dnsServer);

        /// <summary>
        /// Returns a build version string for the hardware manager on the machine at i_machineIp.
        /// Its shape matches GetVersion_impl.
        /// </summary>
        protected abstract void GetHardwareManagerBuildVersion_impl(string i_machineIp, out string o_version);

        /// <summary>
        /// Switches one management NIC, addressed by machine IP and NIC id, to DHCP. It is the
        /// counterpart of SetStaticIp_impl.
        /// </summary>
        protected abstract void SetDhcp_impl(CPDNicAddress i_nicAddress);

        /// <summary>
        /// Assigns a static address to one management NIC. Address, netmask and gateway are each
        /// passed as an int32 rather than as a string.
        /// </summary>
        protected abstract void SetStaticIp_impl(CPDNicAddress i_nicAddress, int i_ip, int i_netmask, int i_gateway);

        /// <summary>
        /// Returns the last kernel crash dump of the machine at i_machineIp as a single string.
        /// </summary>
        protected abstract void GetKernelCrashDump_impl(string i_machineIp, out string o_crashDump);

        /// <summary>
        /// Applies a configuration string to a list of NICs addressed by CPDNicAddress (machine IP
        /// and NIC id). ConfigurePhysicalForNics_impl does this with ChNicAddress values that also
        /// carry card and port ids.
        /// </summary>
        protected abstract void CPDConfigurePhysical_impl(CPDNicAddressVector i_nicAddressVector, string i_configuration);

        /// <summary>
        /// Reports, for a chassis named by host name, whether it supports multiple NICs. The out
        /// parameter here is spelled o_retVal, following the schema argument retVal.
        /// </summary>
        protected abstract void DoesChassisSupportMultiNic_impl(string i_chassisHostName, out bool o_retVal);

        /// <summary>
        /// Returns a version string for the chassis address passed as i_machineIp. The shape is the
        /// same as the other machine-IP version getters.
        /// </summary>
        protected abstract void GetIxOSVersion_impl(string i_machineIp, out string o_version);

        /// <summary>
        /// Sets, on the master chassis of a chain, the delay in seconds before transmit starts.
        /// GetDelayStartTransmitTime_impl reads the value back for the same master address.
        /// </summary>
        protected abstract void SetDelayStartTransmitTime_impl(string i_masterChassisIp, int i_delay);

        /// <summary>
        /// Reads back the transmit start delay in seconds from a chain's master chassis, as set by
        /// SetDelayStartTransmitTime_impl.
        /// </summary>
        protected abstract void GetDelayStartTransmitTime_impl(string i_masterChassisIp, out int o_delay);

        /// <summary>
        /// Returns the time source of one chassis as eTimeSource, where 0 is kInternal and 3 is
        /// kGpsAfd1Server. This is the same enum used for XPChassis2.timeSource in the detailed
        /// topology.
        /// </summary>
        protected abstract void GetChassisTimeSource_impl(string i_chassisIp, out eTimeSource o_source);

        /// <summary>
        /// Handler slot paired by name with the schema's chassisChain property. It is private, so
        /// only code within ChassisConfigSkeleton can set or call it.
        /// </summary>
        private ValueChangeHandler chassisChainChangeHandler;
        /// <summary>
        /// Handler slot paired by name with the useConfigLayerV2 property, the flag that selects
        /// the path GetFailedPortsForLayer1_impl reports on. Like the handler above, it is private
        /// to ChassisConfigSkeleton.
        /// </summary>
        private ValueChangeHandler useConfigLayerV2ChangeHandler;
    }
}
