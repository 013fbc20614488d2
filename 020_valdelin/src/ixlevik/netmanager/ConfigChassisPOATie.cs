/*
 * Publishes a ConfigChassisOperations implementation as a CORBA servant. ConfigChassisPOA
 * dispatches incoming requests to these overrides, and each override passes its arguments in the
 * same order to _impl. It then returns the delegate's result or out values unchanged. The tie
 * holds only the delegate and an optional POA, so it keeps no sessions, owners or registrations
 * between calls. Any order between calls, such as between calls that hand out a session id and
 * calls that take one, is kept only by the delegate. Exceptions from the delegate propagate to the
 * skeleton without being caught here.
 */
namespace ixlevik.netmanager {
using Middsol.CORBA;
using Middsol.PortableServer;

  public class ConfigChassisPOATie : ConfigChassisPOA
  {
    /// <summary>
    /// Every operation reads this field when it runs, so replacing it through _delegate redirects
    /// all later calls. If it is null, each operation throws NullReferenceException.
    /// </summary>
    private ConfigChassisOperations _impl = null;
    private POA _poa_tie = null;

    public ConfigChassisPOATie(ConfigChassisOperations impl) {
      _impl = impl;
    }
    /// <summary>
    /// Supplying a POA here makes _default_POA report it instead of the skeleton's default. Passing
    /// null behaves like the one-argument constructor.
    /// </summary>
    public ConfigChassisPOATie(ConfigChassisOperations impl, POA poa) {
      _impl = impl;
      _poa_tie = poa;
    }
    /// <summary>
    /// Allows the delegate to be read and replaced after construction. Nothing stops a null from
    /// being assigned.
    /// </summary>
    public ConfigChassisOperations _delegate {
      get {
        return _impl;
      }
      set {
        _impl = value;
      }
    }
    /// <summary>
    /// The null check lets ties built without a POA fall back to whatever the base skeleton
    /// reports.
    /// </summary>
    public override POA _default_POA() {
      if (_poa_tie != null)
        return _poa_tie;
      else
        return base._default_POA();
    }

    /// <summary>
    /// The returned DodObject reference comes straight from the delegate, and the tie does not
    /// cache it. Two calls yield whatever two results the delegate produces.
    /// </summary>
    public override DodObject CreateDodObject(string a_client) {
      DodObject _ret = _impl.CreateDodObject(a_client);
      return _ret;
    }

    public override TMObject CreateTMObject(string a_client) {
      TMObject _ret = _impl.CreateTMObject(a_client);
      return _ret;
    }

    public override HCObject CreateHCObject(string a_client) {
      HCObject _ret = _impl.CreateHCObject(a_client);
      return _ret;
    }

    /// <summary>
    /// The port array comes before the client string, and the forwarded call keeps that order.
    /// </summary>
    public override void GetInstalledPackagesOnPorts(stPortAddress[] a_ports, string a_client, out portPackage[] a_packages) {

         _impl.GetInstalledPackagesOnPorts(a_ports, a_client, out a_packages);
         return;
    }

    public override void GetInstalledPackagesOnChassis(string a_client, out chassisPackageInfo[] a_pkgList) {

         _impl.GetInstalledPackagesOnChassis(a_client, out a_pkgList);
         return;
    }

    /// <summary>
    /// Adds a name-filter array to the plain version. It is forwarded as given, null or empty
    /// included, so its meaning is left to the delegate.
    /// </summary>
    public override void GetInstalledPackagesOnChassis_V2(string a_client, string[] a_pkgNameList, out chassisPackageInfo[] a_pkgList) {

         _impl.GetInstalledPackagesOnChassis_V2(a_client, a_pkgNameList, out a_pkgList);
         return;
    }

    /// <summary>
    /// Only the delegate is told to destroy itself. This method does not deactivate the tie from
    /// any POA.
    /// </summary>
    public override void Destroy() {
         _impl.Destroy();
         return;

    }

    public override string GetIxOSVersion(string a_client) {
      string _ret = _impl.GetIxOSVersion(a_client);
      return _ret;
    }

    public override int getHardwareManagerApiVersion(string a_client) {
      int _ret = _impl.getHardwareManagerApiVersion(a_client);
      return _ret;
    }

    public override string getHardwareManagerVersion(string a_client) {
      string _ret = _impl.getHardwareManagerVersion(a_client);
      return _ret;
    }

    /// <summary>
    /// The a_forced flag is passed through unchanged. The tie records nothing about which client
    /// holds which port, so all ownership bookkeeping lives in the delegate.
    /// </summary>
    public override void TakeOwnership(stPortAddress[] a_ports, bool a_forced, string a_client) {
         _impl.TakeOwnership(a_ports, a_forced, a_client);
         return;
    }

    public override void ClearOwnership(stPortAddress[] a_ports, bool a_forced, string a_client) {
         _impl.ClearOwnership(a_ports, a_forced, a_client);
         return;
    }

    /// <summary>
    /// The _V2 form differs only by the out port array, which the delegate fills and whose contents
    /// it decides.
    /// </summary>
    public override void TakeOwnership_V2(stPortAddress[] a_ports, bool a_forced, string a_client, out stPortAddress[] a_ports_out) {

         _impl.TakeOwnership_V2(a_ports, a_forced, a_client, out a_ports_out);
         return;
    }

    public override void ClearOwnership_V2(stPortAddress[] a_ports, bool a_forced, string a_client, out stPortAddress[] a_ports_out) {

         _impl.ClearOwnership_V2(a_ports, a_forced, a_client, out a_ports_out);
         return;
    }

    public override void GetPortOwnership(stPortAddress[] a_ports, string a_client, out string[] a_owner) {

         _impl.GetPortOwnership(a_ports, a_client, out a_owner);
         return;
    }

    /// <summary>
    /// Takes one stPortAddress and returns one stPort, whereas GetPortsInformation below takes and
    /// returns arrays.
    /// </summary>
    public override void GetPortInformation(stPortAddress a_portAddrVector, string a_client, out stPort a_portInfo) {

         _impl.GetPortInformation(a_portAddrVector, a_client, out a_portInfo);
         return;
    }

    public override void GetPortsInformation(stPortAddress[] a_portAddrVector, string a_client, out stPort[] a_portInfoVector) {

         _impl.GetPortsInformation(a_portAddrVector, a_client, out a_portInfoVector);
         return;
    }

    public override void GetPortsInformation_V2(stPortAddress[] a_portAddrVector, string a_client, out stPort_V2[] a_portInfoVector) {

         _impl.GetPortsInformation_V2(a_portAddrVector, a_client, out a_portInfoVector);
         return;
    }

    public override void GetPortsDetailedInformation(stPortAddress[] a_portAddrVector, string a_client, out PortInformation[] a_portVector) {

         _impl.GetPortsDetailedInformation(a_portAddrVector, a_client, out a_portVector);
         return;
    }

    public override void RestartAutoNegotiate(stPortAddress[] a_ports, string a_client) {
         _impl.RestartAutoNegotiate(a_ports, a_client);
         return;
    }

    /// <summary>
    /// Each reset, factory-default and mode-default variant returns the delegate's SyncObject as
    /// is. The tie never waits on that object, so how far the work has progressed when this returns
    /// depends only on the delegate.
    /// </summary>
    public override SyncObject ResetPortCpu(stPortAddress[] a_ports, string a_client) {
      SyncObject _ret = _impl.ResetPortCpu(a_ports, a_client);
      return _ret;
    }

    public override SyncObject ResetPortCpu_V2(stPortAddress[] a_ports, string a_client) {
      SyncObject _ret = _impl.ResetPortCpu_V2(a_ports, a_client);
      return _ret;
    }

    public override SyncObject ResetPortCpu_Parallel_Sync(stPortAddress[] a_ports, string a_client) {
      SyncObject _ret = _impl.ResetPortCpu_Parallel_Sync(a_ports, a_client);
      return _ret;
    }

    public override SyncObject ResetPortCpu_Parallel_Async(stPortAddress[] a_ports, string a_client) {
      SyncObject _ret = _impl.ResetPortCpu_Parallel_Async(a_ports, a_client);
      return _ret;
    }

    public override SyncObject SetFactoryDefaults(stPortAddress[] a_ports, string a_client) {
      SyncObject _ret = _impl.SetFactoryDefaults(a_ports, a_client);
      return _ret;
    }

    public override SyncObject SetFactoryDefaults_V2(stPortAddress[] a_ports, string a_client) {
      SyncObject _ret = _impl.SetFactoryDefaults_V2(a_ports, a_client);
      return _ret;
    }

    /// <summary>
    /// a_xml and a_client are both strings, so swapping them in this forwarding call would still
    /// compile. Their order must match ConfigChassisOperations.
    /// </summary>
    public override void ConfigurePhysical(stPortAddress[] a_ports, string a_xml, string a_client) {
         _impl.ConfigurePhysical(a_ports, a_xml, a_client);
         return;
    }

    public override void ConfigurePhysical_V2(stPortAddress[] a_ports, string a_xml, string a_client, out stPortAddress[] a_ports_out) {

         _impl.ConfigurePhysical_V2(a_ports, a_xml, a_client, out a_ports_out);
         return;
    }

    /// <summary>
    /// Takes per-port layer 1 data as one Layer1Info array instead of a port list plus a shared xml
    /// string. Like ConfigurePhysical_V2, it reports ports through an out array.
    /// </summary>
    public override void ConfigurePhysicalConsolidated(Layer1Info[] a_layer1List, string a_client, out stPortAddress[] a_ports_out) {

         _impl.ConfigurePhysicalConsolidated(a_layer1List, a_client, out a_ports_out);
         return;
    }

    /// <summary>
    /// Three strings are forwarded positionally: chassis address, base address, then client. The
    /// compiler would not catch a mix-up among them.
    /// </summary>
    public override void SetBaseAddress(string a_chassisIp, string a_baseIpAddress, string a_client) {
         _impl.SetBaseAddress(a_chassisIp, a_baseIpAddress, a_client);
         return;
    }

    public override void WriteChangesToPort(stPortAddress[] a_ports, string a_client) {
         _impl.WriteChangesToPort(a_ports, a_client);
         return;
    }

    public override void ClearPcpuGrpTimeStamp(string a_client) {
         _impl.ClearPcpuGrpTimeStamp(a_client);
         return;
    }

    public override void EnableArp(stPortAddress a_port, string a_client) {
         _impl.EnableArp(a_port, a_client);
         return;
    }

    public override void GetChassisTopology(string a_chassisIp, string a_client, out stChassis a_chassis) {

         _impl.GetChassisTopology(a_chassisIp, a_client, out a_chassis);
         return;
    }

    /// <summary>
    /// The delegate fills three out values. C# requires each to be assigned before the delegate
    /// returns normally, so the tie passes them through without defaults.
    /// </summary>
    public override void GetDetailedChassisTopology(string a_chassisIp, string a_client, out stChassis a_chassis, out int a_cableLength, out PortAddressWithProperties[] a_portVector) {

         _impl.GetDetailedChassisTopology(a_chassisIp, a_client, out a_chassis, out a_cableLength, out a_portVector);
         return;
    }

    public override void GetDetailedChassisTopology_V2(string a_chassisIp, string a_client, out stChassis_V2 a_chassis, out int a_cableLength, out PortAddressWithProperties[] a_portVector) {

         _impl.GetDetailedChassisTopology_V2(a_chassisIp, a_client, out a_chassis, out a_cableLength, out a_portVector);
         return;
    }

    public override void GetPortsActiveCapability(stPortAddress[] a_ports, string a_client, out PortActiveCapability[] a_portVector) {

         _impl.GetPortsActiveCapability(a_ports, a_client, out a_portVector);
         return;
    }

    /// <summary>
    /// Both chain variants forward the same chassisChain array and client. Any difference between
    /// them exists only in the delegate.
    /// </summary>
    public override void EstablishChain(chassisChain[] a_chList, string a_client) {
         _impl.EstablishChain(a_chList, a_client);
         return;
    }

    public override void EstablishChainWithoutChainRefresh(chassisChain[] a_chList, string a_client) {
         _impl.EstablishChainWithoutChainRefresh(a_chList, a_client);
         return;
    }

    public override void StartCapture(stPortAddress[] a_ports, string a_client) {
         _impl.StartCapture(a_ports, a_client);
         return;
    }

    public override void StopCapture(stPortAddress[] a_ports, string a_client) {
         _impl.StopCapture(a_ports, a_client);
         return;
    }

    public override void StartTransmit(stPortAddress[] a_ports, string a_client) {
         _impl.StartTransmit(a_ports, a_client);
         return;
    }

    public override void StopTransmit(stPortAddress[] a_ports, string a_client) {
         _impl.StopTransmit(a_ports, a_client);
         return;
    }

    public override void PauseTransmit(stPortAddress[] a_ports, string a_client) {
         _impl.PauseTransmit(a_ports, a_client);
         return;
    }

    public override void StartStaggeredTransmit(stPortAddress[] a_ports, string a_client) {
         _impl.StartStaggeredTransmit(a_ports, a_client);
         return;
    }

    public override void StartLatency(stPortAddress[] a_ports, string a_client) {
         _impl.StartLatency(a_ports, a_client);
         return;
    }

    public override void StopLatency(stPortAddress[] a_ports, string a_client) {
         _impl.StopLatency(a_ports, a_client);
         return;
    }

    public override void ClearLatency(stPortAddress[] a_ports, string a_client) {
         _impl.ClearLatency(a_ports, a_client);
         return;
    }

    public override void ClearTimeStamp(stPortAddress[] a_ports, string a_client) {
         _impl.ClearTimeStamp(a_ports, a_client);
         return;
    }

    public override void SwitchToCapture(stPortAddress[] a_ports, string a_client) {
         _impl.SwitchToCapture(a_ports, a_client);
         return;
    }

    /// <summary>
    /// The failed-port array is the delegate's report. The tie neither inspects it nor retries
    /// those ports.
    /// </summary>
    public override void SwitchToPacketGroup(stPortAddress[] a_ports, string a_client, out stPortAddress[] a_failedPorts) {

         _impl.SwitchToPacketGroup(a_ports, a_client, out a_failedPorts);
         return;
    }

    public override void SwitchToWidePacketGroup(stPortAddress[] a_ports, string a_client, out stPortAddress[] a_failedPorts) {

         _impl.SwitchToWidePacketGroup(a_ports, a_client, out a_failedPorts);
         return;
    }

    /// <summary>
    /// The V2 switch methods add a_clearStreams after the client string and forward it untouched.
    /// </summary>
    public override void SwitchToCaptureV2(stPortAddress[] a_ports, string a_client, bool a_clearStreams) {
         _impl.SwitchToCaptureV2(a_ports, a_client, a_clearStreams);
         return;
    }

    public override void SwitchToPacketGroupV2(stPortAddress[] a_ports, string a_client, bool a_clearStreams, out stPortAddress[] a_failedPorts) {

         _impl.SwitchToPacketGroupV2(a_ports, a_client, a_clearStreams, out a_failedPorts);
         return;
    }

    public override void SwitchToWidePacketGroupV2(stPortAddress[] a_ports, string a_client, bool a_clearStreams, out stPortAddress[] a_failedPorts) {

         _impl.SwitchToWidePacketGroupV2(a_ports, a_client, a_clearStreams, out a_failedPorts);
         return;
    }

    public override void SwitchToPacketStreams(stPortAddress[] a_ports, string a_client) {
         _impl.SwitchToPacketStreams(a_ports, a_client);
         return;
    }

    public override void SwitchToAdvancedScheduler(stPortAddress[] a_ports, string a_client) {
         _impl.SwitchToAdvancedScheduler(a_ports, a_client);
         return;
    }

    /// <summary>
    /// a_linkStateUp comes last, after the client, and is forwarded unchanged.
    /// </summary>
    public override void SimulateLinkState(stPortAddress[] a_ports, string a_client, bool a_linkStateUp) {
         _impl.SimulateLinkState(a_ports, a_client, a_linkStateUp);
         return;
    }

    /// <summary>
    /// Returns one int through an out parameter for a single port. GetMemory below fills an int
    /// array for a port array, and how its entries line up with the ports is up to the delegate.
    /// </summary>
    public override void GetPortMemory(stPortAddress a_port, string a_client, out int a_mbytes) {

         _impl.GetPortMemory(a_port, a_client, out a_mbytes);
         return;
    }

    public override void GetMemory(stPortAddress[] a_ports, string a_client, out int[] a_mbytesList) {

         _impl.GetMemory(a_ports, a_client, out a_mbytesList);
         return;
    }

    /// <summary>
    /// The session id comes back through the out string. Because the tie stores nothing, the caller
    /// must pass that string to hasMoreOctets, nextOctets and EndCaptureFile.
    /// </summary>
    public override void SetCaptureFile(stPortAddress a_port, string a_client, int a_numPackets, string a_file, out string a_idSession) {

         _impl.SetCaptureFile(a_port, a_client, a_numPackets, a_file, out a_idSession);
         return;
    }

    /// <summary>
    /// No client string is taken here, so the session id is the only key the delegate receives.
    /// </summary>
    public override void hasMoreOctets(string a_idSession, out bool a_itHas) {

         _impl.hasMoreOctets(a_idSession, out a_itHas);
         return;
    }

    public override void nextOctets(string a_idSession, out byte[] a_segment) {

         _impl.nextOctets(a_idSession, out a_segment);
         return;
    }

    public override void EndCaptureFile(string a_idSession) {
         _impl.EndCaptureFile(a_idSession);
         return;
    }

    /// <summary>
    /// Returns the delegate's int unchanged. fileUploadSegment, fileEndDownLoad and the import
    /// calls each take an int session id, and the tie keeps no table of sessions, so matching them
    /// is left to the caller and the delegate.
    /// </summary>
    public override int fileBeginDownLoad(string a_name) {
      int _ret = _impl.fileBeginDownLoad(a_name);
      return _ret;
    }

    public override void fileUploadSegment(int a_sessionID, byte[] a_segment) {
         _impl.fileUploadSegment(a_sessionID, a_segment);
         return;
    }

    public override void fileEndDownLoad(int a_sessionID) {
         _impl.fileEndDownLoad(a_sessionID);
         return;
    }

    /// <summary>
    /// This import variant takes no client string. importPrtFile_V2 adds the client and an out list
    /// of failed ports with their operation.
    /// </summary>
    public override bool importPrtFile(stPortAddress[] a_ports, int a_sessionID) {
      bool _ret = _impl.importPrtFile(a_ports, a_sessionID);
      return _ret;
    }

    public override bool importPrtFile_V2(stPortAddress[] a_ports, int a_sessionID, string a_client, out FailedPortWithOperation[] a_failedPorts) {

      bool _ret = _impl.importPrtFile_V2(a_ports, a_sessionID, a_client, out a_failedPorts);
      return _ret;
    }

    /// <summary>
    /// The card imports take CardAddress arrays under the name a_ports, and those values are passed
    /// through unchanged.
    /// </summary>
    public override bool importCardFile(CardAddress[] a_ports, int a_sessionID, string a_client) {
      bool _ret = _impl.importCardFile(a_ports, a_sessionID, a_client);
      return _ret;
    }

    public override bool importCardFile_V2(CardAddress[] a_ports, int a_sessionID, string a_client, out FailedCardWithOperation[] a_failedCards) {

      bool _ret = _impl.importCardFile_V2(a_ports, a_sessionID, a_client, out a_failedCards);
      return _ret;
    }

    /// <summary>
    /// deleteAllChassis below forwards only the client, so the delegate alone decides the scope of
    /// the deletion.
    /// </summary>
    public override void deleteChassis(string a_chassisIp, string a_client) {
         _impl.deleteChassis(a_chassisIp, a_client);
         return;
    }

    public override void deleteAllChassis(string a_client) {
         _impl.deleteAllChassis(a_client);
         return;
    }

    /// <summary>
    /// Takes no arguments and returns nothing. The only observable outcome is whether the delegate
    /// throws.
    /// </summary>
    public override void PswPing() {
         _impl.PswPing();
         return;

    }

    /// <summary>
    /// PSWClient references are handed to the delegate as received. The tie keeps no list of
    /// clients, so register, watch and unregister state exists only in the delegate.
    /// </summary>
    public override void PswTestCallback(PSWClient a_client, string a_ip) {
         _impl.PswTestCallback(a_client, a_ip);
         return;
    }

    public override void RegisterPswClient(PSWClient a_client, bool a_needInitialValues) {
         _impl.RegisterPswClient(a_client, a_needInitialValues);
         return;
    }

    public override void AddPswClientWatchInfo(PSWClient a_client, int a_stateMask, stPortAddress[] a_ports) {
         _impl.AddPswClientWatchInfo(a_client, a_stateMask, a_ports);
         return;
    }

    /// <summary>
    /// This form identifies the client by its PSWClient reference. UnregisterPswClient_V2 below
    /// uses only the string id given to RegisterPswClient_V2.
    /// </summary>
    public override void UnregisterPswClient(PSWClient a_client) {
         _impl.UnregisterPswClient(a_client);
         return;
    }

    /// <summary>
    /// Passes the id, state mask and port list in one call, values that RegisterPswClient and
    /// AddPswClientWatchInfo take in separate calls.
    /// </summary>
    public override void RegisterPswClient_V2(PSWClient a_client, string a_clientId, int a_stateMask, stPortAddress[] a_ports, bool a_needInitialValues) {
         _impl.RegisterPswClient_V2(a_client, a_clientId, a_stateMask, a_ports, a_needInitialValues);
         return;
    }

    public override void UnregisterPswClient_V2(string a_clientId) {
         _impl.UnregisterPswClient_V2(a_clientId);
         return;
    }

    public override SyncObject SetModeDefaults(stPortAddress[] a_ports, string a_client) {
      SyncObject _ret = _impl.SetModeDefaults(a_ports, a_client);
      return _ret;
    }

    public override SyncObject SetModeDefaults_V2(stPortAddress[] a_ports, string a_client) {
      SyncObject _ret = _impl.SetModeDefaults_V2(a_ports, a_client);
      return _ret;
    }

    public override void ClearStatistics(stPortAddress[] a_ports, string a_client) {
         _impl.ClearStatistics(a_ports, a_client);
         return;
    }

    public override void ClearStatistics_V2(stPortAddress[] a_ports, string a_client, out stPortAddress[] a_ports_out) {

         _impl.ClearStatistics_V2(a_ports, a_client, out a_ports_out);
         return;
    }

    public override void StartTrafficGeneration(stPortAddress[] a_ports, string a_client) {
         _impl.StartTrafficGeneration(a_ports, a_client);
         return;
    }

    public override void StartTrafficGeneration_V2(stPortAddress[] a_ports, string a_client) {
         _impl.StartTrafficGeneration_V2(a_ports, a_client);
         return;
    }

    /// <summary>
    /// The xml string and the reply string both pass through unchanged, with no parsing in the tie.
    /// </summary>
    public override string InvokeTranslatorModuleFunction(string a_chassisIP, string a_client, string a_xmlStream) {
      string _ret = _impl.InvokeTranslatorModuleFunction(a_chassisIP, a_client, a_xmlStream);
      return _ret;
    }

    public override SyncObject DeletePackages(stPortAddress[] a_ports, string[] a_packages, string a_client) {
      SyncObject _ret = _impl.DeletePackages(a_ports, a_packages, a_client);
      return _ret;
    }

    public override void GetStreams(stPortAddress[] a_ports, string a_client, out PortStreamsInfo[] a_streams) {

         _impl.GetStreams(a_ports, a_client, out a_streams);
         return;
    }

    /// <summary>
    /// The delegate reports failures through a_failedPorts, and the tie adds no exception handling
    /// around the call.
    /// </summary>
    public override void ConsolidatedPortOperations(PortOpWithLayer1[] a_portList, string a_client, out FailedPortWithOperation[] a_failedPorts) {

         _impl.ConsolidatedPortOperations(a_portList, a_client, out a_failedPorts);
         return;
    }

    public override void GetCardInformation(CardAddress[] a_cardList, string a_client, out CardInfo[] a_cardInfoList) {

         _impl.GetCardInformation(a_cardList, a_client, out a_cardInfoList);
         return;
    }

    public override void GetCardDetails(CardAddress[] a_cardList, string a_client, out CardDetail[] a_cardInfoList) {

         _impl.GetCardDetails(a_cardList, a_client, out a_cardInfoList);
         return;
    }

    /// <summary>
    /// One of the calls without a client string. The catalog string is the return value, while the
    /// module and item lists come back as out arrays.
    /// </summary>
    public override string GetIxServerStatCatalog(out stLoadModule[] a_loadModuleList, out stCatalogItem[] a_catalogItemList) {

      string _ret = _impl.GetIxServerStatCatalog(out a_loadModuleList, out a_catalogItemList);
      return _ret;
    }

    public override void SetPortsLoopBackMode(PortAddressLoopback[] a_portVector, string a_client) {
         _impl.SetPortsLoopBackMode(a_portVector, a_client);
         return;
    }

    public override void GetPortsLoopBackMode(stPortAddress[] a_ports, string a_client, out PortAddressLoopback[] a_portVector) {

         _impl.GetPortsLoopBackMode(a_ports, a_client, out a_portVector);
         return;
    }

    public override void SetStreamFilters(AFMPortAndFilterInfo[] a_pf, string a_client, out AFMPortAndMatcherInfo[] a_ports) {

         _impl.SetStreamFilters(a_pf, a_client, out a_ports);
         return;
    }

    public override void GetStreamFilters(AFMPortAndMatcherInfo[] a_ports, string a_client, out AFMPortAndFilterInfo[] a_pf) {

         _impl.GetStreamFilters(a_ports, a_client, out a_pf);
         return;
    }

    public override void SetStreamFiltersToDefault(AFMPortAndExtractorInfo[] a_pf, string a_client, out AFMPortAndMatcherInfo[] a_ports) {

         _impl.SetStreamFiltersToDefault(a_pf, a_client, out a_ports);
         return;
    }

    /// <summary>
    /// Takes two port arrays of the same type, transmit then receive. Swapping them would compile,
    /// so their order must match the delegate's signature in all four traffic-clearing variants.
    /// </summary>
    public override void ClearTrafficStatistics(stPortAddress[] a_txports, stPortAddress[] a_rxports, string a_client) {
         _impl.ClearTrafficStatistics(a_txports, a_rxports, a_client);
         return;
    }

    public override void ClearTrafficStatsWithStaggeredTransmit(stPortAddress[] a_txports, stPortAddress[] a_rxports, string a_client) {
         _impl.ClearTrafficStatsWithStaggeredTransmit(a_txports, a_rxports, a_client);
         return;
    }

    public override void ClearTrafficStatistics_V2(stPortAddress[] a_txports, stPortAddress[] a_rxports, string a_client) {
         _impl.ClearTrafficStatistics_V2(a_txports, a_rxports, a_client);
         return;
    }

    public override void ClearTrafficStatsWithStaggeredTransmit_V2(stPortAddress[] a_txports, stPortAddress[] a_rxports, string a_client) {
         _impl.ClearTrafficStatsWithStaggeredTransmit_V2(a_txports, a_rxports, a_client);
         return;
    }

    public override void SetDirectPortOperations(PortOperation[] a_pv, string a_client) {
         _impl.SetDirectPortOperations(a_pv, a_client);
         return;
    }

    public override void SetChassisOperations(ChassisOperations[] a_cov, string a_client, out ChassisOperationResults[] a_errors) {

         _impl.SetChassisOperations(a_cov, a_client, out a_errors);
         return;
    }

    public override void GetChassisOperations(ChassisOperations[] a_cov, string a_client, out ChassisOperationResults[] a_results) {

         _impl.GetChassisOperations(a_cov, a_client, out a_results);
         return;
    }

    /// <summary>
    /// Two bools follow the address, thin mode then force. Both are passed positionally, so their
    /// order must match the delegate.
    /// </summary>
    public override void SwitchMode(string a_ipFrom, bool a_thinMode, bool a_force) {
         _impl.SwitchMode(a_ipFrom, a_thinMode, a_force);
         return;
    }

    /// <summary>
    /// Returns the delegate's bool plus four out values, none of which is checked or combined here.
    /// </summary>
    public override bool IxServerProcessExists(out int a_ixserverProcID, out bool a_ixserverRestarted, out bool a_needTestIfReady, out int a_savedProcessId) {
      bool _ret = _impl.IxServerProcessExists(out a_ixserverProcID, out a_ixserverRestarted, out a_needTestIfReady, out a_savedProcessId);
      return _ret;
    }

    public override void UpdateIxServerProcessReady() {
         _impl.UpdateIxServerProcessReady();
         return;

    }

    public override void SwitchModeRemote(string a_chassisIp, bool a_thinMode, bool a_force) {
         _impl.SwitchModeRemote(a_chassisIp, a_thinMode, a_force);
         return;
    }

    /// <summary>
    /// Adds a connection id string before the chassis address. Since both are strings, the compiler
    /// would not catch them swapped.
    /// </summary>
    public override void SwitchModeRemote_V2(string a_connectionId, string a_chassisIp, bool a_thinMode, bool a_force) {
         _impl.SwitchModeRemote_V2(a_connectionId, a_chassisIp, a_thinMode, a_force);
         return;
    }

    /// <summary>
    /// The Remote variants that have a local counterpart put the target chassis address first.
    /// Otherwise they repeat that counterpart's arguments and forward them unchanged.
    /// </summary>
    public override string GetIxOSVersionRemote(string a_chassisIP, string a_client) {
      string _ret = _impl.GetIxOSVersionRemote(a_chassisIP, a_client);
      return _ret;
    }

    public override DodObject CreateDodObjectRemote(string a_chassisIP, string a_client) {
      DodObject _ret = _impl.CreateDodObjectRemote(a_chassisIP, a_client);
      return _ret;
    }

    public override void GetInstalledPackagesOnPortsRemote(string a_chassisIP, stPortAddress[] a_ports, string a_client, out portPackage[] a_packages) {

         _impl.GetInstalledPackagesOnPortsRemote(a_chassisIP, a_ports, a_client, out a_packages);
         return;
    }

    public override void GetInstalledPackagesOnChassisRemote(string a_chassisIP, string a_client, out chassisPackageInfo[] a_pkgList) {

         _impl.GetInstalledPackagesOnChassisRemote(a_chassisIP, a_client, out a_pkgList);
         return;
    }

    public override void GetInstalledPackagesOnChassisRemote_V2(string a_chassisIP, string a_client, string[] a_pkgNameList, out chassisPackageInfo[] a_pkgList) {

         _impl.GetInstalledPackagesOnChassisRemote_V2(a_chassisIP, a_client, a_pkgNameList, out a_pkgList);
         return;
    }

    public override SyncObject DeletePackagesRemote(string a_chassisIP, stPortAddress[] a_ports, string[] a_packages, string a_client) {
      SyncObject _ret = _impl.DeletePackagesRemote(a_chassisIP, a_ports, a_packages, a_client);
      return _ret;
    }

    public override string GetIxServerStatCatalogRemote(string a_chassisIp, out stLoadModule[] a_loadModuleList, out stCatalogItem[] a_catalogItemList) {

      string _ret = _impl.GetIxServerStatCatalogRemote(a_chassisIp, out a_loadModuleList, out a_catalogItemList);
      return _ret;
    }

    /// <summary>
    /// Unlike GetIxServerStatCatalogRemote, this returns a single load module and a single catalog
    /// item for the given card id, not arrays.
    /// </summary>
    public override string GetIxServerCardStatCatalogRemote(string a_chassisIp, int a_cardId, out stLoadModule a_catalogModule, out stCatalogItem a_catalogItemList) {

      string _ret = _impl.GetIxServerCardStatCatalogRemote(a_chassisIp, a_cardId, out a_catalogModule, out a_catalogItemList);
      return _ret;
    }

    public override TMObject CreateTMObjectRemote(string a_chassisIp, string a_client) {
      TMObject _ret = _impl.CreateTMObjectRemote(a_chassisIp, a_client);
      return _ret;
    }

    public override HCObject CreateHCObjectRemote(string a_chassisIp, string a_client) {
      HCObject _ret = _impl.CreateHCObjectRemote(a_chassisIp, a_client);
      return _ret;
    }

    /// <summary>
    /// Each of the remote begin, segment and end calls needs the chassis address again. The tie
    /// does not remember which chassis a session id belongs to.
    /// </summary>
    public override int fileBeginDownLoadRemote(string a_chassisIp, string a_name) {
      int _ret = _impl.fileBeginDownLoadRemote(a_chassisIp, a_name);
      return _ret;
    }

    public override void fileUploadSegmentRemote(string a_chassisIp, int a_sessionID, byte[] a_segment) {
         _impl.fileUploadSegmentRemote(a_chassisIp, a_sessionID, a_segment);
         return;
    }

    public override void fileEndDownLoadRemote(string a_chassisIp, int a_sessionID) {
         _impl.fileEndDownLoadRemote(a_chassisIp, a_sessionID);
         return;
    }

  } // public class ConfigChassisPOATie
} // namespace ixlevik.netmanager
