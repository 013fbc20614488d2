/*
 * Gives each instance two schema-backed property objects, a chain list and a bool, looked up by
 * name in a type-wide meta-schema and disposed together with the object. A static constructor
 * builds that meta-schema and a table of remote methods, each keyed by a signature string that
 * maps to a static handler delegate, layered over the base skeleton's table. The static
 * constructor runs before any instance constructor, so the property map and method table are
 * complete before the first object reads them. Paired "Changing" and "Changed" events for the bool
 * property keep their subscribers in private delegate fields.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
	public abstract partial class ChassisConfigSkeleton : XProtocolObject
	{
		/// <summary>
		/// List of chain entries, built from the "chassisChain" schema entry in the instance
		/// constructor, so the null initializer never survives construction. The public
		/// chassisChain getter returns this same object, and Dispose releases it.
		/// </summary>
		protected ChassisConfigSkeleton.MAIChassisList m_chassisChain = null;
		/// <summary>
		/// Bool property object built from the "useConfigLayerV2" schema entry. This part exposes
		/// no accessor for it, only the change events declared below. Dispose releases it.
		/// </summary>
		protected PropertyBool m_useConfigLayerV2 = null;
		
		#region Constructors
		/// <summary>
		/// By the time this runs the static constructor has already assigned ms_metaSchema, so the
		/// property map below includes this type's properties.
		/// </summary>
		public ChassisConfigSkeleton() {
			// The non-generic SortedList is keyed by property name. Its indexer returns null for
			// an absent key, so each name used below must exist in the meta-schema, or the
			// property object receives a null Schema.
			SortedList propertyMap = ms_metaSchema.GetPropertyMap();
			// Passing this makes the new list aware of the object that owns it. The string key
			// must match the schema's property name exactly, including case.
			m_chassisChain = new MAIChassisList((Schema)propertyMap["chassisChain"],this);
			// Built the same way as the chain list: the schema entry is looked up by name, cast to
			// Schema, and given this as owner.
			m_useConfigLayerV2 = new PropertyBool((Schema)propertyMap["useConfigLayerV2"],this);
		}
		#endregion
		
		#region Destructor
		/// <summary>
		/// Once m_disposed is true, a later call does nothing, so the owned property objects are
		/// not released a second time through this path.
		/// </summary>
		public override void Dispose() {
			if (m_disposed==false) {
				// The base class is disposed first and the two owned property objects afterwards,
				// in declaration order.
				base.Dispose();
				m_chassisChain.Dispose();
				m_useConfigLayerV2.Dispose();
			}
		}
		#endregion
		
		#region Schema Property
		/// <summary>
		/// Returns the static meta-schema, so every instance of this type reports the same schema
		/// node, not a per-object copy.
		/// </summary>
		public override SchemaNode schema {
			get { return ms_metaSchema; }
		}
		#endregion
		
		#region XProtocol property accessors
		
		#region Properties
		/// <summary>
		/// The property is read-only: callers change the contents of the list but cannot swap in
		/// another instance. The attribute marks it for the serialization that reads such
		/// annotations.
		/// </summary>
		[SerializableProperty]
		public MAIChassisList chassisChain {
			get { return m_chassisChain; }
		}
		#endregion
		
		#region Events
		/// <summary>
		/// Backing delegates for the two events below. Each stays null until its first handler is
		/// added and goes back to null after the last one is removed.
		/// </summary>
		private ValueChangeHandler m_eventUseConfigLayerV2Changing;
		private ValueChangeHandler m_eventUseConfigLayerV2Changed;

		/// <summary>
		/// Each accessor replaces the field with a new combined delegate built by += or -=. The
		/// Synchronized attribute on an instance accessor locks on the object itself, so concurrent
		/// subscriptions are not lost.
		/// </summary>
		public event ValueChangeHandler EventUseConfigLayerV2Changing {
			// This lock is shared with the other three event accessors and with any other
			// synchronized instance method on the object, so they never run at the same time on
			// one instance.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_eventUseConfigLayerV2Changing += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_eventUseConfigLayerV2Changing -= value; }
		}
		
		/// <summary>
		/// Has the same structure and locking as the Changing event, but holds its own separate
		/// list of handlers.
		/// </summary>
		public event ValueChangeHandler EventUseConfigLayerV2Changed {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_eventUseConfigLayerV2Changed += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_eventUseConfigLayerV2Changed -= value; }
		}
		#endregion
		
		#endregion
		
		#region Constructor
		/// <summary>
		/// Runs once per application domain, before the first instance is created or any static
		/// member is used. Reading XProtocolObjectSkeleton.ms_metaSchema and ms_Methods triggers
		/// that type's static initialization first, so both values are filled in before they are
		/// used here.
		/// </summary>
		static ChassisConfigSkeleton() {
			// Built from this type's kMetaSchema text with the base skeleton's meta-schema as the
			// second argument. This must happen here, because instance constructors read their
			// property map from this node.
			ms_metaSchema = new SchemaNode(kMetaSchema,XProtocolObjectSkeleton.ms_metaSchema);
			ms_Methods = null;
			// Hashtable.Clone makes a shallow copy: the base type's table keeps only its own
			// entries, while this type's table holds the inherited entries plus the ones added
			// below. Hashtable.Add throws ArgumentException on a key already present, so a name
			// clash with an inherited entry would fail this constructor and leave the type
			// unusable through a TypeInitializationException.
			ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
			// Each key is the method name followed by slash-separated in_ and out_ segments giving
			// parameter direction and type. The same string is given to the XRemoteMethod, so the
			// entry's name and its key always agree. Here there is one string input and one bool
			// output. The handler names are numbered 1 to 72 in registration order, and each must
			// be static, since the delegate is built in a static context.
			ms_Methods.Add("EstablishConnection/in_string/out_bool",new XRemoteMethod("EstablishConnection/in_string/out_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_EstablishConnection_1)));
			ms_Methods.Add("TakeOwnership/in_ChassisConfig.StringVector/in_bool",new XRemoteMethod("TakeOwnership/in_ChassisConfig.StringVector/in_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_TakeOwnership_2)));
			ms_Methods.Add("ClearOwnership/in_ChassisConfig.StringVector/in_bool",new XRemoteMethod("ClearOwnership/in_ChassisConfig.StringVector/in_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ClearOwnership_3)));
			// The _V2 form has its own key because the signature string differs: it adds an
			// out_ChassisConfig.StringVector to the original's two inputs. Both versions stay
			// registered side by side.
			ms_Methods.Add("TakeOwnership_V2/in_ChassisConfig.StringVector/in_bool/out_ChassisConfig.StringVector",new XRemoteMethod("TakeOwnership_V2/in_ChassisConfig.StringVector/in_bool/out_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_TakeOwnership_V2_4)));
			ms_Methods.Add("ClearOwnership_V2/in_ChassisConfig.StringVector/in_bool/out_ChassisConfig.StringVector",new XRemoteMethod("ClearOwnership_V2/in_ChassisConfig.StringVector/in_bool/out_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ClearOwnership_V2_5)));
			ms_Methods.Add("GetPortInformation/in_ChassisConfig.StringVector/out_ChassisConfig.PortVector",new XRemoteMethod("GetPortInformation/in_ChassisConfig.StringVector/out_ChassisConfig.PortVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetPortInformation_6)));
			// Compared with the plain version, the V2 key on the next line adds one StringVector
			// output. The SetFactoryDefaults, SetModeDefaults, ClearStatistics and
			// ConfigurePhysical pairs follow the same pattern.
			ms_Methods.Add("ResetPortCpu/in_ChassisConfig.StringVector",new XRemoteMethod("ResetPortCpu/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ResetPortCpu_7)));
			ms_Methods.Add("ResetPortCpu_V2/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector",new XRemoteMethod("ResetPortCpu_V2/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ResetPortCpu_V2_8)));
			ms_Methods.Add("SetFactoryDefaults/in_ChassisConfig.StringVector",new XRemoteMethod("SetFactoryDefaults/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetFactoryDefaults_9)));
			ms_Methods.Add("SetFactoryDefaults_V2/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector",new XRemoteMethod("SetFactoryDefaults_V2/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetFactoryDefaults_V2_10)));
			ms_Methods.Add("SetModeDefaults/in_ChassisConfig.StringVector",new XRemoteMethod("SetModeDefaults/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetModeDefaults_11)));
			ms_Methods.Add("SetModeDefaults_V2/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector",new XRemoteMethod("SetModeDefaults_V2/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetModeDefaults_V2_12)));
			ms_Methods.Add("ConfigurePhysical/in_ChassisConfig.StringVector/in_string",new XRemoteMethod("ConfigurePhysical/in_ChassisConfig.StringVector/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ConfigurePhysical_13)));
			ms_Methods.Add("SetBaseAddress/in_string/in_string",new XRemoteMethod("SetBaseAddress/in_string/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetBaseAddress_14)));
			ms_Methods.Add("WriteChangesToPort/in_ChassisConfig.StringVector",new XRemoteMethod("WriteChangesToPort/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_WriteChangesToPort_15)));
			ms_Methods.Add("ClearPcpuGrpTimeStamp/in_string",new XRemoteMethod("ClearPcpuGrpTimeStamp/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ClearPcpuGrpTimeStamp_16)));
			ms_Methods.Add("StartCapture/in_ChassisConfig.StringVector",new XRemoteMethod("StartCapture/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_StartCapture_17)));
			ms_Methods.Add("StopCapture/in_ChassisConfig.StringVector",new XRemoteMethod("StopCapture/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_StopCapture_18)));
			ms_Methods.Add("StartTransmit/in_ChassisConfig.StringVector",new XRemoteMethod("StartTransmit/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_StartTransmit_19)));
			ms_Methods.Add("StopTransmit/in_ChassisConfig.StringVector",new XRemoteMethod("StopTransmit/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_StopTransmit_20)));
			ms_Methods.Add("StartLatency/in_ChassisConfig.StringVector",new XRemoteMethod("StartLatency/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_StartLatency_21)));
			ms_Methods.Add("StopLatency/in_ChassisConfig.StringVector",new XRemoteMethod("StopLatency/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_StopLatency_22)));
			ms_Methods.Add("ClearTimeStamp/in_ChassisConfig.StringVector",new XRemoteMethod("ClearTimeStamp/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ClearTimeStamp_23)));
			ms_Methods.Add("SwitchToCapture/in_ChassisConfig.StringVector",new XRemoteMethod("SwitchToCapture/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SwitchToCapture_24)));
			ms_Methods.Add("SwitchToPacketGroup/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector",new XRemoteMethod("SwitchToPacketGroup/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SwitchToPacketGroup_25)));
			ms_Methods.Add("SwitchToWidePacketGroup/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector",new XRemoteMethod("SwitchToWidePacketGroup/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SwitchToWidePacketGroup_26)));
			ms_Methods.Add("SwitchToPacketStreams/in_ChassisConfig.StringVector",new XRemoteMethod("SwitchToPacketStreams/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SwitchToPacketStreams_27)));
			ms_Methods.Add("SwitchToAdvancedScheduler/in_ChassisConfig.StringVector",new XRemoteMethod("SwitchToAdvancedScheduler/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SwitchToAdvancedScheduler_28)));
			ms_Methods.Add("SimulateLinkState/in_ChassisConfig.StringVector/in_bool",new XRemoteMethod("SimulateLinkState/in_ChassisConfig.StringVector/in_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SimulateLinkState_29)));
			// Takes three inputs: a string, an int32 and a string. Its V2 key on the next line
			// swaps the last string for a ChassisConfig.eFileFormat and adds a file output.
			ms_Methods.Add("SetCaptureFile/in_string/in_int32/in_string",new XRemoteMethod("SetCaptureFile/in_string/in_int32/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetCaptureFile_30)));
			ms_Methods.Add("SetCaptureFile_V2/in_string/in_int32/in_ChassisConfig.eFileFormat/out_file",new XRemoteMethod("SetCaptureFile_V2/in_string/in_int32/in_ChassisConfig.eFileFormat/out_file", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetCaptureFile_V2_31)));
			ms_Methods.Add("ImportPrtFile_V2/in_ChassisConfig.StringVector/in_file",new XRemoteMethod("ImportPrtFile_V2/in_ChassisConfig.StringVector/in_file", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ImportPrtFile_V2_32)));
			ms_Methods.Add("GetPortMemory/in_string/out_int32",new XRemoteMethod("GetPortMemory/in_string/out_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetPortMemory_33)));
			ms_Methods.Add("GetMemory/in_ChassisConfig.StringVector/out_ChassisConfig.LongVector",new XRemoteMethod("GetMemory/in_ChassisConfig.StringVector/out_ChassisConfig.LongVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetMemory_34)));
			// Takes a string and returns an int32. The two entries after it each take an int32 as
			// their first input, and the segment entry also carries an octets input.
			ms_Methods.Add("FileBeginDownLoad/in_string/out_int32",new XRemoteMethod("FileBeginDownLoad/in_string/out_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_FileBeginDownLoad_35)));
			ms_Methods.Add("FileUploadSegment/in_int32/in_octets",new XRemoteMethod("FileUploadSegment/in_int32/in_octets", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_FileUploadSegment_36)));
			ms_Methods.Add("FileEndDownLoad/in_int32",new XRemoteMethod("FileEndDownLoad/in_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_FileEndDownLoad_37)));
			ms_Methods.Add("ImportPrtFile/in_ChassisConfig.StringVector/in_int32/out_bool",new XRemoteMethod("ImportPrtFile/in_ChassisConfig.StringVector/in_int32/out_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ImportPrtFile_38)));
			ms_Methods.Add("GetChassisTopology/in_string/out_ChassisConfig.XPChassis",new XRemoteMethod("GetChassisTopology/in_string/out_ChassisConfig.XPChassis", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetChassisTopology_39)));
			// A key may list several outputs. This one returns both an XPChassis2 and a
			// PortAddressWithPropertiesVector for a single string input.
			ms_Methods.Add("GetDetailedChassisTopology/in_string/out_ChassisConfig.XPChassis2/out_ChassisConfig.PortAddressWithPropertiesVector",new XRemoteMethod("GetDetailedChassisTopology/in_string/out_ChassisConfig.XPChassis2/out_ChassisConfig.PortAddressWithPropertiesVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetDetailedChassisTopology_40)));
			// A key with no in_ or out_ segments describes a method with no parameters and no
			// results, so lookups must use the bare name.
			ms_Methods.Add("CreateChassisChain",new XRemoteMethod("CreateChassisChain", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_CreateChassisChain_41)));
			ms_Methods.Add("EstablishChassisConnection/in_string/out_string",new XRemoteMethod("EstablishChassisConnection/in_string/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_EstablishChassisConnection_42)));
			ms_Methods.Add("ClearStatistics/in_ChassisConfig.StringVector",new XRemoteMethod("ClearStatistics/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ClearStatistics_43)));
			ms_Methods.Add("ClearStatistics_V2/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector",new XRemoteMethod("ClearStatistics_V2/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ClearStatistics_V2_44)));
			ms_Methods.Add("GetNicVector/in_string/out_ChassisConfig.SeqNicVector",new XRemoteMethod("GetNicVector/in_string/out_ChassisConfig.SeqNicVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetNicVector_45)));
			// This entry and the next take a SeqNicAddressVector rather than the StringVector used
			// by most entries above.
			ms_Methods.Add("SetFactoryDefaultsForNics/in_ChassisConfig.SeqNicAddressVector",new XRemoteMethod("SetFactoryDefaultsForNics/in_ChassisConfig.SeqNicAddressVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetFactoryDefaultsForNics_46)));
			ms_Methods.Add("ConfigurePhysicalForNics/in_ChassisConfig.SeqNicAddressVector/in_string",new XRemoteMethod("ConfigurePhysicalForNics/in_ChassisConfig.SeqNicAddressVector/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ConfigurePhysicalForNics_47)));
			ms_Methods.Add("StartTrafficGeneration/in_ChassisConfig.StringVector",new XRemoteMethod("StartTrafficGeneration/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_StartTrafficGeneration_48)));
			ms_Methods.Add("InvokeTranslatorModuleFunc/in_string/in_string/out_string",new XRemoteMethod("InvokeTranslatorModuleFunc/in_string/in_string/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_InvokeTranslatorModuleFunc_49)));
			ms_Methods.Add("DownloadPackagesToPorts/in_ChassisConfig.StringVector/in_file/in_string",new XRemoteMethod("DownloadPackagesToPorts/in_ChassisConfig.StringVector/in_file/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_DownloadPackagesToPorts_50)));
			ms_Methods.Add("DeletePackagesFromPorts/in_ChassisConfig.StringVector/in_ChassisConfig.StringVector",new XRemoteMethod("DeletePackagesFromPorts/in_ChassisConfig.StringVector/in_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_DeletePackagesFromPorts_51)));
			ms_Methods.Add("InvokeTranslatorModuleFuncWithCompression/in_string/in_file/out_file",new XRemoteMethod("InvokeTranslatorModuleFuncWithCompression/in_string/in_file/out_file", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_InvokeTranslatorModuleFuncWithCompression_52)));
			ms_Methods.Add("RebootPortCpuAndBlockUntilReady/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector",new XRemoteMethod("RebootPortCpuAndBlockUntilReady/in_ChassisConfig.StringVector/out_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_RebootPortCpuAndBlockUntilReady_53)));
			ms_Methods.Add("ConfigurePhysical_V2/in_ChassisConfig.StringVector/in_string/out_ChassisConfig.StringVector",new XRemoteMethod("ConfigurePhysical_V2/in_ChassisConfig.StringVector/in_string/out_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_ConfigurePhysical_V2_54)));
			ms_Methods.Add("PingChassis/in_string/out_bool",new XRemoteMethod("PingChassis/in_string/out_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_PingChassis_55)));
			ms_Methods.Add("GetPortInformation_V2/in_ChassisConfig.StringVector/out_ChassisConfig.PortVector/out_ChassisConfig.StringVector",new XRemoteMethod("GetPortInformation_V2/in_ChassisConfig.StringVector/out_ChassisConfig.PortVector/out_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetPortInformation_V2_56)));
			ms_Methods.Add("GetFailedPortsForLayer1/out_ChassisConfig.StringVector",new XRemoteMethod("GetFailedPortsForLayer1/out_ChassisConfig.StringVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetFailedPortsForLayer1_57)));
			ms_Methods.Add("RemoveChassisConnectionCache/in_string",new XRemoteMethod("RemoveChassisConnectionCache/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_RemoveChassisConnectionCache_58)));
			ms_Methods.Add("GetVersion/in_string/out_string",new XRemoteMethod("GetVersion/in_string/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetVersion_59)));
			ms_Methods.Add("GetManagementNicVector/in_string/out_ChassisConfig.CPDNicAddressVector",new XRemoteMethod("GetManagementNicVector/in_string/out_ChassisConfig.CPDNicAddressVector", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetManagementNicVector_60)));
			ms_Methods.Add("SetHostname/in_string/in_string",new XRemoteMethod("SetHostname/in_string/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetHostname_61)));
			ms_Methods.Add("SetDnsServer/in_string/in_int32",new XRemoteMethod("SetDnsServer/in_string/in_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetDnsServer_62)));
			ms_Methods.Add("GetHardwareManagerBuildVersion/in_string/out_string",new XRemoteMethod("GetHardwareManagerBuildVersion/in_string/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetHardwareManagerBuildVersion_63)));
			ms_Methods.Add("SetDhcp/in_ChassisConfig.CPDNicAddress",new XRemoteMethod("SetDhcp/in_ChassisConfig.CPDNicAddress", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetDhcp_64)));
			// Takes a CPDNicAddress followed by three int32 inputs, in the order given in the key.
			ms_Methods.Add("SetStaticIp/in_ChassisConfig.CPDNicAddress/in_int32/in_int32/in_int32",new XRemoteMethod("SetStaticIp/in_ChassisConfig.CPDNicAddress/in_int32/in_int32/in_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetStaticIp_65)));
			ms_Methods.Add("GetKernelCrashDump/in_string/out_string",new XRemoteMethod("GetKernelCrashDump/in_string/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetKernelCrashDump_66)));
			ms_Methods.Add("CPDConfigurePhysical/in_ChassisConfig.CPDNicAddressVector/in_string",new XRemoteMethod("CPDConfigurePhysical/in_ChassisConfig.CPDNicAddressVector/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_CPDConfigurePhysical_67)));
			ms_Methods.Add("DoesChassisSupportMultiNic/in_string/out_bool",new XRemoteMethod("DoesChassisSupportMultiNic/in_string/out_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_DoesChassisSupportMultiNic_68)));
			ms_Methods.Add("GetIxOSVersion/in_string/out_string",new XRemoteMethod("GetIxOSVersion/in_string/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetIxOSVersion_69)));
			ms_Methods.Add("SetDelayStartTransmitTime/in_string/in_int32",new XRemoteMethod("SetDelayStartTransmitTime/in_string/in_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetDelayStartTransmitTime_70)));
			ms_Methods.Add("GetDelayStartTransmitTime/in_string/out_int32",new XRemoteMethod("GetDelayStartTransmitTime/in_string/out_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetDelayStartTransmitTime_71)));
			// Last of the 72 entries added here, all with eMethodType.kDefault. After this line
			// the table is not changed again in this part, so a lookup for any signature not
			// listed falls back to the inherited entries copied from the base table.
			ms_Methods.Add("GetChassisTimeSource/in_string/out_ChassisConfig.eTimeSource",new XRemoteMethod("GetChassisTimeSource/in_string/out_ChassisConfig.eTimeSource", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetChassisTimeSource_72)));
		} //static constructor
		#endregion //Constructor
	} //class ChassisConfigSkeleton
} //namespace valdelin.tscs
