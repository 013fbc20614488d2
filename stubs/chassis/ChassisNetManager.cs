// Stand-in for the netmanager of a chassis (the ConfigChassis object its hardware manager
// serves): a topology of the cards and ports its settings list, ownership per port and user,
// resets and defaults that complete at once, layer 1 configuration that brings the link up,
// transmit, capture and latency recorded per port, packages installed per port, port state
// callbacks to the registered PSWClients, chassis operations kept by type, and a stat catalog
// built from the cards.
using System;
using System.Collections;
using System.Threading;
using ixlevik.netmanager;
using ixlevik.netmanager.SyncObjectPackage;
using valdelin;

namespace stubs.chassis
{
    public class ChassisNetManager : ConfigChassisPOA
    {
        private const int kPortMemoryMBytes = 256;
        private string m_chassisName;
        private string m_chassisType;
        private string m_managementIp;
        private string m_ixOSVersion;
        private string m_hwManagerVersion;
        private int m_hwManagerApiVersion;
        private string[] m_stats;
        private ArrayList m_cards = new ArrayList();
        private ArrayList m_ports = new ArrayList();
        private ArrayList m_watches = new ArrayList();
        private Hashtable m_chassisOperations = new Hashtable();
        private chassisChain[] m_chain = new chassisChain[0];

        /// <summary>
        /// i_cards holds, in slot order, "typeName:layer1Type:portCount[:nicsPerPort]" (one NIC a
        /// port if not given); the port CPU of card c, port p has the address i_portCpuNetwork.c.p.
        /// </summary>
        public ChassisNetManager(string i_chassisName, string i_chassisType, string i_managementIp,
                                 string i_ixOSVersion, string i_hwManagerVersion, int i_hwManagerApiVersion,
                                 string[] i_cards, string[] i_stats, string i_portCpuNetwork)
        {
            m_chassisName = i_chassisName;
            m_chassisType = i_chassisType;
            m_managementIp = i_managementIp;
            m_ixOSVersion = i_ixOSVersion;
            m_hwManagerVersion = i_hwManagerVersion;
            m_hwManagerApiVersion = i_hwManagerApiVersion;
            m_stats = i_stats;
            // A chassis starts transmitting without delay until the delay is set.
            m_chassisOperations["DelayStartTransmitTime"] = "0";
            for (int card = 1; card <= i_cards.Length; card++)
            {
                string[] fields = i_cards[card - 1].Split(':');
                Layer1Type type = (Layer1Type)Enum.Parse(typeof(Layer1Type), fields[1]);
                m_cards.Add(fields[0]);
                for (int port = 1; port <= int.Parse(fields[2]); port++)
                {
                    ChassisPort p = new ChassisPort(card, port, fields[0], type,
                                                    string.Format("{0}.{1}.{2}", i_portCpuNetwork, card, port));
                    for (int nic = 0; nic < ((fields.Length > 3) ? int.Parse(fields[3]) : 1); nic++)
                        p.nics.Add(new ChassisNic(nic));
                    m_ports.Add(p);
                }
            }
        }

        #region Helpers
        internal static Error error(string i_statusId, params string[] i_parameters)
        {
            Status status = new Status(i_statusId, Status_Error.value, "StandInChassis",
                                       (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds, 0, "", i_parameters);
            return new Error(i_statusId + ": " + string.Join(", ", i_parameters), new Status[] { status });
        }

        internal ChassisPort port(stPortAddress i_address)
        {
            foreach (ChassisPort p in m_ports)
            {
                if (p.cardId == i_address.cardId && p.portId == i_address.portId)
                    return p;
            }
            throw error("Valdelin.NetManagerProxy.InvalidPorts",
                        string.Format("{0};{1};{2}", i_address.chassisIp, i_address.cardId, i_address.portId));
        }

        /// <summary>
        /// Every address must name a port of this chassis, or nothing is done.
        /// </summary>
        private ChassisPort[] ports(stPortAddress[] i_addresses)
        {
            ChassisPort[] result = new ChassisPort[i_addresses.Length];
            for (int i = 0; i < i_addresses.Length; i++)
                result[i] = port(i_addresses[i]);
            return result;
        }

        private stPortAddress address(ChassisPort i_port)
        {
            return new stPortAddress(m_chassisName, i_port.cardId, i_port.portId);
        }

        /// <summary>
        /// Tells the watches of the port, from a thread of its own so that the caller's reply
        /// does not wait for the clients.
        /// </summary>
        private void notify(ChassisPort i_port, PSWState i_state, string i_oldValue, string i_newValue)
        {
            if (i_oldValue == i_newValue)
                return;
            stPortAddress addr = address(i_port);
            foreach (PswWatch watch in (ArrayList)m_watches.Clone())
            {
                if (!watch.Watches(addr, i_state))
                    continue;
                PSWClient client = watch.client;
                ThreadPool.QueueUserWorkItem(delegate(object state)
                {
                    try
                    {
                        client.StateChange(addr, i_state, i_oldValue, i_newValue);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("StateChange callback failed: " + e.Message);
                    }
                });
            }
        }

        private void setLink(ChassisPort i_port, int i_linkState)
        {
            int old = i_port.linkState;
            i_port.linkState = i_linkState;
            notify(i_port, PSWState.kLink, old.ToString(), i_linkState.ToString());
        }

        private void setTransmit(ChassisPort i_port, bool i_on)
        {
            bool old = i_port.transmitting;
            i_port.transmitting = i_on;
            notify(i_port, PSWState.kTransmit, old ? "1" : "0", i_on ? "1" : "0");
        }

        private void setCapture(ChassisPort i_port, bool i_on)
        {
            bool old = i_port.capturing;
            i_port.capturing = i_on;
            notify(i_port, PSWState.kCapture, old ? "1" : "0", i_on ? "1" : "0");
        }

        private void setOwner(ChassisPort i_port, string i_owner)
        {
            string old = i_port.owner;
            i_port.owner = i_owner;
            notify(i_port, PSWState.kOwnership, old, i_owner);
        }

        /// <summary>
        /// A reset stops the port's traffic and takes its link down; defaults also drop its
        /// layer 1 configuration and uninstall its packages.
        /// </summary>
        private SyncObject reset(stPortAddress[] i_ports, bool i_defaults)
        {
            lock (this)
            {
                foreach (ChassisPort p in ports(i_ports))
                {
                    setTransmit(p, false);
                    setCapture(p, false);
                    p.latency = false;
                    if (i_defaults)
                    {
                        p.layer1Xml = "";
                        p.packages.Clear();
                    }
                    setLink(p, ChassisPort.kLinkDown);
                }
            }
            return new SyncOperation(SyncStatus.S_COMPLETED_NO_ERROR, new stPortAddress[0]).Activate();
        }

        private void configure(stPortAddress[] i_ports, string i_xml)
        {
            lock (this)
            {
                foreach (ChassisPort p in ports(i_ports))
                {
                    p.layer1Xml = i_xml;
                    setLink(p, ChassisPort.kLinkUp);
                }
            }
        }

        private stCard[] cards()
        {
            stCard[] result = new stCard[m_cards.Count];
            for (int card = 1; card <= m_cards.Count; card++)
            {
                ArrayList cardPorts = new ArrayList();
                foreach (ChassisPort p in m_ports)
                {
                    if (p.cardId == card)
                        cardPorts.Add(p.ToStPort());
                }
                result[card - 1] = new stCard(card, (string)m_cards[card - 1], 1, 1,
                                              (stPort[])cardPorts.ToArray(typeof(stPort)));
            }
            return result;
        }

        private PortAddressWithProperties[] portProperties()
        {
            ArrayList result = new ArrayList();
            foreach (ChassisPort p in m_ports)
            {
                // Speeds: 0x01 half 10, 0x02 full 10, 0x04 half 100, 0x08 full 100, 0x10 full 1000.
                int speeds = (p.speed == 1000) ? 0x1F : 0x0F;
                result.Add(new PortAddressWithProperties(p.cardId, p.portId, new CapabilityMatrix[] {
                    new CapabilityMatrix(ePortAttribute.kControlData, 0x03),
                    new CapabilityMatrix(ePortAttribute.kPacketGroup, 0x01),
                    new CapabilityMatrix(ePortAttribute.kDataCaptureCapability, 0x01),
                    new CapabilityMatrix(ePortAttribute.kMediaType, 0x01),
                    new CapabilityMatrix(ePortAttribute.kCardMode, 0x01),
                    new CapabilityMatrix(ePortAttribute.kSpeed, speeds) }));
            }
            return (PortAddressWithProperties[])result.ToArray(typeof(PortAddressWithProperties));
        }

        private PswWatch watch(PSWClient i_client)
        {
            foreach (PswWatch w in m_watches)
            {
                if (w.client._is_equivalent(i_client))
                    return w;
            }
            return null;
        }
        #endregion

        #region Versions and topology
        public override string GetIxOSVersion(string a_client)
        {
            return m_ixOSVersion;
        }

        public override string GetIxOSVersionRemote(string a_chassisIP, string a_client)
        {
            return m_ixOSVersion;
        }

        public override string getHardwareManagerVersion(string a_client)
        {
            return m_hwManagerVersion;
        }

        public override int getHardwareManagerApiVersion(string a_client)
        {
            return m_hwManagerApiVersion;
        }

        public override bool IxServerProcessExists(out int a_ixserverProcID, out bool a_ixserverRestarted,
                                                   out bool a_needTestIfReady, out int a_savedProcessId)
        {
            a_ixserverProcID = System.Diagnostics.Process.GetCurrentProcess().Id;
            a_ixserverRestarted = false;
            a_needTestIfReady = false;
            a_savedProcessId = a_ixserverProcID;
            return true;
        }

        public override void GetChassisTopology(string a_chassisIp, string a_client, out stChassis a_chassis)
        {
            lock (this)
            {
                a_chassis = new stChassis(1, m_chassisName, m_managementIp, m_chassisType, 1, cards(), true);
            }
        }

        public override void GetDetailedChassisTopology(string a_chassisIp, string a_client, out stChassis a_chassis,
                                                        out int a_cableLength, out PortAddressWithProperties[] a_portVector)
        {
            GetChassisTopology(a_chassisIp, a_client, out a_chassis);
            a_cableLength = 0;
            a_portVector = portProperties();
        }

        public override void GetDetailedChassisTopology_V2(string a_chassisIp, string a_client, out stChassis_V2 a_chassis,
                                                           out int a_cableLength, out PortAddressWithProperties[] a_portVector)
        {
            lock (this)
            {
                a_chassis = new stChassis_V2();
                a_chassis.chassisId = 1;
                a_chassis.chassisName = m_chassisName;
                a_chassis.managementIp = m_managementIp;
                a_chassis.typeName = m_chassisType;
                a_chassis.sequenceNumber = 1;
                a_chassis.cardVector = cards();
                a_chassis.master = true;
                a_chassis.timeSource = 0;
            }
            a_cableLength = 0;
            a_portVector = portProperties();
        }

        public override void GetPortInformation(stPortAddress a_portAddrVector, string a_client, out stPort a_portInfo)
        {
            lock (this)
            {
                a_portInfo = port(a_portAddrVector).ToStPort();
            }
        }

        public override void GetPortsInformation(stPortAddress[] a_portAddrVector, string a_client, out stPort[] a_portInfoVector)
        {
            lock (this)
            {
                ChassisPort[] found = ports(a_portAddrVector);
                a_portInfoVector = new stPort[found.Length];
                for (int i = 0; i < found.Length; i++)
                    a_portInfoVector[i] = found[i].ToStPort();
            }
        }

        public override void GetPortsInformation_V2(stPortAddress[] a_portAddrVector, string a_client, out stPort_V2[] a_portInfoVector)
        {
            lock (this)
            {
                ChassisPort[] found = ports(a_portAddrVector);
                a_portInfoVector = new stPort_V2[found.Length];
                for (int i = 0; i < found.Length; i++)
                {
                    stPort p = found[i].ToStPort();
                    a_portInfoVector[i].portId = p.portId;
                    a_portInfoVector[i].typeName = p.typeName;
                    a_portInfoVector[i].owner = p.owner;
                    a_portInfoVector[i].linkState = p.linkState;
                    a_portInfoVector[i].speed = p.speed;
                    a_portInfoVector[i].duplex = p.duplex;
                    a_portInfoVector[i].managerIp = p.managerIp;
                    a_portInfoVector[i].physicalType = p.physicalType;
                    a_portInfoVector[i].captureState = found[i].capturing;
                    a_portInfoVector[i].transmitState = found[i].transmitting;
                }
            }
        }

        public override void GetPortsDetailedInformation(stPortAddress[] a_portAddrVector, string a_client, out PortInformation[] a_portVector)
        {
            lock (this)
            {
                ChassisPort[] found = ports(a_portAddrVector);
                a_portVector = new PortInformation[found.Length];
                for (int i = 0; i < found.Length; i++)
                {
                    stPort p = found[i].ToStPort();
                    a_portVector[i] = new PortInformation(p.portId, p.typeName, p.owner, p.linkState, p.speed,
                                                          p.duplex, p.managerIp, p.physicalType, PortCpuStatus.kCpuReady);
                }
            }
        }

        public override void GetPortMemory(stPortAddress a_port, string a_client, out int a_mbytes)
        {
            port(a_port);
            a_mbytes = kPortMemoryMBytes;
        }

        public override void GetMemory(stPortAddress[] a_ports, string a_client, out int[] a_mbytesList)
        {
            a_mbytesList = new int[ports(a_ports).Length];
            for (int i = 0; i < a_mbytesList.Length; i++)
                a_mbytesList[i] = kPortMemoryMBytes;
        }

        public override void SetBaseAddress(string a_chassisIp, string a_baseIpAddress, string a_client)
        {
            lock (this)
            {
                m_managementIp = a_baseIpAddress;
            }
        }

        public override void EstablishChain(chassisChain[] a_chList, string a_client)
        {
            lock (this)
            {
                m_chain = a_chList;
            }
        }

        public override void EstablishChainWithoutChainRefresh(chassisChain[] a_chList, string a_client)
        {
            EstablishChain(a_chList, a_client);
        }

        public override void deleteChassis(string a_chassisIp, string a_client)
        {
            lock (this)
            {
                ArrayList kept = new ArrayList();
                foreach (chassisChain link in m_chain)
                {
                    if (link.chassisIP != a_chassisIp)
                        kept.Add(link);
                }
                m_chain = (chassisChain[])kept.ToArray(typeof(chassisChain));
            }
        }

        public override void deleteAllChassis(string a_client)
        {
            lock (this)
            {
                m_chain = new chassisChain[0];
            }
        }
        #endregion

        #region Ownership
        /// <summary>
        /// A port another user owns is taken only when forced; then no port is taken.
        /// </summary>
        public override void TakeOwnership(stPortAddress[] a_ports, bool a_forced, string a_client)
        {
            lock (this)
            {
                ChassisPort[] found = ports(a_ports);
                foreach (ChassisPort p in found)
                {
                    if (!a_forced && p.owner != "" && p.owner != a_client)
                        throw error("Valdelin.NetManagerProxy.PortOwned",
                                    string.Format("{0};{1};{2} is owned by {3}", m_chassisName, p.cardId, p.portId, p.owner));
                }
                foreach (ChassisPort p in found)
                    setOwner(p, a_client);
            }
        }

        public override void ClearOwnership(stPortAddress[] a_ports, bool a_forced, string a_client)
        {
            lock (this)
            {
                ChassisPort[] found = ports(a_ports);
                foreach (ChassisPort p in found)
                {
                    if (!a_forced && p.owner != "" && p.owner != a_client)
                        throw error("Valdelin.NetManagerProxy.PortOwned",
                                    string.Format("{0};{1};{2} is owned by {3}", m_chassisName, p.cardId, p.portId, p.owner));
                }
                foreach (ChassisPort p in found)
                    setOwner(p, "");
            }
        }

        /// <summary>
        /// Takes every port it may and gives back those it could not take.
        /// </summary>
        public override void TakeOwnership_V2(stPortAddress[] a_ports, bool a_forced, string a_client, out stPortAddress[] a_ports_out)
        {
            ArrayList failed = new ArrayList();
            lock (this)
            {
                foreach (stPortAddress addr in a_ports)
                {
                    try
                    {
                        TakeOwnership(new stPortAddress[] { addr }, a_forced, a_client);
                    }
                    catch (Error)
                    {
                        failed.Add(addr);
                    }
                }
            }
            a_ports_out = (stPortAddress[])failed.ToArray(typeof(stPortAddress));
        }

        public override void ClearOwnership_V2(stPortAddress[] a_ports, bool a_forced, string a_client, out stPortAddress[] a_ports_out)
        {
            ArrayList failed = new ArrayList();
            lock (this)
            {
                foreach (stPortAddress addr in a_ports)
                {
                    try
                    {
                        ClearOwnership(new stPortAddress[] { addr }, a_forced, a_client);
                    }
                    catch (Error)
                    {
                        failed.Add(addr);
                    }
                }
            }
            a_ports_out = (stPortAddress[])failed.ToArray(typeof(stPortAddress));
        }

        public override void GetPortOwnership(stPortAddress[] a_ports, string a_client, out string[] a_owner)
        {
            lock (this)
            {
                ChassisPort[] found = ports(a_ports);
                a_owner = new string[found.Length];
                for (int i = 0; i < found.Length; i++)
                    a_owner[i] = found[i].owner;
            }
        }
        #endregion

        #region Resets, defaults and layer 1
        public override SyncObject ResetPortCpu(stPortAddress[] a_ports, string a_client)
        {
            return reset(a_ports, false);
        }

        public override SyncObject ResetPortCpu_V2(stPortAddress[] a_ports, string a_client)
        {
            return reset(a_ports, false);
        }

        public override SyncObject ResetPortCpu_Parallel_Sync(stPortAddress[] a_ports, string a_client)
        {
            return reset(a_ports, false);
        }

        public override SyncObject ResetPortCpu_Parallel_Async(stPortAddress[] a_ports, string a_client)
        {
            return reset(a_ports, false);
        }

        public override SyncObject SetFactoryDefaults(stPortAddress[] a_ports, string a_client)
        {
            return reset(a_ports, true);
        }

        public override SyncObject SetFactoryDefaults_V2(stPortAddress[] a_ports, string a_client)
        {
            return reset(a_ports, true);
        }

        public override SyncObject SetModeDefaults(stPortAddress[] a_ports, string a_client)
        {
            return reset(a_ports, true);
        }

        public override SyncObject SetModeDefaults_V2(stPortAddress[] a_ports, string a_client)
        {
            return reset(a_ports, true);
        }

        public override void ConfigurePhysical(stPortAddress[] a_ports, string a_xml, string a_client)
        {
            configure(a_ports, a_xml);
        }

        public override void ConfigurePhysical_V2(stPortAddress[] a_ports, string a_xml, string a_client, out stPortAddress[] a_ports_out)
        {
            configure(a_ports, a_xml);
            a_ports_out = new stPortAddress[0];
        }

        public override void ConfigurePhysicalConsolidated(Layer1Info[] a_layer1List, string a_client, out stPortAddress[] a_ports_out)
        {
            foreach (Layer1Info info in a_layer1List)
                configure(info.ports, info.xml);
            a_ports_out = new stPortAddress[0];
        }

        public override void SimulateLinkState(stPortAddress[] a_ports, string a_client, bool a_linkStateUp)
        {
            lock (this)
            {
                foreach (ChassisPort p in ports(a_ports))
                    setLink(p, a_linkStateUp ? ChassisPort.kLinkUp : ChassisPort.kLinkDown);
            }
        }

        public override void WriteChangesToPort(stPortAddress[] a_ports, string a_client)
        {
            ports(a_ports);
        }
        #endregion

        #region Traffic
        public override void StartTransmit(stPortAddress[] a_ports, string a_client)
        {
            lock (this)
            {
                foreach (ChassisPort p in ports(a_ports))
                    setTransmit(p, true);
            }
        }

        public override void StartStaggeredTransmit(stPortAddress[] a_ports, string a_client)
        {
            StartTransmit(a_ports, a_client);
        }

        public override void StartTrafficGeneration(stPortAddress[] a_ports, string a_client)
        {
            StartTransmit(a_ports, a_client);
        }

        public override void StartTrafficGeneration_V2(stPortAddress[] a_ports, string a_client)
        {
            StartTransmit(a_ports, a_client);
        }

        public override void StopTransmit(stPortAddress[] a_ports, string a_client)
        {
            lock (this)
            {
                foreach (ChassisPort p in ports(a_ports))
                    setTransmit(p, false);
            }
        }

        public override void PauseTransmit(stPortAddress[] a_ports, string a_client)
        {
            StopTransmit(a_ports, a_client);
        }

        public override void StartCapture(stPortAddress[] a_ports, string a_client)
        {
            lock (this)
            {
                foreach (ChassisPort p in ports(a_ports))
                    setCapture(p, true);
            }
        }

        public override void StopCapture(stPortAddress[] a_ports, string a_client)
        {
            lock (this)
            {
                foreach (ChassisPort p in ports(a_ports))
                    setCapture(p, false);
            }
        }

        public override void StartLatency(stPortAddress[] a_ports, string a_client)
        {
            lock (this)
            {
                foreach (ChassisPort p in ports(a_ports))
                    p.latency = true;
            }
        }

        public override void StopLatency(stPortAddress[] a_ports, string a_client)
        {
            lock (this)
            {
                foreach (ChassisPort p in ports(a_ports))
                    p.latency = false;
            }
        }

        public override void ClearStatistics_V2(stPortAddress[] a_ports, string a_client, out stPortAddress[] a_ports_out)
        {
            ports(a_ports);
            a_ports_out = new stPortAddress[0];
        }

        public override void SwitchToPacketGroup(stPortAddress[] a_ports, string a_client, out stPortAddress[] a_failedPorts)
        {
            ports(a_ports);
            a_failedPorts = new stPortAddress[0];
        }

        public override void SwitchToWidePacketGroup(stPortAddress[] a_ports, string a_client, out stPortAddress[] a_failedPorts)
        {
            ports(a_ports);
            a_failedPorts = new stPortAddress[0];
        }
        #endregion

        #region Packages
        public override DodObject CreateDodObject(string a_client)
        {
            return new PackageLoader(this).Activate();
        }

        internal void InstallPackages(stPortAddress[] i_ports, string[] i_packages)
        {
            lock (this)
            {
                foreach (ChassisPort p in ports(i_ports))
                {
                    foreach (string package in i_packages)
                    {
                        if (!p.packages.Contains(package))
                            p.packages.Add(package);
                    }
                }
            }
        }

        /// <summary>
        /// Null ports means every port of the chassis.
        /// </summary>
        internal void RemovePackages(stPortAddress[] i_ports, string[] i_packages)
        {
            lock (this)
            {
                ICollection found = (i_ports == null) ? (ICollection)m_ports : ports(i_ports);
                foreach (ChassisPort p in found)
                {
                    foreach (string package in i_packages)
                        p.packages.Remove(package);
                }
            }
        }

        public override void GetInstalledPackagesOnPorts(stPortAddress[] a_ports, string a_client, out portPackage[] a_packages)
        {
            lock (this)
            {
                ChassisPort[] found = ports(a_ports);
                a_packages = new portPackage[found.Length];
                for (int i = 0; i < found.Length; i++)
                    a_packages[i] = new portPackage(a_ports[i], (string[])found[i].packages.ToArray(typeof(string)));
            }
        }

        public override SyncObject DeletePackages(stPortAddress[] a_ports, string[] a_packages, string a_client)
        {
            RemovePackages(a_ports, a_packages);
            return new SyncOperation(SyncStatus.S_COMPLETED_NO_ERROR, new stPortAddress[0]).Activate();
        }
        #endregion

        #region Port state watches
        public override void PswPing()
        {
        }

        public override void PswTestCallback(PSWClient a_client, string a_ip)
        {
            a_client.AckTestCallback(a_ip);
        }

        public override void RegisterPswClient(PSWClient a_client, bool a_needInitialValues)
        {
            lock (this)
            {
                if (watch(a_client) == null)
                    m_watches.Add(new PswWatch(a_client, "", a_needInitialValues));
            }
        }

        /// <summary>
        /// Adds the states and ports to the client's watch; a client that asked for initial
        /// values is sent the link state of the ports at once.
        /// </summary>
        public override void AddPswClientWatchInfo(PSWClient a_client, int a_stateMask, stPortAddress[] a_ports)
        {
            lock (this)
            {
                PswWatch w = watch(a_client);
                if (w == null)
                    throw error("Valdelin.NetManagerProxy.UnknownPswClient", m_chassisName);
                w.stateMask |= a_stateMask;
                foreach (ChassisPort p in ports(a_ports))
                {
                    w.ports.Add(address(p));
                    if (w.needInitialValues)
                        notifyOne(w, p);
                }
            }
        }

        private void notifyOne(PswWatch i_watch, ChassisPort i_port)
        {
            stPortAddress addr = address(i_port);
            if (!i_watch.Watches(addr, PSWState.kLink))
                return;
            PSWClient client = i_watch.client;
            string value = i_port.linkState.ToString();
            ThreadPool.QueueUserWorkItem(delegate(object state)
            {
                try
                {
                    client.StateChange(addr, PSWState.kLink, "", value);
                }
                catch (Exception e)
                {
                    Console.WriteLine("StateChange callback failed: " + e.Message);
                }
            });
        }

        public override void UnregisterPswClient(PSWClient a_client)
        {
            lock (this)
            {
                PswWatch w = watch(a_client);
                if (w != null)
                    m_watches.Remove(w);
            }
        }

        public override void RegisterPswClient_V2(PSWClient a_client, string a_clientId, int a_stateMask,
                                                  stPortAddress[] a_ports, bool a_needInitialValues)
        {
            lock (this)
            {
                UnregisterPswClient(a_client);
                m_watches.Add(new PswWatch(a_client, a_clientId, a_needInitialValues));
                AddPswClientWatchInfo(a_client, a_stateMask, a_ports);
            }
        }

        public override void UnregisterPswClient_V2(string a_clientId)
        {
            lock (this)
            {
                foreach (PswWatch w in (ArrayList)m_watches.Clone())
                {
                    if (w.clientId == a_clientId)
                        m_watches.Remove(w);
                }
            }
        }
        #endregion

        #region Chassis operations and stat catalog
        public override void SetChassisOperations(ChassisOperations[] a_cov, string a_client, out ChassisOperationResults[] a_errors)
        {
            a_errors = new ChassisOperationResults[a_cov.Length];
            lock (this)
            {
                for (int i = 0; i < a_cov.Length; i++)
                {
                    foreach (Operation op in a_cov[i].opList)
                        m_chassisOperations[op.type] = op._value;
                    a_errors[i] = new ChassisOperationResults(a_cov[i].chassisIp, new OperationResult[0]);
                }
            }
        }

        /// <summary>
        /// Gives each asked operation with the value last set, or its own value if none was.
        /// </summary>
        public override void GetChassisOperations(ChassisOperations[] a_cov, string a_client, out ChassisOperationResults[] a_results)
        {
            a_results = new ChassisOperationResults[a_cov.Length];
            lock (this)
            {
                for (int i = 0; i < a_cov.Length; i++)
                {
                    OperationResult[] results = new OperationResult[a_cov[i].opList.Length];
                    for (int j = 0; j < results.Length; j++)
                    {
                        Operation op = a_cov[i].opList[j];
                        string value = m_chassisOperations.Contains(op.type) ? (string)m_chassisOperations[op.type] : op._value;
                        results[j] = new OperationResult(new Operation(op.type, value), "");
                    }
                    a_results[i] = new ChassisOperationResults(a_cov[i].chassisIp, results);
                }
            }
        }

        /// <summary>
        /// One load module for each card type, with its cards, and one catalog item of the
        /// configured stats for each load module.
        /// </summary>
        public override string GetIxServerStatCatalog(out stLoadModule[] a_loadModuleList, out stCatalogItem[] a_catalogItemList)
        {
            ArrayList types = new ArrayList();
            foreach (string type in m_cards)
            {
                if (!types.Contains(type))
                    types.Add(type);
            }
            a_loadModuleList = new stLoadModule[types.Count];
            a_catalogItemList = new stCatalogItem[types.Count];
            long statId = 0;
            for (int t = 0; t < types.Count; t++)
            {
                string type = (string)types[t];
                ArrayList cardIds = new ArrayList();
                for (int card = 1; card <= m_cards.Count; card++)
                {
                    if ((string)m_cards[card - 1] == type)
                        cardIds.Add(card);
                }
                a_loadModuleList[t] = new stLoadModule(type, "", (int[])cardIds.ToArray(typeof(int)));
                stCatalogStat[] stats = new stCatalogStat[m_stats.Length];
                for (int s = 0; s < stats.Length; s++)
                {
                    stats[s] = new stCatalogStat(m_stats[s], m_stats[s], ++statId, m_stats[s],
                                                 eValueType.kCounter, eStatType.kDefault, 0, 0);
                }
                a_catalogItemList[t] = new stCatalogItem(type, "Port", type + " port statistics", t + 1, stats);
            }
            return m_chassisName;
        }

        public override string GetIxServerStatCatalogRemote(string a_chassisIp, out stLoadModule[] a_loadModuleList,
                                                            out stCatalogItem[] a_catalogItemList)
        {
            return GetIxServerStatCatalog(out a_loadModuleList, out a_catalogItemList);
        }
        #endregion
    }
}
