/*
 * Carries out the skeleton's _impl calls for versions, reachability, the detailed topology,
 * chassis settings, packages, NICs of multi-NIC chassis and management machines (CPD) by
 * forwarding them to remote proxies from getNetManager, getMultiNic or getCPDConfig. Most methods
 * follow one pattern: get the proxy, make the call with _userName(), hand an Error to
 * expandTextAndThrow and turn a CORBA SystemException into throwCannotConnect with its text. Calls
 * that cover several chassis or machines first group their targets and then make one remote call
 * per group. Chassis calls that return a SyncObject are waited on through waitAndDestroy.
 * PingChassis_impl departs from the pattern: it reports failure as false and drops the chassis'
 * cached proxies.
 */
using System;
using System.Collections;
using System.IO;
using ixlevik.netmanager;
using valdelin.ct;

namespace valdelin.tscs
{
    /// <summary>
    /// The ChassisConfig methods for NICs, management machines (CPD), packages, versions, the
    /// detailed topology and the chassis-wide settings.
    /// </summary>
    public partial class ChassisConfig : ChassisConfigSkeleton, IMMonitorInterface
    {
        // Chassis operation that holds the delay before a start command starts transmit.
        private const string kDelayStartTransmitOperation = "DelayStartTransmitTime";

        /// <summary>
        /// Turns the null that getNetManager gives for an unreachable or unlisted chassis into the
        /// CannotConnect ServerException, so callers can use the result directly. Because the
        /// one-argument getNetManager looks for the master, calls for a chain's slave go to the
        /// master's netmanager.
        /// </summary>
        private ConfigChassis connectedNetManager(string i_chassisIp)
        {
            ConfigChassis netManager = getNetManager(i_chassisIp);
            if (netManager == null)
            {
                throwCannotConnect(i_chassisIp);
            }
            return netManager;
        }

        /// <summary>
        /// Waits at most kSyncWaitMs (1000 ms). A SyncObject still reporting S_RUNNING after that
        /// is left alive; it is destroyed on any other status.
        /// </summary>
        private void waitAndDestroy(SyncObject i_so)
        {
            ixlevik.netmanager.SyncObjectPackage.SyncStatus status = i_so.Wait(kSyncWaitMs);
            if (status != ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_RUNNING)
            {
                i_so.Destroy();
            }
        }

        #region Versions and reachability
        protected override void GetHardwareManagerBuildVersion_impl(string i_machineIp, out string o_version)
        {
            // The out parameter must be assigned on every path, including after a catch, so it
            // starts empty before the remote call.
            o_version = "";
            try
            {
                o_version = connectedNetManager(i_machineIp).getHardwareManagerVersion(_userName());
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(i_machineIp, ex.ToString());
            }
        }

        protected override void DoesChassisSupportMultiNic_impl(string i_chassisHostName, out bool o_retVal)
        {
            o_retVal = doesApiSupportsMultiNic(GetIxOSVersion(i_chassisHostName));
        }

        /// <summary>
        /// True when the netmanager of the chassis answers a ping.
        /// </summary>
        protected override void PingChassis_impl(string i_chassisHostName, out bool o_retval)
        {
            // A chassis missing from netmanagers.ini, or whose reference cannot be narrowed,
            // yields a null proxy and answers false here instead of throwing.
            o_retval = false;
            ConfigChassis netManager = getNetManager(i_chassisHostName);
            if (netManager == null)
            {
                return;
            }
            try
            {
                // Only a CORBA SystemException is caught, so an Error raised by the netmanager
                // still reaches the caller.
                netManager.PswPing();
                o_retval = true;
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                Console.WriteLine(ex.ToString());
                // Forgetting the cached proxies makes the next call for this chassis resolve and
                // connect anew.
                OnNetManagerConnectionDown(i_chassisHostName);
            }
        }
        #endregion

        #region Detailed topology and chassis settings
        protected override void GetDetailedChassisTopology_impl(string i_chassisHostName,
            out ChassisConfigSkeleton.XPChassis2 o_chassis, out ChassisConfigSkeleton.PortAddressWithPropertiesVector o_portVec)
        {
            o_chassis = new ChassisConfigSkeleton.XPChassis2();
            o_portVec = new ChassisConfigSkeleton.PortAddressWithPropertiesVector();

            // The card and port lists come through GetChassisTopology, which keeps the port maps.
            IChassisConfigPackage.chChassis lChassis;
            // This call has to come first, because its result supplies the identity fields and the
            // card list copied below.
            GetChassisTopology(i_chassisHostName, out lChassis);

            // A localhost name is replaced with this machine's first management address, both as
            // the proxy target and as the chassis argument of the V2 call.
            string chassisIp = localHost2MngmtIp(i_chassisHostName);
            stChassis_V2 cs = new stChassis_V2();
            int cableLength = 0;
            ixlevik.netmanager.PortAddressWithProperties[] ports = null;
            try
            {
                connectedNetManager(chassisIp).GetDetailedChassisTopology_V2(chassisIp, _userName(), out cs, out cableLength, out ports);
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(chassisIp, ex.ToString());
            }

            // Identity, sequence number and master flag come from GetChassisTopology; the cable
            // length and time source come from the V2 reply.
            o_chassis.chassisId = lChassis.chassisId;
            o_chassis.chassisName = lChassis.chassisName;
            o_chassis.managementIp = lChassis.managementIp;
            o_chassis.typeName = lChassis.typeName;
            o_chassis.sequenceNumber = lChassis.sequenceNumber;
            o_chassis.master = lChassis.master;
            o_chassis.cableLength = cableLength;
            // The netmanager's numeric time source is cast straight to the skeleton enum, so both
            // must keep the same numbering.
            o_chassis.timeSource = (ChassisConfigSkeleton.eTimeSource)cs.timeSource;
            foreach (IChassisConfigPackage.chCard corbaCard in lChassis.chcardVector)
            {
                Card card = new Card();
                card.cardId = corbaCard.cardId;
                card.typeName = corbaCard.typeName;
                card.cardVersion = corbaCard.cardVersion;
                card.fpgaVersion = corbaCard.fpgaVersion;
                foreach (IChassisConfigPackage.chPort port in corbaCard.chportVector)
                {
                    card.portVector.Add(translateCorbaPort(port));
                }
                o_chassis.cardVector.Add(card);
            }

            // One properties entry is built for each port the V2 reply lists, independent of the
            // cards and ports copied from GetChassisTopology above.
            foreach (ixlevik.netmanager.PortAddressWithProperties port in ports)
            {
                // One entry for each of the 19 port capability values.
                IChassisConfigPackage.CapabilityMatrix[] capabilities = new IChassisConfigPackage.CapabilityMatrix[19];
                FillPortCapabilityVector(ref capabilities, port.capabilityVector);

                ChassisConfigSkeleton.PortAddressWithProperties properties = new ChassisConfigSkeleton.PortAddressWithProperties();
                properties.cardID = port.cardID;
                properties.portID = port.portID;
                // One skeleton matrix is added for each entry of the array, with the port
                // attribute translated and the availability value copied unchanged.
                foreach (IChassisConfigPackage.CapabilityMatrix capability in capabilities)
                {
                    ChassisConfigSkeleton.CapabilityMatrix matrix = new ChassisConfigSkeleton.CapabilityMatrix();
                    matrix.portAttrib = translatePortAttribute(capability.portAttrib);
                    matrix.featureCapability = capability.featureAvailability;
                    properties.capabilityVector.Add(matrix);
                }
                o_portVec.Add(properties);
            }
        }

        protected override void GetChassisTimeSource_impl(string i_chassisIp, out ChassisConfigSkeleton.eTimeSource o_source)
        {
            // Starts as kInternal so the out value is assigned even when an exception leaves the
            // try block; the cable length and port list of the reply are not used.
            o_source = ChassisConfigSkeleton.eTimeSource.kInternal;
            string chassisIp = localHost2MngmtIp(i_chassisIp);
            try
            {
                stChassis_V2 cs;
                int cableLength;
                ixlevik.netmanager.PortAddressWithProperties[] ports;
                connectedNetManager(chassisIp).GetDetailedChassisTopology_V2(chassisIp, _userName(), out cs, out cableLength, out ports);
                o_source = (ChassisConfigSkeleton.eTimeSource)cs.timeSource;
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
        /// The delay is a chassis operation of the chain's master.
        /// </summary>
        protected override void SetDelayStartTransmitTime_impl(string i_masterChassisIp, int i_delay)
        {
            // The delay travels as the decimal text of the integer (500 becomes "500") in a single
            // operation addressed to the master chassis itself.
            ChassisOperations[] operations = new ChassisOperations[] { new ChassisOperations(i_masterChassisIp,
                new Operation[] { new Operation(kDelayStartTransmitOperation, i_delay.ToString()) }) };
            try
            {
                ChassisOperationResults[] results;
                connectedNetManager(i_masterChassisIp).SetChassisOperations(operations, _userName(), out results);
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(i_masterChassisIp, ex.ToString());
            }
        }

        protected override void GetDelayStartTransmitTime_impl(string i_masterChassisIp, out int o_delay)
        {
            o_delay = 0;
            // The query sends the same operation name with an empty value; the reply carries the
            // value that is read below.
            ChassisOperations[] operations = new ChassisOperations[] { new ChassisOperations(i_masterChassisIp,
                new Operation[] { new Operation(kDelayStartTransmitOperation, "") }) };
            try
            {
                ChassisOperationResults[] results;
                connectedNetManager(i_masterChassisIp).GetChassisOperations(operations, _userName(), out results);
                // Every returned result is scanned, so if several carry the operation the last one
                // wins, and the delay stays 0 when none does. The value is read with
                // Convert.ToInt32, and a FormatException from it is handled by neither catch
                // below.
                foreach (ChassisOperationResults result in results)
                {
                    foreach (OperationResult opResult in result.opResList)
                    {
                        if (opResult.op.type == kDelayStartTransmitOperation)
                        {
                            o_delay = Convert.ToInt32(opResult.op._value);
                        }
                    }
                }
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(i_masterChassisIp, ex.ToString());
            }
        }

        protected override void GetFailedPortsForLayer1_impl(out ChassisConfigSkeleton.StringVector o_portsFailed)
        {
            // A new vector is filled with the failed port ids, so the caller gets its own
            // collection rather than m_layer1V2FailedPorts.
            o_portsFailed = new ChassisConfigSkeleton.StringVector();
            foreach (string port in m_layer1V2FailedPorts)
            {
                o_portsFailed.Add(port);
            }
        }
        #endregion

        #region Packages
        /// <summary>
        /// Uploads the package file to each chassis and installs it on the listed ports.
        /// </summary>
        protected override void DownloadPackagesToPorts_impl(ChassisConfigSkeleton.StringVector i_ports, FileTransferContext i_File, string i_fileName)
        {
            // Ports are grouped by their own chassis, not by master; connectedNetManager still
            // reaches a slave through its master's netmanager.
            Hashtable chassisPorts = getSplitPortAddressesArray(stringListToStringArray(i_ports));
            foreach (DictionaryEntry entry in chassisPorts)
            {
                string chassisIp = (string)entry.Key;
                try
                {
                    // Each chassis gets a DodObject of its own that is destroyed at the end,
                    // unlike DodDownLoadAllPackagesToPorts, which reuses one per port group. The
                    // file is read from the transfer context's path but stored on the chassis
                    // under i_fileName, and that name is what the install step refers to.
                    DodObject dod = connectedNetManager(chassisIp).CreateDodObject(_userName());
                    dod.BeginUpload(i_fileName);
                    using (FileStream fs = new FileStream(i_File.GetFilePath(), FileMode.Open, FileAccess.Read))
                    {
                        byte[] buffer = new byte[kSegmentSize];
                        int count;
                        // The file goes up in segments of at most kSegmentSize bytes, the last one
                        // trimmed to its length; a 1,200,000-byte file is sent as 524288, 524288
                        // and 151424 bytes.
                        while ((count = fs.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            byte[] segment = new byte[count];
                            Array.Copy(buffer, segment, count);
                            dod.UpLoad(segment);
                        }
                    }
                    dod.EndUpload();
                    // The install is waited on through waitAndDestroy before the DodObject is
                    // destroyed.
                    waitAndDestroy(dod.DownLoadPackagesToPorts(new string[] { i_fileName }, (stPortAddress[])entry.Value, kSyncWaitMs));
                    dod.Destroy();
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

        protected override void DeletePackagesFromPorts_impl(ChassisConfigSkeleton.StringVector i_ports, ChassisConfigSkeleton.StringVector i_packages)
        {
            // Package names are passed as the caller gave them, whereas DodDeletePackages strips
            // each path down to its file name.
            Hashtable chassisPorts = getSplitPortAddressesArray(stringListToStringArray(i_ports));
            foreach (DictionaryEntry entry in chassisPorts)
            {
                string chassisIp = (string)entry.Key;
                try
                {
                    // Deletion goes through the netmanager's own DeletePackages, with no
                    // DodObject, once for each chassis.
                    waitAndDestroy(connectedNetManager(chassisIp).DeletePackages((stPortAddress[])entry.Value,
                        stringListToStringArray(i_packages), _userName()));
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

        #region NICs of multi-NIC chassis
        protected override void GetNicVector_impl(string i_uniquePortId, out ChassisConfigSkeleton.SeqNicVector o_nics)
        {
            o_nics = new ChassisConfigSkeleton.SeqNicVector();
            // There is no IxOS version check here, unlike GetNicDescriptionList; a chassis not
            // listed in netmanagers.ini makes getMultiNic raise CannotConnect.
            PortDescription pdesc = getPortDescriptionFromUniqueId(i_uniquePortId);
            ixlevik.netmanager.MultiNicPackage.stNic[] nics = null;
            try
            {
                getMultiNic(pdesc.chassis).GetNicVector(new stPortAddress(pdesc.chassis, pdesc.card, pdesc.port), out nics);
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(pdesc.chassis, ex.ToString());
            }
            foreach (ixlevik.netmanager.MultiNicPackage.stNic nic in nics)
            {
                ChassisConfigSkeleton.ChNic chNic = new ChassisConfigSkeleton.ChNic();
                // The chassis, card and port come from the parsed unique id; only the NIC id and
                // the NIC's properties come from the reply.
                chNic.nicAddress.chassisIp = pdesc.chassis;
                chNic.nicAddress.cardId = pdesc.card;
                chNic.nicAddress.portId = pdesc.port;
                chNic.nicAddress.nicId = nic.nicId;
                chNic.typeName = nic.typeName;
                chNic.linkState = nic.linkState;
                chNic.speed = nic.speed;
                chNic.duplex = nic.duplex;
                // The numeric physical type is cast to the skeleton's layer 1 enum, so both
                // numberings must match.
                chNic.physicalType = (ChassisConfigSkeleton.eLayer1Type)nic.physicalType;
                o_nics.Add(chNic);
            }
        }

        /// <summary>
        /// Groups NIC addresses by their chassisIp text exactly as given, without master mapping or
        /// case folding, keeping the input order within each group. For example A/1/1/0, A/1/1/1
        /// and B/2/3/0 give A with two addresses and B with one.
        /// </summary>
        private static Hashtable splitNicsByChassis(ChassisConfigSkeleton.SeqNicAddressVector i_nics)
        {
            Hashtable lists = new Hashtable();
            foreach (ChassisConfigSkeleton.ChNicAddress nic in i_nics)
            {
                if (!lists.Contains(nic.chassisIp))
                {
                    lists[nic.chassisIp] = new ArrayList();
                }
                ((ArrayList)lists[nic.chassisIp]).Add(
                    new ixlevik.netmanager.MultiNicPackage.stNicAddress(nic.chassisIp, nic.cardId, nic.portId, nic.nicId));
            }
            return lists;
        }

        protected override void SetFactoryDefaultsForNics_impl(ChassisConfigSkeleton.SeqNicAddressVector i_nics)
        {
            // One SetFactoryDefaults call is made per chassis, each waited on through
            // waitAndDestroy; an exception on one chassis ends the loop, and Hashtable order
            // decides which chassis were already done.
            foreach (DictionaryEntry entry in splitNicsByChassis(i_nics))
            {
                string chassisIp = (string)entry.Key;
                try
                {
                    waitAndDestroy(getMultiNic(chassisIp).SetFactoryDefaults(
                        (ixlevik.netmanager.MultiNicPackage.stNicAddress[])((ArrayList)entry.Value).ToArray(typeof(ixlevik.netmanager.MultiNicPackage.stNicAddress)),
                        _userName()));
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

        protected override void ConfigurePhysicalForNics_impl(ChassisConfigSkeleton.SeqNicAddressVector i_nics, string i_xml)
        {
            // Every chassis gets the same XML, and this call returns no SyncObject to wait on.
            foreach (DictionaryEntry entry in splitNicsByChassis(i_nics))
            {
                string chassisIp = (string)entry.Key;
                try
                {
                    getMultiNic(chassisIp).ConfigurePhysical(
                        (ixlevik.netmanager.MultiNicPackage.stNicAddress[])((ArrayList)entry.Value).ToArray(typeof(ixlevik.netmanager.MultiNicPackage.stNicAddress)),
                        i_xml, _userName());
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

        #region Management machines (CPD)
        protected override void GetVersion_impl(string i_machineIp, out string o_version)
        {
            o_version = "";
            try
            {
                // Management machine calls use the CPDConfig object resolved from the machine's
                // netmanagers.ini address; a machine not listed there raises CannotConnect.
                o_version = getCPDConfig(i_machineIp).GetVersion(_userName());
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(i_machineIp, ex.ToString());
            }
        }

        protected override void GetManagementNicVector_impl(string i_machineIp, out ChassisConfigSkeleton.CPDNicAddressVector o_nicVector)
        {
            o_nicVector = new ChassisConfigSkeleton.CPDNicAddressVector();
            // Starts as an empty array so the loop after the try block has a definitely assigned
            // value and adds nothing if no NIC ids arrive.
            int[] nics = new int[0];
            try
            {
                getCPDConfig(i_machineIp).GetManagementNicVector(_userName(), out nics);
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(i_machineIp, ex.ToString());
            }
            // Each NIC id becomes an address paired with the machine it was asked for.
            foreach (int nicId in nics)
            {
                ChassisConfigSkeleton.CPDNicAddress address = new ChassisConfigSkeleton.CPDNicAddress();
                address.machineIp = i_machineIp;
                address.nicId = nicId;
                o_nicVector.Add(address);
            }
        }

        protected override void SetHostname_impl(string i_machineIp, string i_hostname)
        {
            try
            {
                getCPDConfig(i_machineIp).SetHostname(_userName(), i_hostname);
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(i_machineIp, ex.ToString());
            }
        }

        protected override void SetDnsServer_impl(string i_machineIp, int i_dnsServer)
        {
            try
            {
                getCPDConfig(i_machineIp).SetDnsServer(_userName(), i_dnsServer);
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(i_machineIp, ex.ToString());
            }
        }

        protected override void SetDhcp_impl(ChassisConfigSkeleton.CPDNicAddress i_nicAddress)
        {
            try
            {
                getCPDConfig(i_nicAddress.machineIp).SetDhcp(_userName(), i_nicAddress.nicId);
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(i_nicAddress.machineIp, ex.ToString());
            }
        }

        protected override void SetStaticIp_impl(ChassisConfigSkeleton.CPDNicAddress i_nicAddress, int i_ip, int i_netmask, int i_gateway)
        {
            try
            {
                // The address, netmask and gateway integers are passed to the machine unchanged.
                getCPDConfig(i_nicAddress.machineIp).SetStaticIp(_userName(), i_nicAddress.nicId, i_ip, i_netmask, i_gateway);
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(i_nicAddress.machineIp, ex.ToString());
            }
        }

        protected override void GetKernelCrashDump_impl(string i_machineIp, out string o_crashDump)
        {
            // Assigned before the call so the out value is set on every path the compiler sees.
            o_crashDump = "";
            try
            {
                getCPDConfig(i_machineIp).GetKernelCrashDump(_userName(), out o_crashDump);
            }
            catch (Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                throwCannotConnect(i_machineIp, ex.ToString());
            }
        }

        /// <summary>
        /// Applies the configuration to the listed NICs, one call for each machine.
        /// </summary>
        protected override void CPDConfigurePhysical_impl(ChassisConfigSkeleton.CPDNicAddressVector i_nicAddressVector, string i_configuration)
        {
            // Collects NIC ids per machine so each machine gets one call; for example (m1,0),
            // (m1,1), (m2,0) give m1 with [0, 1] and m2 with [0].
            Hashtable machineNics = new Hashtable();
            foreach (ChassisConfigSkeleton.CPDNicAddress address in i_nicAddressVector)
            {
                if (!machineNics.Contains(address.machineIp))
                {
                    machineNics[address.machineIp] = new ArrayList();
                }
                ((ArrayList)machineNics[address.machineIp]).Add(address.nicId);
            }
            foreach (DictionaryEntry entry in machineNics)
            {
                string machineIp = (string)entry.Key;
                try
                {
                    // The ArrayList holds boxed ints, which ToArray(typeof(int)) turns into the
                    // int[] the remote call expects.
                    getCPDConfig(machineIp).ConfigurePhysical(_userName(), (int[])((ArrayList)entry.Value).ToArray(typeof(int)), i_configuration);
                }
                catch (Error e)
                {
                    expandTextAndThrow(e);
                }
                catch (Middsol.CORBA.SystemException ex)
                {
                    throwCannotConnect(machineIp, ex.ToString());
                }
            }
        }
        #endregion
    }
}
