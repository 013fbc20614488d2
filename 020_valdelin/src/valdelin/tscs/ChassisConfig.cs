/*
 * Implements the chassis-configuration service. Requests come in through the skeleton's _impl
 * overrides and are resolved to chassis, card and port addresses. They are then forwarded, chassis
 * by chassis, to a netmanager ConfigChassis from getNetManager under the current session's user
 * name. Port lists are grouped by chassis with getSplitPortAddressesArray, so each chassis gets
 * one batched call and results follow Hashtable order, not input order. Netmanager Error
 * exceptions become ServerException through expandTextAndThrow, and most calls route CORBA system
 * failures to throwCannotConnect. Host identity and local addresses are read once in the
 * constructor and later feed IsLocalHost.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using valdelin.IChassisConfigPackage;
using valdelin.ct;
using ixlevik.netmanager;
using Middsol.CORBA;

namespace valdelin.tscs
{
	
	public partial class ChassisConfig : ChassisConfigSkeleton, IMMonitorInterface 
    {
		/// <summary>
		/// Created with an initial capacity of 3; a Hashtable grows past that as needed.
		/// </summary>
		private Hashtable m_chassisToObj = new Hashtable(3);
		private Hashtable m_pcdapToObj = new Hashtable();
		private Hashtable m_cpdToObj = new Hashtable();
        private Hashtable m_cachedPortList = new Hashtable();
        private int m_cachedChainLen = 0;
        private Hashtable m_slaveToMasterMap = new Hashtable();
        private ArrayList m_chassisTopoGetList = new ArrayList();
        private Hashtable m_portIdToPortMap = new Hashtable();
        private Hashtable m_portIdToLayer1TypeMap = new Hashtable();
        /// <summary>
        /// Cache from a unique port id of the form chassis;card;port to its PortDescription.
        /// getPortDescriptionFromUniqueId reads it before and after asking GetChassisTopology for
        /// the chassis.
        /// </summary>
        private Hashtable m_uniquePortIDToPortDescMap = new Hashtable();
        private ArrayList m_chassisTopologyCallList = new ArrayList();
        private ArrayList m_connectedChassis = new ArrayList();
        private Hashtable m_fileTrack = new Hashtable();
        /// <summary>
        /// Set by InitHostVariables and compared, lowercased, in IsLocalHost. It stays empty if the
        /// DNS lookup fails.
        /// </summary>
        private string m_hostName = string.Empty;//get it locally
        /// <summary>
        /// Compared as-is, without lowercasing, in IsLocalHost.
        /// </summary>
        private string m_ixlevikVnicIp = string.Empty;
        private Hashtable m_chassisMasterSlaveInfoMap = new Hashtable();
        private Hashtable m_chassisToBaseaddressMap = new Hashtable();
        /// <summary>
        /// Replaced wholesale by SetLayer1V2FailedPortList; the field then refers to the caller's
        /// list object itself.
        /// </summary>
        private ArrayList m_layer1V2FailedPorts = new ArrayList();
        private bool needUpdateToIdDescMap = false;
        private int fileSessionID = 0;
        private const int WAIT_FOR_REBOOT = 5;
        private const int FIRST_WAIT_FOR_REBOOT = 30;
        private const int MAX_RETRIES_FOR_REBOOT = 10;
        /// <summary>
        /// Non-loopback addresses of this machine, filled once by initMngmtIpList during
        /// construction.
        /// </summary>
        private ArrayList m_localMngmtIpList = new ArrayList();
        /// <summary>
        /// 0 when m_localMngmtIpList has at least one entry, -1 when it is empty.
        /// </summary>
        private int m_localMngmtIpIndex = -1;
        private int sizeToRead = 524288; //0.5MB

        /// <summary>
        /// Host variables are read here, so an exception rethrown by GetIpAddressList escapes the
        /// constructor and no instance is created.
        /// </summary>
        public ChassisConfig()
		{
            InitHostVariables();
		}
        /// <summary>
        /// Decides whether a chassis address names this machine. It accepts the fixed loopback
        /// spellings, the DNS host name in any case, or the exact VNIC IP text. A null argument
        /// fails at ToLower.
        /// </summary>
        public bool IsLocalHost(string i_chassisIp)
        {
            string ip = i_chassisIp.ToLower();
            return ((ip == "localhost") ||
                    (ip == "127.0.0.1") ||
                    (ip == "loopback") ||
                    (ip == m_hostName.ToLower()) ||
                    (ip == m_ixlevikVnicIp));
        }
        /// <summary>
        /// Clear acts on the list previously held, before the field is pointed at flist; no copy is
        /// made, so later changes the caller makes to flist show up here.
        /// </summary>
        public void SetLayer1V2FailedPortList(ArrayList flist)
        {
            this.m_layer1V2FailedPorts.Clear();
            this.m_layer1V2FailedPorts = flist;
        }
        /// <summary>
        /// Order matters: m_hostName and m_ixlevikVnicIp must be set before initMngmtIpList runs.
        /// GetIpAddressList filters through IsLocalHost, so the host name and VNIC address are left
        /// out of the management list only if they are already known.
        /// </summary>
        private void InitHostVariables()
        {
            // A failed host-name lookup is only logged. m_hostName keeps its empty initial value
            // and construction goes on.
            try
            {
                m_hostName = System.Net.Dns.GetHostName();
                Console.WriteLine("HostName: {0}", m_hostName);
            }
            catch
            {
                Console.WriteLine("Could not get host name");
            }
            m_ixlevikVnicIp = NetworkUtils.GetIxlevikVnicIp();
            if (m_ixlevikVnicIp != string.Empty)
            {
                Console.WriteLine("Ixlevik VNIC IP: {0}", m_ixlevikVnicIp);
            }
            initMngmtIpList();
            if (m_localMngmtIpList.Count > 0)
            {
                m_localMngmtIpIndex = 0;
            }
            else
            {
                m_localMngmtIpIndex = -1;
            }
        }
        protected ArrayList GetIpAddressList()
        {
            ArrayList localIPs = null;
            try
            {
                IPHostEntry localhost = System.Net.Dns.GetHostByName(System.Net.Dns.GetHostName());
                localIPs = new ArrayList();
                for (int i = 0; i < localhost.AddressList.Length; i++)
                {
                    string host = localhost.AddressList[i].ToString();
                    if (IsLocalHost(host) == false)
                    {
                        localIPs.Add(host);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Could not get local IP address list!");
                Console.WriteLine("Source : " + e.Source);
                Console.WriteLine("Message : " + e.Message);
                throw e;
            }
            return localIPs;
        }
        private void initMngmtIpList()
        {
            m_localMngmtIpList = GetIpAddressList(); 
        }
        /// <summary>
        /// Resolves an id such as "chassisA;1;4" to its description. A cache hit returns at once.
        /// Otherwise split[0] ("chassisA") is used to fetch that chassis's topology, and the cache
        /// is checked again. A malformed id and an id still unknown after the topology fetch both
        /// raise the same InvalidPorts ServerException.
        /// </summary>
        public valdelin.ct.PortDescription getPortDescriptionFromUniqueId(string id)
        {
            if (m_uniquePortIDToPortDescMap.Contains(id))
            {
                return (PortDescription)m_uniquePortIDToPortDescMap[id];
            }

            string[] split = valdelin.ct.Stringx.Split(";", id);
            // The id must have exactly three ';'-separated fields; "chassisA;1" or
            // "chassisA;1;4;2" is rejected before any netmanager call.
            if (split.Length != 3)
            {
                throw new valdelin.ct.ServerException("Valdelin.NetManagerProxy.InvalidPorts",
                    new object[] { string.Format("portid = '{0}'", id) });
            }
            // These placeholder values are replaced, because GetChassisTopology takes chassis as
            // an out parameter.
            IChassisConfigPackage.chCard[] chcards = new chCard[1];
            chChassis chassis = new chChassis(0, "", "", "", 1, chcards, false);
            string chassisIp = split[0];
            GetChassisTopology(chassisIp, out chassis);
            // The second lookup depends on GetChassisTopology having added the chassis's ports to
            // m_uniquePortIDToPortDescMap.
            if (m_uniquePortIDToPortDescMap.Contains(id))
            {
                return (PortDescription)m_uniquePortIDToPortDescMap[id];
            }
            throw new valdelin.ct.ServerException("Valdelin.NetManagerProxy.InvalidPorts",
                     new object[] { string.Format("portid = '{0}'", id) });
        }
        /// <summary>
        /// Never returns. If the netmanager Error carries status entries, only the first entry's
        /// statusId and parameters become a ServerException and any further entries are dropped;
        /// with no entries the original Error is rethrown unchanged.
        /// </summary>
        private void expandTextAndThrow(Error i_error)
        {
            if (i_error.statusInfo.Length > 0)
            {
                throw new valdelin.ct.ServerException(i_error.statusInfo[0].statusId,
                                                     i_error.statusInfo[0].parameters);
            }
            throw i_error;
        }
        /// <summary>
        /// Callers see either the version text or an exception. The "" initial value is returned
        /// only if the remote call succeeds, because expandTextAndThrow always throws.
        /// </summary>
        public string GetIxOSVersion(string chassisIp)
        {
            ConfigChassis netmanager = getNetManager(chassisIp);
            string result = "";
            try
            {
                result = string.Copy(netmanager.GetIxOSVersion(_userName()));
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            return result;
        }

        /// <summary>
        /// Skeleton entry point. version is set to "" first because an out parameter must be
        /// assigned on every path before the method can end normally.
        /// </summary>
        protected override void GetIxOSVersion_impl(string chassisIp, out string version)
        {
            version = "";
            try
            {
                version = GetIxOSVersion(chassisIp);
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException /*e*/ )
            {
                throwCannotConnect(chassisIp);
            }

        }

        // fill allowed Layer1s and return name of type
        public string fillAllowedLayer1Types(ixlevik.netmanager.Layer1Type type,
                                             ref IChassisConfigPackage.Layer1Type[] list)
        {
            // Stays "Unknown" for Layer1Generic, FiberGeneric and any type without a case; the
            // other branches replace it with "Ethernet", "ATM" or "POS".
            string layer1Class = string.Copy("Unknown");
            // Each branch replaces list with a fresh array ordered from the port's own type down
            // to the most general one, always ending in Layer1GenericType. For example,
            // GigabitXAUIType gives GigabitXAUI, GigabitEthernetGeneric, BasicEthernetGeneric,
            // Layer1Generic and class "Ethernet".
            switch (type)
            {
                case ixlevik.netmanager.Layer1Type.Layer1GenericType:
                    list = new IChassisConfigPackage.Layer1Type[] { 
							            IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    break;
                case ixlevik.netmanager.Layer1Type.EthernetFiberType:
                    list = new IChassisConfigPackage.Layer1Type[] {
							            IChassisConfigPackage.Layer1Type.EthernetFiberType,
							            IChassisConfigPackage.Layer1Type.BasicEthernetGenericType,
							            IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    layer1Class = string.Copy("Ethernet");
                    break;
                case ixlevik.netmanager.Layer1Type.EthernetGenericType:
                    list = new IChassisConfigPackage.Layer1Type[] {
							            IChassisConfigPackage.Layer1Type.EthernetGenericType,
							            IChassisConfigPackage.Layer1Type.BasicEthernetGenericType,
							            IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    layer1Class = string.Copy("Ethernet");
                    break;
                case ixlevik.netmanager.Layer1Type.EthernetELMType:
                    list = new IChassisConfigPackage.Layer1Type[] {
							            IChassisConfigPackage.Layer1Type.EthernetELMType,
							            IChassisConfigPackage.Layer1Type.EthernetGenericType,
							            IChassisConfigPackage.Layer1Type.BasicEthernetGenericType,
							            IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    layer1Class = string.Copy("Ethernet");
                    break;
                case ixlevik.netmanager.Layer1Type.EthernetDualPhyType:
                    list = new IChassisConfigPackage.Layer1Type[] {
							            IChassisConfigPackage.Layer1Type.EthernetDualPhyType,
							            IChassisConfigPackage.Layer1Type.EthernetGenericType,
							            IChassisConfigPackage.Layer1Type.BasicEthernetGenericType,
							            IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    layer1Class = string.Copy("Ethernet");
                    break;
                case ixlevik.netmanager.Layer1Type.GigabitEthernetGenericType:
                    list = new IChassisConfigPackage.Layer1Type[] {
							            IChassisConfigPackage.Layer1Type.GigabitEthernetGenericType,
							            IChassisConfigPackage.Layer1Type.BasicEthernetGenericType,
							            IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    layer1Class = string.Copy("Ethernet");
                    break;
                case ixlevik.netmanager.Layer1Type.GigabitXAUIType:
                    list = new IChassisConfigPackage.Layer1Type[] {
							            IChassisConfigPackage.Layer1Type.GigabitXAUIType,
							            IChassisConfigPackage.Layer1Type.GigabitEthernetGenericType,
							            IChassisConfigPackage.Layer1Type.BasicEthernetGenericType,
							            IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    layer1Class = string.Copy("Ethernet");
                    break;
                case ixlevik.netmanager.Layer1Type.GigabitXenPakType:
                    list = new IChassisConfigPackage.Layer1Type[] {
							            IChassisConfigPackage.Layer1Type.GigabitXenPakType,
							            IChassisConfigPackage.Layer1Type.GigabitEthernetGenericType,
							            IChassisConfigPackage.Layer1Type.BasicEthernetGenericType,
							            IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    layer1Class = string.Copy("Ethernet");
                    break;
                case ixlevik.netmanager.Layer1Type.FiberGenericType:
                    list = new IChassisConfigPackage.Layer1Type[] {
							            IChassisConfigPackage.Layer1Type.FiberGenericType,
							            IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    break;
                case ixlevik.netmanager.Layer1Type.ATMGenericType:
                    list = new IChassisConfigPackage.Layer1Type[] {
							            IChassisConfigPackage.Layer1Type.ATMGenericType,
							            IChassisConfigPackage.Layer1Type.FiberGenericType,
							            IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    layer1Class = string.Copy("ATM");
                    break;
                case ixlevik.netmanager.Layer1Type.POSGenericType:
                    list = new IChassisConfigPackage.Layer1Type[] {
							            IChassisConfigPackage.Layer1Type.POSGenericType,
							            IChassisConfigPackage.Layer1Type.FiberGenericType,
							            IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    layer1Class = string.Copy("POS");
                    break;
                // Both ten-gigabit types fall back to EthernetGenericType, with no
                // BasicEthernetGenericType step, before the generic layer 1 entry.
                case ixlevik.netmanager.Layer1Type.TenGigabitLANType:
                    list = new IChassisConfigPackage.Layer1Type[] {
							          IChassisConfigPackage.Layer1Type.TenGigabitLANType,
							          IChassisConfigPackage.Layer1Type.EthernetGenericType,
							          IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    layer1Class = string.Copy("Ethernet");
                    break;
                case ixlevik.netmanager.Layer1Type.TenGigabitWANType:
                    list = new IChassisConfigPackage.Layer1Type[] {
							          IChassisConfigPackage.Layer1Type.TenGigabitWANType,
							          IChassisConfigPackage.Layer1Type.EthernetGenericType,
							          IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    layer1Class = string.Copy("Ethernet");
                    break;
                // Netmanager types with no case above, including any added later, get only the
                // generic layer 1 entry and class "Unknown".
                default:
                    list = new IChassisConfigPackage.Layer1Type[] {
							            IChassisConfigPackage.Layer1Type.Layer1GenericType, };
                    break;
            };
            return layer1Class;
        }

        /// <summary>
        /// Gives the enum member's name as text, for instance "GigabitXAUIType". A value with no
        /// case trips Assert.Verify and, if that returns, yields string.Empty.
        /// </summary>
        public static string GetLayer1TypeName(IChassisConfigPackage.Layer1Type i_type)
        {
            switch (i_type)
            {
                case IChassisConfigPackage.Layer1Type.Layer1GenericType:
                    return "Layer1GenericType";
                case IChassisConfigPackage.Layer1Type.BasicEthernetGenericType:
                    return "BasicEthernetGenericType";
                case IChassisConfigPackage.Layer1Type.EthernetFiberType:
                    return "EthernetFiberType";
                case IChassisConfigPackage.Layer1Type.EthernetFiberOnlyType:
                    return"EthernetFiberOnlyType";
                case IChassisConfigPackage.Layer1Type.EthernetGenericType:
                    return "EthernetGenericType";
                case IChassisConfigPackage.Layer1Type.EthernetELMType:
                    return "EthernetELMType";
                case IChassisConfigPackage.Layer1Type.EthernetDualPhyType:
                    return "EthernetDualPhyType";
                case IChassisConfigPackage.Layer1Type.GigabitEthernetGenericType:
                    return "GigabitEthernetGenericType";
                case IChassisConfigPackage.Layer1Type.GigabitXAUIType:
                    return "GigabitXAUIType";
                case IChassisConfigPackage.Layer1Type.GigabitXenPakType:
                    return "GigabitXenPakType";
                case IChassisConfigPackage.Layer1Type.FiberGenericType:
                    return "FiberGenericType";
                case IChassisConfigPackage.Layer1Type.ATMGenericType:
                    return "ATMGenericType";
                case IChassisConfigPackage.Layer1Type.POSGenericType:
                    return "POSGenericType";
                case IChassisConfigPackage.Layer1Type.TenGigabitLANType:
                    return "TenGigabitLANType";
                case IChassisConfigPackage.Layer1Type.TenGigabitWANType:
                    return "TenGigabitWANType";
                default:
                    valdelin.ct.Assert.Verify(false);
                    return string.Empty;
            }
        }
        /// <summary>
        /// Keeps input order, one name per element; an empty array gives an empty list.
        /// </summary>
        private static ArrayList GetLayer1TypeNames
                    (IChassisConfigPackage.Layer1Type[] i_types)
        {
            ArrayList names = new ArrayList();
            foreach (IChassisConfigPackage.Layer1Type type in i_types)
            {
                names.Add(GetLayer1TypeName(type));
            }
            return names;
        }
        /// <summary>
        /// User name of the current session, passed with every netmanager request so the chassis
        /// can check ownership.
        /// </summary>
        private string _userName()
        {
            return sessionContext.UserNameForSession();
        }
        /// <summary>
        /// Returns true with downPorts set, for instance "chassis: chassisA port id: 3", for the
        /// first port whose CPU status is not kCpuReady. Otherwise it returns false with downPorts
        /// set to empty after querying every chassis. An unreachable chassis throws instead of
        /// counting as down.
        /// </summary>
        public bool IsAnyPortDown(ArrayList portList, ref string downPorts)
        {
            string[] portArray = _pdesclist_to_stringlist(portList);
            // Ports are grouped into a map from chassis key to stPortAddress[], so each chassis is
            // queried once for all its ports.
            Hashtable portMap = getSplitPortAddressesArray(portArray, true);

            IDictionaryEnumerator iterator = portMap.GetEnumerator();
            while (iterator.MoveNext())
            {
                ConfigChassis netManager = getNetManager((string)iterator.Key);
                if (netManager == null)
                {
                    throwCannotConnect(iterator.Key);
                }
                stPortAddress[] paddrs = (stPortAddress[])iterator.Value;
                PortInformation[] pInfo = null;
                try
                {
                    netManager.GetPortsDetailedInformation(paddrs, _userName(), out pInfo);
                }
                catch (Error e)
                {
                    expandTextAndThrow(e);
                }
                catch (Middsol.CORBA.SystemException e)
                {
                    Console.WriteLine(e.ToString());
                    throwCannotConnect(iterator.Key, e.ToString());
                }
                // The first port whose CPU is not ready, across all chassis, ends the search, so
                // downPorts names just one port, and which one depends on the order of the
                // Hashtable enumeration.
                foreach (PortInformation p in pInfo)
                {
                    if (p.portStatus != PortCpuStatus.kCpuReady)
                    {
                        downPorts = "chassis: " + (string)iterator.Key
                                    + " port id: " + p.portId;
                        return true;
                    }
                }

            } //while (iterator.MoveNext())
            downPorts = string.Empty;
            return false;
        }

        /// <summary>
        /// Resolves the id, which may trigger a topology fetch on a cache miss, and asks that
        /// chassis's netmanager about the one port. The answer is then copied into the IDL port
        /// structure together with the allowed layer 1 types.
        /// </summary>
        public void GetPortInformation(string uniquePortId, out chPort portInfo)
        {
            PortDescription pdesc = getPortDescriptionFromUniqueId(uniquePortId);
            stPortAddress paddr = new stPortAddress(pdesc.chassis,
                                                    pdesc.card, pdesc.port);
            // Placeholder contents; the out argument of the remote call replaces them.
            stPort portInf = new stPort(0, "", "", 1, 1, 1, "", 
                            ixlevik.netmanager.Layer1Type.Layer1GenericType);
            ConfigChassis netManager = getNetManager(pdesc.chassis);
            try
            {
                netManager.GetPortInformation(paddr, _userName(), out portInf);
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException e)
            {
                Console.WriteLine(e.ToString());
                throwCannotConnect(pdesc.chassis, e.ToString());
            }
            // Fields are set one by one on the out struct; it counts as assigned only once every
            // field is written, so a new chPort field must also be set here.
            portInfo.portAddr.chassisHostName = string.Copy(pdesc.chassis);
            portInfo.portAddr.cardId = pdesc.card;
            portInfo.portAddr.portId = pdesc.port;
            portInfo.linkSt = ConvertLinkState(portInf.linkState);
            portInfo.owner = string.Copy(portInf.owner);
            portInfo.speed = portInf.speed;
            portInfo.typeName = string.Copy(portInf.typeName);
            portInfo.duplex = portInf.duplex;
            portInfo.uniquePortNo = uniquePortId;

            portInfo.layer1Class = "";
            //	Types allowed to portcfg to set
            portInfo.allowedLayer1Types =
                            new IChassisConfigPackage.Layer1Type[1];
            portInfo.allowedLayer1Types[0] =
                            IChassisConfigPackage.Layer1Type.Layer1GenericType;
            portInfo.layer1Class = fillAllowedLayer1Types( portInf.physicalType,
                                                        ref portInfo.allowedLayer1Types);
        }

        //return string if atleast one port is donw
        //empty string if all ports are up
        public string CheckLinkStateForPorts(ArrayList portList)
        {
            // Builds a comma-separated list of down ports as chassis:card:port, for instance
            // "chassisA:1:3, chassisB:2:1"; portCntr decides whether a separator is needed.
            string result = string.Empty;
            int portCntr = 0;
            string[] portArray = _pdesclist_to_stringlist(portList);
            Hashtable portMap = getSplitPortAddressesArray(portArray);

            IDictionaryEnumerator iterator = portMap.GetEnumerator();
            while (iterator.MoveNext())
            {
                ConfigChassis netManager = getNetManager((string)iterator.Key);
                if (netManager == null)
                {
                    throwCannotConnect(iterator.Key);
                }

                // The one-element array is replaced by the grouped addresses on the next line.
                stPortAddress[] paddr = new stPortAddress[1];
                paddr = (stPortAddress[])iterator.Value;

                stPort[] portInfo = new stPort[1];
                try
                {
                    Console.WriteLine("Username : " + _userName());
                    netManager.GetPortsInformation(paddr, _userName(), out portInfo);
                }
                catch (Error e)
                {
                    expandTextAndThrow(e);
                }
                catch (Middsol.CORBA.SystemException e)
                {
                    Console.WriteLine(e.ToString());
                    throwCannotConnect(iterator.Key, e.ToString());
                }

                // Results are matched to addresses by index, so entry i of portInfo is taken to
                // describe paddr[i].
                for (int i = 0; i < portInfo.Length; ++i)
                {
                    stPort info = portInfo[i];
                    // Only LinkDown counts as down here; loopback and PPP-up states are not
                    // listed, unlike IsAnyPortDown, which treats anything other than Up as down.
                    if (ConvertLinkState(info.linkState) == IChassisConfigPackage.LinkState.LinkDown)
                    {
                        if (portCntr > 0)
                            result += ", ";

                        result += paddr[i].chassisIp;
                        result += ":";
                        result += paddr[i].cardId;
                        result += ":";
                        result += paddr[i].portId;
                        ++portCntr;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Wraps the one port in a list so it can use the same grouping and batched call as the
        /// multi-port methods. With one port there is one chassis and normally one result, whose
        /// owner is returned; an empty result gives string.Empty.
        /// </summary>
        private string getPortOwner(PortDescription port)
        {
            ArrayList tmpl = new ArrayList();
            tmpl.Add(port);

            string result = string.Empty;
            string[] portArray = _pdesclist_to_stringlist(tmpl);
            Hashtable portMap = getSplitPortAddressesArray(portArray);

            IDictionaryEnumerator iterator = portMap.GetEnumerator();
            while (iterator.MoveNext())
            {
                ConfigChassis netManager = getNetManager((string)iterator.Key);
                if (netManager == null)
                {
                    throwCannotConnect(iterator.Key);
                }

                stPortAddress[] paddr = new stPortAddress[1];
                paddr = (stPortAddress[])iterator.Value;

                stPort[] portInfo = new stPort[1];
                try
                {
                    Console.WriteLine("Username : " + _userName());
                    netManager.GetPortsInformation(paddr, _userName(), out portInfo);
                }
                catch (Error e)
                {
                    expandTextAndThrow(e);
                }
                catch (Middsol.CORBA.SystemException e)
                {
                    Console.WriteLine(e.ToString());
                    throwCannotConnect(iterator.Key, e.ToString());
                }

                for (int i = 0; i < portInfo.Length; ++i)
                {
                    stPort info = portInfo[i];
                    result = string.Copy(info.owner);
                }
            }
            return result;
        }

        /// <summary>
        /// Makes one netmanager round-trip per port. A port is kept when its owner differs from
        /// userName in an exact, case-sensitive comparison, and the input order is preserved.
        /// </summary>
        public ArrayList GetPortsNotOwned(ArrayList pList, string userName)
        {
            ArrayList result = new ArrayList();
            foreach (PortDescription pdesc in pList)
            {
                string currentOwner = getPortOwner(pdesc);
                if (currentOwner != userName)
                {
                    result.Add(pdesc);
                }
            }
            return result;
        }

        /// <summary>
        /// The output array is sized to portIDs but filled in chassis-enumeration order through
        /// portInfoCntr. Any slots past the returned entries keep default values with a null
        /// uniquePortNo, and GetPortInformation_impl stops at that null. CORBA system exceptions
        /// are not caught here and reach the caller as they are.
        /// </summary>
        public void GetPortInformation(string[] portIDs, out chPort[] portInfo)
        {
            portInfo = new chPort[portIDs.Length];
            Hashtable portMap = getSplitPortAddressesArray(portIDs);

            IDictionaryEnumerator iterator = portMap.GetEnumerator();
            int portInfoCntr = 0;
            while (iterator.MoveNext())
            {
                // Replaced by the out argument of GetPortsInformation.
                stPort[] portInf = new stPort[1];

                //get netManager
                ConfigChassis netManager = getNetManager((string)iterator.Key);

                //get stPortAddress
                stPortAddress[] paddrs = (stPortAddress[])iterator.Value;

                //call getPortsInformation
                try
                {
                    netManager.GetPortsInformation(paddrs, _userName(), out portInf);
                }
                catch (Error e)
                {
                    expandTextAndThrow(e);
                }

                for (int i = 0; i < portInf.Length; i++)
                {
                    portInfo[portInfoCntr].portAddr.chassisHostName =
                                    string.Copy(paddrs[i].chassisIp);
                    portInfo[portInfoCntr].portAddr.cardId = paddrs[i].cardId;
                    portInfo[portInfoCntr].portAddr.portId = paddrs[i].portId;
                    portInfo[portInfoCntr].linkSt = ConvertLinkState(portInf[i].linkState);
                    portInfo[portInfoCntr].owner = string.Copy(portInf[i].owner);
                    portInfo[portInfoCntr].speed = portInf[i].speed;
                    portInfo[portInfoCntr].typeName = string.Copy(portInf[i].typeName);
                    portInfo[portInfoCntr].duplex = portInf[i].duplex;
                    // The unique id is rebuilt in the same chassis;card;port form that
                    // getPortDescriptionFromUniqueId splits, for example "chassisA;1;4".
                    portInfo[portInfoCntr].uniquePortNo =
                                portInfo[portInfoCntr].portAddr.chassisHostName;
                    portInfo[portInfoCntr].uniquePortNo += ";";
                    portInfo[portInfoCntr].uniquePortNo +=
                                portInfo[portInfoCntr].portAddr.cardId;
                    portInfo[portInfoCntr].uniquePortNo += ";";
                    portInfo[portInfoCntr].uniquePortNo +=
                                portInfo[portInfoCntr].portAddr.portId;

                    portInfo[portInfoCntr].layer1Class = "";
                    //	Types allowed to portcfg to set
                    portInfo[portInfoCntr].allowedLayer1Types =
                                    new IChassisConfigPackage.Layer1Type[1];
                    portInfo[portInfoCntr].allowedLayer1Types[0] =
                                    IChassisConfigPackage.Layer1Type.Layer1GenericType;
                    portInfo[portInfoCntr].layer1Class =
                                fillAllowedLayer1Types( portInf[i].physicalType,
                                         ref portInfo[portInfoCntr].allowedLayer1Types);
                    ++portInfoCntr;
                }
            }
        }

        /// <summary>
        /// Copies an IDL port into the skeleton's Port type field by field. LinkDown and any
        /// unknown link state both map to kLinkDown.
        /// </summary>
        private ChassisConfigSkeleton.Port translateCorbaPort(IChassisConfigPackage.chPort i_port)
        {
            ChassisConfigSkeleton.Port result =
                new valdelin.tscs.ChassisConfigSkeleton.Port();

            result.portAddr.chassisHostName = i_port.portAddr.chassisHostName;
            result.portAddr.cardId = i_port.portAddr.cardId;
            result.portAddr.portId = i_port.portAddr.portId;
            result.typeName = i_port.typeName;
            result.owner = i_port.owner;
            switch (i_port.linkSt)
            {
                case IChassisConfigPackage.LinkState.LinkUp:
                    result.linkSt = ChassisConfigSkeleton.eLinkState.kLinkUp;
                    break;
                case IChassisConfigPackage.LinkState.LinkLoopBack:
                    result.linkSt =
                        ChassisConfigSkeleton.eLinkState.kLinkLoopBack;
                    break;
                case IChassisConfigPackage.LinkState.LinkpppUp:
                    result.linkSt =
                        ChassisConfigSkeleton.eLinkState.kLinkPPPUp;
                    break;
                case IChassisConfigPackage.LinkState.LinkDown:
                default:
                    result.linkSt =
                        ChassisConfigSkeleton.eLinkState.kLinkDown;
                    break;
            }

            result.speed = i_port.speed;
            result.duplex = i_port.duplex;
            result.uniquePortNo = i_port.uniquePortNo;
            result.layer1Class = i_port.layer1Class;

            // A null allowed-type array leaves the result's allowed list as the Port constructor
            // left it; otherwise one entry is added per input type, in order.
            if (i_port.allowedLayer1Types != null)
            {
                foreach (IChassisConfigPackage.Layer1Type type in
                                            i_port.allowedLayer1Types)
                {
                    // Starts as the generic type so that, if Assert.Verify returns for an unknown
                    // value, the generic type is what gets added.
                    ChassisConfigSkeleton.eLayer1Type allowedLayer1Type =
                        ChassisConfigSkeleton.eLayer1Type.kLayer1GenericType;
                    switch (type)
                    {
                        case IChassisConfigPackage.Layer1Type.Layer1GenericType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kLayer1GenericType;
                            break;
                        case IChassisConfigPackage.Layer1Type.BasicEthernetGenericType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kBasicEthernetGenericType;
                            break;
                        case IChassisConfigPackage.Layer1Type.EthernetFiberType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kEthernetFiberType;
                            break;
                        case IChassisConfigPackage.Layer1Type.EthernetFiberOnlyType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kEthernetFiberOnlyType;
                            break;
                        case IChassisConfigPackage.Layer1Type.EthernetGenericType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kEthernetGenericType;
                            break;
                        case IChassisConfigPackage.Layer1Type.EthernetELMType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kEthernetELMType;
                            break;
                        case IChassisConfigPackage.Layer1Type.EthernetDualPhyType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kEthernetDualPhyType;
                            break;
                        case IChassisConfigPackage.Layer1Type.GigabitEthernetGenericType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kGigabitEthernetGenericType;
                            break;
                        case IChassisConfigPackage.Layer1Type.GigabitXAUIType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kGigabitXAUIType;
                            break;
                        case IChassisConfigPackage.Layer1Type.GigabitXenPakType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kGigabitXenPakType;
                            break;
                        case IChassisConfigPackage.Layer1Type.FiberGenericType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kFiberGenericType;
                            break;
                        case IChassisConfigPackage.Layer1Type.ATMGenericType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kATMGenericType;
                            break;
                        case IChassisConfigPackage.Layer1Type.POSGenericType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kPOSGenericType;
                            break;
                        case IChassisConfigPackage.Layer1Type.TenGigabitLANType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kTenGigabitLANType;
                            break;
                        case IChassisConfigPackage.Layer1Type.TenGigabitWANType:
                            allowedLayer1Type =
                            ChassisConfigSkeleton.eLayer1Type.kTenGigabitWANType;
                            break;
                        default:
                            valdelin.ct.Assert.Verify(false);
                            break;
                    }
                    result.allowedLayer1Type.Add(allowedLayer1Type);
                }
            }

            return result;
        }

        /// <summary>
        /// Skeleton entry point: converts the request to a string array, gets IDL ports and
        /// translates each one. Because the batch method may leave trailing default entries, the
        /// loop ends at the first port without a uniquePortNo.
        /// </summary>
        protected override void GetPortInformation_impl(
                        ChassisConfigSkeleton.StringVector i_ports,
                        out ChassisConfigSkeleton.PortVector o_portInfo)
        {
            o_portInfo = new ChassisConfigSkeleton.PortVector();

            IChassisConfigPackage.chPort[] portInfo;
            GetPortInformation(stringListToStringArray(i_ports), out portInfo);
            foreach (IChassisConfigPackage.chPort port in portInfo)
            {
                // Default chPort entries have a null uniquePortNo; stopping here keeps
                // translateCorbaPort from seeing them.
                if (port.uniquePortNo == null)
                    break;
                ChassisConfigSkeleton.Port translatedPort = translateCorbaPort(port);
                o_portInfo.Add(translatedPort);
            }
        }
	}
}
