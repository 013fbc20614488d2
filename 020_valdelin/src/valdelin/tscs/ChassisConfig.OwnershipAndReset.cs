/*
 * Handles port information, port ownership, port CPU reset and factory-default requests for
 * ChassisConfig. Each request groups its port IDs per chassis with getSplitPortAddressesArray,
 * looks up that chassis's ConfigChassis with getNetManager, and calls it under the current
 * _userName(). The plain methods pass a chassis failure to expandTextAndThrow or
 * throwCannotConnect. The _V2 methods catch failures per chassis and report ports as
 * chassis;card;port strings. Reset methods pick a path by whether doesApiSupportsMultiNic accepts
 * the chassis version; the multi-NIC path polls the chassis, sleeping on a monitor that
 * ProcessTimerEvent pulses when the IMMonitor timer fires.
 */
using System;
using System.Collections;
using System.Threading;
using ixlevik.netmanager;
using SyncObjectPackage = ixlevik.netmanager.SyncObjectPackage;
using valdelin.ct;

namespace valdelin.tscs
{
	/// <summary>
	/// Summary description for ChassisConfig.
	/// </summary>
	public partial class ChassisConfig : ChassisConfigSkeleton, IMMonitorInterface
	{
		/// <summary>
		/// portInfo is sized to the whole request and written from index 0 in Hashtable enumeration
		/// order, not input order. Slots never written keep their default, with a null
		/// uniquePortNo. o_strports gets, as chassis;card;port, every requested port of a chassis
		/// whose manager is null or raised valdelin.Error.
		/// </summary>
		public void GetPortInformation_V2(string[] portIDs,out IChassisConfigPackage.chPort[] portInfo,out string[] o_strports)
		{ 
			portInfo = new IChassisConfigPackage.chPort[portIDs.Length];
			stPortAddress[] portAddrList;
			Hashtable chassisMap = getSplitPortAddressesArray(portIDs);
			IDictionaryEnumerator chassisEnumerator = chassisMap.GetEnumerator();
			int i = 0;
			ArrayList al = new ArrayList();
			while(chassisEnumerator.MoveNext()){
				bool failed = false;
				// Placeholder only; the out argument of GetPortsInformation replaces it when the
				// call succeeds.
				stPort[] gotPorts = new stPort[1];
				ConfigChassis cc = null;
				try
				{
					portAddrList = (stPortAddress[])chassisEnumerator.Value;
					cc = getNetManager((string)chassisEnumerator.Key);
					failed = (cc == null);
					if(!failed)
						cc.GetPortsInformation(portAddrList,_userName(),out gotPorts);
				}
				catch(valdelin.Error e)
				{
					failed = true;
				}
				if(failed)
				{
					// A failed chassis reports every address it was asked for, whether the manager
					// was missing or the call threw.
					portAddrList = (stPortAddress[])chassisEnumerator.Value;
					foreach(stPortAddress portAddr in portAddrList)
					{
						string s = portAddr.chassisIp+";"+portAddr.cardId+";"+portAddr.portId;						
						al.Add(s);
					}
				}
				else
				{
					
					portAddrList = (stPortAddress[])chassisEnumerator.Value;

					// gotPorts[j] is paired with portAddrList[j] by position, so the manager's
					// reply is taken to be in request order. The loop runs over the reply's
					// length.
					for(int j=0;j<gotPorts.Length;j++)
					{
						portInfo[i].portAddr.chassisHostName = String.Copy(portAddrList[j].chassisIp);

						portInfo[i].portAddr.cardId = portAddrList[j].cardId;
						portInfo[i].portAddr.portId = portAddrList[j].portId;
						portInfo[i].linkSt = ConvertLinkState(gotPorts[j].linkState);
						portInfo[i].owner = String.Copy(gotPorts[j].owner);
						portInfo[i].speed = gotPorts[j].speed;
						portInfo[i].typeName = String.Copy(gotPorts[j].typeName);
						portInfo[i].duplex = gotPorts[j].duplex;
						// The key joins host, card and port with semicolons: host chassisA, card
						// 2, port 3 gives "chassisA;2;3", the same form used for failed ports.
						portInfo[i].uniquePortNo = portInfo[i].portAddr.chassisHostName;
						portInfo[i].uniquePortNo += ";";
						portInfo[i].uniquePortNo += portInfo[i].portAddr.cardId;
						portInfo[i].uniquePortNo += ";";
						portInfo[i].uniquePortNo += portInfo[i].portAddr.portId;
						portInfo[i].layer1Class = "";
						// A one-entry generic list is the default. fillAllowedLayer1Types receives
						// it by ref and returns the layer1Class, which replaces the empty string
						// set above.
						portInfo[i].allowedLayer1Types = new IChassisConfigPackage.Layer1Type[1];
						portInfo[i].allowedLayer1Types[0] = valdelin.IChassisConfigPackage.Layer1Type.Layer1GenericType;
						portInfo[i].layer1Class = fillAllowedLayer1Types(gotPorts[j].physicalType,ref portInfo[i].allowedLayer1Types);
						// i counts written slots across all chassis, so successful ports stay
						// contiguous from index 0.
						i++;
					}
				}
			}
			o_strports = new string[al.Count];
			for(int k=0; k<al.Count;k++)
				o_strports[k] = (string)al[k];
			
		}

		protected override void GetPortInformation_V2_impl(StringVector i_ports, out PortVector o_portInfo, out StringVector o_ports){
			IChassisConfigPackage.chPort[] gotPorts;
			string[] noPorts;
			
			GetPortInformation_V2(stringListToStringArray(i_ports), out gotPorts, out noPorts);
			
			o_portInfo = new PortVector();
			o_ports= new StringVector();

			Port newPort;
			
			foreach(IChassisConfigPackage.chPort port in gotPorts){
				// The first default slot ends the list; every filled slot comes before it because
				// GetPortInformation_V2 writes them contiguously.
				if(port.uniquePortNo == null)
					break;
				newPort = translateCorbaPort(port);
				o_portInfo.Add(newPort);
			}
			
			for(int x=0;x<noPorts.Length; x++){
				o_ports.Add(noPorts[x]);
			}
			
		}

		/// <summary>
		/// Each element must be a PortDescription, or the foreach cast throws. Its uniquePortId
		/// becomes the port string.
		/// </summary>
		private string[] _pdesclist_to_stringlist(ArrayList i_pDescList){
			string[] result = new string[i_pDescList.Count];
			int current = 0;
			foreach(PortDescription i in i_pDescList){
				result[current++] = i.uniquePortId;
			}
			return result;
		}
		
		/// <summary>
		/// Copies the vector into an array in enumeration order; an empty vector gives an empty
		/// array.
		/// </summary>
		private string[] stringListToStringArray(StringVector i_input){
			string[] locInput = new string[i_input.Count];
			int current = 0;
			foreach(String s in i_input){
				locInput[current++] = s;
			}
			return locInput;
		}

		private long[] longListToLongArray(LongVector i_input){
			long[] locInput = new long[i_input.Count];
			int current = 0;
			foreach(Int64 s in i_input){
				locInput[current++] = s;
			}
			return locInput;
		}

		/// <summary>
		/// Each entry must contain at least two semicolons. For example, "chassisA;2;3" becomes
		/// "chassisA/Card2/Port3".
		/// </summary>
		private StatManagerSkeleton.PortList preparePortsForStatManager(string[] ports){
			StatManagerSkeleton.PortList portList = new StatManagerSkeleton.PortList();
			string[] splitted;
			foreach (string port in ports)
			{
				splitted = port.Split(new char[]{';'});
				portList.Add(splitted[0]+"/Card"+splitted[1]+"/Port"+splitted[2]);
			}
			return portList;
		}

		/// <summary>
		/// Keeps the ports of ports that have no exact string match in portsFailed, then formats
		/// them for the stat manager.
		/// </summary>
		private StatManagerSkeleton.PortList getSuccessfulPorts(string[] ports, string[] portsFailed)
		{
			// The array is sized on the rule that each entry of portsFailed matches exactly one
			// entry of ports.
			string[] successfulPorts = new string[ports.Length-portsFailed.Length];
			int k=0;
			bool failed = false;
			foreach(string port in ports){
				failed = false;
				foreach(string fport in portsFailed){
					if(port==fport){
						failed = true;
						break;
					}
				}
				if(!failed){
					successfulPorts[k++] = port;
				}
			}
			return preparePortsForStatManager(successfulPorts);
		}

		public void takeOwnership(ArrayList i_pDescList, bool forced){
			TakeOwnership(_pdesclist_to_stringlist(i_pDescList),forced);
		}

		/// <summary>
		/// Topology is refreshed before grouping. The first chassis that fails ends the call, and
		/// chassis handled before it keep the ownership already taken.
		/// </summary>
		public void TakeOwnership(string[] a_ports, bool forced){
			updateTopologyFromChain();
			Hashtable SplittedPorts = getSplitPortAddressesArray(a_ports);
			IDictionaryEnumerator port_enumerator = SplittedPorts.GetEnumerator();
			while(port_enumerator.MoveNext())	{
				ConfigChassis netManager = getNetManager((string)port_enumerator.Key);
				if (netManager == null)
				{
					throwCannotConnect(port_enumerator.Key);
				}
				stPortAddress[] toConnectTo = new stPortAddress[1];
				toConnectTo = (stPortAddress[])port_enumerator.Value;
				try {
					Console.WriteLine("Username : "+_userName());
					netManager.TakeOwnership(toConnectTo,forced,_userName());
				}
				catch(Error e){
					// Only when the first status entry has at least one parameter is ". For user
					// <name>" appended to that parameter, before expandTextAndThrow builds the
					// error.
					if ( e.statusInfo != null && 
						 e.statusInfo[0].parameters != null && 
						 e.statusInfo[0].parameters.Length >= 1 )
					{
						e.statusInfo[0].parameters[0] += ". For user "+_userName();
					}
					expandTextAndThrow(e);
				}
				catch(Middsol.CORBA.SystemException sysException){
					Console.WriteLine(sysException.ToString());
					throwCannotConnect(port_enumerator.Key, sysException.ToString());
				}
			}	
			try{
				GenericTestModel model = (GenericTestModel)GetParent();
			}
			catch(Error e){
			}
		}

		protected override void TakeOwnership_impl(StringVector i_ports, bool i_forced)
		{
			TakeOwnership(stringListToStringArray(i_ports),i_forced);
		}

		/// <summary>
		/// Converts PortDescription entries to port strings and returns the chassis;card;port list
		/// from TakeOwnership_V2.
		/// </summary>
		public string[] TakeOwnershipV2(ArrayList i_ports, bool forced){
			string[] o_ports_status;
			TakeOwnership_V2(_pdesclist_to_stringlist(i_ports), forced, out o_ports_status);
			return o_ports_status;
		}
		/// <summary>
		/// Never throws for a chassis. o_strports holds each address a manager returns in
		/// takenPorts, plus every requested address of a chassis whose manager is null or whose
		/// call raised Error or a CORBA system exception.
		/// </summary>
		public void TakeOwnership_V2(string[] a_ports, bool forced, out string[] o_strports)
		{
			Hashtable SplittedPorts = getSplitPortAddressesArray(a_ports);
			IDictionaryEnumerator port_enumerator = SplittedPorts.GetEnumerator();
			ArrayList al = new ArrayList();

			while(port_enumerator.MoveNext())
			{
				bool failed = false;
				ConfigChassis netManager = null;
				stPortAddress[] toConnectTo = new stPortAddress[1];
				toConnectTo = (stPortAddress[])port_enumerator.Value;
				// Starts empty, so a null manager adds nothing in the loop below and only the
				// failure branch reports that chassis.
				stPortAddress[] takenPorts = new stPortAddress[0];
				try 
				{
					netManager = getNetManager((string)port_enumerator.Key);
					failed = (netManager == null);
					Console.WriteLine("Username : "+_userName());
					if(!failed)
						netManager.TakeOwnership_V2(toConnectTo,forced,_userName(),out takenPorts);
					// If the call throws, this loop is skipped for the chassis, and the failure
					// branch lists the whole request instead.
					for(int i=0; i<takenPorts.Length;i++)
					{
						string s = takenPorts[i].chassisIp+";"+takenPorts[i].cardId+";"+takenPorts[i].portId;						
						al.Add(s);
					}
				}
				catch(Error e)
				{
					failed =true;
				}
				catch(Middsol.CORBA.SystemException sysException)
				{
					Console.WriteLine(sysException.ToString());
					failed =true;
				}
				if(failed)
				{
					foreach(stPortAddress port in toConnectTo)
					{
						string s = port.chassisIp+";"+port.cardId+";"+port.portId;						
						al.Add(s);
					}	
				}
			}
			o_strports = new string[al.Count];
			for(int i=0; i<al.Count;i++)
				o_strports[i] = (string)al[i];
			try{
				GenericTestModel model = (GenericTestModel)GetParent();
			}
			catch(Error e){
			}
		}

		protected override void TakeOwnership_V2_impl(StringVector i_ports, bool i_forced, 
			out StringVector o_ports)
		{
			// The out vector is created before the call, so it is only ever empty, never null,
			// when no ports are reported.
			o_ports = new StringVector();
			
			string[] o_ports_status;
			TakeOwnership_V2(stringListToStringArray(i_ports),i_forced, out o_ports_status);
			for(int i=0; i< o_ports_status.Length; i++){
				o_ports.Add(o_ports_status[i]);
			}

		}



		public void clearOwnership(ArrayList i_pDescList, bool forced){
			ClearOwnership(_pdesclist_to_stringlist(i_pDescList),forced);
		}

		/// <summary>
		/// Same grouping as TakeOwnership, but each Error goes straight to expandTextAndThrow with
		/// no user suffix. A CORBA system exception is logged and turned into a cannot-connect
		/// error for that chassis.
		/// </summary>
		public void ClearOwnership(string[] a_ports, bool forced)
		{
			updateTopologyFromChain();
			Hashtable SplittedPorts = getSplitPortAddressesArray(a_ports);
			IDictionaryEnumerator port_enumerator = SplittedPorts.GetEnumerator();
			while(port_enumerator.MoveNext())
			{
				ConfigChassis netManager = null;
				stPortAddress[] fromConnectTo = new stPortAddress[1];
				fromConnectTo = (stPortAddress[])port_enumerator.Value;
				try 
				{
					netManager = getNetManager((string)port_enumerator.Key);
					netManager.ClearOwnership(fromConnectTo,forced,_userName());
				}
				catch(Error e)
				{
					expandTextAndThrow(e);
				}
				catch(Middsol.CORBA.SystemException sysException)
				{
					Console.WriteLine(sysException.ToString());
					throwCannotConnect(port_enumerator.Key, sysException.ToString());
				}
			}	
			
			try{
				GenericTestModel model = (GenericTestModel)GetParent();
			}
			catch(Error e){
			}
		}

		protected override void ClearOwnership_impl(StringVector i_ports, bool i_forced)
		{
			ClearOwnership(stringListToStringArray(i_ports),i_forced);
		}	
		
		/// <summary>
		/// Mirrors TakeOwnership_V2. The list holds the clearedPorts each manager returns, plus
		/// every requested address of a chassis that failed.
		/// </summary>
		public void ClearOwnership_V2(string[] a_ports, bool forced, out string[] o_strports)
		{

			Hashtable SplittedPorts = getSplitPortAddressesArray(a_ports);
			IDictionaryEnumerator port_enumerator = SplittedPorts.GetEnumerator();
			ArrayList al = new ArrayList();
			while(port_enumerator.MoveNext())
			{
				bool failed = false;
				ConfigChassis netManager = null;
				stPortAddress[] fromConnectTo = new stPortAddress[1];
				fromConnectTo = (stPortAddress[])port_enumerator.Value;
				stPortAddress[] clearedPorts = new stPortAddress[0];
				try 
				{
					netManager = getNetManager((string)port_enumerator.Key);
					failed = (netManager == null);
					Console.WriteLine("Username : "+_userName());
					if(!failed)
						netManager.ClearOwnership_V2(fromConnectTo,forced,_userName(),out clearedPorts);
					for(int i=0; i<clearedPorts.Length;i++)
					{
						string s = clearedPorts[i].chassisIp+";"+clearedPorts[i].cardId+";"+clearedPorts[i].portId;						
						al.Add(s);
					}
					
				}
				catch(Error e)
				{
					failed = true;
				}
				catch(Middsol.CORBA.SystemException sysException)
				{
					failed = true;
					Console.WriteLine(sysException.ToString());
				}
				if(failed)
				{
					foreach(stPortAddress port in fromConnectTo)
					{
						string s = port.chassisIp+";"+port.cardId+";"+port.portId;						
						al.Add(s);
					}
				}
			}	
			o_strports = new string[al.Count];
			for(int i=0; i<al.Count;i++)
				o_strports[i] = (string)al[i];

			try{
				GenericTestModel model = (GenericTestModel)GetParent();
			}
			catch(Error e){
			}
		}
		protected override void ClearOwnership_V2_impl(StringVector i_ports, bool i_forced,out StringVector o_ports)
		{
			o_ports = new StringVector();
			string[] o_ports_status;
			ClearOwnership_V2(stringListToStringArray(i_ports),i_forced, out o_ports_status);
			for(int i=0; i< o_ports_status.Length; i++){
				o_ports.Add(o_ports_status[i]);
			}
		}

		/// <summary>
		/// For each address, scans every entry of m_portIdToPortMap and collects the keys whose
		/// chPort matches host, card and port. An address that matches several entries adds several
		/// keys; one with no match adds none.
		/// </summary>
		private void fillArrayList(ArrayList portAddrList, out string[] a_outPorts)
		{
			ArrayList al = new ArrayList();

			IDictionaryEnumerator ide;
			for(int i=0;i<portAddrList.Count;i++)
			{
				stPortAddress pAddr = (stPortAddress)portAddrList[i];
				ide = m_portIdToPortMap.GetEnumerator();
				while(ide.MoveNext())
				{
					IChassisConfigPackage.chPort port = (IChassisConfigPackage.chPort)ide.Value;
					if(pAddr.chassisIp.Equals(port.portAddr.chassisHostName)
						&& pAddr.cardId==port.portAddr.cardId
						&& pAddr.portId==port.portAddr.portId)
					{
						al.Add(ide.Key);
					}
				}
			}

			int j=0;

			a_outPorts = new string[al.Count];

			foreach(string s in al)
				a_outPorts[j++] = String.Copy(s);
			
		}
		
		public void resetPortCpu(ArrayList i_pDescList){
			ResetPortCpu(_pdesclist_to_stringlist(i_pDescList));
		}

		/// <summary>
		/// Resets port CPUs per chassis, then marks the session configuration dirty. An exception
		/// from any chassis leaves the method before setDirtyFlag runs.
		/// </summary>
		public void ResetPortCpu(string[] a_ports)
		{
			updateTopologyFromChain();
			Hashtable SplittedPorts = getSplitPortAddressesArray(a_ports);
			IDictionaryEnumerator port_enumerator = SplittedPorts.GetEnumerator();
			while(port_enumerator.MoveNext())
			{
	
				// The version is read before the reset. Chassis that doesApiSupportsMultiNic
				// rejects get a single reset and wait. Others are polled until they answer again.
				if(!doesApiSupportsMultiNic(GetIxOSVersion((string)port_enumerator.Key)))
				{
					
					ConfigChassis netManager = getNetManager((string)port_enumerator.Key);
					if ( netManager == null )
					{
						throwCannotConnect(port_enumerator.Key);
					}
					SyncObject so = null;
                    // S_NOTSTARTED stays in place if ResetPortCpu throws, so the finally block
                    // then leaves so alone.
                    SyncObjectPackage.SyncStatus soStatus = SyncObjectPackage.SyncStatus.S_NOTSTARTED;
					try 
					{
						so = netManager.ResetPortCpu((stPortAddress[])port_enumerator.Value, _userName());

						soStatus = so.Wait(1000);
						
					}
					catch(Error e)
					{
						expandTextAndThrow(e);
					}
					
					catch(Middsol.CORBA.SystemException sysException)
					{
						throwCannotConnect(port_enumerator.Key, sysException.ToString());
					}
					finally
					{
						// The sync object is destroyed only after a wait ends in completed, error
						// or aborted. For any other status it is left as is.
						switch(soStatus)
						{
							case SyncObjectPackage.SyncStatus.S_COMPLETED_NO_ERROR:
							case SyncObjectPackage.SyncStatus.S_ERROR:
							case SyncObjectPackage.SyncStatus.S_ABORTED:
								so.Destroy();
								break;
						}
					}
					
				}
				else
				{
					ConfigChassis netManager = getNetManager((string)port_enumerator.Key);
					if ( netManager == null )
					{
						throwCannotConnect(port_enumerator.Key);
					}
					SyncObject so = null;
					try 
					{
						so =netManager.ResetPortCpu((stPortAddress[])port_enumerator.Value, _userName());
                        so.Wait(1000);						        
                        // Set only when a poll finds a version that doesApiSupportsMultiNic
                        // accepts within MAX_RETRIES_FOR_REBOOT attempts.
                        bool connected = false;
                        for(int retryCount=0 ;retryCount < MAX_RETRIES_FOR_REBOOT; retryCount++)
                        {
                            //Get event data to be passed to the event handler.
                            ChassisConfigEventData eventData = new ChassisConfigEventData();
                            // The lock is taken before the timer is armed. ProcessTimerEvent must
                            // acquire the same lock to pulse, so it cannot pulse until
                            // Monitor.Wait has released it, and the wake-up cannot be lost.
                            Monitor.Enter(eventData);                        
                            if(retryCount == 0 )
                            {
                                // The first poll waits FIRST_WAIT_FOR_REBOOT, in whatever unit
                                // IMMonitor.SetTimer uses. Each later poll waits 5 of those units.
                                IMMonitor.SetTimer(this, eventData, FIRST_WAIT_FOR_REBOOT);
                            }
                            else
                            {
								IMMonitor.SetTimer(this, eventData, 5);
                            }
                            // Releases the lock and sleeps until ProcessTimerEvent pulses this
                            // eventData, then takes the lock back.
                            Monitor.Wait(eventData);
                            try 
                            {
                                // A failed version query is only logged. The loop then goes on to
                                // the next attempt.
                                string ixOSVer = GetIxOSVersion((string)port_enumerator.Key);
                                if(doesApiSupportsMultiNic(ixOSVer))
                                {
                                    // break skips the Exit at the bottom of the loop, so the lock
                                    // is released here. Every path through an attempt exits
                                    // exactly once.
                                    Monitor.Exit(eventData);
                                    connected = true;
                                    break;
                                }
                            }
                            catch(Middsol.CORBA.SystemException sysException)
                            {
                                Console.WriteLine(sysException.ToString());
                            }
                            catch(System.Exception e)
                            {
                                Console.WriteLine(e.ToString());
                            }
                            Monitor.Exit(eventData);
                        }
                        if(!connected)
                        {
                            // After all retries fail, a ServerException carrying the chassis key
                            // as its only parameter reports that the chassis did not come back.
                            string error = "Valdelin.NetManagerProxy.CannotConnect";
                            string[] parameters = new string[1];
                            parameters[0] = (string)port_enumerator.Key;
                            throw new ServerException(error,parameters);
                        }
					}
					catch(ServerException)
					{
						throw;
					}
					catch(Error e)
					{
						expandTextAndThrow(e);
					}
					catch(Middsol.CORBA.SystemException sysException)
					{
						throwCannotConnect(port_enumerator.Key, sysException.ToString());
					}				
					catch(System.Exception e)
					{
						// Any other exception on this path is only logged, and the loop moves on
						// to the next chassis.
						Console.WriteLine(e.ToString());
					}
				}

			}
			setDirtyFlag();
		}

		public void ProcessMessageFromInterfaceManager(string message)
		{
		}

		/// <summary>
		/// Timer callback from IMMonitor. Pulsing under the lock wakes the reset loop blocked in
		/// Monitor.Wait on this same eventData object.
		/// </summary>
		public void ProcessTimerEvent(Object i_eventData)
		{
		    
			Monitor.Enter(i_eventData);
			Monitor.PulseAll(i_eventData);
			Monitor.Exit(i_eventData);
		}


		protected override void ResetPortCpu_impl(StringVector i_ports){
			ResetPortCpu(stringListToStringArray(i_ports));
		}

		/// <summary>
		/// Like ResetPortCpu, but collects the SyncObject port list of each chassis as
		/// chassis;card;port strings. A multi-NIC chassis that never answers adds a marker instead
		/// of throwing.
		/// </summary>
		public void ResetPortCpu_V2(string[] a_ports, out string[] o_strports)
		{
			updateTopologyFromChain();
			Hashtable SplittedPorts = getSplitPortAddressesArray(a_ports);
			IDictionaryEnumerator port_enumerator = SplittedPorts.GetEnumerator();
			stPortAddress[] portAddrList;
			ArrayList al = new ArrayList();
			while(port_enumerator.MoveNext())
			{
				if(!doesApiSupportsMultiNic(GetIxOSVersion((string)port_enumerator.Key)))
				{
					ConfigChassis netManager = getNetManager((string)port_enumerator.Key);
					if ( netManager == null )
					{
						throwCannotConnect(port_enumerator.Key);
					}
					SyncObject so = null;
                    SyncObjectPackage.SyncStatus soStatus = SyncObjectPackage.SyncStatus.S_NOTSTARTED;
					try 
					{
						// This path calls ResetPortCpu_V2, while the multi-NIC path below calls
						// ResetPortCpu.
						so = netManager.ResetPortCpu_V2((stPortAddress[])port_enumerator.Value, _userName());

						soStatus = so.Wait(1000);
						// The reported ports are read after the wait, whatever status it returned.
						so.getPortList(out portAddrList);
						for(int i = 0; i<portAddrList.Length; i++){
							string s = portAddrList[i].chassisIp+";"+portAddrList[i].cardId+";"+portAddrList[i].portId;						
							al.Add(s);
						}
					}
					catch(Error e)
					{
						expandTextAndThrow(e);
					}
					catch(Middsol.CORBA.SystemException sysException)
					{
						throwCannotConnect(port_enumerator.Key, sysException.ToString());
					}
					finally
					{
						switch(soStatus)
						{
							case SyncObjectPackage.SyncStatus.S_COMPLETED_NO_ERROR:
							case SyncObjectPackage.SyncStatus.S_ERROR:
							case SyncObjectPackage.SyncStatus.S_ABORTED:
								so.Destroy();
								break;
						}
					}
				}
				else
				{
					
					ConfigChassis netManager = getNetManager((string)port_enumerator.Key);
					if ( netManager == null )
					{
						throwCannotConnect(port_enumerator.Key);
					}
					SyncObject so = null;

					try 
					{
						so =netManager.ResetPortCpu((stPortAddress[])port_enumerator.Value, _userName());

						so.Wait(1000);
						so.getPortList(out portAddrList);
						for(int i = 0; i<portAddrList.Length; i++){
							string s = portAddrList[i].chassisIp+";"+portAddrList[i].cardId+";"+portAddrList[i].portId;						
							al.Add(s);
						}

						bool connected = false;
						for(int retryCount=0 ;retryCount < MAX_RETRIES_FOR_REBOOT; retryCount++)
						{
							//Get event data to be passed to the event handler.
							ChassisConfigEventData eventData = new ChassisConfigEventData();
							Monitor.Enter(eventData);
							
							if(retryCount == 0 )
							{
								IMMonitor.SetTimer(this, eventData, FIRST_WAIT_FOR_REBOOT);
							}
							else
							{
								IMMonitor.SetTimer(this, eventData, 5);
							}

							Monitor.Wait(eventData);
							try 
							{
								string ixOSVer = GetIxOSVersion((string)port_enumerator.Key);
								if(doesApiSupportsMultiNic(ixOSVer))
								{
									Monitor.Exit(eventData);
									connected = true;
									break;
								}
							}
							catch(Middsol.CORBA.SystemException sysException)
							{
								Console.WriteLine(sysException.ToString());
							}
							catch(System.Exception e)
							{
								Console.WriteLine(e.ToString());
							}
							
							Monitor.Exit(eventData);
						}
						if(!connected)
						{
							// Marker entry for a chassis that did not come back, e.g. key chassisA
							// gives "chassisA;1;1".
							string port = port_enumerator.Key+";1"+";1";
							al.Add(port);
						}
					}
					catch(Error e)
					{
						expandTextAndThrow(e);
					}
					catch(Middsol.CORBA.SystemException sysException)
					{
						throwCannotConnect(port_enumerator.Key, sysException.ToString());
					}
					catch(System.Exception e)
					{
						Console.WriteLine(e.ToString());
					}
				}
			}
			
			o_strports = new string[al.Count];
			for(int i=0; i<al.Count;i++)
				o_strports[i] = (string)al[i];
			setDirtyFlag();
			
			
		}

		/// <summary>
		/// Walks the parent chain ChassisConfig, then GenericTestModel, then Session, and marks the
		/// session configuration dirty. Each cast throws if a parent has a different type.
		/// </summary>
		private void setDirtyFlag(){
			GenericTestModel model = (GenericTestModel)GetParent();
			Session session = (Session)model.GetParent();
			session.SetDirtyConfig();
		}

		protected override void ResetPortCpu_V2_impl(StringVector i_ports, out StringVector o_ports){
			o_ports = new StringVector();
			string[] o_port_statuses;
			ResetPortCpu_V2(stringListToStringArray(i_ports), out o_port_statuses);
			for(int i=0; i < o_port_statuses.Length; i++){
				o_ports.Add(o_port_statuses[i]);
			}
		}

		/// <summary>
		/// Only chassis that doesApiSupportsMultiNic rejects are handled. Multi-NIC chassis are
		/// skipped and add nothing to o_strports.
		/// </summary>
		public void RebootPortCpuAndBlockUntilReady(string[] a_ports, out string[] o_strports)
		{
			updateTopologyFromChain();
			Hashtable SplittedPorts = getSplitPortAddressesArray(a_ports);
			IDictionaryEnumerator port_enumerator = SplittedPorts.GetEnumerator();
			stPortAddress[] portAddrList;
			ArrayList al = new ArrayList();
			while(port_enumerator.MoveNext())
			{
				if(!doesApiSupportsMultiNic(GetIxOSVersion((string)port_enumerator.Key)))
				{
					ConfigChassis netManager = getNetManager((string)port_enumerator.Key);
					if ( netManager == null )
					{
						throwCannotConnect(port_enumerator.Key);
					}
					SyncObject so = null;
					SyncObjectPackage.SyncStatus soStatus = SyncObjectPackage.SyncStatus.S_NOTSTARTED;
					try 
					{
						// Uses the parallel-sync reset. Its port list is collected after one Wait,
						// as in ResetPortCpu_V2.
						so = netManager.ResetPortCpu_Parallel_Sync((stPortAddress[])port_enumerator.Value, _userName());
						soStatus = so.Wait(1000);
						so.getPortList(out portAddrList);
						for(int i = 0; i<portAddrList.Length; i++){
							string s = portAddrList[i].chassisIp+";"+portAddrList[i].cardId+";"+portAddrList[i].portId;						
							al.Add(s);
						}
					}
					catch(Error e)
					{
						expandTextAndThrow(e);
					}
					catch(Middsol.CORBA.SystemException sysException)
					{
						throwCannotConnect(port_enumerator.Key, sysException.ToString());
					}
					finally
					{
						switch(soStatus)
						{
							case SyncObjectPackage.SyncStatus.S_COMPLETED_NO_ERROR:
							case SyncObjectPackage.SyncStatus.S_ERROR:
							case SyncObjectPackage.SyncStatus.S_ABORTED:
								so.Destroy();
								break;
						}
					}
				}
			}
			o_strports = new string[al.Count];
			for(int i=0; i<al.Count;i++)
				o_strports[i] = (string)al[i];
		}

		protected override void RebootPortCpuAndBlockUntilReady_impl(StringVector i_ports, out StringVector o_ports){
			o_ports = new StringVector();
			string[] o_port_statuses;
			RebootPortCpuAndBlockUntilReady(stringListToStringArray(i_ports), out o_port_statuses);
			for(int i=0; i < o_port_statuses.Length; i++){
				o_ports.Add(o_port_statuses[i]);
			}
		}

		/// <summary>
		/// Chassis that doesApiSupportsMultiNic rejects go through a SyncObject with the same
		/// destroy rules as ResetPortCpu. Other chassis are handed to callSetFactoryDefaults with
		/// their address array.
		/// </summary>
		public void SetFactoryDefaults(string[] a_ports)
		{
			updateTopologyFromChain();
			Hashtable SplittedPorts = getSplitPortAddressesArray(a_ports);
			IDictionaryEnumerator port_enumerator = SplittedPorts.GetEnumerator();
			while(port_enumerator.MoveNext())
			{
				if(!doesApiSupportsMultiNic(GetIxOSVersion((string)port_enumerator.Key)))		
				{
					ConfigChassis netManager = getNetManager((string)port_enumerator.Key);
					if ( netManager == null )
					{
						throwCannotConnect(port_enumerator.Key);
					}
					SyncObject so = null;
					SyncObjectPackage.SyncStatus soStatus = SyncObjectPackage.SyncStatus.S_NOTSTARTED;
					try 
					{
						so = netManager.SetFactoryDefaults((stPortAddress[])port_enumerator.Value, _userName());
						soStatus = so.Wait(1000);
					}
					catch(Error e)
					{
						expandTextAndThrow(e);
					}
					
					catch(Middsol.CORBA.SystemException sysException)
					{
						Console.WriteLine(sysException.ToString());
						throwCannotConnect(port_enumerator.Key, sysException.ToString());
					}
					finally
					{
						switch(soStatus)
						{
							case SyncObjectPackage.SyncStatus.S_COMPLETED_NO_ERROR:
							case SyncObjectPackage.SyncStatus.S_ERROR:
							case SyncObjectPackage.SyncStatus.S_ABORTED:
								so.Destroy();
								break;
						}
					}
					
				}
				else
				{
					callSetFactoryDefaults((stPortAddress[])port_enumerator.Value);
				}
			}	
		}
		/// <summary>
		/// Converts the vector and delegates. SetFactoryDefaults has no output, so nothing is
		/// converted back.
		/// </summary>
		protected override void SetFactoryDefaults_impl(StringVector i_ports)
		{
			SetFactoryDefaults(stringListToStringArray(i_ports));
		}
	}
}
