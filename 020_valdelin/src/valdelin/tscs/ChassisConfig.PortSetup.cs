/*
 * Sends port operations to the network manager of each chassis: factory and mode defaults,
 * physical-layer XML configuration, base address changes, capture, transmit, latency and timestamp
 * commands. Most public methods follow one path. getSplitPortAddressesArray splits the port
 * strings into a Hashtable keyed by chassis, getNetManager fetches a ConfigChassis for each key,
 * and that manager is called with the chassis's stPortAddress array and _userName(). The protected
 * *_impl overrides turn ChassisConfigSkeleton.StringVector arguments into string arrays for these
 * methods, and turn results back. m_connectedChassis, m_chassisToBaseaddressMap and
 * m_chassisTopologyCallList carry connection names, base addresses and topology entries from one
 * call to the next.
 */
using System;
using System.Collections;
using System.Xml.XPath;

namespace valdelin.tscs
{
    public partial class ChassisConfig : ChassisConfigSkeleton, valdelin.ct.IMMonitorInterface
    {
        /// <summary>
        /// Applies factory defaults chassis by chassis. It returns in o_strports one
        /// "chassisIp;cardId;portId" string for each port that a chassis's sync object reports
        /// back. Chassis are visited in Hashtable enumeration order, so the output is grouped by
        /// chassis in no fixed order, not in the order of a_ports.
        /// </summary>
        public void SetFactoryDefaults_V2(string[] a_ports, out string[] o_strports)
        {
            updateTopologyFromChain();
            // Each key is a chassis string passed to getNetManager, and each value is the
            // stPortAddress[] of that chassis's ports, as the casts below require.
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            ArrayList vecPortList = new ArrayList();
            while (iter.MoveNext())
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                // A null manager means no connection to this chassis; throwCannotConnect is given
                // the chassis key.
                if (nm == null)
                    throwCannotConnect(iter.Key);
                // so and status start as null and S_NOTSTARTED, so the finally block sees these
                // values if the call to the manager fails before a sync object or status is
                // obtained.
                ixlevik.netmanager.SyncObject so = null;
                ixlevik.netmanager.SyncObjectPackage.SyncStatus status = ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_NOTSTARTED;
                try
                {
                    so = nm.SetFactoryDefaults_V2((ixlevik.netmanager.stPortAddress[])iter.Value, _userName());
                    // The status returned by Wait decides in finally whether the sync object is
                    // destroyed. The port list is read straight afterwards, whatever status came
                    // back.
                    status = so.Wait(1000);
                    ixlevik.netmanager.stPortAddress[] p_addr;
                    so.getPortList(out p_addr);
                    for (int i = 0; i < p_addr.Length; i++)
                    {
                        // Example: chassisIp "chassisA", cardId 2 and portId 5 give
                        // "chassisA;2;5".
                        string info = p_addr[i].chassisIp + ";" + p_addr[i].cardId + ";" + p_addr[i].portId;
                        vecPortList.Add(info);
                    }
                }
                catch (valdelin.Error e)
                {
                    // Product errors go to expandTextAndThrow. CORBA system exceptions below are
                    // printed to the console and passed to throwCannotConnect with this chassis
                    // key.
                    expandTextAndThrow(e);
                }
                catch (Middsol.CORBA.SystemException ex)
                {
                    System.Console.WriteLine(ex.ToString());
                    throwCannotConnect(iter.Key, ex.ToString());
                }
                finally
                {
                    // Destroy is called only for the three statuses listed. If Wait was never
                    // reached or returned any other status, the sync object is not destroyed here.
                    if ((status == ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_COMPLETED_NO_ERROR) || (status == ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_ABORTED) || (status == ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_ERROR))
                    {
                        so.Destroy();
                    }
                }
            }
            // Copies the collected strings into the out array in collection order; with no ports
            // the array is empty.
            o_strports = new string[vecPortList.Count];
            for (int i = 0; i < vecPortList.Count; i++)
                o_strports[i] = (string)vecPortList[i];
        }

        /// <summary>
        /// Converts the skeleton's StringVector to string[], runs SetFactoryDefaults_V2, and copies
        /// each result string into a new StringVector in the same order.
        /// </summary>
        protected override void SetFactoryDefaults_V2_impl(ChassisConfigSkeleton.StringVector i_ports, out ChassisConfigSkeleton.StringVector o_ports)
        {
            o_ports = new ChassisConfigSkeleton.StringVector();
            string[] strStringVector;
            SetFactoryDefaults_V2(stringListToStringArray(i_ports), out strStringVector);
            for (int i = 0; i < strStringVector.Length; i++)
            {
                o_ports.Add(strStringVector[i]);
            }
        }

        /// <summary>
        /// Applies mode defaults per chassis and returns no ports. The path depends on the version
        /// GetIxOSVersion gives for each chassis. When doesApiSupportsMultiNic is false, the
        /// manager's SetModeDefaults is called and awaited through a sync object; otherwise the
        /// ports go to callSetFactoryDefaults.
        /// </summary>
        public void SetModeDefaults(string[] a_ports)
        {
            updateTopologyFromChain();
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            while (iter.MoveNext())
            {
				if (!doesApiSupportsMultiNic(GetIxOSVersion((string)iter.Key)))
				{
					ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
					if (nm == null)
						throwCannotConnect(iter.Key);
					ixlevik.netmanager.SyncObject so = null;
					ixlevik.netmanager.SyncObjectPackage.SyncStatus status = ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_NOTSTARTED;
					try
					{
						// Same sync-object handling as SetFactoryDefaults_V2, except that the sync
						// object's port list is not read.
						so = nm.SetModeDefaults((ixlevik.netmanager.stPortAddress[])iter.Value, _userName());
						status = so.Wait(1000);
					}
					catch (valdelin.Error e)
					{
						expandTextAndThrow(e);
					}
					catch (Middsol.CORBA.SystemException ex)
					{
						System.Console.WriteLine(ex.ToString());
						throwCannotConnect(iter.Key, ex.ToString());
					}
					finally
					{
						// The same three terminal statuses decide whether Destroy runs.
						if ((status == ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_COMPLETED_NO_ERROR) || (status == ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_ABORTED) || (status == ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_ERROR))
						{
							so.Destroy();
						}
					}
				}
				else
				{
					// For chassis on the multi-NIC path, no sync object is made in this method.
					callSetFactoryDefaults((ixlevik.netmanager.stPortAddress[])iter.Value);
				}
			}
		}

        protected override void SetModeDefaults_impl(ChassisConfigSkeleton.StringVector i_ports)
        {
            // Turns the StringVector into string[] and passes it to SetModeDefaults.
            SetModeDefaults(stringListToStringArray(i_ports));
        }

        /// <summary>
        /// Mode-defaults counterpart of SetFactoryDefaults_V2. It calls the manager's
        /// SetModeDefaults_V2 with no version check and returns the reported ports as
        /// "chassisIp;cardId;portId" strings, grouped by chassis.
        /// </summary>
        public void SetModeDefaults_V2(string[] a_ports, out string[] o_strports)
        {
            updateTopologyFromChain();
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            ArrayList vecPortList = new ArrayList();
            while (iter.MoveNext())
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                if (nm == null)
                    throwCannotConnect(iter.Key);
                ixlevik.netmanager.SyncObject so = null;
                ixlevik.netmanager.SyncObjectPackage.SyncStatus status = ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_NOTSTARTED;
                try
                {
                    so = nm.SetModeDefaults_V2((ixlevik.netmanager.stPortAddress[])iter.Value, _userName());
                    status = so.Wait(1000);
                    ixlevik.netmanager.stPortAddress[] p_addr;
                    so.getPortList(out p_addr);
                    for (int i = 0; i < p_addr.Length; i++)
                    {
                        string info = p_addr[i].chassisIp + ";" + p_addr[i].cardId + ";" + p_addr[i].portId;
                        vecPortList.Add(info);
                    }
                }
                catch (valdelin.Error e)
                {
                    expandTextAndThrow(e);
                }
                catch (Middsol.CORBA.SystemException ex)
                {
                    System.Console.WriteLine(ex.ToString());
                    throwCannotConnect(iter.Key, ex.ToString());
                }
                finally
                {
                    // Destroy runs only for the completed, aborted or error status.
                    if ((status == ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_COMPLETED_NO_ERROR) || (status == ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_ABORTED) || (status == ixlevik.netmanager.SyncObjectPackage.SyncStatus.S_ERROR))
                    {
                        so.Destroy();
                    }
                }
            }
            o_strports = new string[vecPortList.Count];
            for (int i = 0; i < vecPortList.Count; i++)
                o_strports[i] = (string)vecPortList[i];
        }

        protected override void SetModeDefaults_V2_impl(ChassisConfigSkeleton.StringVector i_ports, out ChassisConfigSkeleton.StringVector o_ports)
        {
            // Result strings are copied one by one into a fresh StringVector in order.
            o_ports = new ChassisConfigSkeleton.StringVector();
            string[] strStringVector;
            SetModeDefaults_V2(stringListToStringArray(i_ports), out strStringVector);
            for (int i = 0; i < strStringVector.Length; i++)
            {
                o_ports.Add(strStringVector[i]);
            }
        }

        /// <summary>
        /// Sends one XML physical configuration to every chassis that holds ports from portIDArray,
        /// without refreshing topology first. Chassis whose version passes doesApiSupportsMultiNic
        /// go to callConfigurePhysicalForNics with the same xml; the rest get a direct
        /// ConfigurePhysical call.
        /// </summary>
        public void ConfigurePhysical(string[] portIDArray, string xml)
        {
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(portIDArray);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            while (iter.MoveNext())
            {
				if (!doesApiSupportsMultiNic(GetIxOSVersion((string)iter.Key)))
				{
					ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
					if (nm == null)
						throwCannotConnect(iter.Key);
					try
					{
						// A direct call with no sync object, so there is nothing to destroy
						// afterwards.
						nm.ConfigurePhysical((ixlevik.netmanager.stPortAddress[])iter.Value, xml, _userName());
					}
					catch (valdelin.Error e)
					{
						expandTextAndThrow(e);
					}
					catch (Middsol.CORBA.SystemException ex)
					{
						System.Console.WriteLine(ex.ToString());
						throwCannotConnect(iter.Key, ex.ToString());
					}
				}
				else
				{
					callConfigurePhysicalForNics((ixlevik.netmanager.stPortAddress[])iter.Value, xml);
				}
			}
		}

        protected override void ConfigurePhysical_impl(ChassisConfigSkeleton.StringVector i_ports, string i_xml)
        {
            // Turns the StringVector into string[] and forwards the XML unchanged.
            ConfigurePhysical(stringListToStringArray(i_ports), i_xml);
        }

        /// <summary>
        /// Like ConfigurePhysical, but it collects the ports that ConfigurePhysical_V2 reports
        /// back. The call is made only for chassis where doesApiSupportsMultiNic is false; other
        /// chassis add nothing to o_strports.
        /// </summary>
        public void ConfigurePhysical_V2(string[] portIDArray, string xml, out string[] o_strports)
        {
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(portIDArray);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            ArrayList vecPortList = new ArrayList();
            while (iter.MoveNext())
            {
                if (!doesApiSupportsMultiNic(GetIxOSVersion((string)iter.Key)))
                {
                    ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                    if (nm == null)
                        throwCannotConnect(iter.Key);
                    try
                    {
                        ixlevik.netmanager.stPortAddress[] p_addr;
                        // p_addr comes back as an out argument of this call, not from a sync
                        // object.
                        nm.ConfigurePhysical_V2((ixlevik.netmanager.stPortAddress[])iter.Value, xml,_userName(), out p_addr);
                        for (int i = 0; i < p_addr.Length; i++)
                        {
                            string info = p_addr[i].chassisIp + ";" + p_addr[i].cardId + ";" + p_addr[i].portId;
                            vecPortList.Add(info);
                        }
                    }
                    catch (valdelin.Error e)
                    {
                        expandTextAndThrow(e);
                    }
                    catch (Middsol.CORBA.SystemException ex)
                    {
                        System.Console.WriteLine(ex.ToString());
                        throwCannotConnect(iter.Key, ex.ToString());
                    }
                }
            }
            o_strports = new string[vecPortList.Count];
            for (int i = 0; i < vecPortList.Count; i++)
                o_strports[i] = (string)vecPortList[i];
        }

        protected override void ConfigurePhysical_V2_impl(ChassisConfigSkeleton.StringVector i_ports, string i_xml, out ChassisConfigSkeleton.StringVector o_ports)
        {
            // The output vector is created before the call, so it exists even when the result
            // array is empty.
            o_ports = new ChassisConfigSkeleton.StringVector();
            string[] strStringVector;
            ConfigurePhysical_V2(stringListToStringArray(i_ports), i_xml, out strStringVector);
            for (int i = 0; i < strStringVector.Length; i++)
            {
                o_ports.Add(strStringVector[i]);
            }
        }

        /// <summary>
        /// Applies several XML settings in one pass: xmlPortMap maps each XML string to the port
        /// strings that should receive it. The entries are regrouped by chassis, so each chassis
        /// gets one ConfigurePhysicalConsolidated call that holds every XML and port group touching
        /// it. The ports each chassis reports back are returned as "chassisIp;cardId;portId"
        /// strings.
        /// </summary>
        public void ConfigurePhysical_V3(Hashtable xmlPortMap, out string[] o_strports)
        {
            ArrayList vecPortList = new ArrayList();
            // Sum of the port counts over every XML and chassis group; it sets the size of
            // strDescArray.
            int actualPortCount = 0;
            IDictionaryEnumerator ih = xmlPortMap.GetEnumerator();
            // loop in the xml port hashmap - (keys are xmls, values are arrays of port descriptors
            // create combined hashtable, indexed by chassis, of array lists of Layer1Info objects
            Hashtable combinedHashTable = new Hashtable();
            while (ih.MoveNext())
            {
                // Each value must be a string[] of port strings and each key an XML string, or the
                // casts throw.
                string[] ps = (string[])ih.Value;
                string xml = (string)ih.Key;
                Hashtable ht_ps_addresses = getSplitPortAddressesArray(ps);
                IDictionaryEnumerator ie = ht_ps_addresses.GetEnumerator();
                while (ie.MoveNext())
                {
                    string chKey = (string)ie.Key;
                    ixlevik.netmanager.Layer1Info l1 = new ixlevik.netmanager.Layer1Info();
                    l1.xml = xml;
                    l1.ports = (ixlevik.netmanager.stPortAddress[])ie.Value;
                    // Example: xmlA on p1 (chassis c1) and p2 (c2), plus xmlB on p3 (c1), gives c1
                    // -> [Layer1Info(xmlA,[p1]), Layer1Info(xmlB,[p3])] and c2 ->
                    // [Layer1Info(xmlA,[p2])], with actualPortCount 3.
                    actualPortCount += l1.ports.Length;
                    // A chassis seen again under another XML has its new group appended to the
                    // existing list, not written over it.
                    if (combinedHashTable.ContainsKey(chKey))
                    {
                        ArrayList xmlPM = (ArrayList)combinedHashTable[chKey];
                        xmlPM.Add(l1);
                    }
                    else
                    {
                        ArrayList xmlPM = new ArrayList();
                        xmlPM.Add(l1);
                        combinedHashTable[chKey] = xmlPM;
                    }
                }
            }
            // now that we have the combined hash table, loop thru it
            string[] strDescArray = new string[actualPortCount];
            // k runs across all chassis, so strDescArray is filled one chassis after another in
            // enumeration order.
            int k=0;
            IDictionaryEnumerator ihc = combinedHashTable.GetEnumerator();
            while (ihc.MoveNext())
            {
                // The consolidated call is made only where doesApiSupportsMultiNic is false for
                // the chassis version.
                if (!doesApiSupportsMultiNic(GetIxOSVersion((string)ihc.Key)))
                {
                    ixlevik.netmanager.ConfigChassis nm = getNetManager((string)ihc.Key);
                    if (nm == null)
                        throwCannotConnect(ihc.Key);
                    try
                    {
                        ArrayList xmlPM = (ArrayList)ihc.Value;
                        // One element per XML group on this chassis, in the order the groups were
                        // added to the list.
                        ixlevik.netmanager.Layer1Info[] chunkArray = new ixlevik.netmanager.Layer1Info[xmlPM.Count];
                        int chIndex = 0;
                        {
                            foreach (ixlevik.netmanager.Layer1Info l1 in xmlPM)
                            {
                                chunkArray[chIndex].xml = l1.xml;
                                chunkArray[chIndex].ports = l1.ports;
                                chIndex++;
                                foreach (ixlevik.netmanager.stPortAddress p in l1.ports)
                                {
                                    strDescArray[k++] = p.chassisIp + ";" + p.cardId + ";" + p.portId;
                                }
                            }
                            ixlevik.netmanager.stPortAddress[] p_addr;
                            // A single call per chassis carries all of its XML chunks; the ports
                            // it reports are appended to vecPortList.
                            nm.ConfigurePhysicalConsolidated(chunkArray, _userName(), out p_addr);
                            for (int i = 0; i < p_addr.Length; i++)
                            {
                                string info = p_addr[i].chassisIp + ";" + p_addr[i].cardId + ";" + p_addr[i].portId;
                                vecPortList.Add(info);
                            }
                        }
                    }
                    catch (valdelin.Error e)
                    {
                        expandTextAndThrow(e);
                    }
                    catch (Middsol.CORBA.SystemException ex)
                    {
                        // Here the CORBA error goes to throwCannotConnect without first being
                        // written to the console.
                        throwCannotConnect(ihc.Key, ex.ToString());
                    }
                }
            }
            o_strports = new string[vecPortList.Count];
            for (int i = 0; i < vecPortList.Count; i++)
                o_strports[i] = (string)vecPortList[i];
        }

        public void SetBaseAddress(
            string a_chassisIp,
            string a_baseIpAddress)
        {
            if (a_baseIpAddress == "0.0.0.0")
                return;
            if (m_chassisToBaseaddressMap.Contains(a_chassisIp))
            {
                string ipaddr = (string)m_chassisToBaseaddressMap[a_chassisIp];
                if (ipaddr == a_baseIpAddress)
                    return;
            }
            // Topology is refreshed only when a change is actually going to be sent.
            updateTopologyFromChain();
            ixlevik.netmanager.ConfigChassis nm = getNetManager(a_chassisIp);
            try
            {
                nm.SetBaseAddress(a_chassisIp, a_baseIpAddress, _userName());
            }
            catch (valdelin.Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                System.Console.WriteLine(ex.ToString());
                throwCannotConnect(a_chassisIp, ex.ToString());
            }
            // Removing first and then adding replaces the cached value, because Hashtable.Add
            // throws on a key that already exists.
            if (m_chassisToBaseaddressMap.Contains(a_chassisIp))
                m_chassisToBaseaddressMap.Remove(a_chassisIp);
            m_chassisToBaseaddressMap.Add(a_chassisIp, a_baseIpAddress);
            // needUpdateToIdDescMap is set only while GetChassisTopology runs, so that call sees
            // the flag set. The chassis it returns is not used here.
            needUpdateToIdDescMap = true;
            valdelin.IChassisConfigPackage.chChassis chassis;
            GetChassisTopology(a_chassisIp, out chassis);
            needUpdateToIdDescMap = false;
        }

        protected override void SetBaseAddress_impl(string i_chassisIp, string i_baseIpAddress)
        {
            // Forwards both strings to SetBaseAddress unchanged.
            SetBaseAddress(i_chassisIp, i_baseIpAddress);
        }

        /// <summary>
        /// Commits pending port changes with one WriteChangesToPort call per chassis. There is no
        /// topology refresh and no sync object.
        /// </summary>
        public void WriteChangesToPort(string[] a_ports)
        {
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            while (iter.MoveNext())
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                if (nm == null)
                    throwCannotConnect(iter.Key);
                try
                {
                    nm.WriteChangesToPort((ixlevik.netmanager.stPortAddress[])iter.Value, _userName());
                }
                catch (valdelin.Error e)
                {
                    expandTextAndThrow(e);
                }
                catch (Middsol.CORBA.SystemException ex)
                {
                    System.Console.WriteLine(ex.ToString());
                    throwCannotConnect(iter.Key, ex.ToString());
                }
            }
        }

        protected override void WriteChangesToPort_impl(ChassisConfigSkeleton.StringVector i_ports)
        {
            WriteChangesToPort(stringListToStringArray(i_ports));
        }

        /// <summary>
        /// Clears time stamp of ports list
        /// </summary>
        /// <param name="portList">list of ports</param>

        public void ClearHardwareTimeStamp(ArrayList portList)
        {
            // The descriptors are first turned into strings with _pdesclist_to_stringlist, then
            // split with the extra true argument, as clearTimeStamp also does.
            string[] port_strlist = _pdesclist_to_stringlist(portList);
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(port_strlist, true);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            while (iter.MoveNext())
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                if (nm == null)
                    throwCannotConnect(iter.Key);
                ixlevik.netmanager.stPortAddress[] portAddresses = (ixlevik.netmanager.stPortAddress[])iter.Value;
                try
                {
                    // Each ClearTimeStamp call runs inside a valdelin.ct.Lock on this object. The
                    // lock covers one chassis at a time, and using releases it even when the call
                    // throws.
                    using (new valdelin.ct.Lock(this))
                    {
                        nm.ClearTimeStamp(portAddresses, _userName());
                    }
                }
                catch (valdelin.Error e)
                {
                    expandTextAndThrow(e);
                }
                catch (Middsol.CORBA.SystemException ex)
                {
                    System.Console.WriteLine(ex.ToString());
                    throwCannotConnect(iter.Key, ex.ToString());
                }
            }
        }

        /// <summary>
        /// Sends ClearPcpuGrpTimeStamp with the user name to the manager for i_chassisIP; errors
        /// are handled as in the port methods.
        /// </summary>
        public void ClearPcpuGrpTimeStamp(string i_chassisIP)
        {
            try
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager(i_chassisIP);
                nm.ClearPcpuGrpTimeStamp(_userName());
            }
            catch (valdelin.Error e)
            {
                expandTextAndThrow(e);
            }
            catch (Middsol.CORBA.SystemException ex)
            {
                System.Console.WriteLine(ex.ToString());
                throwCannotConnect(i_chassisIP, ex.ToString());
            }
        }

        protected override void ClearPcpuGrpTimeStamp_impl(string i_chassisIP)
        {
            ClearPcpuGrpTimeStamp(i_chassisIP);
        }

        protected override void EstablishChassisConnection_impl(string i_chassisIp, out string o_retval)
        {
            // The returned name, or null, becomes the skeleton's out value.
            o_retval = EstablishChassisConnection(i_chassisIp);
        }

        /// <summary>
        /// Returns the name under which a chassis is cached in m_connectedChassis, connecting if
        /// needed, or null when getNetManager gives no manager. The input is lowercased and passed
        /// through localHost2MngmtIp first, so local-host names and different letter cases share
        /// one cache key.
        /// </summary>
        public string EstablishChassisConnection(string i_chassisIP)
        {
            i_chassisIP = localHost2MngmtIp(i_chassisIP.ToLower());
            if (m_connectedChassis.Contains(i_chassisIP))
            {
                return i_chassisIP;
            }

            // Any four-part dotted string is looked up in reverse as an address; any other string
            // is resolved forward. DNS failures in either branch are swallowed, and the method
            // falls through to a new connection.
            string[] parts = i_chassisIP.Split('.');
            if (parts.Length == 4)
            {
                try
                {
                    // The reverse lookup lets a chassis cached under its host name be found from
                    // its IP. The full lowercased name is tried first, then the part before the
                    // first dot.
                    System.Net.IPHostEntry entry = System.Net.Dns.GetHostByAddress(i_chassisIP);
                    string hostName = entry.HostName.ToLower();
                    if (m_connectedChassis.Contains(hostName))
                        return hostName;
                    string fullHostName = entry.HostName;
                    // Example: host name "Box7.lab" gives the short name "Box7". It is taken from
                    // the unlowered name, so it keeps its original case.
                    int firstIndex = fullHostName.IndexOf(".");
                    if (firstIndex != -1)
                    {
                        string shortHostName = fullHostName.Substring(0, firstIndex);
                        if (m_connectedChassis.Contains(shortHostName))
                            return shortHostName;

                    }
                }
                catch (System.Exception)
                {
                }
            }
            else
            {
                try
                {
                    // Only the first non-local address is checked. Local-host addresses are
                    // skipped, and the loop stops after the first other address whether or not it
                    // is cached.
                    System.Net.IPHostEntry entry = System.Net.Dns.Resolve(i_chassisIP);
                    foreach (System.Net.IPAddress addr in entry.AddressList)
                    {
                        string ipString = addr.ToString().ToLower();
                        if (IsLocalHost(ipString))
                            continue;
                        if (m_connectedChassis.Contains(ipString))
                            return ipString;
                        break;
                    }
                }
                catch (System.Exception) {}
            }

            // No cached alias matched, so a manager is requested under the normalised input name,
            // and that name is cached on success.
            ixlevik.netmanager.ConfigChassis nm = getNetManager(i_chassisIP);
            if (nm != null)
            {
                m_connectedChassis.Add(i_chassisIP);
                return i_chassisIP;
            }
            return null;
        }

        /// <summary>
        /// Removes a chassis through RemoveChassisFromPSW on the parent and then from the
        /// connection cache. EstablishChassisConnection turns i_chassisIP into its cached key
        /// first. If the chassis was not cached, that call may connect and add it, after which it
        /// is removed again. Any exception is only printed.
        /// </summary>
        protected override void RemoveChassisConnectionCache_impl(string i_chassisIP)
        {
            try
            {
                // If GetParent is not a GenericTestModel, the cast throws, the cache is left as it
                // was, and only the message is printed.
                GenericTestModel s2 = (GenericTestModel)GetParent();
                s2.RemoveChassisFromPSW(i_chassisIP);
                string actualChassisIp = EstablishChassisConnection(i_chassisIP);
                if (m_connectedChassis.Contains(actualChassisIp))
                    m_connectedChassis.Remove(actualChassisIp);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reports whether getNetManager yields a manager. Unlike EstablishChassisConnection, it
        /// neither normalises the name nor touches m_connectedChassis.
        /// </summary>
        public bool establishConnection(string i_chassisIP)
        {
            ixlevik.netmanager.ConfigChassis nm = getNetManager(i_chassisIP);
            return (nm != null);
        }

        /// <summary>
        /// Same check as establishConnection; EstablishConnection_impl calls this one.
        /// </summary>
        public bool EstablishConnection(string chassisIP)
        {
            ixlevik.netmanager.ConfigChassis nm = getNetManager(chassisIP);
            return (nm != null);
        }

        protected override void EstablishConnection_impl(string i_chassisIp, out bool o_retval)
        {
            o_retval = EstablishConnection(i_chassisIp);
        }

        /// <summary>
        /// Entries in m_chassisTopologyCallList are management IPs, so local-host names are mapped
        /// through localHost2MngmtIp before the lookup.
        /// </summary>
        private bool haveTopologyCached(string i_chassisIp)
        {
            string mngmtChIp = localHost2MngmtIp(i_chassisIp);
            return m_chassisTopologyCallList.Contains(mngmtChIp);
        }

        /// <summary>
        /// Stores the chassis under its management IP. A local-host name is replaced by the entry
        /// at m_localMngmtIpIndex, which the asserts require to exist.
        /// </summary>
        private void addCachedTopology(string i_chassisIp)
        {
            string mngmtChIp = i_chassisIp;
            if (IsLocalHost(mngmtChIp))
            {
				valdelin.ct.Assert.Verify(m_localMngmtIpList.Count>0, "Empty local management IP list!");
				valdelin.ct.Assert.Verify(m_localMngmtIpIndex>=0, "CORBA not initialized!");
                mngmtChIp = (string)m_localMngmtIpList[m_localMngmtIpIndex];
            }    
            m_chassisTopologyCallList.Add(mngmtChIp);
        }

        /// <summary>
        /// Starts capture with one StartCapture call per chassis. A missing manager raises a
        /// ServerException directly. Only valdelin.Error is caught, so a CORBA system exception
        /// reaches the caller unchanged.
        /// </summary>
        public void startCapture(string[] a_ports)
        {
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            while (iter.MoveNext())
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                if (nm == null)
                    throw new valdelin.ct.ServerException("Valdelin.NetManagerProxy.CannotConnect", new object[] { iter.Key });
                try
                {
                    nm.StartCapture((ixlevik.netmanager.stPortAddress[])iter.Value, _userName());
                }
                catch (valdelin.Error e)
                {
                    expandTextAndThrow(e);
                }
            }
        }
        protected override void StartCapture_impl(ChassisConfigSkeleton.StringVector i_ports)
        {
            startCapture(stringListToStringArray(i_ports));
        }

        /// <summary>
        /// Stops capture with the same per-chassis loop and the same error handling as
        /// startCapture.
        /// </summary>
        public void stopCapture(string[] a_ports)
        {
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            while (iter.MoveNext())
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                if (nm == null)
                    throw new valdelin.ct.ServerException("Valdelin.NetManagerProxy.CannotConnect", new object[] { iter.Key });
                try
                {
                    nm.StopCapture((ixlevik.netmanager.stPortAddress[])iter.Value, _userName());
                }
                catch (valdelin.Error e)
                {
                    expandTextAndThrow(e);
                }
            }
        }

        protected override void StopCapture_impl(ChassisConfigSkeleton.StringVector i_ports)
        {
            stopCapture(stringListToStringArray(i_ports));
        }

        /// <summary>
        /// Starts transmit per chassis; a missing manager and errors are handled as in
        /// startCapture.
        /// </summary>
        public void startTransmit(string[] a_ports)
        {
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            while (iter.MoveNext())
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                if (nm == null)
                    throw new valdelin.ct.ServerException("Valdelin.NetManagerProxy.CannotConnect", new object[] { iter.Key });
                try
                {
                    nm.StartTransmit((ixlevik.netmanager.stPortAddress[])iter.Value, _userName());
                }
                catch (valdelin.Error e)
                {
                    expandTextAndThrow(e);
                }
            }
        }

        protected override void StartTransmit_impl(ChassisConfigSkeleton.StringVector i_ports)
        {
            startTransmit(stringListToStringArray(i_ports));
        }

        /// <summary>
        /// Stops transmit per chassis, with the same handling as startTransmit.
        /// </summary>
        public void stopTransmit(string[] a_ports)
        {
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            while (iter.MoveNext())
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                if (nm == null)
                    throw new valdelin.ct.ServerException("Valdelin.NetManagerProxy.CannotConnect", new object[] { iter.Key });
                try
                {
                    nm.StopTransmit((ixlevik.netmanager.stPortAddress[])iter.Value, _userName());
                }
                catch (valdelin.Error e)
                {
                    expandTextAndThrow(e);
                }
            }
        }

        protected override void StopTransmit_impl(ChassisConfigSkeleton.StringVector i_ports)
        {
            stopTransmit(stringListToStringArray(i_ports));
        }

        /// <summary>
        /// Starts latency per chassis, following the startCapture pattern.
        /// </summary>
        public void startLatency(string[] a_ports)
        {
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            while (iter.MoveNext())
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                if (nm == null)
                    throw new valdelin.ct.ServerException("Valdelin.NetManagerProxy.CannotConnect", new object[] { iter.Key });
                try
                {
                    nm.StartLatency((ixlevik.netmanager.stPortAddress[])iter.Value, _userName());
                }
                catch (valdelin.Error e)
                {
                    expandTextAndThrow(e);
                }
            }
        }
        protected override void StartLatency_impl(ChassisConfigSkeleton.StringVector i_ports)
        {
            startLatency(stringListToStringArray(i_ports));
        }

        /// <summary>
        /// Stops latency per chassis, following the startCapture pattern.
        /// </summary>
        public void stopLatency(string[] a_ports)
        {
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            while (iter.MoveNext())
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                if (nm == null)
                    throw new valdelin.ct.ServerException("Valdelin.NetManagerProxy.CannotConnect", new object[] { iter.Key });
                try
                {
                    nm.StopLatency((ixlevik.netmanager.stPortAddress[])iter.Value, _userName());
                }
                catch (valdelin.Error e)
                {
                    expandTextAndThrow(e);
                }
            }
        }

        protected override void StopLatency_impl(ChassisConfigSkeleton.StringVector i_ports)
        {
            stopLatency(stringListToStringArray(i_ports));
        }

        /// <summary>
        /// Clears timestamps per chassis. Like ClearHardwareTimeStamp, it splits with the true
        /// argument but takes no lock, and a missing manager raises ServerException directly.
        /// </summary>
        public void clearTimeStamp(string[] a_ports)
        {
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(a_ports, true);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            while (iter.MoveNext())
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                if (nm == null)
                    throw new valdelin.ct.ServerException("Valdelin.NetManagerProxy.CannotConnect", new object[] { iter.Key });
                try
                {
                    nm.ClearTimeStamp((ixlevik.netmanager.stPortAddress[])iter.Value, _userName());
                }
                catch (valdelin.Error e)
                {
                    expandTextAndThrow(e);
                }
            }
        }

        protected override void ClearTimeStamp_impl(ChassisConfigSkeleton.StringVector i_ports)
        {
            clearTimeStamp(stringListToStringArray(i_ports));
        }

        /// <summary>
        /// Switches the ports to capture with one SwitchToCapture call per chassis; errors are
        /// handled as in startCapture.
        /// </summary>
        public void switchToCapture(string[] a_ports)
        {
            Hashtable ht_ps_addresses = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator iter = ht_ps_addresses.GetEnumerator();
            while (iter.MoveNext())
            {
                ixlevik.netmanager.ConfigChassis nm = getNetManager((string)iter.Key);
                if (nm == null)
                    throw new valdelin.ct.ServerException("Valdelin.NetManagerProxy.CannotConnect", new object[] { iter.Key });
                try
                {
                    nm.SwitchToCapture((ixlevik.netmanager.stPortAddress[])iter.Value, _userName());
                }
                catch (valdelin.Error e)
                {
                    expandTextAndThrow(e);
                }
            }
        }
        protected override void SwitchToCapture_impl(ChassisConfigSkeleton.StringVector i_ports)
        {
            // Turns the StringVector into string[] for switchToCapture.
            switchToCapture(stringListToStringArray(i_ports));
        }
    }
}
