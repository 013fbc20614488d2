/*
 * Builds the application's view of one chassis. GetChassisTopology asks the network manager proxy
 * for the chassis's cards and ports and rewrites them into chChassis form. Cards the application
 * cannot use are shown as "Unavailable". It also records the chassis and each usable port in
 * instance maps and lists shared with other ChassisConfig members. GetChassisTopology_impl runs
 * that method and translates its result into the skeleton's XPChassis, Card and Port types. The
 * remaining methods translate port attribute and capability enums between the network manager,
 * package and skeleton namespaces, and decode capability matrices, where each attribute entry
 * carries a bit vector, into one true or false flag per capability.
 */
using System;

namespace valdelin.tscs {
	using System.Collections;
	using valdelin.IChassisConfigPackage;
	using valdelin.ct;
	using CfgNetworkManager = ixlevik.netmanager;
#region class ChassisConfig
/// <summary>
/// XP's implementation of ChassisConfig class.
/// </summary>
public partial class ChassisConfig : ChassisConfigSkeleton,
	      valdelin.ct.IMMonitorInterface
{

	///////////////////////////////////////////////////////
	// class ChassisConfig - method GetChassisTopology
	public	void
	GetChassisTopology( string i_chassisIp ,out chChassis a_chassis)
{
// The caller's address is turned into a management IP, and both the proxy lookup and the remote
// topology call use that IP. The maps filled below are keyed by the caller's original string
// instead, because chassisIp is set back to it after the remote call succeeds.
string managementIp                       = localHost2MngmtIp( i_chassisIp);
string chassisIp                          = managementIp;
 
// The session, reached as the parent of the parent test model, supplies the list of card types the
// application supports, which decides below whether a card's ports are exposed.
GenericTestModel genericTestModel         = (GenericTestModel) GetParent();
ixlevik.netmanager.ConfigChassis hwmProxy             = getNetManager( chassisIp);
// Without a proxy no topology can be fetched, so a connection failure is reported for the
// management IP before any state is touched.
if ( hwmProxy == null) { throwCannotConnect( chassisIp); }

Session sessionParent                     = (Session) genericTestModel.GetParent();
SessionSkeleton.SupportedCardList cardsSupportedByApplication
                                          = sessionParent.cardsSupportedByApplication;

/* proper initialization of the out variable */

                ixlevik.netmanager.stPort[] aPort = new ixlevik.netmanager.stPort[1];
                // The placeholder is needed because cs is read after the try/catch, and on the
                // catch paths the compiler cannot count the out argument of the remote call as
                // assigned; it holds one card with one zeroed port and empty strings.
                aPort[0].duplex = 0;
                aPort[0].linkState = 0;
                aPort[0].owner = "";
                aPort[0].portId = 0;
                aPort[0].speed = 0;
                aPort[0].typeName = "";

                ixlevik.netmanager.stCard[] aCard = new ixlevik.netmanager.stCard[1];
                aCard[0].cardId = 0;
                aCard[0].cardVersion = 0;
                aCard[0].fpgaVersion = 0;
                aCard[0].typeName = "";
                aCard[0].portVector = aPort;

                ixlevik.netmanager.stChassis cs = new ixlevik.netmanager.stChassis(0, "", "", "", 1, aCard,false);

                       // Only a completed remote call reaches the statements after it, so only
                       // then is chassisIp switched back to the caller's string and added to
                       // m_chassisTopoGetList, which gains an entry on every successful call with
                       // no duplicate check.
                       try {
                           ( hwmProxy).GetChassisTopology( chassisIp, _userName(), out cs);
                           // when successfully gotten topology, memorize in cache
                           chassisIp                    = i_chassisIp;

					       // to be used by ohter methods taking the chassisIp of currently 
                            // uesd chassis, to know that we are able to get chassis info
                            // from them, without needing any other parameter
    					       m_chassisTopoGetList.Add( chassisIp);

                       } catch ( Error e ) {
		                   // Remote errors of type Error are handed to expandTextAndThrow.
		                   expandTextAndThrow( e );
	                   } catch ( Middsol.CORBA.SystemException e ) {
		                   // CORBA system exceptions are written to the console and reported
		                   // through throwCannotConnect with the management IP, which chassisIp
		                   // still holds at this point, plus the exception text.
		                   Console.WriteLine( e.ToString() );
		                   throwCannotConnect( chassisIp, e.ToString() );
	                   }

                       // Header fields are copied from the proxy's stChassis; String.Copy gives
                       // the result its own string instances rather than sharing those of cs.
                       a_chassis.chassisId	         = cs.chassisId;
                       a_chassis.chassisName	     = String.Copy( cs.chassisName );
                       a_chassis.managementIp	     = String.Copy( cs.managementIp );
                       a_chassis.typeName	   = String.Copy( cs.typeName );
                       a_chassis.sequenceNumber      = cs.sequenceNumber;
    	               a_chassis.master	               = cs.master;

                       // very little manipulation of cs, GCC easy!!
                       // more manipulation has to be don, since the needed 
                       // chassis may own cards, that do not support the current application

                       a_chassis.chcardVector = new chCard[ cs.cardVector.Length];





	// i indexes the output card array, which has one slot per reported card, so it advances for
	// valid and unavailable cards alike and the output keeps the order of cs.cardVector.
	int	i                     = 0;
	bool validCard           = false;
	foreach( ixlevik.netmanager.stCard card in cs.cardVector) {
    	// isValidCardForApplication checks each card against the supported-card list taken from
    	// the session.
    	validCard               = isValidCardForApplication( cardsSupportedByApplication, card);

	if( validCard) {
    	a_chassis.chcardVector[ i].cardId	         = card.cardId;
    	a_chassis.chcardVector[ i].cardVersion	         = card.cardVersion;
    	a_chassis.chcardVector[ i].typeName	         = String.Copy( card.typeName);
    	a_chassis.chcardVector[ i].fpgaVersion	         = card.fpgaVersion;
    	// The port array is sized to the card's port count, and j walks it in step with
    	// portVector.
    	a_chassis.chcardVector[ i].chportVector	         = new chPort[ card.portVector.Length];
	int	j                     = 0;

    	foreach( ixlevik.netmanager.stPort port in card.portVector) {

	a_chassis.chcardVector[ i].chportVector[ j].duplex		    = port.duplex;
	// Only linkState goes through a conversion, ConvertLinkState; duplex and speed are copied
	// unchanged.
	a_chassis.chcardVector[ i].chportVector[ j].linkSt		    = ConvertLinkState(     port.linkState);
	a_chassis.chcardVector[ i].chportVector[ j].owner		    = String.Copy( port.owner);
	// portAddr and uniquePortNo use chassisIp, which by now holds the caller's string, not the
	// management IP.
	a_chassis.chcardVector[ i].chportVector[ j].portAddr.chassisHostName = chassisIp;
	a_chassis.chcardVector[ i].chportVector[ j].portAddr.cardId          = card.cardId;
	a_chassis.chcardVector[ i].chportVector[ j].portAddr.portId	         = port.portId;
	a_chassis.chcardVector[ i].chportVector[ j].speed		    = port.speed;
	a_chassis.chcardVector[ i].chportVector[ j].typeName		    = String.Copy( port.typeName);
	// The unique port number joins host, card id and port id with semicolons, so host "chassisA",
	// card 2, port 3 gives "chassisA;2;3". It is the key of all three port maps below.
	a_chassis.chcardVector[ i].chportVector[ j].uniquePortNo	= chassisIp + ";" + card.cardId + ";" + port.portId;
	// fillAllowedLayer1Types fills the port's allowedLayer1Types through the ref argument, and its
	// return value becomes layer1Class; both come from the port's physical type.
	a_chassis.chcardVector[ i].chportVector[ j].layer1Class = fillAllowedLayer1Types( port.physicalType, ref a_chassis.chcardVector[ i].chportVector[ j].allowedLayer1Types);

                               // maintain a list with uni port number --> port attributes
                               if( ! m_portIdToPortMap.Contains( a_chassis.chcardVector[ i].chportVector[ j].uniquePortNo)) {
                                   // The port map is add-only: an entry stored by an earlier call
                                   // is kept, so later changes to owner, link state or speed on
                                   // the same port are not written back here.
                                   m_portIdToPortMap.Add( a_chassis.chcardVector[ i].chportVector[ j].uniquePortNo, a_chassis.chcardVector[ i].chportVector[ j]);
					               }

                               if( ! m_portIdToLayer1TypeMap.Contains( a_chassis.chcardVector[ i].chportVector[ j].uniquePortNo)) {
                                   // The layer-1 map likewise keeps the first physical type
                                   // recorded for a port.
                                   m_portIdToLayer1TypeMap.Add( a_chassis.chcardVector[ i].chportVector[ j].uniquePortNo, port.physicalType);
                               } 
				   // 
				   // Map unique port ids to port description
             
				   string uniqueId        = a_chassis.chcardVector[ i].chportVector[ j].uniquePortNo;
                   // When needUpdateToIdDescMap is set, an existing description is dropped so the
                   // block below rebuilds it from this call's data; otherwise an existing
                   // description stays as it is.
                   if ( needUpdateToIdDescMap) {
			   if( m_uniquePortIDToPortDescMap.Contains( uniqueId))
			   { 
			       m_uniquePortIDToPortDescMap.Remove( uniqueId);
			   }  
		   }
                   
				   if( ! m_uniquePortIDToPortDescMap.Contains( uniqueId)) {
                       valdelin.ct.PortDescription portDescription                       
                                          = new valdelin.ct.PortDescription();
                       // The description records the caller's host string and, separately, the
                       // manager IP the proxy reported for the port.
                       portDescription.chassis = String.Copy(chassisIp);
                       portDescription.managementIp = String.Copy(port.managerIp);
                       portDescription.card = card.cardId;
                       portDescription.port = port.portId;
                       portDescription.uniquePortId = uniqueId;
				       Layer1Type[] tmp_Layer1TypeArr = null;
                   // Layer-1 types are computed again into a temporary array so their names can go
                   // into the description. The foreach below needs an array to be left in
                   // tmp_Layer1TypeArr, since iterating a null array throws.
                   fillAllowedLayer1Types( port.physicalType, ref tmp_Layer1TypeArr);
                   foreach( Layer1Type _layer1Type in tmp_Layer1TypeArr)
                   {
				       // Each type is stored under the name GetLayer1TypeName gives it, not as the
				       // enum value.
				       portDescription.allowedLayer1Types.Add( GetLayer1TypeName( _layer1Type));
				   }
				   portDescription.cardTypeName  = card.typeName;

				   m_uniquePortIDToPortDescMap.Add( uniqueId, portDescription);
			   }

                               // j advances only after a port has been fully written and
                               // registered in the maps.
                               j++;
			}
		} else {
                       // A card the application does not support keeps its id and versions but is
                       // named "Unavailable" and gets an empty port array, so none of its ports
                       // enter the maps above.
                       a_chassis.chcardVector[ i].cardId	= card.cardId;
                       a_chassis.chcardVector[ i].cardVersion	        = card.cardVersion;
                       a_chassis.chcardVector[ i].typeName	            = String.Copy( "Unavailable");
                       a_chassis.chcardVector[ i].fpgaVersion	        = card.fpgaVersion;
                       a_chassis.chcardVector[ i].chportVector	        = new chPort[ 0];
		}

    	i++;
    	}


                       // The topology cache, m_chassisTopologyCallList and the master/slave map
                       // are each added to only when the host is absent, so repeated calls leave
                       // one entry per host in them.
                       if( ! haveTopologyCached( chassisIp)) {
                           addCachedTopology(            chassisIp);
                       }

                       // to be used by ohter methods taking the chassisIp of currently 
                        // uesd chassis, to know that we are able to get chassis info
                        // from them, without needing any other parameter
    	               if( ! m_chassisTopologyCallList.Contains( chassisIp))
        	           {
                           m_chassisTopologyCallList.Add(           chassisIp);
        	           }

                       // The master flag is stored once per host; a later call reporting a
                       // different master value does not replace it.
                       if ( ! m_chassisMasterSlaveInfoMap.ContainsKey( chassisIp))
                           m_chassisMasterSlaveInfoMap.Add( chassisIp,cs.master);

                       //saving the base address for WG to set api call
                       if (m_chassisToBaseaddressMap.Contains( chassisIp))
                           m_chassisToBaseaddressMap.Remove( chassisIp);

                       // The base-address map is replaced on every call: the old entry is removed
                       // first, and the management IP returned by this call is then added.
                       m_chassisToBaseaddressMap.Add( chassisIp,a_chassis.managementIp);

               }


	/// <summary>
	/// Runs GetChassisTopology and copies its result into the skeleton's XPChassis: first the
	/// header fields, then a new Card for every chCard, including "Unavailable" ones with no ports,
	/// with each port converted by translateCorbaPort. An exception from GetChassisTopology leaves
	/// this method before any field is copied.
	/// </summary>
	override protected void GetChassisTopology_impl( string i_chassisIp, out ChassisConfigSkeleton.XPChassis o_chassis)
        {
           o_chassis = new ChassisConfigSkeleton.XPChassis();
           chChassis lChassis ;
           GetChassisTopology( i_chassisIp, out lChassis);

           o_chassis.chassisId = lChassis.chassisId;
           o_chassis.chassisName = lChassis.chassisName;
           o_chassis.managementIp = lChassis.managementIp;
           o_chassis.typeName = lChassis.typeName;
           o_chassis.sequenceNumber = lChassis.sequenceNumber;
           o_chassis.master = lChassis.master;
           // Cards are appended in the order of chcardVector, which is the order the proxy
           // reported them.
           foreach( chCard corbaCard in lChassis.chcardVector) {
               Card card = new Card();
               card.cardId  = corbaCard.cardId; 
               // typeName passes through unchanged, so unsupported cards keep the "Unavailable"
               // name on the skeleton side.
               card.typeName = corbaCard.typeName;
               card.cardVersion = corbaCard.cardVersion;
               card.fpgaVersion = corbaCard.fpgaVersion;
               foreach( chPort port in corbaCard.chportVector)
               {
                  // Ports are appended in chportVector order, so card.portVector mirrors the port
                  // order the proxy reported.
                  Port _port = translateCorbaPort( port);
                  card.portVector.Add( _port);
               }
               o_chassis.cardVector.Add( card);
           }
        }

    // support new port attributes here
	private valdelin.IChassisConfigPackage.ePortAttribute GetConvertedPortAttribute(CfgNetworkManager.ePortAttribute i_hwmAttrib)
	{
		// Maps a network-manager port attribute to the package value of the same name for the six
		// attributes listed; any other value matches no case and returns this kControlData preset.
		valdelin.IChassisConfigPackage.ePortAttribute lAttrib = valdelin.IChassisConfigPackage.ePortAttribute.kControlData;
		switch( i_hwmAttrib)
		{
			case CfgNetworkManager.ePortAttribute.kControlData:
				lAttrib = valdelin.IChassisConfigPackage.ePortAttribute.kControlData;
				break;
			case CfgNetworkManager.ePortAttribute.kPacketGroup:
				lAttrib = valdelin.IChassisConfigPackage.ePortAttribute.kPacketGroup;
				break;
			case CfgNetworkManager.ePortAttribute.kDataCaptureCapability:
				lAttrib = valdelin.IChassisConfigPackage.ePortAttribute.kDataCaptureCapability;
				break;
			case CfgNetworkManager.ePortAttribute.kMediaType:
				lAttrib = valdelin.IChassisConfigPackage.ePortAttribute.kMediaType;
				break;
			case CfgNetworkManager.ePortAttribute.kCardMode:
				lAttrib = valdelin.IChassisConfigPackage.ePortAttribute.kCardMode;
				break;
			case CfgNetworkManager.ePortAttribute.kSpeed:
				lAttrib = valdelin.IChassisConfigPackage.ePortAttribute.kSpeed;
				break;
		}
		return lAttrib;
	}
    
	    
	/// <summary>
	/// Maps each package capability value to the skeleton member of the same name; a value with no
	/// case keeps this kControl preset.
	/// </summary>
	private valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues translatePortAttribute( valdelin.IChassisConfigPackage.ePortCapabilityValues i_Attrib)
	{
	    valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kControl;
	    switch( i_Attrib)
		{
	    case 	IChassisConfigPackage.ePortCapabilityValues.kControl:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kControl;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kData:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kData;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kRegularPacketGroup:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kRegularPacketGroup;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kWidePacketGroup:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kWidePacketGroup;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kDataCaptureCapable:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kDataCaptureCapable;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kCopper:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kCopper;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kFiber:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kFiber;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kGenericEthernetMode:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kGenericEthernetMode;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kTenGigLANMode:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kTenGigLANMode;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kTenGigWANMode:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kTenGigWANMode;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kATMMode:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kATMMode;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kPOSMode:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kPOSMode;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kOC48POSMode:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kOC48POSMode;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kOC192POSMode:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kOC192POSMode;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kHalf10:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kHalf10;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kHalf100:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kHalf100;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kFull10:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kFull10;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kFull100:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kFull100;
		    break;
	    case 	IChassisConfigPackage.ePortCapabilityValues.kFull1000:
			l_Attrib = valdelin.tscs.ChassisConfigSkeleton.ePortCapabilityValues.kFull1000;
		    break;
		}
	    return l_Attrib;
	}
	



	/////////////////////////////////////////////////
	bool      getDecodedInputValue(
		
			ixlevik.netmanager.CapabilityMatrix[]                         input,
			
			valdelin.IChassisConfigPackage.ePortCapabilityValues  attr
			
			)
	
	{
	    // Answers whether one capability is available. Each capability belongs to a group
	    // attribute whose CapabilityMatrix entry in input carries a featureBitVector, and the
	    // capability is one bit of that vector.
	    valdelin.IChassisConfigPackage.ePortCapabilityValues  capName;

	    int   featureBits   = 0;

	    bool  returnBool    = false ;

	    // indexMap1 maps each portAttrib found in input to its array position, so the switch can
	    // reach a group's entry without caring about the order of input.
	    System.Collections.Hashtable indexMap1 = new System.Collections.Hashtable();

	    capName = attr ; 
	      
	    int   index = 0 ;


		foreach( CfgNetworkManager.CapabilityMatrix capMat in input)
		{

			// If an attribute appears more than once, its first position is kept, because later
			// occurrences fail the ContainsKey check.
			if (!indexMap1.ContainsKey(capMat.portAttrib))
			{ 
				indexMap1.Add(capMat.portAttrib,index);
			}
			index++;

		}


	  
		// Bit layout per group: kControlData holds control 0x01 and data 0x02; kPacketGroup
		// regular 0x01 and wide 0x02; kDataCaptureCapability 0x01; kMediaType copper 0x01 and
		// fiber 0x02; kCardMode generic 0x01, 10G LAN 0x02, 10G WAN 0x04, ATM 0x08, POS 0x10, OC48
		// 0x20, OC192 0x40; kSpeed half 10 0x01, full 10 0x02, half 100 0x04, full 100 0x08, full
		// 1000 0x10. Unlisted capabilities return false.
		switch ( capName )
        {
             
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kControl:
		    // If input has no entry for the group attribute, the Hashtable lookup yields null and
		    // the cast to int throws, so input must include every group that the requested
		    // capability uses.
		    featureBits    = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kControlData]].featureBitVector;
		    returnBool = ((featureBits & 0x01) == 1);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kData:
		    featureBits    = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kControlData]].featureBitVector;
		    returnBool = ((featureBits & 0x02) == 2 );
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kRegularPacketGroup:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kPacketGroup]].featureBitVector;
		    returnBool = ((featureBits & 0x01) == 1); 
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kWidePacketGroup:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kPacketGroup]].featureBitVector;
		    returnBool = ((featureBits & 0x02) == 2); 
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kDataCaptureCapable:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kDataCaptureCapability]].featureBitVector;
		    returnBool = ((featureBits & 0x01) == 1);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kCopper:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kMediaType]].featureBitVector;
		    returnBool = ((featureBits & 0x01) == 1);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kFiber:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kMediaType]].featureBitVector;
		    returnBool = ((featureBits & 0x02) == 2);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kGenericEthernetMode:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kCardMode]].featureBitVector;
		    returnBool = ((featureBits & 0x01) == 1);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kTenGigLANMode:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kCardMode]].featureBitVector;
		    returnBool = ((featureBits & 0x02) == 2);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kTenGigWANMode:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kCardMode]].featureBitVector;
		    // A kCardMode featureBitVector of 0x06 gives 0x06 & 0x04 = 4, so kTenGigWANMode is
		    // true, while kATMMode tests 0x06 & 0x08 = 0 and is false.
		    returnBool = ((featureBits & 0x04) == 4);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kATMMode:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kCardMode]].featureBitVector;
		    returnBool = ((featureBits & 0x08) == 8);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kPOSMode:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kCardMode]].featureBitVector;
		    returnBool = ((featureBits & 0x10) == 16);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kOC48POSMode:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kCardMode]].featureBitVector;
		    returnBool = ((featureBits & 0x20) == 32);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kOC192POSMode:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kCardMode]].featureBitVector;
		    returnBool = ((featureBits & 0x40) == 64);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kHalf10:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kSpeed]].featureBitVector;
		    returnBool = ((featureBits & 0x01) == 1);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kFull10:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kSpeed]].featureBitVector;
		    returnBool = ((featureBits & 0x02) == 2);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kHalf100:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kSpeed]].featureBitVector;
		    returnBool = ((featureBits & 0x04) == 4);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kFull100:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kSpeed]].featureBitVector;
		    returnBool = ((featureBits & 0x08) == 8);
		    break;
	    case valdelin.IChassisConfigPackage.ePortCapabilityValues.kFull1000:
		    featureBits = input[(int)indexMap1[CfgNetworkManager.ePortAttribute.kSpeed]].featureBitVector;
		    returnBool = ((featureBits & 0x10) == 16);
		    break;

        }

		return returnBool;
    }
	


	/////////////////////////////////////////////////
	void FillPortCapabilityVector(
	
			ref valdelin.IChassisConfigPackage.CapabilityMatrix[] result,
			ixlevik.netmanager.CapabilityMatrix[]  input
		
	)
    {
	     //kControl
        result[0].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kControl ;
	     // Writes one entry per capability into the caller's array, pairing each capability with
	     // the flag decoded from input. result must already hold at least 19 elements, since slot
	     // 18 is written. Each getDecodedInputValue call rebuilds its attribute index, so input is
	     // scanned once per entry.
	     result[0].featureAvailability = getDecodedInputValue( input,valdelin.IChassisConfigPackage.ePortCapabilityValues.kControl );


        //kData
        result[1].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kData ;
	     result[1].featureAvailability = getDecodedInputValue( input,valdelin.IChassisConfigPackage.ePortCapabilityValues.kData);


        //kRegularPacketGroup
        result[2].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kRegularPacketGroup ;
	     result[2].featureAvailability = getDecodedInputValue( input,valdelin.IChassisConfigPackage.ePortCapabilityValues.kRegularPacketGroup);


        //kWidePacketGroup   
        result[3].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kWidePacketGroup ;
	     result[3].featureAvailability = getDecodedInputValue( input,valdelin.IChassisConfigPackage.ePortCapabilityValues.kWidePacketGroup);


        //kDataCaptureCapable
        result[4].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kDataCaptureCapable ;
	     result[4].featureAvailability = getDecodedInputValue( input, valdelin.IChassisConfigPackage.ePortCapabilityValues.kDataCaptureCapable );


        //kCopper
        result[5].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kCopper ;
	     // Copper and fiber are decoded separately from the same kMediaType entry, so both flags
	     // are true when both bits are set.
	     result[5].featureAvailability = getDecodedInputValue( input, valdelin.IChassisConfigPackage.ePortCapabilityValues.kCopper);


        //kFiber
        result[6].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kFiber ;
	     result[6].featureAvailability = getDecodedInputValue( input, valdelin.IChassisConfigPackage.ePortCapabilityValues.kFiber);


        //kGenericEthernetMode
        result[7].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kGenericEthernetMode ;
	     result[7].featureAvailability = getDecodedInputValue( input, valdelin.IChassisConfigPackage.ePortCapabilityValues.kGenericEthernetMode );


        //kTenGigLANMode
        result[8].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kTenGigLANMode ; 
	     result[8].featureAvailability = getDecodedInputValue( input, valdelin.IChassisConfigPackage.ePortCapabilityValues.kTenGigLANMode );


        //kTenGigWANMode
        result[9].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kTenGigWANMode ;
	     result[9].featureAvailability = getDecodedInputValue( input,valdelin.IChassisConfigPackage.ePortCapabilityValues.kTenGigWANMode );


        //kATMMode
        result[MAX_RETRIES_FOR_REBOOT].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kATMMode ;
	     result[MAX_RETRIES_FOR_REBOOT].featureAvailability = getDecodedInputValue( input, valdelin.IChassisConfigPackage.ePortCapabilityValues.kATMMode );


        //kPOSMode
        result[11].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kPOSMode ;
	     result[11].featureAvailability = getDecodedInputValue( input, valdelin.IChassisConfigPackage.ePortCapabilityValues.kPOSMode );


        //kOC48POSMode   
        result[12].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kOC48POSMode ;
	     result[12].featureAvailability = getDecodedInputValue( input, valdelin.IChassisConfigPackage.ePortCapabilityValues.kOC48POSMode );


        //kOC192POSMode
        result[13].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kOC192POSMode ;
	     result[13].featureAvailability = getDecodedInputValue( input,valdelin.IChassisConfigPackage.ePortCapabilityValues.kOC192POSMode );


        //kHalf10
        result[14].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kHalf10 ;
	     // The speed slots follow the bit order of the kSpeed vector: half 10, full 10, half 100,
	     // full 100, full 1000.
	     result[14].featureAvailability = getDecodedInputValue( input,valdelin.IChassisConfigPackage.ePortCapabilityValues.kHalf10);


        //kFull10
        result[15].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kFull10 ;
	     result[15].featureAvailability = getDecodedInputValue( input, valdelin.IChassisConfigPackage.ePortCapabilityValues.kFull10);


        //kHalf100   
        result[16].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kHalf100 ;
	     result[16].featureAvailability = getDecodedInputValue( input, valdelin.IChassisConfigPackage.ePortCapabilityValues.kHalf100);


        //kFull100
        result[17].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kFull100 ;
	     result[17].featureAvailability = getDecodedInputValue( input, valdelin.IChassisConfigPackage.ePortCapabilityValues.kFull100);


        //kFull1000
        result[18].portAttrib = valdelin.IChassisConfigPackage.ePortCapabilityValues.kFull1000 ;
	     result[18].featureAvailability = getDecodedInputValue( input, valdelin.IChassisConfigPackage.ePortCapabilityValues.kFull1000);


	}  
	//////////////////////////////////








}
#endregion
}
