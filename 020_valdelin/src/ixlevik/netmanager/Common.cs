/*
 * Declares the shared enumerations for this namespace: address family, layer-1 media type, port
 * attributes, value and statistic kinds, filter kinds, topology error codes, port state watch
 * kinds and port CPU status.
 */
namespace ixlevik.netmanager
{
	public enum eIpAddressType
	{
		eIpV4,
		eIpV6
	};

	/// <summary>
	/// Each value here is fixed explicitly, so reordering members leaves their numbers unchanged.
	/// The other enums number implicitly from 0 in declaration order, so inserting a member there
	/// shifts every value after it.
	/// </summary>
	public enum Layer1Type {
		Layer1GenericType = 0,
		EthernetFiberType = 1,
		EthernetGenericType = 2,
		EthernetELMType = 3,
		EthernetDualPhyType = 4,
		GigabitEthernetGenericType = 5,
		GigabitXAUIType = 6,
		GigabitXenPakType = 7,
		FiberGenericType = 8,
		ATMGenericType = 9,
		POSGenericType = 10,
		TenGigabitWANType = 11,
		TenGigabitLANType = 12
	}

public enum ePortAttribute
{
	kControlData,
	kPacketGroup,
	kDataCaptureCapability,
	kMediaType,
	kCardMode,
	kSpeed,	
	kSimulateLinkState,
	kReducedFeature
}

public enum eValueType
{
	kCounter,
	kString,
	kPair
}

public enum FilterType
{
   kMac,
   kIPv4,
   kIPv6,
   kTCP,
   kUDP
}

public enum eStatType 
{
	kDefault,
	kArray
}

public enum eTopologyErrors							
{							
	eChassisAddFailed,					
	eChassisExistsInChain,				
	eCardDoesNotExist,					
	ePortDoesNotExist,					
	eChassisGetFailed,					
	eCardGetFailed,						
	ePortGetFailed,						
	eSetBaseAddressFailed,				
	eClearTimeStampFailed,				
	eResetPortCpuFailed,				
	eSetPortChangeFailed,				
	eWritePortChangeFailed,	  
	eUserLoginFailed,
	ePortGroupCmdFailed,
	ePortGroupAddFailed,
	eTakeOwnershipFailed,
	eClearOwnershipFailed,
	eInvalidXMLFormat,
	ePortSetForLayer1Failed,
	ePortGroupWriteFailed,
    eDownLoadPackages,
	eDeletePackages
}

public enum PSWState
{
  kLink,
  kTransmit,
  kCapture,
  kOwnership,
  kPortCpuStatus,
  kPortCpuDodStatus,
  kPppLink,
  kCardRemoved,
  kCardInserted,
  /// <summary>
  /// Implicit numbering from 0 gives this member the value 9, one past kCardInserted. A state added
  /// above it keeps this value equal to the count of real states.
  /// </summary>
  kMaxPSWState  // never use this no meaning
}

public enum FilterMatcherType 
{
 MacFiltering,
 IPFiltering,
 ProtocolFiltering
}

public enum PortCpuStatus
{
  kCpuReady,
  kCpuNotReady,
  kError
}

}
