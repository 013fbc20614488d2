using System;
using System.Collections;
using System.IO;
using ixlevik.netmanager;
using valdelin.ct;

namespace valdelin.tscs
{
    /// <summary>
    /// How ChassisConfig reaches a chassis: the netmanager proxies, the port split by chassis,
    /// the chassis chain and the calls the other parts of the server make on the chassis.
    /// </summary>
    public partial class ChassisConfig : ChassisConfigSkeleton, IMMonitorInterface
    {
        /// <summary>
        /// Lists, one "name=host:port" a line, where the netmanager of each chassis name listens.
        /// A name that is not listed cannot be connected.
        /// </summary>
        private const string kNetManagerFile = "netmanagers.ini";
        private const int kSyncWaitMs = 1000;
        private const int kSegmentSize = 524288;
        // IxOS releases from this major version on serve the multi-NIC API.
        private const int kFirstMultiNicIxOSMajor = 6;
        private Hashtable m_netManagerEndpoints = null;

        #region Netmanager proxies
        public ConfigChassis getNetManager(string i_chassisIp)
        {
            string masterIp = i_chassisIp;
            return getNetManager(i_chassisIp, true, false, ref masterIp);
        }

        /// <summary>
        /// Gives the proxy of the chassis' netmanager, or null when it cannot be reached. With
        /// i_lookForMaster a slave of the chain is reached through its master, whose address goes
        /// to o_masterIp. With i_ensureIxServerReady a chassis whose IxServer is not running
        /// raises the Error "Valdelin.NetManagerProxy.IxServerDown".
        /// </summary>
        public ConfigChassis getNetManager(string i_chassisIp, bool i_lookForMaster,
                                           bool i_ensureIxServerReady, ref string o_masterIp)
        {
            string chassisIp = i_chassisIp;
            if (i_lookForMaster && m_slaveToMasterMap.Contains(chassisIp))
            {
                chassisIp = (string)m_slaveToMasterMap[chassisIp];
            }
            o_masterIp = chassisIp;

            ConfigChassis netManager = (ConfigChassis)m_chassisToObj[chassisIp];
            if (netManager == null)
            {
                Middsol.CORBA.Object reference = resolveChassisObject(chassisIp, "ConfigChassis");
                if (reference == null)
                {
                    return null;
                }
                try
                {
                    netManager = ConfigChassisHelper.narrow(reference);
                }
                catch (Middsol.CORBA.SystemException e)
                {
                    Console.WriteLine(e.ToString());
                    return null;
                }
                m_chassisToObj[chassisIp] = netManager;
            }

            if (i_ensureIxServerReady)
            {
                int procId;
                bool restarted;
                bool needTestIfReady;
                int savedProcId;
                if (!netManager.IxServerProcessExists(out procId, out restarted, out needTestIfReady, out savedProcId))
                {
                    Status status = new Status("Valdelin.NetManagerProxy.IxServerDown", Status_Error.value,
                                               ServerException.ThisMethodName(), 0, 0, "",
                                               new string[] { chassisIp });
                    throw new Error("IxServer is not running on " + chassisIp, new Status[] { status });
                }
            }
            return netManager;
        }

        private MultiNic getMultiNic(string i_chassisIp)
        {
            MultiNic multiNic = (MultiNic)m_pcdapToObj[i_chassisIp];
            if (multiNic == null)
            {
                Middsol.CORBA.Object reference = resolveChassisObject(i_chassisIp, "MultiNic");
                if (reference == null)
                {
                    throwCannotConnect(i_chassisIp);
                }
                try
                {
                    multiNic = MultiNicHelper.narrow(reference);
                }
                catch (Middsol.CORBA.SystemException e)
                {
                    throwCannotConnect(i_chassisIp, e.ToString());
                }
                m_pcdapToObj[i_chassisIp] = multiNic;
            }
            return multiNic;
        }

        private CPDConfig getCPDConfig(string i_machineIp)
        {
            CPDConfig cpd = (CPDConfig)m_cpdToObj[i_machineIp];
            if (cpd == null)
            {
                Middsol.CORBA.Object reference = resolveChassisObject(i_machineIp, "CPDConfig");
                if (reference == null)
                {
                    throwCannotConnect(i_machineIp);
                }
                try
                {
                    cpd = CPDConfigHelper.narrow(reference);
                }
                catch (Middsol.CORBA.SystemException e)
                {
                    throwCannotConnect(i_machineIp, e.ToString());
                }
                m_cpdToObj[i_machineIp] = cpd;
            }
            return cpd;
        }

        /// <summary>
        /// The reference of an object the chassis serves under a fixed object key, from the
        /// address netmanagers.ini gives for the chassis name; null for a name it does not list.
        /// </summary>
        private Middsol.CORBA.Object resolveChassisObject(string i_chassisIp, string i_objectKey)
        {
            if (m_netManagerEndpoints == null)
            {
                m_netManagerEndpoints = readNetManagerEndpoints();
            }
            string endpoint = (string)m_netManagerEndpoints[i_chassisIp.ToLower()];
            if (endpoint == null)
            {
                return null;
            }
            return Middsol.CORBA._ORB.ORB().string_to_object("corbaloc::" + endpoint + "/" + i_objectKey);
        }

        /// <summary>
        /// The address of the chassis machine, where its SOCKS5 proxy to the port CPUs listens:
        /// the host netmanagers.ini gives for the chassis name, or the name itself when it is not
        /// listed.
        /// </summary>
        public static string ChassisHost(string i_chassisIp)
        {
            string endpoint = (string)readNetManagerEndpoints()[i_chassisIp.ToLower()];
            return (endpoint == null) ? i_chassisIp : endpoint.Substring(0, endpoint.LastIndexOf(':'));
        }

        private static Hashtable readNetManagerEndpoints()
        {
            Hashtable endpoints = new Hashtable();
            string fileName = Path.Combine(Services.dataPath, kNetManagerFile);
            if (!File.Exists(fileName))
            {
                return endpoints;
            }
            foreach (string line in File.ReadAllLines(fileName))
            {
                string entry = line.Trim();
                int equals = entry.IndexOf('=');
                if (entry.StartsWith("#") || equals <= 0)
                {
                    continue;
                }
                endpoints[entry.Substring(0, equals).Trim().ToLower()] = entry.Substring(equals + 1).Trim();
            }
            return endpoints;
        }

        /// <summary>
        /// Drops the proxies of a chassis that went down, so the next call connects anew.
        /// </summary>
        public void OnNetManagerConnectionDown(string i_chassisIp)
        {
            m_chassisToObj.Remove(i_chassisIp);
            m_pcdapToObj.Remove(i_chassisIp);
            m_connectedChassis.Remove(i_chassisIp);
        }

        public void throwCannotConnect(object i_chassis)
        {
            throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", new object[] { i_chassis });
        }

        public void throwCannotConnect(object i_chassis, string i_reason)
        {
            Console.WriteLine("Cannot connect to chassis {0}: {1}", i_chassis, i_reason);
            throwCannotConnect(i_chassis);
        }
        #endregion

        #region Ports and link states
        public Hashtable getSplitPortAddressesArray(string[] i_portIds)
        {
            return getSplitPortAddressesArray(i_portIds, false);
        }

        /// <summary>
        /// Groups "chassis;card;port" ids by chassis into stPortAddress arrays. With
        /// i_groupByMaster the ports of a chain's slaves go under their master, so that one call
        /// to the master's netmanager covers the chain.
        /// </summary>
        public Hashtable getSplitPortAddressesArray(string[] i_portIds, bool i_groupByMaster)
        {
            Hashtable lists = new Hashtable();
            foreach (string portId in i_portIds)
            {
                PortDescription pdesc = getPortDescriptionFromUniqueId(portId);
                string key = pdesc.chassis;
                if (i_groupByMaster && m_slaveToMasterMap.Contains(key))
                {
                    key = (string)m_slaveToMasterMap[key];
                }
                if (!lists.Contains(key))
                {
                    lists[key] = new ArrayList();
                }
                ((ArrayList)lists[key]).Add(new stPortAddress(pdesc.chassis, pdesc.card, pdesc.port));
            }

            Hashtable result = new Hashtable();
            foreach (DictionaryEntry entry in lists)
            {
                result[entry.Key] = (stPortAddress[])((ArrayList)entry.Value).ToArray(typeof(stPortAddress));
            }
            return result;
        }

        /// <summary>
        /// The netmanager reports link states as 0 down, 1 up, 2 loopback, 3 PPP up; any other
        /// value counts as down.
        /// </summary>
        public IChassisConfigPackage.LinkState ConvertLinkState(int i_linkState)
        {
            switch (i_linkState)
            {
                case 1:
                    return IChassisConfigPackage.LinkState.LinkUp;
                case 2:
                    return IChassisConfigPackage.LinkState.LinkLoopBack;
                case 3:
                    return IChassisConfigPackage.LinkState.LinkpppUp;
                default:
                    return IChassisConfigPackage.LinkState.LinkDown;
            }
        }

        /// <summary>
        /// Localhost names stand for this machine's first management address.
        /// </summary>
        private string localHost2MngmtIp(string i_chassisIp)
        {
            if (IsLocalHost(i_chassisIp) && m_localMngmtIpIndex >= 0)
            {
                return (string)m_localMngmtIpList[m_localMngmtIpIndex];
            }
            return i_chassisIp;
        }

        /// <summary>
        /// True for an IxOS version string ("6.0.100.5") whose major number serves the
        /// multi-NIC API.
        /// </summary>
        private bool doesApiSupportsMultiNic(string i_ixOSVersion)
        {
            int major;
            string[] parts = i_ixOSVersion.Trim().Split('.');
            return int.TryParse(parts[0], out major) && major >= kFirstMultiNicIxOSMajor;
        }

        private ixlevik.netmanager.MultiNicPackage.stNicAddress[] getNicAddresses(MultiNic i_multiNic, stPortAddress[] i_ports)
        {
            ArrayList nics = new ArrayList();
            foreach (stPortAddress port in i_ports)
            {
                ixlevik.netmanager.MultiNicPackage.stNic[] portNics;
                i_multiNic.GetNicVector(port, out portNics);
                foreach (ixlevik.netmanager.MultiNicPackage.stNic nic in portNics)
                {
                    nics.Add(new ixlevik.netmanager.MultiNicPackage.stNicAddress(port.chassisIp, port.cardId, port.portId, nic.nicId));
                }
            }
            return (ixlevik.netmanager.MultiNicPackage.stNicAddress[])nics.ToArray(typeof(ixlevik.netmanager.MultiNicPackage.stNicAddress));
        }

        /// <summary>
        /// Factory defaults for every NIC of the ports, on a multi-NIC chassis.
        /// </summary>
        private void callSetFactoryDefaults(stPortAddress[] i_ports)
        {
            string chassisIp = i_ports[0].chassisIp;
            try
            {
                MultiNic multiNic = getMultiNic(chassisIp);
                SyncObject so = multiNic.SetFactoryDefaults(getNicAddresses(multiNic, i_ports), _userName());
                so.Wait(kSyncWaitMs);
                so.Destroy();
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(chassisIp, ex.ToString());
            }
        }

        /// <summary>
        /// Applies the layer 1 XML to every NIC of the ports, on a multi-NIC chassis.
        /// </summary>
        private void callConfigurePhysicalForNics(stPortAddress[] i_ports, string i_xml)
        {
            string chassisIp = i_ports[0].chassisIp;
            try
            {
                MultiNic multiNic = getMultiNic(chassisIp);
                multiNic.ConfigurePhysical(getNicAddresses(multiNic, i_ports), i_xml, _userName());
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(chassisIp, ex.ToString());
            }
        }

        /// <summary>
        /// One NicDescription for each NIC of the port; a chassis without the multi-NIC API has
        /// the single NIC "0".
        /// </summary>
        public ArrayList GetNicDescriptionList(PortDescription i_pDesc)
        {
            ArrayList result = new ArrayList();
            if (!doesApiSupportsMultiNic(GetIxOSVersion(i_pDesc.chassis)))
            {
                result.Add(new NicDescription(i_pDesc, "0"));
                return result;
            }
            try
            {
                ixlevik.netmanager.MultiNicPackage.stNic[] nics;
                getMultiNic(i_pDesc.chassis).GetNicVector(
                    new stPortAddress(i_pDesc.chassis, i_pDesc.card, i_pDesc.port), out nics);
                foreach (ixlevik.netmanager.MultiNicPackage.stNic nic in nics)
                {
                    result.Add(new NicDescription(i_pDesc, nic.nicId.ToString()));
                }
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(i_pDesc.chassis, ex.ToString());
            }
            return result;
        }
        #endregion

        #region Chassis chain
        /// <summary>
        /// A changed chain of more than one chassis is established again on its master.
        /// </summary>
        private void updateTopologyFromChain()
        {
            if (chassisChain.Count > 1 && chassisChain.Count != m_cachedChainLen)
            {
                CreateChassisChain();
            }
        }

        /// <summary>
        /// Establishes the chain on the master, the chassis with cable length 0 (else the first);
        /// the other chassis are reached through it from then on.
        /// </summary>
        public void CreateChassisChain()
        {
            m_slaveToMasterMap.Clear();
            m_cachedChainLen = 0;
            if (chassisChain.Count == 0)
            {
                return;
            }
            string masterIp = chassisChain[0].dns;
            chassisChain[] chain = new chassisChain[chassisChain.Count];
            for (int i = 0; i < chassisChain.Count; i++)
            {
                Chassis chassis = chassisChain[i];
                chain[i] = new chassisChain(chassis.dns, (int)chassis.cableLength);
                if (chassis.cableLength == 0)
                {
                    masterIp = chassis.dns;
                }
            }

            ConfigChassis netManager = getNetManager(masterIp, false, false, ref masterIp);
            if (netManager == null)
            {
                throwCannotConnect(masterIp);
            }
            try
            {
                netManager.EstablishChain(chain, _userName());
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(masterIp, ex.ToString());
            }
            foreach (chassisChain link in chain)
            {
                if (link.chassisIP != masterIp)
                {
                    m_slaveToMasterMap[link.chassisIP] = masterIp;
                }
            }
            m_cachedChainLen = chain.Length;
        }

        protected override void CreateChassisChain_impl()
        {
            CreateChassisChain();
        }

        public void createChassisChainForUnitTest(Chassis[] i_chassis)
        {
            chassisChain.Clear();
            foreach (Chassis chassis in i_chassis)
            {
                chassisChain.Add(chassis);
            }
            CreateChassisChain();
        }

        /// <summary>
        /// Run before the ports are taken: the chain is established if it changed.
        /// </summary>
        public void initializeConfig()
        {
            updateTopologyFromChain();
        }

        /// <summary>
        /// Run after the ports are released: the next run reads the topology and chain anew.
        /// </summary>
        public void uninitializeConfig()
        {
            m_cachedChainLen = 0;
            m_chassisTopologyCallList.Clear();
            m_chassisTopoGetList.Clear();
        }

        /// <summary>
        /// Reads again the topology of every chassis read so far.
        /// </summary>
        public void updateChassisTopologyInformation()
        {
            updateTopologyFromChain();
            string[] chassisIps = (string[])m_chassisTopologyCallList.ToArray(typeof(string));
            foreach (string chassisIp in chassisIps)
            {
                IChassisConfigPackage.chChassis chassis;
                GetChassisTopology(chassisIp, out chassis);
            }
        }
        #endregion

        #region Files and packages
        private void uploadFile(DodObject i_dod, string i_path)
        {
            i_dod.BeginUpload(Path.GetFileName(i_path));
            using (FileStream fs = new FileStream(i_path, FileMode.Open, FileAccess.Read))
            {
                byte[] buffer = new byte[kSegmentSize];
                int count;
                while ((count = fs.Read(buffer, 0, buffer.Length)) > 0)
                {
                    byte[] segment = new byte[count];
                    Array.Copy(buffer, segment, count);
                    i_dod.UpLoad(segment);
                }
            }
            i_dod.EndUpload();
        }

        /// <summary>
        /// Uploads a file and places it at i_destination on the chassis.
        /// </summary>
        public void CopyFileToChassis(string i_path, string i_chassisIp, string i_destination)
        {
            ConfigChassis netManager = getNetManager(i_chassisIp);
            if (netManager == null)
            {
                throwCannotConnect(i_chassisIp);
            }
            try
            {
                DodObject dod = netManager.CreateDodObject(_userName());
                uploadFile(dod, i_path);
                dod.GenericFileUpload(i_destination, Path.GetFileName(i_path));
                dod.Destroy();
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(i_chassisIp, ex.ToString());
            }
        }

        private DodObject getDodObject(ConfigChassis i_netManager, string i_chassisIp, PortGroup i_pg)
        {
            DodObject dod = i_pg.GetDodObjectFromMap(i_chassisIp);
            if (dod == null)
            {
                dod = i_netManager.CreateDodObject(_userName());
                i_pg.AddDodObjectToMap(i_chassisIp, dod);
            }
            return dod;
        }

        private static stPortAddress[] toPortAddresses(ArrayList i_pDescList)
        {
            stPortAddress[] ports = new stPortAddress[i_pDescList.Count];
            for (int i = 0; i < ports.Length; i++)
            {
                PortDescription pdesc = (PortDescription)i_pDescList[i];
                ports[i] = new stPortAddress(pdesc.chassis, pdesc.card, pdesc.port);
            }
            return ports;
        }

        /// <summary>
        /// Uploads the package files to each chassis of the port group and installs them on the
        /// group's ports.
        /// </summary>
        public void DodDownLoadAllPackagesToPorts(string[] i_packagePaths, PortGroup i_pg)
        {
            string[] names = new string[i_packagePaths.Length];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = Path.GetFileName(i_packagePaths[i]);
            }
            foreach (DictionaryEntry entry in i_pg.GetPortDescriptionsByChassis())
            {
                string chassisIp = (string)entry.Key;
                ConfigChassis netManager = getNetManager(chassisIp);
                if (netManager == null)
                {
                    throwCannotConnect(chassisIp);
                }
                try
                {
                    DodObject dod = getDodObject(netManager, chassisIp, i_pg);
                    foreach (string path in i_packagePaths)
                    {
                        uploadFile(dod, path);
                    }
                    SyncObject so = dod.DownLoadPackagesToPorts(names, toPortAddresses((ArrayList)entry.Value), kSyncWaitMs);
                    so.Wait(kSyncWaitMs);
                    so.Destroy();
                }
                catch (Error e)
                {
                    expandTextAndThrow(e);
                }
                catch (Middsol.CORBA.SystemException ex)
                {
                    throwCannotConnect(chassisIp, ex.ToString());
                }
            }
        }

        /// <summary>
        /// Removes the packages from the port group's ports.
        /// </summary>
        public void DodDeletePackages(string[] i_packagePaths, PortGroup i_pg)
        {
            string[] names = new string[i_packagePaths.Length];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = Path.GetFileName(i_packagePaths[i]);
            }
            foreach (DictionaryEntry entry in i_pg.GetPortDescriptionsByChassis())
            {
                string chassisIp = (string)entry.Key;
                ConfigChassis netManager = getNetManager(chassisIp);
                if (netManager == null)
                {
                    throwCannotConnect(chassisIp);
                }
                try
                {
                    DodObject dod = getDodObject(netManager, chassisIp, i_pg);
                    SyncObject so = dod.DeletePackagesFromPorts_V2(names, toPortAddresses((ArrayList)entry.Value));
                    so.Wait(kSyncWaitMs);
                    so.Destroy();
                }
                catch (Error e)
                {
                    expandTextAndThrow(e);
                }
                catch (Middsol.CORBA.SystemException ex)
                {
                    throwCannotConnect(chassisIp, ex.ToString());
                }
            }
        }
        #endregion

        #region Statistics
        /// <summary>
        /// One ChassisInfo for each chassis whose topology was read.
        /// </summary>
        public void GetIxServerChassisInfo(ref ArrayList io_chassisList)
        {
            foreach (string chassisIp in (ArrayList)m_chassisTopologyCallList.Clone())
            {
                io_chassisList.Add(new IxServerPublisher.ChassisInfo(this, chassisIp));
            }
        }

        /// <summary>
        /// Fills the chassis' load modules and catalog items from its IxServer stat catalog.
        /// </summary>
        public void GetIxServerStatCatalog(IxServerPublisher.ChassisInfo io_chassisInfo)
        {
            ConfigChassis netManager = getNetManager(io_chassisInfo.m_IP);
            if (netManager == null)
            {
                throwCannotConnect(io_chassisInfo.m_IP);
            }
            stLoadModule[] loadModules = null;
            stCatalogItem[] catalogItems = null;
            try
            {
                netManager.GetIxServerStatCatalogRemote(io_chassisInfo.m_IP, out loadModules, out catalogItems);
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(io_chassisInfo.m_IP, ex.ToString());
            }
            io_chassisInfo.CopyLoadModules(loadModules);
            io_chassisInfo.CopyCatalogItems(catalogItems);
            io_chassisInfo.PopulateLoadModulePortList();
        }
        #endregion
    }
}
