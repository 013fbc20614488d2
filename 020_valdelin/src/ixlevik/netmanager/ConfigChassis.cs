using System.Runtime.CompilerServices;

namespace ixlevik.netmanager
{
    using ixlevik.netmanager.SyncObjectPackage;

	///<summary>Functions for operating IxServer hardware instance on chassis.</summary>
	///<remarks>
    /// WriteChangesToPort takes port list, creates a thread for every port,
    /// Thread is time boundwith a timeout per thread specified by "timeout" parameter
    /// 
    /// ClearTimeStamp takes port list, creates a thread for every port
    /// Thread is time boundwith a timeout per thread specified by "timeout" parameter. 
    /// This function might throw an exception if there are threads which the function
    /// creates internally sync up and any one of the thread times out. 
    /// 
    /// TakeOwnership takes port list, creates a thread for every port
    /// Thread is time boundwith a timeout per thread specified by "timeout" parameter. 
    /// This function might throw an exception if there are threads which the function
    /// creates internally sync up and any one of the thread times out. 
    /// 
    /// ClearOwnership takes port list, creates a thread for every port
    /// Thread is time boundwith a timeout per thread specified by "timeout" parameter. 
    /// This function might throw an exception if there are threads which the function
    /// creates internally sync up and any one of the thread times out. 
    /// 
    /// ConfigurePhysical
	///</remarks>
	public interface ConfigChassisOperations
	{	
		///<summary>Factory method to object for IxServer package manager. EXCEPTION is inherited.</summary>
		///<returns> Return valid Package instance if success.</returns>
		///<exception cref="ixlevik.netmanager.IxlevikNetException">Thrown if any error.</exception>		
		///<remarks>EXCEPTION means that returned PackageOperation must
		///destroy the object when etc.
        /// 
        /// Function to create the DODObject
        /// 
        /// Function to create the TMObject
        /// 
        /// function to create HCObject.
		///</remarks>

        DodObject CreateDodObject(string a_client);
        /// <summary>
        /// Like CreateDodObject, each call takes the web session id of the client that will use the
        /// object.
        /// </summary>
        TMObject CreateTMObject(string a_client);
        HCObject CreateHCObject(string a_client);

        ///<summary>Get Installed packages per port "port"</summary>
        ///<param name="a_port">parameter stPortAddress port.</param>
        ///<param name="a_client">web session id</param>
        ///<return>vector of string. Each string is a name of a package installed on the port</return>
        ///<exception cref="ixlevik.netmanager.IxlevikNetException">Thrown if any error.</exception>
        void GetInstalledPackagesOnPorts(stPortAddress[] a_ports, string a_client, out portPackage[] a_packages);

        ///<summary>Get Installed packages per chassis "a_chassis"</summary>
        ///<param name="a_chassis">parameter stPortAddress port.</param>
        ///<param name="a_client">web session id</param>
        ///<return>vector of string. </return>
        ///<exception cref="ixlevik.netmanager.IxlevikNetException">Thrown if any error.</exception>
        void GetInstalledPackagesOnChassis(string a_client, out chassisPackageInfo[] a_pkgList);

        /// <summary>
        /// Takes a list of package names in addition to the client id; the output has the same
        /// shape as GetInstalledPackagesOnChassis.
        /// </summary>
        void GetInstalledPackagesOnChassis_V2(string a_client, string[] a_pkgNameList, out chassisPackageInfo[] a_pkgList);

        ///<summary>Destroy the factory object. Does not do much but for consistency.</summary>
        void Destroy();
		/// <summary>
		/// The version string is returned directly rather than through an out parameter.
		/// </summary>
		string GetIxOSVersion(string a_client);

        int getHardwareManagerApiVersion(string a_client);

        string getHardwareManagerVersion(string a_client);

        /// <summary>
        /// The a_forced flag selects the forced form of the operation; the ports are identified by
        /// chassis, card and port address.
        /// </summary>
        void TakeOwnership(stPortAddress[] a_ports, bool a_forced, string a_client);

        void ClearOwnership(stPortAddress[] a_ports, bool a_forced, string a_client);                         

        /// <summary>
        /// The _V2 form reports a port list back through a_ports_out in addition to taking the same
        /// inputs.
        /// </summary>
        void TakeOwnership_V2(stPortAddress[] a_ports, bool a_forced, string a_client, out stPortAddress[] a_ports_out);

        /// <summary>
        /// Same shape as TakeOwnership_V2, with the port list reported back through a_ports_out.
        /// </summary>
        void ClearOwnership_V2(stPortAddress[] a_ports, bool a_forced, string a_client, out stPortAddress[] a_ports_out);                         

		// Third party might want to query the port information
        void GetPortOwnership(stPortAddress[] a_ports, string a_client, out string[] a_owner);
        /// <summary>
        /// Single-port form; GetPortsInformation takes an array and returns one stPort per
        /// requested address.
        /// </summary>
        void GetPortInformation(stPortAddress a_portAddrVector, string a_client, out stPort a_portInfo);
        void GetPortsInformation(stPortAddress[] a_portAddrVector, string a_client, out stPort[] a_portInfoVector);
        /// <summary>
        /// Same inputs as GetPortsInformation but returns the stPort_V2 record type.
        /// </summary>
        void GetPortsInformation_V2(stPortAddress[] a_portAddrVector, string a_client, out stPort_V2[] a_portInfoVector);
        void GetPortsDetailedInformation(stPortAddress[] a_portAddrVector, string a_client, out PortInformation[] a_portVector);

		// Restarts the comtroller aunto negotiaton process
		void RestartAutoNegotiate(stPortAddress[] a_ports, string a_client);


		// Resets the whole port cputation. FPGA is burnt and Controller FPGA is loaded. autonegotiation is
		// started. This function waits for the negotiaion is done. If the the time exceeds the timeout 
		// controller is reset.
		SyncObject ResetPortCpu(stPortAddress[] a_ports, string a_client);
		/// <summary>
		/// Returns a SyncObject, so completion is observed through Wait or WaitNoThrow rather than
		/// on return.
		/// </summary>
		SyncObject ResetPortCpu_V2(stPortAddress[] a_ports, string a_client);

        /// <summary>
        /// Returns a SyncObject like the other reset forms; the name distinguishes a parallel reset
        /// from ResetPortCpu.
        /// </summary>
        SyncObject ResetPortCpu_Parallel_Sync(stPortAddress[] a_ports, string a_client);

        SyncObject ResetPortCpu_Parallel_Async(stPortAddress[] a_ports, string a_client);

		//  Resets all the properties and uninstalls all packages.
		SyncObject SetFactoryDefaults(stPortAddress[] a_ports, string a_client);
		/// <summary>
		/// Returns a SyncObject, so the reset completes asynchronously and is tracked through it.
		/// </summary>
		SyncObject SetFactoryDefaults_V2(stPortAddress[] a_ports, string a_client);

        void ConfigurePhysical(stPortAddress[] a_ports, string a_xml, string a_client);
        /// <summary>
        /// Same inputs as ConfigurePhysical, with a port list reported back through a_ports_out.
        /// </summary>
        void ConfigurePhysical_V2(stPortAddress[] a_ports, string a_xml, string a_client, out stPortAddress[] a_ports_out);
        /// <summary>
        /// Takes per-port Layer1Info entries instead of one XML string shared by every port.
        /// </summary>
        void ConfigurePhysicalConsolidated(Layer1Info[] a_layer1List, string a_client, out stPortAddress[] a_ports_out);

		// Sets the chassis addresses ip1.1 = 192.168.0.1 ma1.1=00:11:22:33:44:55. 
		// If the ports are never configured -not overwritten in policymanager database-
		// does not change any properties of the card. Otherwise, the set properties
		// is set in the card property change table. To write them to the port 
		// WriteChangesToPort should be called.
		// NOTE! Before setting the address ports should be taken by using TakeOwnership
		// and after this is ready, called ClearOwnership.

        void SetBaseAddress(string a_chassisIp, string a_baseIpAddress, string a_client);

		//   This function writes all the card properties to the port.
		//   Every time when this is called IxServer restarts.
		void WriteChangesToPort(stPortAddress[] a_ports, string a_client);
		
		//   A timestamp is written in every port. Only the port who has 
		//   the Timestamp is applied the command.
		void ClearPcpuGrpTimeStamp(string a_client);

		//   This function makes the requested port to reply to all ARP
		//   requests. In normal cases, Ixlevik does not reply the ARP requests.
		void EnableArp(stPortAddress a_port, string a_client);

		//   This function gets the topology graph stChassis from
		//   the server so this structure can be used  for example in
		//   Tcl script to obtaine the chain order.
		void GetChassisTopology(string a_chassisIp, string a_client, out stChassis a_chassis);
        /// <summary>
        /// Extends GetChassisTopology with a cable length and per-port properties as extra out
        /// parameters.
        /// </summary>
        void GetDetailedChassisTopology(string a_chassisIp, string a_client, out stChassis a_chassis, 
            out int a_cableLength, out PortAddressWithProperties[] a_portVector);
        /// <summary>
        /// Same as GetDetailedChassisTopology but returns the stChassis_V2 record type.
        /// </summary>
        void GetDetailedChassisTopology_V2(string a_chassisIp, string a_client, out stChassis_V2 a_chassis,
            out int a_cableLength, out PortAddressWithProperties[] a_portVector);

		//   This function gets a vector whether ports in the chassis
		//   are transmitting and capturing.
		void GetPortsActiveCapability(stPortAddress[] a_ports, string a_client, out PortActiveCapability[] a_portVector);

		//   EstablishChain writes configured chain (vector of chassises) to 
		//   IxServer core. IxServer creates the chain by own TCL commands and
		//   refreshes the chains (refresh, chain, cableDetection) in order to be
		//   sure all chassises has valid IP address (100.127.xx.xx)
		//
		//   In order to push the chains to chassises Port groups have to added.
		//   Function goes thru all ports in the chain and finds out if any port
		//   does not have port group and if so, a port group is added and called
		//   portGroupAdd and portGroupReady TCL command. If any chassis has a port
		//   without port group port group push is enforced.
		//
		//   EstabilshChainWithoutChainRefresh is identical to EstablishChain. The only
		//   difference in functionality is chain is not refreshed. In this command the
		//   chain refresh can be skipped. Use EstabilshChain if you do not know what you
		//   are doing.
		void EstablishChain(chassisChain[] a_chList, string a_client);
		/// <summary>
		/// Skips the chain refresh that EstablishChain performs, so chassis addresses are not
		/// refreshed first.
		/// </summary>
		void EstablishChainWithoutChainRefresh(chassisChain[] a_chList, string a_client);

		//   Starts capture for ports specified in the a_ports list.
		void StartCapture(stPortAddress[] a_ports, string a_client);
		
		//   Stops capture for ports specified in the a_ports list.
		void StopCapture(stPortAddress[] a_ports, string a_client);

		//   Starts transmit for ports specified in the a_ports list.
		void StartTransmit(stPortAddress[] a_ports, string a_client);

		//   Stops transmit for ports specified in the a_ports list.
		void StopTransmit(stPortAddress[] a_ports, string a_client);

		//   Pauses transmit for ports specified in the a_ports list.
		void PauseTransmit(stPortAddress[] a_ports, string a_client);
        /// <summary>
        /// Listed with the transmit calls; it takes the same port list and client id as
        /// StartTransmit.
        /// </summary>
        void StartStaggeredTransmit(stPortAddress[] a_ports, string a_client);


		//   Starts transmit and calculates Cumulative latency for 
		//   ports specified in the a_ports list.
		void StartLatency(stPortAddress[] a_ports, string a_client);

		//   Stops transmit and calculates Cumulative latency for 
		//   ports specified in the a_ports list.
		void StopLatency(stPortAddress[] a_ports, string a_client);		

		//   Clears latency calculated
		void ClearLatency(stPortAddress[] a_ports, string a_client);		

		//   Clears timestamp which is used when calculating Cumulative latency.
		void ClearTimeStamp(stPortAddress[] a_ports, string a_client);

		//   Sets the ports to capture the data
		void SwitchToCapture(stPortAddress[] a_ports, string a_client);

		//   Sets the ports to capture packet group
		void SwitchToPacketGroup(stPortAddress[] a_ports, string a_client, out stPortAddress[] a_failedPorts);

		//   Sets the ports to capture packet group for greyfox cards
		void SwitchToWidePacketGroup(stPortAddress[] a_ports, string a_client, out stPortAddress[] a_failedPorts);

		//   Sets the ports to capture the data with option to keep or delete streams
		void SwitchToCaptureV2(stPortAddress[] a_ports, string a_client, bool a_clearStreams);

		//   Sets the ports to capture packet group with option to keep or delete streams
		void SwitchToPacketGroupV2(stPortAddress[] a_ports, string a_client, bool a_clearStreams, out stPortAddress[] a_failedPorts);

		//   Sets the ports to capture packet group for greyfox cards with option to keep or delete streams
		void SwitchToWidePacketGroupV2(stPortAddress[] a_ports, string a_client, bool a_clearStreams, out stPortAddress[] a_failedPorts);

		//   Sets the ports to capture the packet stream
		void SwitchToPacketStreams(stPortAddress[] a_ports, string a_client);
		
		//   Sets the ports to capture custom and sequence gap information
		void SwitchToAdvancedScheduler(stPortAddress[] a_ports, string a_client);

		//  This indicates to the SeTapCm - does not wait for the link. Dirty command 
		//  if connection is flaky sometimes the filter coming in to the controller is not correct.
		//  protMinLinkMod. 	
		//  Used to Simulate Link state - used to sync up the simulation of the of 
		//  the aggregate interface. If the connection is flaky port group command
		//  at sasquatch or provideTapCoordinationSync() call, might halt in AutoConfigurate.tcl because
		//  the filter is not correct coming in to the controller. There is very small
		//  probability. This API is provided to handle the fringe cases.
        void SimulateLinkState(stPortAddress[] a_ports, string a_client, bool a_linkStateUp);

		//   Gets port memory in Mbytes
		void GetPortMemory(stPortAddress a_port, string a_client, out int a_mbytes);
		/// <summary>
		/// Array form of GetPortMemory; a_mbytesList holds one value in megabytes per requested
		/// port.
		/// </summary>
		void GetMemory(stPortAddress[] a_ports, string a_client, out int[] a_mbytesList);

		//   Sets capture file and starts getting octets to ready string sessionId
		//   Every frame must be read through and returned to pool with
		//   function called nextOctets.
		//   ReadPacket: Throws ServerexceptionNoDataAvailable if there is no packets left
		//   in the queue and read must be called again.
		void SetCaptureFile(stPortAddress a_port, string a_client, int a_numPackets, string a_file, out string a_idSession);
		/// <summary>
		/// Sessions come from SetCaptureFile; read octets with nextOctets while this reports data,
		/// then call EndCaptureFile.
		/// </summary>
		void hasMoreOctets(string a_idSession, out bool a_itHas);
		/// <summary>
		/// Each call returns one segment of the capture for the session.
		/// </summary>
		void nextOctets(string a_idSession, out byte[] a_segment);
		/// <summary>
		/// Ends the capture session opened by SetCaptureFile.
		/// </summary>
		void EndCaptureFile(string a_idSession);

		//   fileBeginDownLoad:
		//   This returns a session id using which the whole file a_name using 
		//   fileUploadSegment is downloaded. When download is done fileEndDownLoad is
		//	 called.
		//
		//   fileUploadSegment:
		//   This function downloads data from IxServer.
		//
		//   fileEndDownLoad:
		//   This function ends the download.	
		int fileBeginDownLoad(string a_name);
		/// <summary>
		/// The session id comes from fileBeginDownLoad, and segments belong to that file.
		/// </summary>
		void fileUploadSegment(int a_sessionID, byte[] a_segment);
		/// <summary>
		/// Ends the transfer for the session id returned by fileBeginDownLoad.
		/// </summary>
		void fileEndDownLoad(int a_sessionID);

		// Help function hidden off from coder and used in the implementation file. 
        // returns -1 for failed port style =0 for old style ret values, 1 for new style ret values
 		bool importPrtFile(stPortAddress[] a_ports, int a_sessionID);
		/// <summary>
		/// The _V2 form adds a client id and reports the ports that failed together with the
		/// operation that failed.
		/// </summary>
		bool importPrtFile_V2(stPortAddress[] a_ports, int a_sessionID, string a_client, out FailedPortWithOperation[] a_failedPorts);

		/// <summary>
		/// Card-level counterpart of importPrtFile, using a session id from fileBeginDownLoad.
		/// </summary>
		bool importCardFile(CardAddress[] a_ports, int a_sessionID, string a_client);
		/// <summary>
		/// Reports the cards that failed, with the operation that failed, through a_failedCards.
		/// </summary>
		bool importCardFile_V2(CardAddress[] a_ports, int a_sessionID, string a_client, out FailedCardWithOperation[] a_failedCards);
		
		//   Removes a chassis from the chassis chain
		//   Calls DeleteChassis in TermTcl
		//   This is applied only for the chassises in the chassis chass.
		void deleteChassis(string a_chassisIp, string a_client);

		//   Deletes all SeTap cards from a_client
		//   The server finds the used SeTap cards
		//   and then deletes all its chassis.
		//   Calls SetapCmCleanup (Term.tcl)
		void deleteAllChassis(string a_client);



		//   True, if the IxServer process has been restarted
		//   server starts a timer. Timer tries to locate IP
		//   addresses in the same subnet as Control Proxy
		//   or client. If an IP is found not in the 
		//   subnet, it must indicate the IxServer has been missing
		//   server deletes all clients and their watches.
		//
		//   Client should ping with this if changes happen. In this
		//   Way one client gets the missing IP reports and starts
		//   establishing connections.
		void PswPing();
	
		//   Client can use this interface for testing if
		//   the server is reachable
		//	 This function makes call to the client.
		void PswTestCallback(PSWClient a_client, string a_ip);

		//   Removes the interface pointer out from the map
		//   All watches set earlier are destroyed.
		void UnregisterPswClient(PSWClient a_client);

		//   Add port to the watch list
		//   Valid portstates are:
		//   kLink,	kTransmit, kCapture, kOwnership.
		//   kOwnership requires giving portAddress.
		//   PortState stateMask, kOwnership requires also userId
		//   in string format.  This watch tells if other clients
		//   has Taken port ownership.
		//
		//   kLink requires Link up(0)/down(1) string as an new value
		//   kTransmit, stopped(0) / started(1)
		//   kCapture, stopped(0) / started(1)
		//
		//   Ownership string returns userId calling TP::TakeOwnership
		void RegisterPswClient(PSWClient a_client, bool a_needInitialValues); 

		//   Defines a new watch. Client can change various states of the port by 
		//   calling this method
		void AddPswClientWatchInfo(PSWClient a_client, int a_stateMask, stPortAddress[] a_ports);		

		/// <summary>
		/// Registers the callback, client id, state mask and ports in one call instead of
		/// RegisterPswClient followed by AddPswClientWatchInfo.
		/// </summary>
		void RegisterPswClient_V2(PSWClient a_client, string a_clientId, int a_stateMask, stPortAddress[] a_ports,
            bool a_needInitialValues);		
		/// <summary>
		/// Removes the registration by the client id given to RegisterPswClient_V2 rather than by
		/// callback reference.
		/// </summary>
		void UnregisterPswClient_V2(string a_clientId);                  

        /// <summary>
        /// Returns a SyncObject, so the reset is tracked asynchronously.
        /// </summary>
        SyncObject SetModeDefaults(stPortAddress[] a_ports, string a_client);
        SyncObject SetModeDefaults_V2(stPortAddress[] a_ports, string a_client);

        void ClearStatistics(stPortAddress[] a_ports, string a_client);
        /// <summary>
        /// Same as ClearStatistics, with a port list reported back through a_ports_out.
        /// </summary>
        void ClearStatistics_V2(stPortAddress[] a_ports, string a_client, out stPortAddress[] a_ports_out);

        void StartTrafficGeneration(stPortAddress[] a_ports, string a_client);
        /// <summary>
        /// Same signature as StartTrafficGeneration.
        /// </summary>
        void StartTrafficGeneration_V2(stPortAddress[] a_ports, string a_client);

        //Parametrs per client and per chassis
        string InvokeTranslatorModuleFunction(string a_chassisIP, string a_client, string a_xmlStream); 
		
		/// <summary>
		/// Package removal runs asynchronously; the returned SyncObject tracks completion.
		/// </summary>
		SyncObject DeletePackages(stPortAddress[] a_ports, string[] a_packages, string a_client);
        
        /// <summary>
        /// Returns one PortStreamsInfo per requested port.
        /// </summary>
        void GetStreams(stPortAddress[] a_ports, string a_client, out PortStreamsInfo[] a_streams);

        /// <summary>
        /// Each entry pairs a port operation with Layer 1 settings; failures are returned per port
        /// with the operation that failed.
        /// </summary>
        void ConsolidatedPortOperations(PortOpWithLayer1[] a_portList, string a_client, out FailedPortWithOperation[] a_failedPorts);

        void GetCardInformation(CardAddress[] a_cardList, string a_client, out CardInfo[] a_cardInfoList);

        void GetCardDetails(CardAddress[] a_cardList, string a_client, out CardDetail[] a_cardInfoList);

        /// <summary>
        /// Returns a string and also fills the load-module and catalog-item arrays through out
        /// parameters.
        /// </summary>
        string GetIxServerStatCatalog(out stLoadModule[] a_loadModuleList, out stCatalogItem[] a_catalogItemList);

        void SetPortsLoopBackMode(PortAddressLoopback[] a_portVector, string a_client); 

        void GetPortsLoopBackMode(stPortAddress[] a_ports, string a_client, out PortAddressLoopback[] a_portVector); 

        /// <summary>
        /// The returned matcher info identifies the filters that were set, and GetStreamFilters
        /// takes that form as input.
        /// </summary>
        void SetStreamFilters(AFMPortAndFilterInfo[] a_pf, string a_client, out AFMPortAndMatcherInfo[] a_ports);

        void GetStreamFilters(AFMPortAndMatcherInfo[] a_ports, string a_client, out AFMPortAndFilterInfo[] a_pf);

        void SetStreamFiltersToDefault(AFMPortAndExtractorInfo[] a_pf, string a_client, out AFMPortAndMatcherInfo[] a_ports);

        void ClearTrafficStatistics(stPortAddress[] a_txports, stPortAddress[] a_rxports, string a_client);

        /// <summary>
        /// Same ports as ClearTrafficStatistics, with transmit and receive ports passed as separate
        /// lists.
        /// </summary>
        void ClearTrafficStatsWithStaggeredTransmit(stPortAddress[] a_txports, stPortAddress[] a_rxports, string a_client);

        void ClearTrafficStatistics_V2(stPortAddress[] a_txports, stPortAddress[] a_rxports, string a_client);

        void ClearTrafficStatsWithStaggeredTransmit_V2(stPortAddress[] a_txports, stPortAddress[] a_rxports, string a_client);

        void SetDirectPortOperations(PortOperation[] a_pv, string a_client);

        /// <summary>
        /// Per-operation results are returned in a_errors.
        /// </summary>
        void SetChassisOperations(ChassisOperations[] a_cov, string a_client, out ChassisOperationResults[] a_errors);

        void GetChassisOperations(ChassisOperations[] a_cov, string a_client, out ChassisOperationResults[] a_results);

        /// <summary>
        /// a_thinMode selects thin or normal mode, and a_force forces the switch.
        /// </summary>
        void SwitchMode(string a_ipFrom, bool a_thinMode, bool a_force);

        /// <summary>
        /// Several out parameters report the IxServer process state: its id, whether it restarted,
        /// whether readiness should be tested, and the saved id.
        /// </summary>
        bool IxServerProcessExists(out int a_ixserverProcID, out bool a_ixserverRestarted, out bool a_needTestIfReady, out int a_savedProcessId);

        /// <summary>
        /// Marks the IxServer process as ready.
        /// </summary>
        void UpdateIxServerProcessReady();

        void SwitchModeRemote(string a_chassisIp, bool a_thinMode, bool a_force);
        /// <summary>
        /// The _V2 form identifies the caller by a connection id.
        /// </summary>
        void SwitchModeRemote_V2(string a_connectionId, string a_chassisIp, bool a_thinMode, bool a_force);
 
		// Methods porvided for temporary remote hardware communication support. 
        string GetIxOSVersionRemote(string a_chassisIP, string a_client); 
        /// <summary>
        /// Same as CreateDodObject, but the object is created for the chassis at a_chassisIP.
        /// </summary>
        DodObject CreateDodObjectRemote(string a_chassisIP, string a_client); 

        //   Get Installed packages per port "port"
        //
        //   parameter stPortAddress port.
        //   web session id
        //
        //   vector of string. Each string is a name of a package installed on the port
        void GetInstalledPackagesOnPortsRemote(string a_chassisIP, stPortAddress[] a_ports, string a_client, out portPackage[] a_packages); 

        //   Get Installed packages on chassis "chassisId"
        //
        //   parameter stPortAddress
        //   web session id
        //
        //   vector of stPackage.
        
        //   This method is dummy creator method that needs name of the remote
        //   chassis as a parameter.
        void GetInstalledPackagesOnChassisRemote(string a_chassisIP, string a_client, out chassisPackageInfo[] a_pkgList);

        /// <summary>
        /// Same as GetInstalledPackagesOnChassis_V2, but for the chassis at a_chassisIP.
        /// </summary>
        void GetInstalledPackagesOnChassisRemote_V2(string a_chassisIP, string a_client, string[] a_pkgNameList, out chassisPackageInfo[] a_pkgList);

        /// <summary>
        /// Remote form of DeletePackages; completion is tracked by the returned SyncObject.
        /// </summary>
        SyncObject DeletePackagesRemote(string a_chassisIP, stPortAddress[] a_ports, string[] a_packages, 
            string a_client); 
		/// <summary>
		/// Remote form of GetIxServerStatCatalog for the chassis at a_chassisIp.
		/// </summary>
		string GetIxServerStatCatalogRemote(string a_chassisIp, out stLoadModule[] a_loadModuleList, out stCatalogItem[] a_catalogItemList);
        /// <summary>
        /// Limited to one card, so it returns a single module and a single catalog item rather than
        /// arrays.
        /// </summary>
        string GetIxServerCardStatCatalogRemote(string a_chassisIp, int a_cardId, out stLoadModule a_catalogModule, out stCatalogItem a_catalogItemList);
        /// <summary>
        /// Remote forms of the TMObject and HCObject factories.
        /// </summary>
        TMObject CreateTMObjectRemote(string a_chassisIp, string a_client);
        HCObject CreateHCObjectRemote(string a_chassisIp, string a_client);
	    /// <summary>
	    /// Remote file transfer: the session id from this call must be passed with the same chassis
	    /// IP to the segment and end calls.
	    /// </summary>
	    int fileBeginDownLoadRemote(string a_chassisIp, string a_name); 
 	    void fileUploadSegmentRemote(string a_chassisIp, int a_sessionID, byte[] a_segment);
        void fileEndDownLoadRemote(string a_chassisIp, int a_sessionID);
	}

	///<summary>Functions for operating offline chassis.</summary>
	///<remarks>
	///	This functions returns a remote object of a certain chassis defined in the
	///	ixTclNetwork package. This remote object could be used for example constructing
	///	log messages off chassis. Returned object implements configPhysical_I down-load 
	///	and up-load interface.
	///</remarks>	
	public interface ConfigOffChassisOperations
	{
		///<summary>Returns an object for a unconnected chassis.</summary>
		///<param name="a_chassis">string chassis.</param>              
        ///<return>Server remote object connected to a chassis.</return>              
		ConfigChassis GetRemoteConfigChassis(string a_chassisIp);
	}
}
