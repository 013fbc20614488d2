/*
 * Acts as the server-side dispatch skeleton for the ConfigChassis CORBA interface. A request
 * reaches _invoke with an operation name and an argument stream, and the name is looked up in a
 * static table that is built on first use. The matching case decodes the arguments in order, calls
 * the virtual operation of the same name, and encodes the return value and out parameters into a
 * reply stream. Every operation has a do-nothing default that returns null, zero, false or a
 * default value, so a concrete servant subclasses this class and overrides the operations it
 * serves. Most cases turn a valdelin.Error into a CORBA exception reply, and unknown names raise
 * BAD_OPERATION.
 */
namespace ixlevik.netmanager
{
  /// <summary>
  /// <p>ConfigChassis interface defines all the ConfigChassis function signatures.</p>
  /// </summary>
  public abstract class ConfigChassisPOA : Middsol.PortableServer.Servant, ConfigChassisOperations, Middsol.CORBA.portable.InvokeHandler
  {
    /// <summary>
    /// Maps each operation name to the case number used by the switch in _invoke. It is static, so
    /// one table serves every instance of every subclass. It stays null until the first request is
    /// dispatched.
    /// </summary>
    private static System.Collections.Hashtable _opsHash;

    /// <summary>
    /// Reports the interfaces this servant supports. Both poa and objectId are ignored, so every
    /// object activated with this servant reports the same single repository ID held in ids.
    /// </summary>
    public override string[] _all_interfaces(Middsol.PortableServer.POA poa, byte[] objectId)
    {
      return ids;
    }

    /// <summary>
    /// Turns the untyped reference produced by the base class into a ConfigChassis by narrowing it
    /// through ConfigChassisHelper.
    /// </summary>
    public ConfigChassis _this()
    {
      return ConfigChassisHelper.narrow(base._this_object());
    }

    /// <summary>
    /// Works like the parameterless form, but the base class produces the reference against the ORB
    /// passed in.
    /// </summary>
    public ConfigChassis _this(Middsol.CORBA.ORB orb)
    {
      return ConfigChassisHelper.narrow(base._this_object(orb));
    }

    /// <summary>
    /// Every operation from here on is virtual with an empty default. _invoke calls these by name,
    /// so an operation that a subclass does not override still answers the client, with null, zero,
    /// false or a default value in the reply.
    /// </summary>
    public virtual DodObject CreateDodObject(string a_client) { return null; }
    public virtual TMObject CreateTMObject(string a_client) { return null; }
    public virtual HCObject CreateHCObject(string a_client) { return null; }
    /// <summary>
    /// C# requires every out parameter to be assigned before a method returns. Each default
    /// therefore sets its outputs to null, zero, false or the type's default, even though nothing
    /// is computed.
    /// </summary>
    public virtual void GetInstalledPackagesOnPorts(stPortAddress[] a_ports, string a_client, out portPackage[] a_packages) { a_packages = null; }
    public virtual void GetInstalledPackagesOnChassis(string a_client, out chassisPackageInfo[] a_pkgList) { a_pkgList = null; }
    public virtual void GetInstalledPackagesOnChassis_V2(string a_client, string[] a_pkgNameList, out chassisPackageInfo[] a_pkgList) { a_pkgList = null; }
    /// <summary>
    /// Destroy takes no client argument and returns nothing. _invoke calls it and sends a reply
    /// with no body.
    /// </summary>
    public virtual void Destroy() { }
    public virtual string GetIxOSVersion(string a_client) { return null; }
    /// <summary>
    /// The version number travels as a CORBA long, which is 32 bits wide like a C# int. A client
    /// receives 0 when this method is not overridden.
    /// </summary>
    public virtual int getHardwareManagerApiVersion(string a_client) { return 0; }
    public virtual string getHardwareManagerVersion(string a_client) { return null; }
    /// <summary>
    /// The V2 forms of TakeOwnership and ClearOwnership read the same inputs but add an out array
    /// of ports. _invoke writes that array back as a port-address sequence, and the base versions
    /// leave it null.
    /// </summary>
    public virtual void TakeOwnership(stPortAddress[] a_ports, bool a_forced, string a_client) { }
    public virtual void ClearOwnership(stPortAddress[] a_ports, bool a_forced, string a_client) { }
    public virtual void TakeOwnership_V2(stPortAddress[] a_ports, bool a_forced, string a_client, out stPortAddress[] a_ports_out) { a_ports_out = null; }
    public virtual void ClearOwnership_V2(stPortAddress[] a_ports, bool a_forced, string a_client, out stPortAddress[] a_ports_out) { a_ports_out = null; }
    public virtual void GetPortOwnership(stPortAddress[] a_ports, string a_client, out string[] a_owner) { a_owner = null; }
    /// <summary>
    /// default(stPort) yields the type's default value. The same pattern is used for every
    /// non-array out parameter here, such as stChassis, stChassis_V2, stLoadModule and
    /// stCatalogItem.
    /// </summary>
    public virtual void GetPortInformation(stPortAddress a_portAddrVector, string a_client, out stPort a_portInfo) { a_portInfo = default(stPort); }
    public virtual void GetPortsInformation(stPortAddress[] a_portAddrVector, string a_client, out stPort[] a_portInfoVector) { a_portInfoVector = null; }
    public virtual void GetPortsInformation_V2(stPortAddress[] a_portAddrVector, string a_client, out stPort_V2[] a_portInfoVector) { a_portInfoVector = null; }
    public virtual void GetPortsDetailedInformation(stPortAddress[] a_portAddrVector, string a_client, out PortInformation[] a_portVector) { a_portVector = null; }
    public virtual void RestartAutoNegotiate(stPortAddress[] a_ports, string a_client) { }
    /// <summary>
    /// The reset, factory-default, mode-default and package-deletion operations return a
    /// SyncObject, which _invoke writes through SyncObjectHelper. The base versions return null.
    /// </summary>
    public virtual SyncObject ResetPortCpu(stPortAddress[] a_ports, string a_client) { return null; }
    public virtual SyncObject ResetPortCpu_V2(stPortAddress[] a_ports, string a_client) { return null; }
    public virtual SyncObject ResetPortCpu_Parallel_Sync(stPortAddress[] a_ports, string a_client) { return null; }
    public virtual SyncObject ResetPortCpu_Parallel_Async(stPortAddress[] a_ports, string a_client) { return null; }
    public virtual SyncObject SetFactoryDefaults(stPortAddress[] a_ports, string a_client) { return null; }
    public virtual SyncObject SetFactoryDefaults_V2(stPortAddress[] a_ports, string a_client) { return null; }
    /// <summary>
    /// a_xml arrives as a plain string, read after the port list and before the client name.
    /// Nothing at this level parses it.
    /// </summary>
    public virtual void ConfigurePhysical(stPortAddress[] a_ports, string a_xml, string a_client) { }
    public virtual void ConfigurePhysical_V2(stPortAddress[] a_ports, string a_xml, string a_client, out stPortAddress[] a_ports_out) { a_ports_out = null; }
    public virtual void ConfigurePhysicalConsolidated(Layer1Info[] a_layer1List, string a_client, out stPortAddress[] a_ports_out) { a_ports_out = null; }
    public virtual void SetBaseAddress(string a_chassisIp, string a_baseIpAddress, string a_client) { }
    public virtual void WriteChangesToPort(stPortAddress[] a_ports, string a_client) { }
    public virtual void ClearPcpuGrpTimeStamp(string a_client) { }
    public virtual void EnableArp(stPortAddress a_port, string a_client) { }
    public virtual void GetChassisTopology(string a_chassisIp, string a_client, out stChassis a_chassis) { a_chassis = default(stChassis); }
    /// <summary>
    /// Returns three values through out parameters. _invoke writes them in the order chassis, cable
    /// length, port vector, so an override must fill all three.
    /// </summary>
    public virtual void GetDetailedChassisTopology(string a_chassisIp, string a_client, out stChassis a_chassis, out int a_cableLength, out PortAddressWithProperties[] a_portVector) { a_chassis = default(stChassis); a_cableLength = 0; a_portVector = null; }
    public virtual void GetDetailedChassisTopology_V2(string a_chassisIp, string a_client, out stChassis_V2 a_chassis, out int a_cableLength, out PortAddressWithProperties[] a_portVector) { a_chassis = default(stChassis_V2); a_cableLength = 0; a_portVector = null; }
    public virtual void GetPortsActiveCapability(stPortAddress[] a_ports, string a_client, out PortActiveCapability[] a_portVector) { a_portVector = null; }
    /// <summary>
    /// EstablishChain and EstablishChainWithoutChainRefresh share one argument layout: a
    /// chassisChain sequence, then the client string. They differ only in which virtual method
    /// _invoke calls.
    /// </summary>
    public virtual void EstablishChain(chassisChain[] a_chList, string a_client) { }
    public virtual void EstablishChainWithoutChainRefresh(chassisChain[] a_chList, string a_client) { }
    public virtual void StartCapture(stPortAddress[] a_ports, string a_client) { }
    public virtual void StopCapture(stPortAddress[] a_ports, string a_client) { }
    public virtual void StartTransmit(stPortAddress[] a_ports, string a_client) { }
    public virtual void StopTransmit(stPortAddress[] a_ports, string a_client) { }
    public virtual void PauseTransmit(stPortAddress[] a_ports, string a_client) { }
    public virtual void StartStaggeredTransmit(stPortAddress[] a_ports, string a_client) { }
    public virtual void StartLatency(stPortAddress[] a_ports, string a_client) { }
    public virtual void StopLatency(stPortAddress[] a_ports, string a_client) { }
    public virtual void ClearLatency(stPortAddress[] a_ports, string a_client) { }
    public virtual void ClearTimeStamp(stPortAddress[] a_ports, string a_client) { }
    public virtual void SwitchToCapture(stPortAddress[] a_ports, string a_client) { }

    /// <summary>
    /// The packet-group switches hand a port list back through a_failedPorts. Their V2 forms read
    /// an extra a_clearStreams boolean after the client string.
    /// </summary>
    public virtual void SwitchToPacketGroup(stPortAddress[] a_ports, string a_client, out stPortAddress[] a_failedPorts) { a_failedPorts = null; }
    public virtual void SwitchToWidePacketGroup(stPortAddress[] a_ports, string a_client, out stPortAddress[] a_failedPorts) { a_failedPorts = null; }

    public virtual void SwitchToCaptureV2(stPortAddress[] a_ports, string a_client, bool a_clearStreams) { }
    public virtual void SwitchToPacketGroupV2(stPortAddress[] a_ports, string a_client, bool a_clearStreams, out stPortAddress[] a_failedPorts) { a_failedPorts = null; }
    public virtual void SwitchToWidePacketGroupV2(stPortAddress[] a_ports, string a_client, bool a_clearStreams, out stPortAddress[] a_failedPorts) { a_failedPorts = null; }

    public virtual void SwitchToPacketStreams(stPortAddress[] a_ports, string a_client) { }
    public virtual void SwitchToAdvancedScheduler(stPortAddress[] a_ports, string a_client) { }
    public virtual void SimulateLinkState(stPortAddress[] a_ports, string a_client, bool a_linkStateUp) { }
    /// <summary>
    /// GetPortMemory reports a single int, sent as a CORBA long. GetMemory returns one int per
    /// array element, written as a long sequence.
    /// </summary>
    public virtual void GetPortMemory(stPortAddress a_port, string a_client, out int a_mbytes) { a_mbytes = 0; }
    public virtual void GetMemory(stPortAddress[] a_ports, string a_client, out int[] a_mbytesList) { a_mbytesList = null; }
    /// <summary>
    /// SetCaptureFile hands back a session string through a_idSession. hasMoreOctets, nextOctets
    /// and EndCaptureFile each take a session string as their first input. The base versions keep
    /// no session state to connect these calls.
    /// </summary>
    public virtual void SetCaptureFile(stPortAddress a_port, string a_client, int a_numPackets, string a_file, out string a_idSession) { a_idSession = null; }
    public virtual void hasMoreOctets(string a_idSession, out bool a_itHas) { a_itHas = false; }
    public virtual void nextOctets(string a_idSession, out byte[] a_segment) { a_segment = null; }
    public virtual void EndCaptureFile(string a_idSession) { }
    /// <summary>
    /// fileBeginDownLoad returns an int session number. fileUploadSegment, fileEndDownLoad and the
    /// import operations all take an int a_sessionID. The base versions return 0 and keep nothing
    /// that ties these calls together.
    /// </summary>
    public virtual int fileBeginDownLoad(string a_name) { return 0; }
    public virtual void fileUploadSegment(int a_sessionID, byte[] a_segment) { }
    public virtual void fileEndDownLoad(int a_sessionID) { }

    /// <summary>
    /// The import operations return a boolean, which _invoke writes before any failed-port or
    /// failed-card list. The base versions return false with a null list.
    /// </summary>
    public virtual bool importPrtFile(stPortAddress[] a_ports, int a_sessionID) { return false; }
    public virtual bool importPrtFile_V2(stPortAddress[] a_ports, int a_sessionID, string a_client, out FailedPortWithOperation[] a_failedPorts) { a_failedPorts = null; return false; }

    public virtual bool importCardFile(CardAddress[] a_ports, int a_sessionID, string a_client) { return false; }
    public virtual bool importCardFile_V2(CardAddress[] a_ports, int a_sessionID, string a_client, out FailedCardWithOperation[] a_failedCards) { a_failedCards = null; return false; }

    public virtual void deleteChassis(string a_chassisIp, string a_client) { }
    public virtual void deleteAllChassis(string a_client) { }

    /// <summary>
    /// PswPing takes no arguments and returns nothing. PswTestCallback and the registration calls
    /// receive a PSWClient object reference decoded by PSWClientHelper.
    /// </summary>
    public virtual void PswPing() { }
    public virtual void PswTestCallback(PSWClient a_client, string a_ip) { }
    public virtual void RegisterPswClient(PSWClient a_client, bool a_needInitialValues) { }
    public virtual void AddPswClientWatchInfo(PSWClient a_client, int a_stateMask, stPortAddress[] a_ports) { }
    public virtual void UnregisterPswClient(PSWClient a_client) { }

    /// <summary>
    /// The V2 registration takes a string client id, the state mask and the watched ports in one
    /// call. The V2 unregistration is keyed only by that string, not by the PSWClient reference.
    /// </summary>
    public virtual void RegisterPswClient_V2(PSWClient a_client, string a_clientId, int a_stateMask, stPortAddress[] a_ports, bool a_needInitialValues) { }
    public virtual void UnregisterPswClient_V2(string a_clientId) { }

    public virtual SyncObject SetModeDefaults(stPortAddress[] a_ports, string a_client) { return null; }
    public virtual SyncObject SetModeDefaults_V2(stPortAddress[] a_ports, string a_client) { return null; }

    public virtual void ClearStatistics(stPortAddress[] a_ports, string a_client) { }
    public virtual void ClearStatistics_V2(stPortAddress[] a_ports, string a_client, out stPortAddress[] a_ports_out) { a_ports_out = null; }

    public virtual void StartTrafficGeneration(stPortAddress[] a_ports, string a_client) { }
    public virtual void StartTrafficGeneration_V2(stPortAddress[] a_ports, string a_client) { }

    /// <summary>
    /// The XML text is read as one string, after the chassis IP and the client name. The string
    /// result is written back as returned, and the base version returns null.
    /// </summary>
    public virtual string InvokeTranslatorModuleFunction(string a_chassisIP, string a_client, string a_xmlStream) { return null; }

    public virtual SyncObject DeletePackages(stPortAddress[] a_ports, string[] a_packages, string a_client) { return null; }
    public virtual void GetStreams(stPortAddress[] a_ports, string a_client, out PortStreamsInfo[] a_streams) { a_streams = null; }
    public virtual void ConsolidatedPortOperations(PortOpWithLayer1[] a_portList, string a_client, out FailedPortWithOperation[] a_failedPorts) { a_failedPorts = null; }
    public virtual void GetCardInformation(CardAddress[] a_cardList, string a_client, out CardInfo[] a_cardInfoList) { a_cardInfoList = null; }
    public virtual void GetCardDetails(CardAddress[] a_cardList, string a_client, out CardDetail[] a_cardInfoList) { a_cardInfoList = null; }

    /// <summary>
    /// Returns a string and fills two catalog arrays. In the reply the string comes first, then the
    /// load modules, then the catalog items.
    /// </summary>
    public virtual string GetIxServerStatCatalog(out stLoadModule[] a_loadModuleList, out stCatalogItem[] a_catalogItemList) { a_loadModuleList = null; a_catalogItemList = null; return null; }
    public virtual void SetPortsLoopBackMode(PortAddressLoopback[] a_portVector, string a_client) { }
    public virtual void GetPortsLoopBackMode(stPortAddress[] a_ports, string a_client, out PortAddressLoopback[] a_portVector) { a_portVector = null; }

    public virtual void SetStreamFilters(AFMPortAndFilterInfo[] a_pf, string a_client, out AFMPortAndMatcherInfo[] a_ports) { a_ports = null; }
    public virtual void GetStreamFilters(AFMPortAndMatcherInfo[] a_ports, string a_client, out AFMPortAndFilterInfo[] a_pf) { a_pf = null; }
    public virtual void SetStreamFiltersToDefault(AFMPortAndExtractorInfo[] a_pf, string a_client, out AFMPortAndMatcherInfo[] a_ports) { a_ports = null; }
    /// <summary>
    /// The traffic-statistics clearing operations read two port sequences, transmit ports first and
    /// receive ports second, followed by the client string.
    /// </summary>
    public virtual void ClearTrafficStatistics(stPortAddress[] a_txports, stPortAddress[] a_rxports, string a_client) { }
    public virtual void ClearTrafficStatsWithStaggeredTransmit(stPortAddress[] a_txports, stPortAddress[] a_rxports, string a_client) { }
    public virtual void ClearTrafficStatistics_V2(stPortAddress[] a_txports, stPortAddress[] a_rxports, string a_client) { }
    public virtual void ClearTrafficStatsWithStaggeredTransmit_V2(stPortAddress[] a_txports, stPortAddress[] a_rxports, string a_client) { }

    public virtual void SetDirectPortOperations(PortOperation[] a_pv, string a_client) { }

    /// <summary>
    /// SetChassisOperations and GetChassisOperations read the same ChassisOperations sequence. Both
    /// return a ChassisOperationResults sequence, named a_errors in one and a_results in the other.
    /// </summary>
    public virtual void SetChassisOperations(ChassisOperations[] a_cov, string a_client, out ChassisOperationResults[] a_errors) { a_errors = null; }
    public virtual void GetChassisOperations(ChassisOperations[] a_cov, string a_client, out ChassisOperationResults[] a_results) { a_results = null; }
    public virtual void SwitchMode(string a_ipFrom, bool a_thinMode, bool a_force) { }
    /// <summary>
    /// Returns a boolean and four out values. _invoke writes them in the order result, process id,
    /// restarted flag, test-if-ready flag, saved process id, using long for the ints and boolean
    /// for the flags.
    /// </summary>
    public virtual bool IxServerProcessExists(out int a_ixserverProcID, out bool a_ixserverRestarted, out bool a_needTestIfReady, out int a_savedProcessId) { a_ixserverProcID = 0; a_ixserverRestarted = false; a_needTestIfReady = false; a_savedProcessId = 0; return false; }
    public virtual void UpdateIxServerProcessReady() { }
    /// <summary>
    /// The Remote operations mirror their local counterparts but take a chassis address string as
    /// the first argument, which _invoke reads before any other field.
    /// </summary>
    public virtual void SwitchModeRemote(string a_chassisIp, bool a_thinMode, bool a_force) { }
    public virtual void SwitchModeRemote_V2(string a_connectionId, string a_chassisIp, bool a_thinMode, bool a_force) { }
    public virtual string GetIxOSVersionRemote(string a_chassisIP, string a_client) { return null; }
    public virtual DodObject CreateDodObjectRemote(string a_chassisIP, string a_client) { return null; }
    public virtual void GetInstalledPackagesOnPortsRemote(string a_chassisIP, stPortAddress[] a_ports, string a_client, out portPackage[] a_packages) { a_packages = null; }
    public virtual void GetInstalledPackagesOnChassisRemote(string a_chassisIP, string a_client, out chassisPackageInfo[] a_pkgList) { a_pkgList = null; }
    public virtual void GetInstalledPackagesOnChassisRemote_V2(string a_chassisIP, string a_client, string[] a_pkgNameList, out chassisPackageInfo[] a_pkgList) { a_pkgList = null; }
    public virtual SyncObject DeletePackagesRemote(string a_chassisIP, stPortAddress[] a_ports, string[] a_packages, string a_client) { return null; }
    public virtual string GetIxServerStatCatalogRemote(string a_chassisIp, out stLoadModule[] a_loadModuleList, out stCatalogItem[] a_catalogItemList) { a_loadModuleList = null; a_catalogItemList = null; return null; }
    /// <summary>
    /// Unlike GetIxServerStatCatalogRemote, this returns a single stLoadModule and a single
    /// stCatalogItem rather than arrays. It reads the card id as a 32-bit long after the chassis
    /// address.
    /// </summary>
    public virtual string GetIxServerCardStatCatalogRemote(string a_chassisIp, int a_cardId, out stLoadModule a_catalogModule, out stCatalogItem a_catalogItemList) { a_catalogModule = default(stLoadModule); a_catalogItemList = default(stCatalogItem); return null; }

    public virtual TMObject CreateTMObjectRemote(string a_chassisIp, string a_client) { return null; }
    public virtual HCObject CreateHCObjectRemote(string a_chassisIp, string a_client) { return null; }

    /// <summary>
    /// These are the remote counterparts of the file download calls. Each reads the chassis address
    /// string before the file name or session number.
    /// </summary>
    public virtual int fileBeginDownLoadRemote(string a_chassisIp, string a_name) { return 0; }
    public virtual void fileUploadSegmentRemote(string a_chassisIp, int a_sessionID, byte[] a_segment) { }
    public virtual void fileEndDownLoadRemote(string a_chassisIp, int a_sessionID) { }

    /// <summary>See CORBA specification for signature.. </summary>
    public Middsol.CORBA.portable.OutputStream _invoke(string method, Middsol.CORBA.portable.InputStream ins, Middsol.CORBA.portable.ResponseHandler resh)
    {
      // The name table is built on the first request and reused afterwards. It is filled in a
      // local variable and assigned to _opsHash only once all 123 entries are in.
      if (_opsHash == null)
      {
        // The table holds 123 entries with a load factor of 0.5, so the initial capacity of 248 is
        // about twice the entry count.
        System.Collections.Hashtable ops = new System.Collections.Hashtable(248, 0.5f);
        // Each name maps to the case label that handles it, numbered 0 through 122 in the same
        // order as the virtual methods above. Names are matched exactly and case-sensitively:
        // getHardwareManagerVersion is found, but GetHardwareManagerVersion is not. Hashtable.Add
        // throws on a duplicate key, so a new operation needs an unused name and a number with a
        // matching case below.
        ops.Add("CreateDodObject", 0);
        ops.Add("CreateTMObject", 1);
        ops.Add("CreateHCObject", 2);
        ops.Add("GetInstalledPackagesOnPorts", 3);
        ops.Add("GetInstalledPackagesOnChassis", 4);
        ops.Add("GetInstalledPackagesOnChassis_V2", 5);
        ops.Add("Destroy", 6);
        ops.Add("GetIxOSVersion", 7);
        ops.Add("getHardwareManagerApiVersion", 8);
        ops.Add("getHardwareManagerVersion", 9);
        ops.Add("TakeOwnership", 10);
        ops.Add("ClearOwnership", 11);
        ops.Add("TakeOwnership_V2", 12);
        ops.Add("ClearOwnership_V2", 13);
        ops.Add("GetPortOwnership", 14);
        ops.Add("GetPortInformation", 15);
        ops.Add("GetPortsInformation", 16);
        ops.Add("GetPortsInformation_V2", 17);
        ops.Add("GetPortsDetailedInformation", 18);
        ops.Add("RestartAutoNegotiate", 19);
        ops.Add("ResetPortCpu", 20);
        ops.Add("ResetPortCpu_V2", 21);
        ops.Add("ResetPortCpu_Parallel_Sync", 22);
        ops.Add("ResetPortCpu_Parallel_Async", 23);
        ops.Add("SetFactoryDefaults", 24);
        ops.Add("SetFactoryDefaults_V2", 25);
        ops.Add("ConfigurePhysical", 26);
        ops.Add("ConfigurePhysical_V2", 27);
        ops.Add("ConfigurePhysicalConsolidated", 28);
        ops.Add("SetBaseAddress", 29);
        ops.Add("WriteChangesToPort", 30);
        ops.Add("ClearPcpuGrpTimeStamp", 31);
        ops.Add("EnableArp", 32);
        ops.Add("GetChassisTopology", 33);
        ops.Add("GetDetailedChassisTopology", 34);
        ops.Add("GetDetailedChassisTopology_V2", 35);
        ops.Add("GetPortsActiveCapability", 36);
        ops.Add("EstablishChain", 37);
        ops.Add("EstablishChainWithoutChainRefresh", 38);
        ops.Add("StartCapture", 39);
        ops.Add("StopCapture", 40);
        ops.Add("StartTransmit", 41);
        ops.Add("StopTransmit", 42);
        ops.Add("PauseTransmit", 43);
        ops.Add("StartStaggeredTransmit", 44);
        ops.Add("StartLatency", 45);
        ops.Add("StopLatency", 46);
        ops.Add("ClearLatency", 47);
        ops.Add("ClearTimeStamp", 48);
        ops.Add("SwitchToCapture", 49);
        ops.Add("SwitchToPacketGroup", 50);
        ops.Add("SwitchToWidePacketGroup", 51);
        ops.Add("SwitchToCaptureV2", 52);
        ops.Add("SwitchToPacketGroupV2", 53);
        ops.Add("SwitchToWidePacketGroupV2", 54);
        ops.Add("SwitchToPacketStreams", 55);
        ops.Add("SwitchToAdvancedScheduler", 56);
        ops.Add("SimulateLinkState", 57);
        ops.Add("GetPortMemory", 58);
        ops.Add("GetMemory", 59);
        ops.Add("SetCaptureFile", 60);
        ops.Add("hasMoreOctets", 61);
        ops.Add("nextOctets", 62);
        ops.Add("EndCaptureFile", 63);
        ops.Add("fileBeginDownLoad", 64);
        ops.Add("fileUploadSegment", 65);
        ops.Add("fileEndDownLoad", 66);
        ops.Add("importPrtFile", 67);
        ops.Add("importPrtFile_V2", 68);
        ops.Add("importCardFile", 69);
        ops.Add("importCardFile_V2", 70);
        ops.Add("deleteChassis", 71);
        ops.Add("deleteAllChassis", 72);
        ops.Add("PswPing", 73);
        ops.Add("PswTestCallback", 74);
        ops.Add("RegisterPswClient", 75);
        ops.Add("AddPswClientWatchInfo", 76);
        ops.Add("UnregisterPswClient", 77);
        ops.Add("RegisterPswClient_V2", 78);
        ops.Add("UnregisterPswClient_V2", 79);
        ops.Add("SetModeDefaults", 80);
        ops.Add("SetModeDefaults_V2", 81);
        ops.Add("ClearStatistics", 82);
        ops.Add("ClearStatistics_V2", 83);
        ops.Add("StartTrafficGeneration", 84);
        ops.Add("StartTrafficGeneration_V2", 85);
        ops.Add("InvokeTranslatorModuleFunction", 86);
        ops.Add("DeletePackages", 87);
        ops.Add("GetStreams", 88);
        ops.Add("ConsolidatedPortOperations", 89);
        ops.Add("GetCardInformation", 90);
        ops.Add("GetCardDetails", 91);
        ops.Add("GetIxServerStatCatalog", 92);
        ops.Add("SetPortsLoopBackMode", 93);
        ops.Add("GetPortsLoopBackMode", 94);
        ops.Add("SetStreamFilters", 95);
        ops.Add("GetStreamFilters", 96);
        ops.Add("SetStreamFiltersToDefault", 97);
        ops.Add("ClearTrafficStatistics", 98);
        ops.Add("ClearTrafficStatsWithStaggeredTransmit", 99);
        ops.Add("ClearTrafficStatistics_V2", 100);
        ops.Add("ClearTrafficStatsWithStaggeredTransmit_V2", 101);
        ops.Add("SetDirectPortOperations", 102);
        ops.Add("SetChassisOperations", 103);
        ops.Add("GetChassisOperations", 104);
        ops.Add("SwitchMode", 105);
        ops.Add("IxServerProcessExists", 106);
        ops.Add("UpdateIxServerProcessReady", 107);
        ops.Add("SwitchModeRemote", 108);
        ops.Add("SwitchModeRemote_V2", 109);
        ops.Add("GetIxOSVersionRemote", 110);
        ops.Add("CreateDodObjectRemote", 111);
        ops.Add("GetInstalledPackagesOnPortsRemote", 112);
        ops.Add("GetInstalledPackagesOnChassisRemote", 113);
        ops.Add("GetInstalledPackagesOnChassisRemote_V2", 114);
        ops.Add("DeletePackagesRemote", 115);
        ops.Add("GetIxServerStatCatalogRemote", 116);
        ops.Add("GetIxServerCardStatCatalogRemote", 117);
        ops.Add("CreateTMObjectRemote", 118);
        ops.Add("CreateHCObjectRemote", 119);
        ops.Add("fileBeginDownLoadRemote", 120);
        ops.Add("fileUploadSegmentRemote", 121);
        ops.Add("fileEndDownLoadRemote", 122);
        // Once assigned, later requests skip the block above. The values stored are boxed ints,
        // which are unboxed further down.
        _opsHash = ops;
      }
      // _result stays null until a case creates a reply. Every case that reaches its break has
      // assigned either a normal reply or an exception reply.
      Middsol.CORBA.portable.OutputStream _result = null;
      // Hashtable throws ArgumentNullException for a null key, so a null name is mapped to a null
      // entry here instead. It is then reported as BAD_OPERATION, just like an unknown name. For
      // example, "StartTransmit" yields 41, while a misspelled or wrongly cased name yields null.
      object _entry = (method == null) ? null : _opsHash[method];
      if (_entry == null)
        throw new Middsol.CORBA.BAD_OPERATION();
      // Every value in the table is a boxed int, so this unboxing cannot fail for an entry taken
      // from the table.
      int _method = (int)_entry;

      // Each case must read its arguments from ins in exactly the order they were encoded; reading
      // in another order, or skipping one, misaligns every later field. Results are written return
      // value first, then out parameters in declaration order.
      switch (_method)
      {
        // This case and cases 1, 2, 8, 9, 74, 118 and 119 have no try block. An valdelin.Error
        // thrown by their handlers is therefore not turned into an exception reply here and leaves
        // this method like any other exception.
        case 0:
          {
            // The client string is the only input. The returned object reference is encoded with
            // DodObjectHelper after the reply is created.
            System.String a_client = ins.read_string();

            DodObject _result1 = CreateDodObject(a_client);
            // The reply is created only after the handler returns, so a handler that throws leaves
            // no half-built reply.
            _result = resh.createReply();
            DodObjectHelper.write(_result, _result1);
            break;
          }
        case 1:
          {
            // Uses the same layout as CreateDodObject: one client string in and one object
            // reference out, here a TMObject.
            System.String a_client = ins.read_string();

            TMObject _result1 = CreateTMObject(a_client);
            _result = resh.createReply();
            TMObjectHelper.write(_result, _result1);
            break;
          }
        case 2:
          {
            // Uses the same layout again, returning an HCObject reference through HCObjectHelper.
            System.String a_client = ins.read_string();

            HCObject _result1 = CreateHCObject(a_client);
            _result = resh.createReply();
            HCObjectHelper.write(_result, _result1);
            break;
          }
        case 3:
          {
            // In the guarded cases, the reads, the handler call and the reply writes all sit
            // inside the try block, but only valdelin.Error is caught. Any other exception,
            // including a failure while decoding the arguments, propagates to the caller of
            // _invoke.
            try
            {
              // The port list comes first, then the client string, matching the parameter order of
              // GetInstalledPackagesOnPorts. The packages array is only an output and is never
              // read from the stream.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              portPackage[] a_packages;

              GetInstalledPackagesOnPorts(a_ports, a_client, out a_packages);
              _result = resh.createReply();
              seqPortPackageListHelper.write(_result, a_packages);
            }
            catch (valdelin.Error ex)
            {
              // Because createReply runs only after the handler returns, a valdelin.Error thrown
              // by the handler arrives here with no normal reply started. The exception reply
              // replaces whatever _result held, and ErrorHelper encodes the error object as its
              // body.
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 4:
          {
            try
            {
              // Only the client string is read. The package list travels back as a chassis package
              // sequence.
              System.String a_client = ins.read_string();
              chassisPackageInfo[] a_pkgList;

              GetInstalledPackagesOnChassis(a_client, out a_pkgList);
              _result = resh.createReply();
              seqChassisPackageListHelper.write(_result, a_pkgList);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 5:
          {
            try
            {
              // The V2 form reads the client string before the package-name list and returns the
              // same sequence type as GetInstalledPackagesOnChassis.
              System.String a_client = ins.read_string();
              System.String[] a_pkgNameList = stringListHelper.read(ins);
              chassisPackageInfo[] a_pkgList;

              GetInstalledPackagesOnChassis_V2(a_client, a_pkgNameList, out a_pkgList);
              _result = resh.createReply();
              seqChassisPackageListHelper.write(_result, a_pkgList);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 6:
          // Destroy reads nothing from ins, and the reply has no body. Like PswPing, this case has
          // no try block, so any exception it throws, valdelin.Error included, leaves _invoke.
          Destroy();
          _result = resh.createReply();

          break;
        case 7:
          {
            try
            {
              // The single client string is read, and the version string returned by the handler
              // is written with write_string after the reply is created.
              System.String a_client = ins.read_string();
              System.String _result1 = GetIxOSVersion(a_client);
              _result = resh.createReply();
              _result.write_string(_result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 8:
          {
            // The int result goes out as a CORBA long, which is 32 bits wide and matches C# int.
            System.String a_client = ins.read_string();

            int _result1 = getHardwareManagerApiVersion(a_client);
            _result = resh.createReply();
            _result.write_long(_result1);
            break;
          }
        case 9:
          {
            System.String a_client = ins.read_string();

            // Reads the client string and returns the version as a string reply.
            System.String _result1 = getHardwareManagerVersion(a_client);
            _result = resh.createReply();
            _result.write_string(_result1);
            break;
          }
        case 10:
          {
            try
            {
              // Three fields are read in order: the port sequence, the forced flag as a CORBA
              // boolean, then the client string. The reply carries no body, so failure reaches the
              // client only as an exception reply.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              bool a_forced = ins.read_boolean();
              System.String a_client = ins.read_string();

              TakeOwnership(a_ports, a_forced, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 11:
          {
            try
            {
              // Uses the same three-field layout as TakeOwnership; only the method called differs.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              bool a_forced = ins.read_boolean();
              System.String a_client = ins.read_string();

              ClearOwnership(a_ports, a_forced, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 12:
          {
            try
            {
              // Reads the same inputs as TakeOwnership. The out port array is written with
              // seqPortAddressVectorHelper, the same helper that decoded the input ports.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              bool a_forced = ins.read_boolean();
              System.String a_client = ins.read_string();
              stPortAddress[] a_ports_out;

              TakeOwnership_V2(a_ports, a_forced, a_client, out a_ports_out);
              _result = resh.createReply();
              seqPortAddressVectorHelper.write(_result, a_ports_out);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 13:
          {
            try
            {
              // Mirrors TakeOwnership_V2 for clearing ownership, with the same input and reply
              // layout.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              bool a_forced = ins.read_boolean();
              System.String a_client = ins.read_string();
              stPortAddress[] a_ports_out;

              ClearOwnership_V2(a_ports, a_forced, a_client, out a_ports_out);
              _result = resh.createReply();
              seqPortAddressVectorHelper.write(_result, a_ports_out);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 14:
          {
            try
            {
              // The owners come back as a string list. _invoke writes the array exactly as
              // returned and does not compare its length with a_ports.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              System.String[] a_owner;

              GetPortOwnership(a_ports, a_client, out a_owner);
              _result = resh.createReply();
              stringListHelper.write(_result, a_owner);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 15:
          {
            try
            {
              // Only one port address is read here, although the parameter is named like a vector.
              // The reply carries one stPort.
              stPortAddress a_portAddrVector = stPortAddressHelper.read(ins);
              System.String a_client = ins.read_string();
              stPort a_portInfo;

              GetPortInformation(a_portAddrVector, a_client, out a_portInfo);
              _result = resh.createReply();
              stPortHelper.write(_result, a_portInfo);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 16:
          {
            try
            {
              // The sequence form of GetPortInformation: a port-address sequence in, and an stPort
              // sequence out.
              stPortAddress[] a_portAddrVector = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              stPort[] a_portInfoVector;

              GetPortsInformation(a_portAddrVector, a_client, out a_portInfoVector);
              _result = resh.createReply();
              seqPortVectorHelper.write(_result, a_portInfoVector);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 17:
          {
            try
            {
              // Reads the same inputs as GetPortsInformation. Only the element type of the reply
              // differs: stPort_V2, written by seqPortV2VectorHelper.
              stPortAddress[] a_portAddrVector = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              stPort_V2[] a_portInfoVector;

              GetPortsInformation_V2(a_portAddrVector, a_client, out a_portInfoVector);
              _result = resh.createReply();
              seqPortV2VectorHelper.write(_result, a_portInfoVector);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 18:
          {
            try
            {
              // Reads the same inputs again and returns PortInformation records through
              // seqPortInfoVectorHelper.
              stPortAddress[] a_portAddrVector = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              PortInformation[] a_portVector;

              GetPortsDetailedInformation(a_portAddrVector, a_client, out a_portVector);
              _result = resh.createReply();
              seqPortInfoVectorHelper.write(_result, a_portVector);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 19:
          {
            try
            {
              // Reads the ports, then the client, and sends a reply with no body. Many port
              // actions below share this layout.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              RestartAutoNegotiate(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 20:
          {
            try
            {
              // ResetPortCpu returns a SyncObject reference, written after createReply. The four
              // reset variants share this exact layout and differ only in the handler called.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              SyncObject _result1 = ResetPortCpu(a_ports, a_client);
              _result = resh.createReply();
              SyncObjectHelper.write(_result, _result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 21:
          {
            try
            {
              // Uses the same wire layout as ResetPortCpu: ports, client, then a SyncObject in the
              // reply.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              SyncObject _result1 = ResetPortCpu_V2(a_ports, a_client);
              _result = resh.createReply();
              SyncObjectHelper.write(_result, _result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 22:
          {
            try
            {
              // The parallel synchronous variant, with the same inputs and the same SyncObject
              // reply.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              SyncObject _result1 = ResetPortCpu_Parallel_Sync(a_ports, a_client);
              _result = resh.createReply();
              SyncObjectHelper.write(_result, _result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 23:
          {
            try
            {
              // The parallel asynchronous variant. It is still answered with a SyncObject once the
              // handler returns.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              SyncObject _result1 = ResetPortCpu_Parallel_Async(a_ports, a_client);
              _result = resh.createReply();
              SyncObjectHelper.write(_result, _result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 24:
          {
            try
            {
              // Factory defaults use the reset layout: ports, client, and a SyncObject reply.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              SyncObject _result1 = SetFactoryDefaults(a_ports, a_client);
              _result = resh.createReply();
              SyncObjectHelper.write(_result, _result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 25:
          {
            try
            {
              // The V2 factory-default call is identical on the wire to the first form.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              SyncObject _result1 = SetFactoryDefaults_V2(a_ports, a_client);
              _result = resh.createReply();
              SyncObjectHelper.write(_result, _result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 26:
          {
            try
            {
              // The XML configuration string sits between the port list and the client name.
              // Swapping these two string reads would hand the client name to ConfigurePhysical as
              // its XML.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_xml = ins.read_string();
              System.String a_client = ins.read_string();

              ConfigurePhysical(a_ports, a_xml, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 27:
          {
            try
            {
              // Reads the same three inputs as ConfigurePhysical. The reply adds the out port
              // sequence.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_xml = ins.read_string();
              System.String a_client = ins.read_string();
              stPortAddress[] a_ports_out;

              ConfigurePhysical_V2(a_ports, a_xml, a_client, out a_ports_out);
              _result = resh.createReply();
              seqPortAddressVectorHelper.write(_result, a_ports_out);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 28:
          {
            try
            {
              // Takes per-port Layer1Info records instead of a port list plus one XML string, and
              // replies with a port-address sequence.
              Layer1Info[] a_layer1List = Layer1InfoVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              stPortAddress[] a_ports_out;

              ConfigurePhysicalConsolidated(a_layer1List, a_client, out a_ports_out);
              _result = resh.createReply();
              seqPortAddressVectorHelper.write(_result, a_ports_out);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 29:
          {
            try
            {
              // Reads three strings in a fixed order: chassis IP, base address, client. All three
              // are strings on the wire, so reading them in the wrong order would not fail; it
              // would pass the wrong values.
              System.String a_chassisIp = ins.read_string();
              System.String a_baseIpAddress = ins.read_string();
              System.String a_client = ins.read_string();

              SetBaseAddress(a_chassisIp, a_baseIpAddress, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 30:
          {
            try
            {
              // Reads the ports and the client, then sends a reply with no body.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              WriteChangesToPort(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 31:
          {
            try
            {
              // Only the client string is read; no port list is involved.
              System.String a_client = ins.read_string();

              ClearPcpuGrpTimeStamp(a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 32:
          {
            try
            {
              // A single port address, not a sequence, comes before the client string.
              stPortAddress a_port = stPortAddressHelper.read(ins);
              System.String a_client = ins.read_string();

              EnableArp(a_port, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 33:
          {
            try
            {
              // Reads the chassis IP, then the client. The reply holds one stChassis.
              System.String a_chassisIp = ins.read_string();
              System.String a_client = ins.read_string();
              stChassis a_chassis;

              GetChassisTopology(a_chassisIp, a_client, out a_chassis);
              _result = resh.createReply();
              stChassisHelper.write(_result, a_chassis);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 34:
          {
            try
            {
              // After createReply, the three outputs are written as the chassis, the cable length
              // as a long, then the port vector. A client must decode them in that same order.
              System.String a_chassisIp = ins.read_string();
              System.String a_client = ins.read_string();
              stChassis a_chassis;
              int a_cableLength;
              PortAddressWithProperties[] a_portVector;

              GetDetailedChassisTopology(a_chassisIp, a_client, out a_chassis, out a_cableLength, out a_portVector);
              _result = resh.createReply();
              stChassisHelper.write(_result, a_chassis);
              _result.write_long(a_cableLength);
              PortAddressWithPropertiesVectorHelper.write(_result, a_portVector);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 35:
          {
            try
            {
              // Works as GetDetailedChassisTopology does, except that the chassis is an
              // stChassis_V2 written with its own helper.
              System.String a_chassisIp = ins.read_string();
              System.String a_client = ins.read_string();
              stChassis_V2 a_chassis;
              int a_cableLength;
              PortAddressWithProperties[] a_portVector;

              GetDetailedChassisTopology_V2(a_chassisIp, a_client, out a_chassis, out a_cableLength, out a_portVector);
              _result = resh.createReply();
              stChassis_V2Helper.write(_result, a_chassis);
              _result.write_long(a_cableLength);
              PortAddressWithPropertiesVectorHelper.write(_result, a_portVector);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 36:
          {
            try
            {
              // Reads the ports and the client. The returned array is written as a
              // PortActiveCapability sequence.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              PortActiveCapability[] a_portVector;

              GetPortsActiveCapability(a_ports, a_client, out a_portVector);
              _result = resh.createReply();
              PortActiveCapabilityVectorHelper.write(_result, a_portVector);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 37:
          {
            try
            {
              // The chain list is decoded with chassisListHelper, and the reply has no body.
              chassisChain[] a_chList = chassisListHelper.read(ins);
              System.String a_client = ins.read_string();

              EstablishChain(a_chList, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 38:
          {
            try
            {
              // Uses a wire layout identical to EstablishChain; only the handler differs.
              chassisChain[] a_chList = chassisListHelper.read(ins);
              System.String a_client = ins.read_string();

              EstablishChainWithoutChainRefresh(a_chList, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 39:
          {
            try
            {
              // From here through SwitchToCapture, each case reads a port sequence and the client
              // string and sends a reply with no body; only the handler called differs.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              StartCapture(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 40:
          {
            try
            {
              // Reads the port sequence and the client string, then calls StopCapture.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              StopCapture(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 41:
          {
            try
            {
              // Reads the port sequence and the client string, then calls StartTransmit.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              StartTransmit(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 42:
          {
            try
            {
              // Reads the port sequence and the client string, then calls StopTransmit.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              StopTransmit(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 43:
          {
            try
            {
              // Reads the port sequence and the client string, then calls PauseTransmit.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              PauseTransmit(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 44:
          {
            try
            {
              // Reads the port sequence and the client string, then calls StartStaggeredTransmit.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              StartStaggeredTransmit(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 45:
          {
            try
            {
              // Reads the port sequence and the client string, then calls StartLatency.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              StartLatency(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 46:
          {
            try
            {
              // Reads the port sequence and the client string, then calls StopLatency.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              StopLatency(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 47:
          {
            try
            {
              // Reads the port sequence and the client string, then calls ClearLatency.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              ClearLatency(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 48:
          {
            try
            {
              // Reads the port sequence and the client string, then calls ClearTimeStamp.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              ClearTimeStamp(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 49:
          {
            try
            {
              // Reads the port sequence and the client string, then calls SwitchToCapture; the
              // reply has no body.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              SwitchToCapture(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 50:
          {
            try
            {
              // The out list named a_failedPorts is written as a port-address sequence, exactly as
              // the handler returned it.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              stPortAddress[] a_failedPorts;

              SwitchToPacketGroup(a_ports, a_client, out a_failedPorts);
              _result = resh.createReply();
              seqPortAddressVectorHelper.write(_result, a_failedPorts);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 51:
          {
            try
            {
              // The wide variant uses the same layout as SwitchToPacketGroup.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              stPortAddress[] a_failedPorts;

              SwitchToWidePacketGroup(a_ports, a_client, out a_failedPorts);
              _result = resh.createReply();
              seqPortAddressVectorHelper.write(_result, a_failedPorts);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 52:
          {
            try
            {
              // The V2 form reads a_clearStreams after the client string, so the boolean is the
              // last field of the request.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              bool a_clearStreams = ins.read_boolean();

              SwitchToCaptureV2(a_ports, a_client, a_clearStreams);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 53:
          {
            try
            {
              // Uses the layout of SwitchToPacketGroup plus the trailing clear-streams boolean.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              bool a_clearStreams = ins.read_boolean();
              stPortAddress[] a_failedPorts;

              SwitchToPacketGroupV2(a_ports, a_client, a_clearStreams, out a_failedPorts);
              _result = resh.createReply();
              seqPortAddressVectorHelper.write(_result, a_failedPorts);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 54:
          {
            try
            {
              // The wide variant uses the same layout as SwitchToPacketGroupV2.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              bool a_clearStreams = ins.read_boolean();
              stPortAddress[] a_failedPorts;

              SwitchToWidePacketGroupV2(a_ports, a_client, a_clearStreams, out a_failedPorts);
              _result = resh.createReply();
              seqPortAddressVectorHelper.write(_result, a_failedPorts);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 55:
          {
            try
            {
              // Reads the ports and the client, then sends a reply with no body.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              SwitchToPacketStreams(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 56:
          {
            try
            {
              // Reads the ports and the client, then sends a reply with no body; only the handler
              // differs from the previous case.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              SwitchToAdvancedScheduler(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 57:
          {
            try
            {
              // a_linkStateUp is read after the client string as a CORBA boolean.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              bool a_linkStateUp = ins.read_boolean();

              SimulateLinkState(a_ports, a_client, a_linkStateUp);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 58:
          {
            try
            {
              // Reads one port address, then the client, and writes the megabyte count as a long.
              // For example, an override that sets a_mbytes to 512 produces a reply holding the
              // single long 512.
              stPortAddress a_port = stPortAddressHelper.read(ins);
              System.String a_client = ins.read_string();
              int a_mbytes;

              GetPortMemory(a_port, a_client, out a_mbytes);
              _result = resh.createReply();
              _result.write_long(a_mbytes);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 59:
          {
            try
            {
              // The int array is encoded with longListHelper, so each element goes out as a 32-bit
              // CORBA long.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              int[] a_mbytesList;

              GetMemory(a_ports, a_client, out a_mbytesList);
              _result = resh.createReply();
              longListHelper.write(_result, a_mbytesList);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 60:
          {
            try
            {
              // Reads four inputs in order: the port address, the client, the packet count as a
              // long, and the file name. The reply is the session string taken from a_idSession.
              stPortAddress a_port = stPortAddressHelper.read(ins);
              System.String a_client = ins.read_string();
              int a_numPackets = ins.read_long();
              System.String a_file = ins.read_string();
              System.String a_idSession;

              SetCaptureFile(a_port, a_client, a_numPackets, a_file, out a_idSession);
              _result = resh.createReply();
              _result.write_string(a_idSession);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 61:
          {
            try
            {
              // Reads the session string. The reply is a single boolean.
              System.String a_idSession = ins.read_string();
              bool a_itHas;

              hasMoreOctets(a_idSession, out a_itHas);
              _result = resh.createReply();
              _result.write_boolean(a_itHas);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 62:
          {
            try
            {
              // The byte segment is written with FileSegmentHelper, the same helper the upload
              // cases use to read incoming segments.
              System.String a_idSession = ins.read_string();
              byte[] a_segment;

              nextOctets(a_idSession, out a_segment);
              _result = resh.createReply();
              FileSegmentHelper.write(_result, a_segment);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 63:
          {
            try
            {
              // Reads the session string and sends a reply with no body.
              System.String a_idSession = ins.read_string();

              EndCaptureFile(a_idSession);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 64:
          {
            try
            {
              // Reads the file name, and the int session number is sent back as a long. A client
              // gets 0 from the base version.
              System.String a_name = ins.read_string();
              int _result1 = fileBeginDownLoad(a_name);
              _result = resh.createReply();
              _result.write_long(_result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 65:
          {
            try
            {
              // The session number is read before the segment bytes, and the segment is decoded
              // with FileSegmentHelper.
              int a_sessionID = ins.read_long();
              byte[] a_segment = FileSegmentHelper.read(ins);

              fileUploadSegment(a_sessionID, a_segment);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 66:
          {
            try
            {
              // Only the session number is read, and the reply has no body.
              int a_sessionID = ins.read_long();

              fileEndDownLoad(a_sessionID);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 67:
          {
            try
            {
              // This first import form reads no client string: only the port sequence, then the
              // session number.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              int a_sessionID = ins.read_long();
              bool _result1 = importPrtFile(a_ports, a_sessionID);
              _result = resh.createReply();
              _result.write_boolean(_result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 68:
          {
            try
            {
              // Adds the client string after the session number. The reply writes the boolean
              // before the failed-port list, in the usual return-then-out order.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              int a_sessionID = ins.read_long();
              System.String a_client = ins.read_string();
              FailedPortWithOperation[] a_failedPorts;
              bool _result1 = importPrtFile_V2(a_ports, a_sessionID, a_client, out a_failedPorts);
              _result = resh.createReply();
              _result.write_boolean(_result1);
              FailedPortVectorHelper.write(_result, a_failedPorts);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 69:
          {
            try
            {
              // Despite the variable name a_ports, these are card addresses decoded with
              // seqCardAddressVectorHelper. The session number and client follow.
              CardAddress[] a_ports = seqCardAddressVectorHelper.read(ins);
              int a_sessionID = ins.read_long();
              System.String a_client = ins.read_string();
              bool _result1 = importCardFile(a_ports, a_sessionID, a_client);
              _result = resh.createReply();
              _result.write_boolean(_result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 70:
          {
            try
            {
              // Reads the same inputs as importCardFile. The reply holds the boolean first, then
              // the failed-card list.
              CardAddress[] a_ports = seqCardAddressVectorHelper.read(ins);
              int a_sessionID = ins.read_long();
              System.String a_client = ins.read_string();
              FailedCardWithOperation[] a_failedCards;
              bool _result1 = importCardFile_V2(a_ports, a_sessionID, a_client, out a_failedCards);
              _result = resh.createReply();
              _result.write_boolean(_result1);
              FailedCardVectorHelper.write(_result, a_failedCards);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 71:
          {
            try
            {
              // Reads the chassis IP and the client, then sends a reply with no body.
              System.String a_chassisIp = ins.read_string();
              System.String a_client = ins.read_string();

              deleteChassis(a_chassisIp, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 72:
          {
            try
            {
              // Only the client string is read.
              System.String a_client = ins.read_string();

              deleteAllChassis(a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 73:

          // PswPing reads nothing, and the reply has no body, so it only tells the client that the
          // call completed.
          PswPing();
          _result = resh.createReply();

          break;
        case 74:
          {
            // The PSWClient object reference is decoded with PSWClientHelper before the IP string.
            PSWClient a_client = PSWClientHelper.read(ins);
            System.String a_ip = ins.read_string();

            PswTestCallback(a_client, a_ip);
            _result = resh.createReply();
            break;
          }
        case 75:
          {
            try
            {
              // Reads the PSWClient reference, then the needInitialValues boolean; the reply has
              // no body.
              PSWClient a_client = PSWClientHelper.read(ins);
              bool a_needInitialValues = ins.read_boolean();

              RegisterPswClient(a_client, a_needInitialValues);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 76:
          {
            try
            {
              // Reads the reference, then the state mask as a 32-bit long, then the port sequence.
              PSWClient a_client = PSWClientHelper.read(ins);
              int a_stateMask = ins.read_long();
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);

              AddPswClientWatchInfo(a_client, a_stateMask, a_ports);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 77:
          {
            try
            {
              // Only the PSWClient reference is read.
              PSWClient a_client = PSWClientHelper.read(ins);

              UnregisterPswClient(a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 78:
          {
            try
            {
              // Reads five fields in order: the reference, the client id string, the state mask,
              // the port sequence, and needInitialValues. This combines what RegisterPswClient and
              // AddPswClientWatchInfo receive separately.
              PSWClient a_client = PSWClientHelper.read(ins);
              System.String a_clientId = ins.read_string();
              int a_stateMask = ins.read_long();
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              bool a_needInitialValues = ins.read_boolean();

              RegisterPswClient_V2(a_client, a_clientId, a_stateMask, a_ports, a_needInitialValues);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 79:
          {
            try
            {
              // Only the client id string is read; no PSWClient reference is decoded here.
              System.String a_clientId = ins.read_string();

              UnregisterPswClient_V2(a_clientId);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 80:
          {
            try
            {
              // Reads the ports and the client and replies with a SyncObject, as in the reset
              // cases.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              SyncObject _result1 = SetModeDefaults(a_ports, a_client);
              _result = resh.createReply();
              SyncObjectHelper.write(_result, _result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 81:
          {
            try
            {
              // The V2 mode-default call has the same wire layout as the first form.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              SyncObject _result1 = SetModeDefaults_V2(a_ports, a_client);
              _result = resh.createReply();
              SyncObjectHelper.write(_result, _result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 82:
          {
            try
            {
              // Reads the ports and the client, then sends a reply with no body.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              ClearStatistics(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 83:
          {
            try
            {
              // Reads the same inputs as ClearStatistics, but the reply adds an out port sequence.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              stPortAddress[] a_ports_out;

              ClearStatistics_V2(a_ports, a_client, out a_ports_out);
              _result = resh.createReply();
              seqPortAddressVectorHelper.write(_result, a_ports_out);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 84:
          {
            try
            {
              // Reads the ports and the client, then sends a reply with no body.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              StartTrafficGeneration(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 85:
          {
            try
            {
              // The V2 traffic-generation call is identical on the wire to the first form.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              StartTrafficGeneration_V2(a_ports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 86:
          {
            try
            {
              // Reads three strings: the chassis IP, the client, then the XML. The string result
              // is written back.
              System.String a_chassisIP = ins.read_string();
              System.String a_client = ins.read_string();
              System.String a_xmlStream = ins.read_string();
              System.String _result1 = InvokeTranslatorModuleFunction(a_chassisIP, a_client, a_xmlStream);
              _result = resh.createReply();
              _result.write_string(_result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 87:
          {
            try
            {
              // Reads the ports, then the package names as a string list, then the client, and
              // replies with a SyncObject.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String[] a_packages = stringListHelper.read(ins);
              System.String a_client = ins.read_string();
              SyncObject _result1 = DeletePackages(a_ports, a_packages, a_client);
              _result = resh.createReply();
              SyncObjectHelper.write(_result, _result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 88:
          {
            try
            {
              // Reads the ports and the client. The reply is a PortStreamsInfo sequence.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              PortStreamsInfo[] a_streams;

              GetStreams(a_ports, a_client, out a_streams);
              _result = resh.createReply();
              seqPortStreamsInfoVectorHelper.write(_result, a_streams);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 89:
          {
            try
            {
              // Reads PortOpWithLayer1 records. Failed ports come back as a
              // FailedPortWithOperation sequence, the same type importPrtFile_V2 returns.
              PortOpWithLayer1[] a_portList = PortOpsWithLayer1VectorHelper.read(ins);
              System.String a_client = ins.read_string();
              FailedPortWithOperation[] a_failedPorts;

              ConsolidatedPortOperations(a_portList, a_client, out a_failedPorts);
              _result = resh.createReply();
              FailedPortVectorHelper.write(_result, a_failedPorts);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 90:
          {
            try
            {
              // Reads a card address sequence and the client. A CardInfo sequence goes out.
              CardAddress[] a_cardList = seqCardAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              CardInfo[] a_cardInfoList;

              GetCardInformation(a_cardList, a_client, out a_cardInfoList);
              _result = resh.createReply();
              seqCardInfoVectorHelper.write(_result, a_cardInfoList);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 91:
          {
            try
            {
              // Reads the same input as GetCardInformation, but CardDetail records are written
              // through seqCardDetailVectorHelper, although the variable reuses the name
              // a_cardInfoList.
              CardAddress[] a_cardList = seqCardAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              CardDetail[] a_cardInfoList;

              GetCardDetails(a_cardList, a_client, out a_cardInfoList);
              _result = resh.createReply();
              seqCardDetailVectorHelper.write(_result, a_cardInfoList);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 92:
          {
            try
            {
              // No arguments are read, not even a client string. The reply is the string, then the
              // load modules, then the catalog items.
              System.String _result1;
              stLoadModule[] a_loadModuleList;
              stCatalogItem[] a_catalogItemList;

              _result1 = GetIxServerStatCatalog(out a_loadModuleList, out a_catalogItemList);
              _result = resh.createReply();
              _result.write_string(_result1);
              seqLoadModuleListHelper.write(_result, a_loadModuleList);
              seqCatalogItemListHelper.write(_result, a_catalogItemList);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 93:
          {
            try
            {
              // Each loopback record carries both an address and a mode, so no separate port list
              // is read; the reply has no body.
              PortAddressLoopback[] a_portVector = PortLoopBackVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              SetPortsLoopBackMode(a_portVector, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 94:
          {
            try
            {
              // The reverse of the set operation: plain port addresses in, and PortAddressLoopback
              // records out, written with the helper that decodes them in SetPortsLoopBackMode.
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              PortAddressLoopback[] a_portVector;

              GetPortsLoopBackMode(a_ports, a_client, out a_portVector);
              _result = resh.createReply();
              PortLoopBackVectorHelper.write(_result, a_portVector);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 95:
          {
            try
            {
              // Filter records go in and matcher records come out. The next case uses the same two
              // helpers in the opposite roles.
              AFMPortAndFilterInfo[] a_pf = AFMPortAndFilterInfoVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              AFMPortAndMatcherInfo[] a_ports;

              SetStreamFilters(a_pf, a_client, out a_ports);
              _result = resh.createReply();
              AFMPortAndMatcherInfoVectorHelper.write(_result, a_ports);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 96:
          {
            try
            {
              // Matcher records go in and filter records come out.
              AFMPortAndMatcherInfo[] a_ports = AFMPortAndMatcherInfoVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              AFMPortAndFilterInfo[] a_pf;

              GetStreamFilters(a_ports, a_client, out a_pf);
              _result = resh.createReply();
              AFMPortAndFilterInfoVectorHelper.write(_result, a_pf);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 97:
          {
            try
            {
              // Extractor records go in and matcher records come out, encoded as in
              // SetStreamFilters.
              AFMPortAndExtractorInfo[] a_pf = AFMPortAndExtractorInfoVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              AFMPortAndMatcherInfo[] a_ports;

              SetStreamFiltersToDefault(a_pf, a_client, out a_ports);
              _result = resh.createReply();
              AFMPortAndMatcherInfoVectorHelper.write(_result, a_ports);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 98:
          {
            try
            {
              // Two port sequences are read back to back, transmit ports first and then receive
              // ports. Swapping them would still decode, since both have the same type.
              stPortAddress[] a_txports = seqPortAddressVectorHelper.read(ins);
              stPortAddress[] a_rxports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              ClearTrafficStatistics(a_txports, a_rxports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 99:
          {
            try
            {
              // Uses the same layout as ClearTrafficStatistics: transmit ports, receive ports,
              // client, and a reply with no body.
              stPortAddress[] a_txports = seqPortAddressVectorHelper.read(ins);
              stPortAddress[] a_rxports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              ClearTrafficStatsWithStaggeredTransmit(a_txports, a_rxports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 100:
          {
            try
            {
              // The V2 clear is identical on the wire to ClearTrafficStatistics.
              stPortAddress[] a_txports = seqPortAddressVectorHelper.read(ins);
              stPortAddress[] a_rxports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              ClearTrafficStatistics_V2(a_txports, a_rxports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 101:
          {
            try
            {
              // The V2 staggered variant, again with two port sequences followed by the client.
              stPortAddress[] a_txports = seqPortAddressVectorHelper.read(ins);
              stPortAddress[] a_rxports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              ClearTrafficStatsWithStaggeredTransmit_V2(a_txports, a_rxports, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 102:
          {
            try
            {
              // Reads the PortOperation records, then the client; the reply has no body.
              PortOperation[] a_pv = PortOperationVectorHelper.read(ins);
              System.String a_client = ins.read_string();

              SetDirectPortOperations(a_pv, a_client);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 103:
          {
            try
            {
              // Reads a ChassisOperations sequence and the client. The results are written as a
              // ChassisOperationResults sequence.
              ChassisOperations[] a_cov = ChassisOperationsVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              ChassisOperationResults[] a_errors;

              SetChassisOperations(a_cov, a_client, out a_errors);
              _result = resh.createReply();
              ChassisOperationResultsVectorHelper.write(_result, a_errors);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 104:
          {
            try
            {
              // Uses the same layout as SetChassisOperations; here the out array is named
              // a_results.
              ChassisOperations[] a_cov = ChassisOperationsVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              ChassisOperationResults[] a_results;

              GetChassisOperations(a_cov, a_client, out a_results);
              _result = resh.createReply();
              ChassisOperationResultsVectorHelper.write(_result, a_results);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 105:
          {
            try
            {
              // No client string is read: only the origin IP, the thin-mode flag and the force
              // flag, in that order.
              System.String a_ipFrom = ins.read_string();
              bool a_thinMode = ins.read_boolean();
              bool a_force = ins.read_boolean();

              SwitchMode(a_ipFrom, a_thinMode, a_force);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 106:
          {
            try
            {
              // Nothing is read; all five reply values come from the handler. For example, an
              // override returning true with process id 1234, restarted false, test-if-ready true
              // and saved id 1200 produces the reply true, 1234, false, true, 1200.
              int a_ixserverProcID;
              bool a_ixserverRestarted;
              bool a_needTestIfReady;
              int a_savedProcessId;
              bool _result1 = IxServerProcessExists(out a_ixserverProcID, out a_ixserverRestarted, out a_needTestIfReady, out a_savedProcessId);
              _result = resh.createReply();
              _result.write_boolean(_result1);
              _result.write_long(a_ixserverProcID);
              _result.write_boolean(a_ixserverRestarted);
              _result.write_boolean(a_needTestIfReady);
              _result.write_long(a_savedProcessId);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 107:
          {
            try
            {
              // Nothing is read, and the reply has no body.
              UpdateIxServerProcessReady();
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 108:
          {
            try
            {
              // Reads the chassis IP, the thin-mode flag and the force flag, the same layout as
              // SwitchMode, though the first string is a chassis address here.
              System.String a_chassisIp = ins.read_string();
              bool a_thinMode = ins.read_boolean();
              bool a_force = ins.read_boolean();

              SwitchModeRemote(a_chassisIp, a_thinMode, a_force);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 109:
          {
            try
            {
              // Adds a connection id string ahead of the fields that SwitchModeRemote reads.
              System.String a_connectionId = ins.read_string();
              System.String a_chassisIp = ins.read_string();
              bool a_thinMode = ins.read_boolean();
              bool a_force = ins.read_boolean();

              SwitchModeRemote_V2(a_connectionId, a_chassisIp, a_thinMode, a_force);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 110:
          {
            try
            {
              // Reads the chassis IP, then the client, and writes a string reply.
              System.String a_chassisIP = ins.read_string();
              System.String a_client = ins.read_string();
              System.String _result1 = GetIxOSVersionRemote(a_chassisIP, a_client);
              _result = resh.createReply();
              _result.write_string(_result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 111:
          {
            try
            {
              // Reads the same inputs as GetIxOSVersionRemote and writes a DodObject reference.
              // Unlike CreateDodObject, this case sits inside a try block.
              System.String a_chassisIP = ins.read_string();
              System.String a_client = ins.read_string();
              DodObject _result1 = CreateDodObjectRemote(a_chassisIP, a_client);
              _result = resh.createReply();
              DodObjectHelper.write(_result, _result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 112:
          {
            try
            {
              // The chassis IP comes before the ports and the client.
              System.String a_chassisIP = ins.read_string();
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String a_client = ins.read_string();
              portPackage[] a_packages;

              GetInstalledPackagesOnPortsRemote(a_chassisIP, a_ports, a_client, out a_packages);
              _result = resh.createReply();
              seqPortPackageListHelper.write(_result, a_packages);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 113:
          {
            try
            {
              // Reads the chassis IP and the client, and returns the chassis package sequence.
              System.String a_chassisIP = ins.read_string();
              System.String a_client = ins.read_string();
              chassisPackageInfo[] a_pkgList;

              GetInstalledPackagesOnChassisRemote(a_chassisIP, a_client, out a_pkgList);
              _result = resh.createReply();
              seqChassisPackageListHelper.write(_result, a_pkgList);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 114:
          {
            try
            {
              // Reads the chassis IP, the client, then the package-name list.
              System.String a_chassisIP = ins.read_string();
              System.String a_client = ins.read_string();
              System.String[] a_pkgNameList = stringListHelper.read(ins);
              chassisPackageInfo[] a_pkgList;

              GetInstalledPackagesOnChassisRemote_V2(a_chassisIP, a_client, a_pkgNameList, out a_pkgList);
              _result = resh.createReply();
              seqChassisPackageListHelper.write(_result, a_pkgList);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 115:
          {
            try
            {
              // Reads four fields: the chassis IP, the ports, the package list, then the client.
              // The reply is a SyncObject.
              System.String a_chassisIP = ins.read_string();
              stPortAddress[] a_ports = seqPortAddressVectorHelper.read(ins);
              System.String[] a_packages = stringListHelper.read(ins);
              System.String a_client = ins.read_string();
              SyncObject _result1 = DeletePackagesRemote(a_chassisIP, a_ports, a_packages, a_client);
              _result = resh.createReply();
              SyncObjectHelper.write(_result, _result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 116:
          {
            try
            {
              // Only the chassis IP is read. The reply has the same three parts as the local
              // catalog call.
              System.String a_chassisIp = ins.read_string();
              System.String _result1;
              stLoadModule[] a_loadModuleList;
              stCatalogItem[] a_catalogItemList;

              _result1 = GetIxServerStatCatalogRemote(a_chassisIp, out a_loadModuleList, out a_catalogItemList);
              _result = resh.createReply();
              _result.write_string(_result1);
              seqLoadModuleListHelper.write(_result, a_loadModuleList);
              seqCatalogItemListHelper.write(_result, a_catalogItemList);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 117:
          {
            try
            {
              // The card id is read as a long after the chassis address. The reply is the string,
              // one load module, then one catalog item.
              System.String a_chassisIp = ins.read_string();
              int a_cardId = ins.read_long();
              System.String _result1;
              stLoadModule a_catalogModule;
              stCatalogItem a_catalogItemList;

              _result1 = GetIxServerCardStatCatalogRemote(a_chassisIp, a_cardId, out a_catalogModule, out a_catalogItemList);
              _result = resh.createReply();
              _result.write_string(_result1);
              stLoadModuleHelper.write(_result, a_catalogModule);
              stCatalogItemHelper.write(_result, a_catalogItemList);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 118:
          {
            // Reads the chassis IP and the client, and writes a TMObject reference through
            // TMObjectHelper.
            System.String a_chassisIp = ins.read_string();
            System.String a_client = ins.read_string();
            TMObject _result1 = CreateTMObjectRemote(a_chassisIp, a_client);
            _result = resh.createReply();
            TMObjectHelper.write(_result, _result1);
            break;
          }
        case 119:
          {
            // Reads the chassis IP and the client, and writes an HCObject reference through
            // HCObjectHelper.
            System.String a_chassisIp = ins.read_string();
            System.String a_client = ins.read_string();
            HCObject _result1 = CreateHCObjectRemote(a_chassisIp, a_client);
            _result = resh.createReply();
            HCObjectHelper.write(_result, _result1);
            break;
          }
        case 120:
          {
            try
            {
              // Reads the chassis address, then the file name. The session number goes out as a
              // long.
              System.String a_chassisIp = ins.read_string();
              System.String a_name = ins.read_string();
              int _result1 = fileBeginDownLoadRemote(a_chassisIp, a_name);
              _result = resh.createReply();
              _result.write_long(_result1);
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 121:
          {
            try
            {
              // Reads the chassis address, the session number and the segment bytes, in that
              // order.
              System.String a_chassisIp = ins.read_string();
              int a_sessionID = ins.read_long();
              byte[] a_segment = FileSegmentHelper.read(ins);
              fileUploadSegmentRemote(a_chassisIp, a_sessionID, a_segment);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        case 122:
          {
            try
            {
              // Reads the chassis address and the session number, then sends a reply with no body.
              System.String a_chassisIp = ins.read_string();
              int a_sessionID = ins.read_long();
              fileEndDownLoadRemote(a_chassisIp, a_sessionID);
              _result = resh.createReply();
            }
            catch (valdelin.Error ex)
            {
              _result = resh.createExceptionReply();
              valdelin.ErrorHelper.write(_result, ex);
            }
            break;
          }
        // Reached only when the table maps a name to a number with no case here. The client then
        // sees BAD_OPERATION, just as for an unknown name.
        default:
          throw new Middsol.CORBA.BAD_OPERATION();
      }

      // Returns the normal or exception reply built by the chosen case.
      return _result;
    }
    /// <summary>
    /// Holds a single repository ID in the standard IDL:name:version form, which _all_interfaces
    /// returns. It is an instance field, so each servant holds its own array.
    /// </summary>
    private string[] ids = new string[] { "IDL:ixlevik/netmanager/ConfigChassis:1.0" };

    /// <summary>
    /// The constructor is protected and empty because the class is abstract; it can only be created
    /// through a subclass, which overrides the operations it serves.
    /// </summary>
    protected ConfigChassisPOA()
    {
    }
  }
}
