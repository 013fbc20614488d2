/*
 * Enumerations for chassis and port configuration (file formats, layer-1 port types, link states,
 * port attribute kinds and capability values) plus string constants naming interface classes.
 */
using valdelin;
using valdelin.ct;
using valdelin.scs;
using valdelin.ITrafficShapeClientPackage;

namespace valdelin.IChassisConfigPackage
{
    #pragma warning disable 108
    public enum FileFormat
	{
		TxtFormat,
		CapFormat,
		EncFormat,
		EncOldFormat,
	}

    /// <summary>
    /// Members take default ordinals from zero in declaration order, so inserting one shifts the
    /// numeric value of every later member.
    /// </summary>
    public enum Layer1Type
	{
		Layer1GenericType,
		BasicEthernetGenericType,
	    EthernetFiberType ,
	    EthernetFiberOnlyType,
	    EthernetGenericType,
	    EthernetELMType,
	    EthernetDualPhyType,
	    GigabitEthernetGenericType,
	    GigabitXAUIType,
	    GigabitXenPakType,
	    FiberGenericType,
	    ATMGenericType,
	    POSGenericType,
	    TenGigabitLANType,
	    TenGigabitWANType,
	}

	public enum LinkState
	{
		LinkDown ,
		LinkUp ,
		LinkLoopBack ,
		LinkpppUp ,
	}

	public enum ePortAttribute
	{
		kControlData,
		kPacketGroup,
		kDataCaptureCapability,
		kMediaType,
		kCardMode,
		kSpeed,
	}

	/// <summary>
	/// Values here are also ordinal-numbered, so reordering changes any stored or exchanged integer
	/// form.
	/// </summary>
	public enum ePortCapabilityValues
	{
		kControl,
		kData,
		kRegularPacketGroup,
		kWidePacketGroup,
		kDataCaptureCapable,
		kCopper,
		kFiber,
		kGenericEthernetMode,
		kTenGigLANMode,
		kTenGigWANMode,
		kATMMode,
		kPOSMode,
		kOC48POSMode,
		kOC192POSMode,
		kHalf10,
		kFull10,
		kHalf100,
		kFull100,
		kFull1000,
	}

	/// <summary>
	/// Each class name is a const string on an empty struct, read as kAtmClass.value and so on.
	/// </summary>
	public struct kAtmClass
	{
		public const string value = "ATM";
	}

	public struct kEthernetClass
	{
		public const string value = "Ethernet";
	}

	public struct kGigLANClass
	{
		public const string value = "10GigLAN";
	}

	public struct kGigWANClass
	{
		public const string value = "10GigWAN";
	}

	public struct kPosClass
	{
		public const string value = "POS";
	}

	public struct kUnknown
	{
		public const string value = "Unknown";
	}
    #pragma warning restore 108
}
