/*
 * Turns the plugin's list of IPv4 and IPv6 address ranges into per-interface address data and into
 * per-port configuration directives. Before any expansion or distribution, checkReservedIds
 * reserves interface and VLAN ids from the ancestor plugin. It also records an MD5 stamp and a run
 * serial number, so reservations are redone only when either changes. im_GetInterfaceToAddressMap
 * walks the enabled ranges in list order, gives each one a consecutive slice of the flattened
 * reserved-resource list, and builds a table from address (or a synthetic DHCP name) to IpInfo.
 * TestConfigure sends load, start and address-range batches per port, sets up per-interface
 * statistics and hands DHCP work to the dhcp helper. TestPostConfigure resolves gateway MACs with
 * retried neighbor requests, and TestDeconfigure stops and unloads the same protocols.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

using valdelin.ct;
using Address = valdelin.ct.Address;
using valdelin.ct.Address;
using valdelin.scs;

using IMDirective = valdelin.ct.IMExecutive.IMDirective;           // shorten names references

namespace valdelin.tscs
{
    public class IpV4V6Plugin: IpV4V6PluginSkeleton
    {
        // These are special flags that support the u-seg environment
        // A few hard-coded numbers is acceptable because this code is 
        // temporary.
        public const int PORT_INFO = 2;
        /// <summary>
        /// Bit flags for im_GetInterfaceToAddressMap, combined with OR; for example PORT_INFO |
        /// RANGE_INFO | RESOLVE_DHCP_ADDRESSES is 2 + 4 + 32 = 38. RANGE_INFO makes expansion
        /// record each entry's rangeId.
        /// </summary>
        public const int RANGE_INFO = 4;
        /// <summary>
        /// When set on an emulated plugin, INTERFACE_ID turns on both rangeId recording and port
        /// association, just as RANGE_INFO and PORT_INFO would.
        /// </summary>
        public const int INTERFACE_ID = 8;

        /// <summary>
        /// Restricts the address map to IPs for which the PortGroup reports ARP set for the
        /// gateway; getGatewayMacs uses it to build neighbor requests.
        /// </summary>
        public const int USING_ARP_FOR_GATEWAY = 16;

        /// <summary>
        /// Makes im_GetInterfaceToAddressMap ask the dhcp helper to resolve the synthetic DHCP keys
        /// before returning the map.
        /// </summary>
        public const int RESOLVE_DHCP_ADDRESSES = 32;

        /// <summary>
        /// Shared budget of addresses, summed over every port and range, for which TestConfigure
        /// requests per-interface statistics.
        /// </summary>
        private const int  MAX_INTERFACES_FOR_STATISTICS_GENERATION = 5;

        /// <summary>
        /// Serial 0 matches the default run serial that checkReservedIds stores when the context
        /// has none, so the first call still re-reserves through the count or stamp checks.
        /// </summary>
        public IpV4V6Plugin()
        {
            m_reservedIdListSerialNumber = 0;
            m_ipMapper = new IpToPortMapper();
        }

        /// <summary>
        /// Also used as the plugin name on every directive this class builds.
        /// </summary>
        public override string pluginType
        {
            get
            {
                return "IpV4V6Plugin";
            }
        }

        /// <summary>
        /// The order here (IPv4, then IPv6) sets the order in which TestConfigure and
        /// TestDeconfigure create per-protocol directives, and the keys of their per-protocol
        /// tables.
        /// </summary>
        protected override string[] im_ProtocolTypes( Hashtable i_context )
        {
            string[] protocolTypes = { "IPv4", "IPv6" };
            return protocolTypes;
        }

        /// <summary>
        /// Created in TestConfigure and removed from the stat manager in TestDeconfigure or before
        /// the next TestConfigure replaces it.
        /// </summary>
        private PerIfStatPublisher m_perIfStatPublisher = null;
        /// <summary>
        /// MD5 stamp of the plugin and ancestor XML, taken after the last reservation; a null value
        /// forces checkReservedIds to re-reserve.
        /// </summary>
        private byte[] lastStamp = null;

        //
        // Worker methods
        //
        private string strip_address_prefix( string i_address )
        {
            string[] parts = Stringx.Split( "/", i_address );
            return parts[0];
        }

        /// <summary>
        /// Always throws; used during expansion when two ranges produce the same address or DHCP
        /// key.
        /// </summary>
        private void duplicateAddressError( string i_address )
        {
            ValidationException vExc = new ValidationException();
            AddPropertyInvalidEntry(vExc, "address within range", i_address,
                                    "Duplicate address is present in this plugin");
            throw vExc;
        }

        /// <summary>
        /// Appends one IpInfo per address of an enabled IPv4 range to i_map. Entry number counter
        /// takes its interface id and MAC from reserved-resource slot i_reservedIdOffset + counter,
        /// so the caller must pass offsets that add up the counts of earlier enabled ranges.
        /// </summary>
        private void expandRangeIpV4( Hashtable i_context, Hashtable i_map, int i_rangeList_x, 
                                     ArrayList i_reservedResources, int i_reservedIdOffset, 
                                     bool i_addInternalInfo, bool i_isEmulated, int i_flags )
        {
            // The PortGroup is supplied by the caller in the context; it names DHCP keys and
            // answers the gateway ARP filter.
            PortGroup portGroup = (PortGroup) i_context["PortGroup"];

            IpV4V6Range currentRange = getEnabledRange(i_rangeList_x);
            Assert.Verify( currentRange != null, "expandRangeIpV4: Tried to use a disabled range" );

            // The assertion below requires at least this many reserved slots from the offset
            // onward; for example, offset 3 with count 2 needs a list of 5 or more.
            long rangeCount = currentRange.count;
            
            // -- See reserveResources()
            Assert.Verify( ( i_reservedResources.Count - i_reservedIdOffset ) >= rangeCount, "Not enough interface id's reserved for expansion, need {0}, have {1}", 
                rangeCount, ( i_reservedResources.Count - i_reservedIdOffset ) );

            // Null when no VLAN range was reserved; then entries get no vlanInfo.
            ReservedVlanRange reservedVlanRange = currentRange.reservedVlanRange as ReservedVlanRange;

            BigInteger currentAddress = null, increment = null;
            if (currentRange.addressAllocationMechanism == "static")
            {
                currentAddress = Address.IpV4.AddressToNumber(  Address.IpV4.StripSlashMask( currentRange.ipAddress ) );
                increment = Address.IpV4.AddressToNumber( currentRange.incrementBy );
            }

            trace( "--- expand range" );
            for ( long counter = 0; counter < rangeCount; counter++ )
            {
                // Narrowed to int because the ArrayList indexer takes an int.
                int index = (int)(i_reservedIdOffset + counter);
                ReservedResource rrSlot = (ReservedResource) i_reservedResources[ index ];

                IpInfo info = new IpInfo();

                info.interfaceId = rrSlot.interfaceId.ToString();
                info.mac = rrSlot.mac;
                info.prefix = currentRange.prefix.ToString();
                // Entries under an emulated router are marked as not directly connected.
                info.isConnectedInterface = !i_isEmulated;
                info.peerIp = string.Empty;
                info.pluginType = PortGroupSkeleton.ePluginType.kIp;
                info.protocol = PortGroupSkeleton.eProtocol.kIpv4;

                // The VLAN info is picked by the entry's position within this range, not by its
                // position in the whole list.
                if (reservedVlanRange != null)
                    info.vlanInfo = reservedVlanRange.GetVlanInfo( counter );
                
                string ip = "";
                if (currentRange.addressAllocationMechanism == "static")
                {
                    info.allocationMechanism = PortGroupSkeleton.eIpAllocationMechanism.kStatic;
                    ip = Address.IpV4.NumberToAddress(currentAddress);
                    currentAddress += increment;
                }
                else // DHCP
                {
                    info.allocationMechanism = PortGroupSkeleton.eIpAllocationMechanism.kDynamic;
                    // DHCP addresses are unknown until leased, so the key is synthetic; for
                    // example, interface 7, second entry, port group "pg" gives "DHCP-7-2-pg".
                    // associateDestinations finds these keys by the "DHCP" substring.
                    ip = string.Format("DHCP-{0}-{1}-{2}", info.interfaceId, ( counter+1 ), portGroup.name );
                }

                // rangeId is the index in rangeList, which getGatewayMacs and cfgV4Range later
                // pass back to getEnabledRange.
                if ( i_addInternalInfo ) info.rangeId = i_rangeList_x;

                // A key repeated within this range or from an earlier range throws a validation
                // error. The check runs before the ARP filter, so filtered-out addresses still
                // count as duplicates.
                if (i_map.ContainsKey(ip))
                {
                    duplicateAddressError(ip);
                }

                // Without USING_ARP_FOR_GATEWAY every entry is kept; with it, only addresses the
                // PortGroup has marked for gateway ARP are added.
                if ( ( i_flags & USING_ARP_FOR_GATEWAY ) == 0 || portGroup.IsArpSetForGateway( ip ) )
                    i_map[ip] = info;
            }
        }

        /// <summary>
        /// Same algorithm as expandRangeIpV4, with IPv6 number conversion, the kIpv6 protocol and
        /// "DHCP6-" keys.
        /// </summary>
        private void expandRangeIpV6( Hashtable i_context, Hashtable i_map, int i_rangeList_x, 
                                     ArrayList i_reservedResources, int i_reservedIdOffset, 
                                     bool i_addInternalInfo, bool i_isEmulated, int i_flags )
        {
            PortGroup portGroup = (PortGroup) i_context["PortGroup"];

            IpV4V6Range currentRange = getEnabledRange(i_rangeList_x);
            Assert.Verify( currentRange != null, "expandRangeIpV6: Tried to use a disabled range" );

            long rangeCount = currentRange.count;
            
            // -- See reserveResources()
            Assert.Verify( ( i_reservedResources.Count - i_reservedIdOffset ) >= rangeCount, "Not enough interface id's reserved for expansion, need {0}, have {1}", 
                rangeCount, ( i_reservedResources.Count - i_reservedIdOffset ) );

            ReservedVlanRange reservedVlanRange = currentRange.reservedVlanRange as ReservedVlanRange;

            BigInteger currentAddress = null, increment = null;
            if (currentRange.addressAllocationMechanism == "static")
            {
                currentAddress = Address.IpV6.AddressToNumber(  Address.IpV4.StripSlashMask( currentRange.ipAddress ) );
                increment = Address.IpV6.AddressToNumber( currentRange.incrementBy );
            }

            trace( "--- expand range" );
            // Each pass uses reserved slot i_reservedIdOffset + counter, as in the IPv4 version.
            for ( long counter = 0; counter < rangeCount; counter++ )
            {
                int index = (int)(i_reservedIdOffset + counter);
                ReservedResource rrSlot = (ReservedResource) i_reservedResources[ index ];

                IpInfo info = new IpInfo();

                info.interfaceId = rrSlot.interfaceId.ToString();
                info.mac = rrSlot.mac;
                info.prefix = currentRange.prefix.ToString();
                info.isConnectedInterface = !i_isEmulated;
                info.peerIp = string.Empty;
                info.pluginType = PortGroupSkeleton.ePluginType.kIp;
                // Marks entries as IPv6, which is how later stages tell them apart from IPv4
                // entries in the shared map.
                info.protocol = PortGroupSkeleton.eProtocol.kIpv6;

                if (reservedVlanRange != null)
                    info.vlanInfo = reservedVlanRange.GetVlanInfo( counter );

                string ip = "";
                if (currentRange.addressAllocationMechanism == "static")
                {
                    info.allocationMechanism = PortGroupSkeleton.eIpAllocationMechanism.kStatic;
                    ip = Address.IpV6.NumberToAddress(currentAddress);
                    currentAddress += increment;
                }
                else // DHCP
                {
                    info.allocationMechanism = PortGroupSkeleton.eIpAllocationMechanism.kDynamic;
                    // For example, interface 7, first entry, port group "pg" gives "DHCP6-7-1-pg";
                    // the "DHCP" substring still matches the emulated MAC skip in
                    // associateDestinations.
                    ip= string.Format("DHCP6-{0}-{1}-{2}", info.interfaceId, ( counter+1 ), portGroup.name );
                }
                
                if ( i_addInternalInfo ) info.rangeId = i_rangeList_x;

                if (i_map.ContainsKey(ip))
                {
                    duplicateAddressError(ip);
                }

                // Same ARP-for-gateway filter as the IPv4 expansion.
                if ( ( i_flags & USING_ARP_FOR_GATEWAY ) == 0 || portGroup.IsArpSetForGateway( ip ) )
                    i_map[ip] = info;
            }
        }

        /// <summary>
        /// Picks the IPv4 or IPv6 expansion from the range's ipType; any other value fails an
        /// assertion. The ProfileLog times the call, and Stamp records it at the end.
        /// </summary>
        private void expandRange( Hashtable i_context, Hashtable i_map, int i_rangeList_x, 
                                  ArrayList i_reservedResources, int i_reservedIdOffset, 
                                  bool i_addInternalInfo, bool i_isEmulated, int i_flags )
        {
            ProfileLog lifeTimer = new ProfileLog(this, "expandRange");

            IpV4V6Range currentRange = getEnabledRange(i_rangeList_x);
            Assert.Verify( currentRange != null, "expandRange: Tried to use a disabled range" );

            if (currentRange.ipType == "IPv4")
            {
                expandRangeIpV4( i_context, i_map, i_rangeList_x, i_reservedResources, 
                                 i_reservedIdOffset, i_addInternalInfo, i_isEmulated, i_flags );
            }
            else if (currentRange.ipType == "IPv6")
            {
                expandRangeIpV6( i_context, i_map, i_rangeList_x, i_reservedResources, 
                                 i_reservedIdOffset, i_addInternalInfo, i_isEmulated, i_flags );
            }
            else
            {
                Assert.Verify( false, "expandRange: Unknown iptype {0}", currentRange.ipType );
            }

            lifeTimer.Stamp();
        }

        /// <summary>
        /// True as soon as any enabled range has a mechanism other than "static", so values other
        /// than "dhcp" also count as dynamic. RequireLinksUp relies on this.
        /// </summary>
        public override bool HasDynamicIps()
        {
            for (int i = 0; i < rangeList.Count; i++)
            {
                IpV4V6Range range = getEnabledRange(i);
                if (range != null && range.addressAllocationMechanism != "static")
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Sums the counts of enabled ranges only, with each long count cast to int before it is
        /// added.
        /// </summary>
        public override int GetIpCount(Hashtable i_context)
        {
            int sum = 0;
            for (int i = 0; i < rangeList.Count; i++)
            {
                IpV4V6Range range = getEnabledRange(i);
                if (range != null)
                    sum += (int)range.count;
            }
            return (sum);
        }

        /// <summary>
        /// Built in the constructor and reused; createDistributionInfo refills its table on every
        /// call before port descriptions or distribution lists are read from it.
        /// </summary>
        private IpToPortMapper m_ipMapper;

        /// <summary>
        /// Splits the enabled ranges into static and DHCP RangeInfo lists and hands them with the
        /// port descriptions to the static mapper and the dhcp helper. Ranges whose mechanism is
        /// neither "static" nor "dhcp" go to neither list.
        /// </summary>
        private void createDistributionInfo(Hashtable i_context, bool i_isEmulated)
        {
            PortGroup portGroup = (PortGroup)i_context["PortGroup"];
            // Only the ports assigned to this stack element take part in the distribution.
            ArrayList portDescriptions = portGroup.GetPortDescriptions(internalStackElementId);

            ArrayList rangeInfos = new ArrayList();
            ArrayList dhcpRangeInfos = new ArrayList();

            bool haveDhcpInfoToUpload = false;

            // rangeListOffset records the raw index i, so disabled ranges leave gaps in the
            // offsets rather than shifting later ones.
            for (int i = 0; i < rangeList.Count; i++)
            {
                IpV4V6Range range = getEnabledRange(i);
                if (range != null)
                {
                    // Called for every enabled range, so reservedInterfaceRange must already be
                    // set by checkReservedIds.
                    ReservedRange reservedRange = range.reservedInterfaceRange.CreateCopy();

                    //
                    // Check the address allocation mechnism
                    //
                    if (range.addressAllocationMechanism == "static")
                    {
                        // Get the right data for the distribution code
                        RangeInfo rangeInfo = new RangeInfo();

                        // Static ranges carry address, prefix, increment and type, which the
                        // mapper needs to compute each port's starting IP.
                        rangeInfo.count = range.count;
                        rangeInfo.address = range.ipAddress;
                        rangeInfo.prefix = range.prefix;
                        rangeInfo.incrementBy = range.incrementBy;
                        rangeInfo.iptype = range.ipType;
                        rangeInfo.rangeListOffset = i;
                        rangeInfo.reservedInterface = reservedRange;

                        if (range.reservedVlanRange != null)
                            rangeInfo.vlanRange = range.reservedVlanRange.CreateCopy();
                        else rangeInfo.vlanRange = null;

                        rangeInfos.Add(rangeInfo);

                    }
                    else if (range.addressAllocationMechanism == "dhcp")
                    {
                        // DHCP ranges carry only count, offset and reserved resources, because
                        // their addresses are not known in advance.
                        haveDhcpInfoToUpload = true;

                        RangeInfo rangeInfo = new RangeInfo();

                        rangeInfo.count = range.count;
                        rangeInfo.rangeListOffset = i;
                        rangeInfo.reservedInterface = reservedRange;

                        if (range.reservedVlanRange != null)
                            rangeInfo.vlanRange = range.reservedVlanRange.CreateCopy();
                        else rangeInfo.vlanRange = null;

                        dhcpRangeInfos.Add(rangeInfo);
                    }
                }
            }

            // The static table is built before any map lookups in associateDestinations or
            // GetDistributionInfoList calls.
            m_ipMapper.createDistributionInfoTable(portDescriptions, rangeInfos, i_isEmulated, internalStackElementId);

            if (haveDhcpInfoToUpload)
            {
                StackElementPlugin parent = ancestorPlugin();
                while (parent != null)
                {
                    object node = parent.GetParent();
                    if (node == null || node is StackElementPlugin == false)
                        break;

                    parent = (StackElementPlugin)node;
                }
            }

            // Called even when there are no DHCP ranges, with an empty list.
            dhcp.createRangeDistributionInfoTable(dhcpRangeInfos, portDescriptions, i_isEmulated, internalStackElementId);
        }

        /// <summary>
        /// Fills in the port description of each map entry from the static and DHCP distribution
        /// tables. On an emulated stack it also copies the emulated router interface MAC for the
        /// same port description.
        /// </summary>
        private void associateDestinations(Hashtable i_context, Hashtable i_map, bool i_isEmulated)
        {
            ProfileLog lifeTimer = new ProfileLog(this, "associateDestinations");
            // Rebuilds the distribution tables, so the lookups below reflect the current
            // reservations.
            createDistributionInfo(i_context, i_isEmulated);

            // Static entries are resolved by the IP mapper and DHCP entries by the dhcp helper;
            // each updates the entries it knows in the same map.
            m_ipMapper.setPortDescriptionForIpsInMap(i_map);

            dhcp.setPortDescriptionForIpsInMap(i_map);

            // Only emulated stacks use the parent's MACs; connected interfaces keep the MACs from
            // their reserved slots.
            if (i_isEmulated)
            {
                // Copy MAC's from the plugin above for each port description
                object parent = ancestorPlugin();
                // An emulated stack's ancestor must be an emulated router, since IsEmulated is
                // defined that way.
                Assert.Verify(parent is EmulatedRouterPlugin);

                EmulatedRouterPlugin p = (EmulatedRouterPlugin)parent;
                // Maps each port description to the router interface IpInfo whose MAC is reused.
                Hashtable macMap = p.im_GetInterfaceToPortDescMap(i_context);

                foreach (DictionaryEntry de in i_map)
                {
                    // Keys are either real addresses or the synthetic "DHCP-"/"DHCP6-" names from
                    // expansion.
                    string ipAddress = (string)de.Key;

                    // Skip any DHCP servers because they have no say in which port they run on
                    if (ipAddress.IndexOf("DHCP") >= 0)
                        continue;

                    IpInfo ipInfo = (IpInfo)de.Value;
                    // Entries whose port description has no router interface keep their reserved
                    // MAC.
                    if (macMap.ContainsKey(ipInfo.portDescription))
                    {
                        IpInfo info = (IpInfo)macMap[ipInfo.portDescription];
                        ipInfo.mac = info.mac;
                    }
                }
            }

            lifeTimer.Stamp();
        }

        /// <summary>
        /// Run serial at which the last reservation was made; compared with the context's
        /// RunSerialNumber.
        /// </summary>
        private ulong m_reservedIdListSerialNumber;

        /// <summary>
        /// Reserves interface ids (and VLAN ids where enabled) for every enabled range when the run
        /// serial changed, the reserved and needed counts differ, or the configuration stamp
        /// changed. Callers run it before anything that reads reservedInterfaceRange.
        /// </summary>
        private void checkReservedIds(Hashtable i_context)
        {
            // The stamp covers this plugin's deep XML followed by the ancestor's stamp XML, so a
            // change in either forces re-reservation.
            string xmlForStamp = GetInternalXML( XProtocolObjectSkeleton.eSerializationDepth.kDeep, true);
            xmlForStamp += ancestorPlugin().GetXmlForStamp();
            byte[] stamp = XmlUtil.ComputeMD5Hash( xmlForStamp );

            // No earlier stamp means no match, so the first call always reserves.
            bool stampMatches = false;
            if (lastStamp != null && Stringx.ByteArraysEqual(stamp, lastStamp))
            {
                stampMatches = true;
            }
            else
            {
                stampMatches = false;
            }

            StackElementPlugin parent = ancestorPlugin();
            Assert.Verify( parent != null, "Plugin has no base" );
            PortGroup portGroup = (PortGroup) i_context["PortGroup"];
            Assert.Verify( portGroup != null, "No PortGroup specified!" );

            // Needed is the sum of enabled range counts; have is what the current reservations
            // hold. For example, ranges of 4 and 6 with only the first reserved give need 10, have
            // 4.
            ulong needReservedIds = 0;
            ulong haveReservedIds = 0;
            for ( int i=0; i < rangeList.Count; i++ )
            {
                IpV4V6Range range = getEnabledRange( i );
                if ( range != null )
                {
                    needReservedIds += (ulong) range.count;
                    if ( range.reservedInterfaceRange != null ) haveReservedIds += (ulong) range.reservedInterfaceRange.count;
                }
            }

            ulong currentSerial;
            // A context without a serial gets 0, stored back so later calls in the same context
            // read the same value.
            if ( i_context.ContainsKey( "RunSerialNumber" ) )
            {
                currentSerial = (ulong) i_context["RunSerialNumber"];
            }
            else
            {
                currentSerial = 0;
                i_context["RunSerialNumber"] = currentSerial;
            }

            // Any one of the three conditions re-reserves every enabled range, not only the
            // changed ones.
            if ( currentSerial != m_reservedIdListSerialNumber || needReservedIds != haveReservedIds || !stampMatches)
            {
                // We have yet to reserve resources for this stack
                for ( int i=0; i < rangeList.Count; i++ )
                {
                    IpV4V6Range range = getEnabledRange( i );
                    if ( range != null )
                    {
                        RangeRequest c = portGroup.stack.CreateRangeRequest( range );
                        range.reservedInterfaceRange = parent.im_ReserveRange( i_context, currentSerial, (ulong) range.count, c );
                        if ( range.vlanRange != null && range.vlanRange.enable )
                            range.reservedVlanRange = parent.im_ReserveVlanRange( i_context, currentSerial, range.count, range.vlanRange );
                    }  
                }

                // Records the serial so a later call in the same run, with equal counts and a
                // matching stamp, skips reservation.
                m_reservedIdListSerialNumber = currentSerial;
            }

            // The stamp is recomputed after reserving, so it reflects the new reservations and the
            // next unchanged call matches it.
            if (!stampMatches)
            {
                string xmlForStampAfterReservedForStamp = GetInternalXML( XProtocolObjectSkeleton.eSerializationDepth.kDeep, true);
                xmlForStampAfterReservedForStamp += ancestorPlugin().GetXmlForStamp();

                byte[] stampAfterReserved = XmlUtil.ComputeMD5Hash( xmlForStampAfterReservedForStamp );
                lastStamp = stampAfterReserved;
            }
        }

        /// <summary>
        /// Default view: port association, range ids and resolved DHCP addresses, without the ARP
        /// filter or the emulated interface-id rule.
        /// </summary>
        public override Hashtable im_GetInterfaceToAddressMap( Hashtable i_context )
        {
			int flags = PORT_INFO | RANGE_INFO | RESOLVE_DHCP_ADDRESSES;
			return im_GetInterfaceToAddressMap(i_context, flags);
        }
		/// <summary>
		/// This version of GetInterfaceToAddressMap alows the unseggregated environment to get the data it needs, 
		/// without having to parse XML or modify the plugins or PortGroup used by the TestModel, without destabilizing
		/// the our standard GetInterfaceToAddressMap call.
		/// </summary>
        public override Hashtable im_GetInterfaceToAddressMap( Hashtable i_context, int i_flags )
        {
            // Builds the address map in four steps: reserve ids, flatten the reserved resources,
            // expand each enabled range into the map, and optionally associate ports and resolve
            // DHCP.
            ProfileLog lifeTimer = new ProfileLog(this, "im_GetInterfaceToAddressMap");

            // rangeId is recorded when RANGE_INFO is set, or when INTERFACE_ID is set on an
            // emulated stack.
            bool addInternalInfo = false;
            bool isEmulated = IsEmulated;

            if ( ( i_flags & RANGE_INFO ) != 0 ||
                 ( ( i_flags & INTERFACE_ID ) != 0 && isEmulated != false ) )
            {
                addInternalInfo = true;
            }

            // Create a table to map IP's to IpInfo
            Hashtable outInfoList = new Hashtable();

            // Must run before the flattening below, which reads each range's
            // reservedInterfaceRange.
            checkReservedIds( i_context );

            int ipCounter = 0;

            // Concatenates the reserved resources of every enabled range in rangeList order, so
            // slot positions line up with the running ipCounter offsets below.
            ArrayList expandedRanges = new ArrayList();
            for ( int i=0; i < rangeList.Count; i++ )
            {
                IpV4V6Range current = getEnabledRange(i);
                // Ranges whose reservation cannot be flattened add no slots.
                if (current != null && current.reservedInterfaceRange is IReservedResourceHolder)
                {
					IReservedResourceHolder current_r = current.reservedInterfaceRange as IReservedResourceHolder;
                    expandedRanges.AddRange(current_r.ExpandToReservedResourceList());
                }
            }

            // Each enabled range gets offset ipCounter; for example, counts 3 and 2 use slots 0 to
            // 2 and 3 to 4.
            for ( int i=0; i < rangeList.Count; i++ )
            {
                IpV4V6Range range = getEnabledRange( i );
                
                if ( range != null )
                {
                    expandRange( i_context, outInfoList, i, 
                                 expandedRanges, ipCounter, 
                                 addInternalInfo, isEmulated, i_flags );

                    // Advances by the range count so the next enabled range starts at the next
                    // unused slot.
                    ipCounter += (int)range.count;
                }
            }

            // Port association uses the same rule as addInternalInfo, with PORT_INFO in place of
            // RANGE_INFO.
            if ( ( i_flags & PORT_INFO ) != 0 || ( ( i_flags & INTERFACE_ID ) != 0 && isEmulated != false ) )
            {
                associateDestinations(i_context, outInfoList, isEmulated);
            }

            lifeTimer.Stamp();

            // Runs after port association, so resolution sees the port descriptions.
            if ( ( i_flags & RESOLVE_DHCP_ADDRESSES ) != 0)
            {
                dhcp.ResolveDhcpAddresses(outInfoList);
            }

            return outInfoList;
        }

        /// <summary>
        /// Returns each enabled range's reservation in rangeList order, reserving first so the
        /// entries are current.
        /// </summary>
        protected override ArrayList getReservedRanges(Hashtable i_context)
        {
            ArrayList ret = new ArrayList();

            checkReservedIds( i_context );
            for ( int i=0; i < rangeList.Count; i++ )
            {
                IpV4V6Range range = getEnabledRange( i );
                if ( range != null )
                {
                    ret.Add(range.reservedInterfaceRange);
                }
            }

            return ret;
        }

        /// <summary>
        /// Static distribution entries come first, followed by the dhcp helper's entries; the
        /// static list is rebuilt on each call.
        /// </summary>
        public override ArrayList im_GetDistributionInfoList(Hashtable i_context)
        {
            ArrayList ipList = new ArrayList();
            // This call reserves ids and rebuilds the static table, so the DHCP list read
            // afterwards comes from the same distribution pass.
            foreach (IpDistributionInfo item in getDistributionInfoListForConfigure(i_context))
            {
                ipList.Add(item);
            }

            foreach (IpDistributionInfo item in dhcp.GetDistributionInfoList())
            {
                ipList.Add(item);
            }

            return ipList;
        }

        /// <summary>
        /// Reserves ids and rebuilds both distribution tables, then returns only the static
        /// mapper's entries.
        /// </summary>
        private ArrayList getDistributionInfoListForConfigure(Hashtable i_context)
        {
            bool isEmulated = IsEmulated;

            //
            // Create a consistant view of the world - reserve the resources
            //
            checkReservedIds( i_context );

            //
            // Perform the base distribution as defined by the PortGroup class
            //
            createDistributionInfo(i_context, isEmulated);

            return m_ipMapper.GetDistributionInfoList();
        }

        // IP getter
        private IpV4V6Range getEnabledRange(int i_index)
        {
            // Disabled ranges are returned as null, and every caller either skips them or asserts
            // on them.
            IpV4V6Range range = rangeList[i_index];

            // The range may have been disabled
            if (range.enabled == false)
                return null;

            return range;
        }

        public string getIPType()
        {
            // Reads the first range whether or not it is enabled.
            IpV4V6Range range = rangeList[0];
            return range.ipType;
        }

        private ArrayList ht_get_n_keys( Hashtable i_hashTable, int i_nKeys )
        {
            int n = i_nKeys < 0 ? i_hashTable.Count : i_nKeys;
            ArrayList keys = new ArrayList();
            foreach ( string k in i_hashTable.Keys )
            {
                if ( n-- < 0 )
                    break;

                keys.Add( k );
            }
            return keys;
        }

        private void ht_remove_keys( Hashtable i_hashTable, ArrayList i_keyList )
        {
            foreach ( string k in i_keyList )
            {
                if ( i_hashTable.Contains( k ) )
                    i_hashTable.Remove(k);
            }
        }

        /// <summary>
        /// Builds one address-range element with the given tag and adds it to the pass directive.
        /// The distribution info supplies count, first address and increment for one port, and the
        /// range supplies prefix, gateway and MSS.
        /// </summary>
        private void cfgXXRange( string i_address_xtag, Hashtable i_context,
                                 IMDirective i_d, string i_address_protocol_id, 
                                 IpDistributionInfo i_distribInfo, IpV4V6Range i_range )
        {
            // The first interface id comes from the reservation, which must implement
            // IInterfaceRangeHolder.
            Assert.Verify(i_distribInfo.interfaceRange is IInterfaceRangeHolder, "The reserved interface range does not hold an interface range");
            IInterfaceRangeHolder holder = (i_distribInfo.interfaceRange as IInterfaceRangeHolder);

            string ipv4_range = "";
            // The fragment is built in a string and added to the directive in one call at the end.
            IMDirective.addTempLn( ref ipv4_range, string.Format("<{0}>", i_address_xtag) );
    
            IMDirective.addTempTagLn( ref ipv4_range, "address-protocol-id", i_address_protocol_id );
            IMDirective.addTempTagLn( ref ipv4_range, "count", 
                                      string.Format( "{0}", i_distribInfo.count ) );
            IMDirective.addTempTagLn( ref ipv4_range, "first-interface-id", 
                                      string.Format( "{0}", holder.GetFirstInterfaceID() ) );
            IMDirective.addTempTagLn( ref ipv4_range, "first-address", 
                                      i_distribInfo.startingIp );
            IMDirective.addTempTagLn( ref ipv4_range, "prefix",
                                      string.Format( "{0}", i_range.prefix ) );
            IMDirective.addTempTagLn( ref ipv4_range, "address-increment", i_distribInfo.incrementBy );

            // A gateway is written only for connected ranges; emulated ranges have none.
            if (i_distribInfo.isConnectedRange)
            {
                string gateway = i_range.gatewayAddress;
                // For IPv6, a gateway that fails the validity check (non-null result) or equals
                // numeric zero is sent as "::0".
                if(i_range.ipType == "IPv6" && (Address.IpV6.IsValidAddress(i_range.gatewayAddress) != null || Address.IpV6.AddressToNumber(i_range.gatewayAddress) == (BigInteger)0 ))
                {
                    gateway = "::0";
                }
                IMDirective.addTempTagLn( ref ipv4_range, "gateway", gateway);
            }

            // MSS is written for every range, connected or not.
            IMDirective.addTempTagLn( ref ipv4_range, "mss", string.Format("{0}", i_range.mss) );

            IMDirective.addTempLn( ref ipv4_range, string.Format("</{0}>", i_address_xtag) );

            i_d.addLn( ipv4_range );
        }

        private void cfgV4Range( Hashtable i_context,
                                 IMDirective i_d, string i_address_protocol_id, 
                                 IpDistributionInfo i_distribInfo )
        {
            // rangeId is the rangeList index recorded during distribution; a disabled range at
            // that index fails the assertion.
            IpV4V6Range current = getEnabledRange((int)i_distribInfo.rangeId);
            Assert.Verify(current != null, "TestConfigure tried to use a disabled range");
            cfgXXRange("ipv4-add-address-range", i_context, i_d, i_address_protocol_id, i_distribInfo, current );
        }

        private void cfgV6Range( Hashtable i_context,
                                 IMDirective i_d, string i_address_protocol_id, 
                                 IpDistributionInfo i_distribInfo )
        {
            // Same lookup as cfgV4Range, with the IPv6 address-range tag.
            IpV4V6Range current = getEnabledRange( (int)i_distribInfo.rangeId );
            Assert.Verify(current != null, "TestConfigure tried to use a disabled range");
            cfgXXRange("ipv6-add-address-range", i_context, i_d, i_address_protocol_id, i_distribInfo, current  );
        }

        /// <summary>
        /// Adds one neighbor element asking the lower protocol on the given interface to resolve
        /// the gateway address.
        /// </summary>
        private void cfgGatewayArp( IMDirective i_directive, string i_lower_protocol_id, 
                                    string i_gateway, int i_interface_id )
        {
            i_directive.addLn("<neighbor>");
            i_directive.addLn("<protocol-id>{0}</protocol-id>", i_lower_protocol_id);
            i_directive.addLn("<interface-id>{0}</interface-id>", i_interface_id);
            i_directive.addLn("<dst-address>{0}</dst-address>", i_gateway);
            i_directive.addLn("</neighbor>");
        }

        /// <summary>
        /// Sends neighbor-resolution requests for the gateways of connected ranges and stores the
        /// returned MACs in the PortGroup, retrying until every IP has a MAC. Emulated stacks
        /// return at once.
        /// </summary>
        private void getGatewayMacs(Hashtable i_context)
        {
            if (IsEmulated == true)
                return;

            // The ARP flag limits the map to gateway-ARP addresses; RANGE_INFO supplies rangeId
            // and PORT_INFO the port used for matching below.
            int flags = USING_ARP_FOR_GATEWAY | RANGE_INFO | PORT_INFO;

            Hashtable mapIpToGateway = new Hashtable();
            // Built once for all ports; this call also reserves ids and associates ports.
            Hashtable ipList = im_GetInterfaceToAddressMap(i_context, flags);

            PortGroup portGroup = (PortGroup)i_context["PortGroup"];

            ArrayList requests = new ArrayList();

            ProfileLog lifeTimer = new ProfileLog(this, "getGatewayMacs");

            // mapIpToGateway accumulates across ports, so processGatewayMacResults checks every IP
            // from every port.
            foreach ( PortDescription port in portGroup.GetPortDescriptions(internalStackElementId) )
            {

                string protocolId = im_GetIdToStackOnto(i_context);

                // The first pass only counts, so no directive is built for a port without any
                // gateway.
                int gatewayCount = 0;

                // Count the number of ip's, they are 1-1 with the gateways
                foreach ( string ip in ipList.Keys )
                {
                    // Determine what port belongs to
                    IpInfo info = (IpInfo)ipList[ip];

                    // Entries belong to a port when chassis and management IP match; card and port
                    // number are not compared.
                    if (port.chassis != info.portDescription.chassis || port.managementIp != info.portDescription.managementIp)
                        continue;

                    int rangeId = info.rangeId;

                    IpV4V6Range current = getEnabledRange(rangeId);
                    Assert.Verify(current != null, "getGatewayMacs: Tried to use a disabled range");

                    if (current.HasGatewaySet())
                        gatewayCount++;   
                }

                if (gatewayCount > 0)   // Only build command if we have a gateway to talk to
                {
                    // One directive per port collects a neighbor element for each IP on that port
                    // whose range has a gateway.
                    IMDirective d = new IMDirective(pluginType, port, "ixim-resolve-neighbors");

                    foreach ( string ip in ipList.Keys )
                    {
                        IpInfo info = (IpInfo)ipList[ip];

                        if (port.chassis != info.portDescription.chassis || port.managementIp != info.portDescription.managementIp)
                            continue;
                        
                        // Every IP in the range gets its own neighbor element and map entry, even
                        // when several share a gateway.
                        string currentIPv4 = ip;
                        
                        //
                        // Configure the gateway
                        //
                        int interfaceId = 0;
                        int rangeId = 0;
                        try
                        {
                        	// Interface ids are stored as strings in IpInfo and must parse as
                        	// integers here.
                        	interfaceId = int.Parse( info.interfaceId );
                            rangeId = info.rangeId;
                        }
                        catch (Exception e)
                        {
                            ServerException.RethrowSystemException(e);
                        }

                        IpV4V6Range current = getEnabledRange(rangeId);
                        Assert.Verify(current != null, "getGatewayMacs:2: Tried to use a disabled range");

                        // Ranges without a gateway add no neighbor element and no map entry, so
                        // they are not checked for a MAC.
                        if (current.HasGatewaySet())
                        {
                            mapIpToGateway[currentIPv4] = current.gatewayAddress;
                            cfgGatewayArp(d, protocolId, current.gatewayAddress, interfaceId);   
                        }
                    }

                    d.wrapRequestTag();
                    requests.Add(d);
                }
            }

            if ( requests.Count > 0 )
            {
                // The loop makes at most arpMaxRetry + 1 attempts; with arpMaxRetry 2 it tries
                // three times and sleeps between tries, not after the last.
                for (int i=0; i <= Services.arpMaxRetry; )
                {
                    // All per-port directives are sent together, and their responses are parsed in
                    // one pass.
                    string[] r = IMExecutive.ApplyIMDirectives( i_context, requests );
                    // An empty response set ends the loop without another attempt.
                    if ( r.Length <= 0 )
                        break;

                    // Returns as soon as every mapped IP has a MAC; otherwise every request is
                    // sent again.
                    if ( processGatewayMacResults( i_context, r, mapIpToGateway ) )
                    {
                        return;
                    }

                    // The counter advances only here, after a failed check.
                    i++;
                    if (i <= Services.arpMaxRetry)
                    {
                        System.Threading.Thread.Sleep(Services.arpWaitBeforeRetryMSec);
                        Services.Log.Write("Retrying to get gateway MACs. Retry number {0} of {1}",
                                            i, Services.arpMaxRetry );
                    }
                }
            }
        }

        private bool processGatewayMacResults(Hashtable i_context, string[] i_results, Hashtable i_mapIpToGateway)
        {
            // Neighbor elements are read from both final and preliminary responses; XPath ignores
            // the line break and spaces around the union operator.
            string xPath = "/ixim-resolve-neighbors-response/neighbor | \r\n" +
                           "                                                /ixim-resolve-neighbors-preliminary-response/neighbor";
            PortGroup portGroup = (PortGroup)i_context["PortGroup"];

            foreach (string res in i_results)
            {
                // Each response string is parsed separately.
                XmlNodeList nodes = XmlUtil.SelectNodes(res, xPath);

                foreach (XmlNode node in nodes)
                {
                    string dstAddress = "";
                    string dstMac = "";

                    XmlNodeList childNodes = node.SelectNodes("dst-address | dst-mac");
                    // Each neighbor must carry exactly one address and one MAC child; anything
                    // else fails the assertion.
                    Assert.Verify(childNodes.Count == 2, "ARP: Invalid response from InterfaceManager: {0}", res);

                    foreach (XmlNode child in childNodes)
                    {
                        switch (child.Name)
                        {
                            case "dst-address":
                                dstAddress = child.InnerText;
                                break;

                            case "dst-mac":
                                dstMac = child.InnerText;
                                break;
                        }
                    }

                    // A reply for an address that no IP uses as its gateway fails the assertion.
                    Assert.Verify(i_mapIpToGateway.ContainsValue(dstAddress),
                                   "ARP: Received invalid gateway from InterfaceManager: {0}", dstAddress);

                    foreach (string ipv4 in i_mapIpToGateway.Keys)
                    {
                        if ((string)i_mapIpToGateway[ipv4] == dstAddress)
                        {
                            Services.Log.Write("processGatewayMacResults for IP: {0}, Returning the MAC address {1}: ", dstAddress, dstMac);
                            portGroup.AddGatewayMac(ipv4, dstMac);
                        }
                    }
                }
            }
            // Verify get all gateway MACs

            foreach (string ipv4 in i_mapIpToGateway.Keys)
            {
                // An empty stored MAC for any IP makes the whole attempt fail, and getGatewayMacs
                // retries.
                if (portGroup.GetGatewayMacForIp(ipv4) == string.Empty)
                {
                    Services.Log.Write("Failed to get MAC for IP {0}", ipv4);
                    return false;
                }
            }
            // True only when every IP in the map has a non-empty MAC.
            return true;
        }

        private GenericTestModel GetGenericTestModel()
        {
            // Null when no GenericTestModel is an ancestor; callers throw in that case.
            return (GenericTestModel)GetAncestor(typeof(GenericTestModel));
        }

        /// <summary>
        /// Configures every port of this stack element. It loads the Ranges and PerIfStats
        /// protocols, loads and starts one protocol per IP type with a batch of address ranges, and
        /// optionally starts statistics. Then it flushes the buffered directives, configures DHCP
        /// and registers a new per-interface statistics publisher.
        /// </summary>
        public override void TestConfigure( Hashtable i_context )
        {
            ProfileLog lifeTimer = new ProfileLog(this, "TestConfigure");

            // Maps each IP type to its stacking protocol id; the IPv6 id is later passed to DHCP
            // configuration.
            Hashtable protocolIdMap = new Hashtable();

            // Reserves ids and builds the static distribution; DHCP ranges are not in this list.
            ArrayList ipdList = getDistributionInfoListForConfigure(i_context);

            //
            // Keep track count of the total number of ips in all the different ranges applied
            // we can use this number to determine what perIfStatistics will be usefull
            //
            int MAXIPS = MAX_INTERFACES_FOR_STATISTICS_GENERATION;

            //
            // Initialize so that we have all the keys we need to get IP/iface mappings at the end
            //
            Hashtable ipToInterfaceTable = new Hashtable();
            // Creates chassis, card and port tables for every distributed port, so statistics
            // replies can later add IP-to-interface pairs at the port level.
            foreach ( IpDistributionInfo range in ipdList )
            {
                string chassis = range.portDesc.chassis;
                int card = range.portDesc.card;
                int port = range.portDesc.port;

                Hashtable chassisTable = (Hashtable) ipToInterfaceTable[chassis];
                if (chassisTable == null)
                {
                    chassisTable = new Hashtable();
                    ipToInterfaceTable.Add(chassis, chassisTable);
                }

                Hashtable cardTable = (Hashtable) chassisTable[card];
                if (cardTable == null)
                {
                    cardTable = new Hashtable();
                    chassisTable.Add(card, cardTable);
                }

                Hashtable portTable = (Hashtable) cardTable[port];
                if (portTable == null)
                {
                    portTable = new Hashtable();
                    cardTable.Add(port, portTable);
                }
            }

            // The PortGroup must already be in the context.
            PortGroup portGroup = (PortGroup)i_context["PortGroup"];

            foreach ( PortDescription port in portGroup.GetPortDescriptions(internalStackElementId) )
            {

                string protocolId = im_GetIdToStackOnto(i_context);

                ArrayList requests = new ArrayList();

                Hashtable ipd = new Hashtable();
                Hashtable ipd_d = new Hashtable();

                //
                // Combo directive that we'll add to to make as few trips to il as possible
                //
                ArrayList ipd_combo_d = new ArrayList();

                // The Ranges protocol stacks on the lower id; the per-IP-type pass batches below
                // are addressed to it.
                string rangeProtocolId = im_ProvideIdForRanges( i_context );
                IMDirective load_range_protocol_d = new IMDirective( pluginType, port, "ixim-load-protocol" );
                load_range_protocol_d.addTagLn("protocol-id", rangeProtocolId );
                load_range_protocol_d.addTagLn("protocol", "Ranges");
                load_range_protocol_d.addTagLn("lower-layer-id", protocolId );

                // The load directives for Ranges and PerIfStats are buffered, not sent, and go out
                // with ApplyBufferedIMDirectives after the loop.
                ipd_combo_d.Add(load_range_protocol_d.wrapRequestTag());
                load_range_protocol_d = null;

                // The statistics protocol id is this plugin's stacking prefix with "PerIfStats"
                // appended.
                string statsProtocolId = im_ProvideIdPrefixForStacking(i_context) + "PerIfStats";

                IMDirective load_stats_protocol_d = new IMDirective( pluginType, port, "ixim-load-protocol" );
                load_stats_protocol_d.addTagLn( "protocol-id", statsProtocolId );
                load_stats_protocol_d.addTagLn( "protocol", "PerIfStats");
                
                ipd_combo_d.Add(load_stats_protocol_d.wrapRequestTag());
                load_stats_protocol_d = null;

                IMExecutive.BufferIMDirectives(ipd_combo_d);

                // The statistics start batch is opened here and closed only when some range asks
                // for statistics.
                IMDirective ifStatsStart_d = new IMDirective ( pluginType, port, "ixim-pass" );
                ifStatsStart_d.addTagLn( "protocol-id", statsProtocolId );
                ifStatsStart_d.addLn("<batch>");
                ifStatsStart_d.addLn("<start-statistics>");

                IMDirective pass_d = null;

                // For each IP type: a load directive, a start directive and an open pass batch,
                // stored under that type's key.
                foreach ( string key in im_ProtocolTypes(i_context) )
                {
                    ArrayList ipd_range = new ArrayList();

                    ipd.Add( key, ipd_range );

                    ipd_d.Add(key, null );
                    // The protocol id is the stacking prefix plus the type name; TestDeconfigure
                    // rebuilds the same ids to stop and unload them.
                    string key_mapping = im_ProvideIdPrefixForStacking(i_context) + key;
                    if (protocolIdMap.ContainsKey(key) == false)
                        protocolIdMap.Add(key, key_mapping);

                    IMDirective load_protocol_d = new IMDirective( pluginType, port, "ixim-load-protocol" );
                    load_protocol_d.addTagLn( "protocol-id", key_mapping );
                    load_protocol_d.addTagLn( "protocol", key );
                    load_protocol_d.addTagLn( "lower-layer-id", protocolId );
                    ipd_range.Add( load_protocol_d.wrapRequestTag() );
                    load_protocol_d = null;

                    IMDirective start_protocol_d = new IMDirective( pluginType, port, "ixim-start-protocol" );
                    start_protocol_d.addTagLn( "protocol-id", key_mapping );

                    ipd_range.Add( start_protocol_d.wrapRequestTag() );
                    start_protocol_d = null;

                    pass_d = new IMDirective( pluginType, port, "ixim-pass" );
                    pass_d.addTagLn( "protocol-id", rangeProtocolId );
                    pass_d.addLn("<batch>");
                    // The open batch is kept per type so each range below can add to the batch
                    // matching its ipType.
                    ipd_d[key] = pass_d;
                    pass_d = null;
                }

                ProfileLog addIpToDirectives = new ProfileLog(this, "add IPs to directive list");

                // Stays false unless some range on this port has generateStatistics set, in which
                // case the statistics batch is sent.
                bool haveStatisticsToConfigure = false;
                foreach ( IpDistributionInfo range in ipdList )
                {
                    // Ranges are matched to the port by chassis and management IP only.
                    if(!(port.chassis != range.portDesc.chassis || port.managementIp != range.portDesc.managementIp))
                    {
                        // Null for a disabled range; such a range gets no statistics and still
                        // reaches cfgV4Range or cfgV6Range, which assert on it.
                        IpV4V6Range current = getEnabledRange( (int) range.rangeId );

                        //
                        // determine if we should turn on stats for this range
                        //
                        if (current != null && current.generateStatistics)
                        {
                            haveStatisticsToConfigure = true;

                            int count = (int)range.count;
                            // Example with the budget of 5: a range of 3 asks for 3 (2 left), then
                            // a range of 4 asks for only 2 and the budget drops to 0. Later
                            // ranges, on any port, get no statistics.
                            if (MAXIPS > 0)
                            {
                                if(count > MAXIPS)
                                {
                                    ifStatsStart_d.addLn("<range baseip=\"{0}\" increment=\"{1}\" count=\"{2}\" />",
                                        range.startingIp, range.incrementBy, MAXIPS);
                                    MAXIPS = 0;
                                }
                                else
                                {
                                    ifStatsStart_d.addLn("<range baseip=\"{0}\" increment=\"{1}\" count=\"{2}\" />",
                                        range.startingIp, range.incrementBy, count);
                                    MAXIPS -= count;
                                }
                            }
                        }

                        // range.ipType must match a key from im_ProtocolTypes, or no batch is
                        // found.
                        pass_d = (IMDirective)ipd_d[range.ipType];

                        if (range.ipType == "IPv4")
                        {
                            cfgV4Range( i_context, pass_d, (string)protocolIdMap[range.ipType], range );
                        }
                        else if (range.ipType == "IPv6")
                        {
                            cfgV6Range( i_context, pass_d, (string)protocolIdMap[range.ipType], range );
                        }
                        else     // At this point we should no longer be sending non-existant ipTypes down
                        {
                            Assert.Verify(false, "Illegal iptype '{0}' in address range", range.ipType );   
                        }
                    }
                }
                addIpToDirectives.Stamp();

                // Closes each type's batch and appends it after that type's load and start
                // directives.
                foreach ( string key in im_ProtocolTypes(i_context) )
                {
                    pass_d = (IMDirective) ipd_d[key];
                    pass_d.addLn( "</batch>" );
                    pass_d.wrapRequestTag();
                    ((ArrayList) ipd[key]).Add(pass_d);
                    pass_d = null;

                }

                addIpToDirectives.Start("ApplyIMDirectives");

                // Each type's load, start and batch directives are buffered in that order.
                foreach (string key in ipd.Keys)
                {
                    IMExecutive.BufferIMDirectives((ArrayList)ipd[key]);
                }

                addIpToDirectives.Stamp();

                //
                // Only configure per if stats if we have ranges where we want statistics
                // Those directives did not get buffered so we dont also need to worry
                // about sending this combo directive below
                //
                if (haveStatisticsToConfigure)
                {
                    // Closes the statistics start batch opened before the range loop.
                    ifStatsStart_d.addLn("</start-statistics>");
                    ifStatsStart_d.addLn("</batch>");
                    ifStatsStart_d.wrapRequestTag();

                    requests.Add(ifStatsStart_d);
                
                    // Unlike the other directives, the statistics request is sent at once, because
                    // its reply is needed to build the IP-to-interface table.
                    string[] testconfig_results = IMExecutive.ApplyIMDirectives( i_context, requests );

                    // only build this table if we config'd per if stats
                    XmlDocument testconfig_result = new XmlDocument();
                    // Only the first reply is read, since the request list holds just the
                    // statistics directive.
                    testconfig_result.LoadXml(testconfig_results[0]);
                    if (testconfig_result.DocumentElement != null &&
                            testconfig_result.DocumentElement.FirstChild != null &&
                            testconfig_result.DocumentElement.FirstChild.ChildNodes != null)
                    {
                        // Each child of the reply's first element gives one ip and iface attribute
                        // pair, stored under this port's chassis, card and port tables.
                        foreach (XmlElement intElement in testconfig_result.DocumentElement.FirstChild.ChildNodes) 
                        {
                            string ip = intElement.GetAttribute("ip");
                            string iface = intElement.GetAttribute("iface");
                            ((Hashtable) ((Hashtable) ((Hashtable) ipToInterfaceTable[port.chassis])[port.card])[port.port]).Add(ip, iface);
                        }
                    }

                    addIpToDirectives.Start(testconfig_results[0]);
                    addIpToDirectives.Stamp();
                }
            }

            // Sends all load, start and range directives buffered for every port.
            IMExecutive.ApplyBufferedIMDirectives( i_context );

            lifeTimer.Stamp();

            string protocolId2 = im_GetIdToStackOnto(i_context);

            // DHCP settings keyed by enabled-range position; see makeRangeIdToDhcpSettingsMap.
            Hashtable dhcpSettingsMap = makeRangeIdToDhcpSettingsMap();

            // Port and range info without DHCP resolution; the map holds the synthetic DHCP keys
            // that the dhcp helper configures.
            int flags2 = PORT_INFO | RANGE_INFO;
			Hashtable ipMap = im_GetInterfaceToAddressMap(i_context, flags2);

            // DHCP configuration gets the IPv6 protocol id that was recorded for this
            // configuration.
            dhcp.TestConfigure(i_context, protocolId2, (string)protocolIdMap["IPv6"], ipMap, dhcpSettingsMap, internalStackElementId);

            GenericTestModel testModel = GetGenericTestModel();
            if (testModel == null)
                throw new ServerException("test model not found");

            StatManager statManager = testModel.statManager;
            // A publisher left from an earlier configure is removed before its replacement is
            // added.
            if (m_perIfStatPublisher != null)
            {
                statManager.RemoveStatPublisher("PerIfStatPublisher");
            }
            // The new publisher receives the IP-to-interface table filled from the statistics
            // replies; the table is empty when no statistics were requested.
            m_perIfStatPublisher = new PerIfStatPublisher("PerIfStatPublisher", ref ipToInterfaceTable, ref statManager);
            statManager.AddStatPublisher(m_perIfStatPublisher);
            m_perIfStatPublisher.registerStatSources();
        }

        /// <summary>
        /// Keys count enabled ranges only, skipping disabled ones; for example, with range 1
        /// disabled, key 0 is range 0 and key 1 is range 2.
        /// </summary>
        private Hashtable makeRangeIdToDhcpSettingsMap()
        {
            Hashtable rangeIdToDhcpSettingsMap = new Hashtable();

            int specialIndex = 0;
            for (int j = 0; j < rangeList.Count; j++)
            {
                IpV4V6Range range = getEnabledRange(j);
                if (range != null)
                {
                    rangeIdToDhcpSettingsMap[specialIndex] = range.dhcpSettings;
                    specialIndex++;
                }
            }
            return rangeIdToDhcpSettingsMap;
        }

        /// <summary>
        /// Links must be up only when some enabled range uses a non-static mechanism.
        /// </summary>
        public override bool RequireLinksUp()
        {
            //
            // If we need to do DHCP then we must have links up
            //
            return HasDynamicIps();
        }

        /// <summary>
        /// Gateway MACs are resolved before the base post-configuration step runs.
        /// </summary>
        public override void TestPostConfigure(Hashtable i_context)
        {
            getGatewayMacs(i_context);
            base.TestPostConfigure (i_context);
        }

        /// <summary>
        /// Runs the whole gateway neighbor resolution again, retries included.
        /// </summary>
        public override void ForceARPCacheRefresh(Hashtable i_context)
        {
            getGatewayMacs(i_context);
        }

        /// <summary>
        /// Stops DHCP, then builds per-port stop and unload directives for each IP-type protocol
        /// and for Ranges. The PerIfStats unload goes in its own list and is sent before the
        /// others.
        /// </summary>
        public override void TestDeconfigure(Hashtable i_context)
        {
            //
            // We need to run the unload operations in seperate IM ring
            // otherwise we end up waiting for the system clock to cycle
            // which takes 1 minute+.
            //

            ArrayList unloadStatsRequests = new ArrayList();
            
            // DHCP is deconfigured before the IP protocols it stacks on are stopped and unloaded.
            dhcp.TestDeconfigure(i_context, internalStackElementId);

            // What is sent to the PortGroup depends on the method of callback were generate
            // This is the same method used by the PortGroup
            ArrayList unloadRequests = new ArrayList();
            PortGroup portGroup = (PortGroup)i_context["PortGroup"];

            IMDirective unload_d = null;
            foreach ( PortDescription port in portGroup.GetPortDescriptions(internalStackElementId) )
            {
                foreach ( string key in im_ProtocolTypes(i_context) )
                {
                    // Same id as in TestConfigure: stacking prefix plus type name.
                    string protocol_id = im_ProvideIdPrefixForStacking(i_context) + key;

                    unload_d = new IMDirective( pluginType, port, "ixim-stop-protocol" );
                    unload_d.addTagLn("protocol-id", protocol_id );
                    unloadRequests.Add(unload_d.wrapRequestTag());
                    unload_d = null;

                    unload_d = new IMDirective( pluginType, port, "ixim-unload-protocol" );
                    unload_d.addTagLn("protocol-id", protocol_id );
                    unloadRequests.Add(unload_d.wrapRequestTag());
                    unload_d = null;
                }

                // The Ranges protocol is unloaded without a stop directive.
                string rangeProtocolId = im_ProvideIdForRanges( i_context );
                unload_d = new IMDirective( pluginType, port, "ixim-unload-protocol" );
                unload_d.addTagLn("protocol-id", rangeProtocolId );
                unloadRequests.Add(unload_d.wrapRequestTag());
                unload_d = null;

                // The publisher is removed once, on the first port, and the field is cleared so
                // later ports skip this.
                if (m_perIfStatPublisher != null) 
                {
                    GenericTestModel testModel = GetGenericTestModel();
                    if (testModel == null)
                        throw new ServerException("test model not found");
                    testModel.statManager.RemoveStatPublisher("PerIfStatPublisher");
                    m_perIfStatPublisher = null;
                }

                string statsProtocolId = im_ProvideIdPrefixForStacking(i_context) + "PerIfStats";

                unload_d = new IMDirective( pluginType, port, "ixim-unload-protocol" );
                unload_d.addTagLn("protocol-id", statsProtocolId );
                unloadStatsRequests.Add(unload_d.wrapRequestTag());
                unload_d = null;

            }

            // The statistics unload is sent first and separately; the other requests follow in a
            // second call.
            IMExecutive.ApplyIMDirectives( i_context, unloadStatsRequests );
            IMExecutive.ApplyIMDirectives( i_context, unloadRequests );
        }

        /// <summary>
        /// Upper layers stack on this plugin's own prefix id.
        /// </summary>
        public override string im_ProvideIdForStacking( Hashtable i_context )
        {
            return im_ProvideIdPrefixForStacking(i_context);
        }

        /// <summary>
        /// Adds one error per range whose non-default name already appeared. For example, names
        /// "A", "A", default and default flag only the second "A".
        /// </summary>
        private void verifyRangeNames( ValidationException i_vInfo )
        {
            Hashtable rangeNames = new Hashtable();

            // The default comes from the schema, so unchanged names on several ranges are never
            // flagged.
            string defaultRangeName = ((SchemaString)Schema.GetMetaSchema("IpV4V6Range.name")).Default;

            foreach ( IpV4V6Range range in rangeList )
            {
                //
                // need to make exception for default range name b/c if regular ipv4 and ipv6
                // ranges are kept to defaults then they will get flagged as duplicates.
                //
                if ( rangeNames.ContainsKey( range.name ) && range.name != defaultRangeName ) 
                {
                    // The first occurrence stays recorded; each later repeat adds its own error.
                    i_vInfo.Add("", "Valdelin.DuplicateRangeName", "IP", range.name);
                }
                else
                {
                    rangeNames[range.name] = 0;
                }
            }
        }

        /// <summary>
        /// True when any enabled range is IPv6 with the "dhcp" mechanism; the version check in
        /// Verifier depends on it.
        /// </summary>
        private bool isDhcpv6Required()
        {
            for (int i = 0; i < rangeList.Count; i++)
            {
                IpV4V6Range range = getEnabledRange(i);
                if (range != null)
                {
                    if (range.addressAllocationMechanism == "dhcp" && range.ipType == "IPv6")
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the base checks, then range names, per-card interface limits, ATM encapsulations
        /// and emulated protocol matching, then the dhcp helper's version check.
        /// </summary>
        protected override void Verifier( XProtocolObjectSkeleton.eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo )
        {
            base.Verifier(i_mode, i_context, i_vInfo);
            verifyRangeNames( i_vInfo );   
            verifyMaxInterfaces( i_vInfo, i_context );
            verifyAtmEncapsulations(i_vInfo);
            verifyProtocolDistribution(i_vInfo, i_context);

            bool dhcpv6Required = isDhcpv6Required();
            dhcp.VerifyIxosVersions(i_mode, i_context, i_vInfo, (PortGroup)(getPortGroupInterface()), dhcpv6Required);
        }

        /// <summary>
        /// For an emulated stack, checks that each of this plugin's distributed ranges uses the
        /// same IP type as the parent router entry on the same port.
        /// </summary>
        protected void verifyProtocolDistribution( ValidationException i_vInfo, Hashtable i_context )
        {
            if (IsEmulated == false)
                return;

            // The distribution calls below read the PortGroup from the context, so it is supplied
            // here when missing.
            if ( i_context.ContainsKey( "PortGroup" ) == false )
            {
                i_context.Add( "PortGroup", getPortGroupInterface() );
            }

            Hashtable myInterfaceHash = new Hashtable();

            StackElementPlugin parent = ancestorPlugin();
            Assert.Verify(parent != null);

            // Parent entries are indexed by port; a later entry on the same port replaces an
            // earlier one.
            ArrayList parentInterfaces = parent.im_GetDistributionInfoList(i_context);
            foreach (IpDistributionInfo ipInfo in parentInterfaces)
            {
                string uniquePortId = ipInfo.portDesc.uniquePortId;
                myInterfaceHash[uniquePortId] = ipInfo;
            }

            // This call reserves ids and rebuilds distribution tables as a side effect.
            ArrayList ipDistribList = im_GetDistributionInfoList(i_context);
            foreach (IpDistributionInfo ipInfo in ipDistribList)
            {
                string uniquePortId = ipInfo.portDesc.uniquePortId;
                // Each port used by this plugin must also hold a parent entry, or the assertion
                // fails.
                Assert.Verify(myInterfaceHash.ContainsKey(uniquePortId));

                IpDistributionInfo parentData = myInterfaceHash[uniquePortId] as IpDistributionInfo;
                // Errors show 1-based range numbers, so rangeId 0 appears as #1.
                if (ipInfo.ipType != parentData.ipType)
                {
                    string fieldName = string.Format("IpV4V6 Plugin '{0}', Range #{1}, Field Protocol", comment, ipInfo.rangeId + 1);
                    string msg = string.Format("The IP range (#{0}) must use the same protocol type as its coresponding ER range (#{1}).",
                                                    ipInfo.rangeId + 1, parentData.rangeId + 1);
                    AddPropertyInvalidEntry(i_vInfo, fieldName, ipInfo.ipType, msg);
                }
            }

            i_context.Remove( "PortGroup" );
        }

        /// <summary>
        /// Running total of interfaces on one port plus the distribution entries that contributed
        /// to it.
        /// </summary>
        protected class PortInterfaceAllocation
        {
            public long interfaceCount;
            public PortDescription portDesc;
            public ArrayList rangeInfos;
        }
        
        /// <summary>
        /// Adds an error for each port whose distributed address count exceeds the limit for its
        /// card type. Card types missing from the limit table are not checked.
        /// </summary>
        protected void verifyMaxInterfaces( ValidationException i_vInfo, Hashtable i_context )
        {
            // No limits means nothing to check, and the context is left unchanged.
            Hashtable validation = GetMaxInterfacesPerPort();
            if ( validation == null || validation.Count == 0 )
            {
                return;
            }

            if ( i_context.ContainsKey( "PortGroup" ) == false )
            {
                i_context.Add( "PortGroup", getPortGroupInterface() );
            }
            // Static and DHCP distribution entries both count toward the per-port total.
            ArrayList ipDistributionInfo = im_GetDistributionInfoList( i_context );

            Hashtable portInterfaceCounts = new Hashtable();
            // Totals are grouped by uniquePortId, so ranges on the same port add up.
            foreach ( IpDistributionInfo info in ipDistributionInfo )
            {
                string uniquePortId = info.portDesc.uniquePortId;

                PortInterfaceAllocation allocation;
                if ( portInterfaceCounts.ContainsKey( uniquePortId ) )
                {
                    allocation = portInterfaceCounts[uniquePortId] as PortInterfaceAllocation;
                }
                else
                {
                    allocation = new PortInterfaceAllocation();
                    allocation.interfaceCount = 0;
                    allocation.portDesc = info.portDesc;
                    allocation.rangeInfos = new ArrayList();
                    portInterfaceCounts[uniquePortId] = allocation;
                }

                allocation.interfaceCount += info.count;
                allocation.rangeInfos.Add( info );
            }
           
            foreach ( PortInterfaceAllocation allocation in portInterfaceCounts.Values )
            {
                string cardTypeName = allocation.portDesc.cardTypeName;

                if ( validation.ContainsKey( cardTypeName ) )
                {
                    // The limit is stored as int and widened to long before comparison.
                    long allowedInterfaceCount = (int) validation[cardTypeName];
                    // For example, a limit of 100 with ranges of 60 and 50 on one port gives 110
                    // and names "#1, #2" in the error.
                    if ( allowedInterfaceCount < allocation.interfaceCount )
                    {
                        string rangeNums = "";
                        foreach ( IpDistributionInfo rangeInfo in allocation.rangeInfos )
                        {
                            if ( rangeNums.Length > 0 )
                            {
                                rangeNums += ", ";
                            }
                            rangeNums += String.Format( "#{0}", rangeInfo.rangeId + 1 );
                        }

                        string fieldName = String.Format( "IpV4V6 Plugin '{0}', Ranges {1}, Total IP Count", comment, rangeNums );
                        string msg = String.Format( "The IP address count is {0} on port {1} after IP distribution. " +
                                     "Only {2} IP addresses are allowed for a card of type {3}. " +
									 "Try using a smaller number of IPs for ranges {4}.",
									allocation.interfaceCount, 
									allocation.portDesc.uniquePortId, 
									allowedInterfaceCount, 
									cardTypeName, 
									rangeNums );
                        AddPropertyInvalidEntry( i_vInfo, fieldName, allocation.interfaceCount, msg );
                    }
                }
            }

            i_context.Remove( "PortGroup" );
        }

        /// <summary>
        /// Rejects, per IP type, ATM ranges whose encapsulation code is in that type's disallowed
        /// list; other IP types are not checked.
        /// </summary>
        protected void verifyAtmEncapsulations(ValidationException i_vInfo)
        {
            foreach (IpV4V6Range rangePtr in rangeList)
            {
                if (rangePtr.atmRange != null)
                {
                        // The encapsulation is compared as its string code, and the error shows
                        // the name looked up for that code.
                        switch (rangePtr.ipType)
                        {
                            case "IPv4":
                                if (rangePtr.atmRange.encapsulation == "4" ||
                                    rangePtr.atmRange.encapsulation == "9" ||
                                    rangePtr.atmRange.encapsulation == "10")
                                {
                                    AddPropertyInvalidEntry(i_vInfo, "AtmRange encapsulation",
                                        AtmRange.GetEncapsulationName(rangePtr.atmRange.encapsulation),
                                        "IPv4 range cannot use an ATM range with this type of encapsulation");
                                }
                                break;

                            case "IPv6":
                                if (rangePtr.atmRange.encapsulation == "1" ||
                                    rangePtr.atmRange.encapsulation == "9" ||
                                    rangePtr.atmRange.encapsulation == "10")
                                {
                                    AddPropertyInvalidEntry(i_vInfo, "AtmRange encapsulation",
                                        AtmRange.GetEncapsulationName(rangePtr.atmRange.encapsulation),
                                        "IPv6 range cannot use an ATM range with this type of encapsulation");
                                }
                                break;
                        }
                }
            }

        }

        /// <summary>
        /// Summarises enabled ranges that are not DHCP with address, count, gateway, increment,
        /// type and reserved VLAN range; disabled and DHCP ranges are left out.
        /// </summary>
        public override ArrayList GetIPRangeInformation()
        {
            ArrayList ret = new ArrayList();

            for ( int i=0; i < rangeList.Count; i++ )
            {
                IpV4V6Range current = getEnabledRange( i );
                // Excludes only "dhcp", so a range with any other mechanism is included.
                if ( current != null && current.addressAllocationMechanism != "dhcp" )
                {
                    RangeInfo info = new RangeInfo();
                    info.address = current.ipAddress;
                    info.count = current.count;
                    info.gateway = current.gatewayAddress;
                    info.incrementBy = current.incrementBy;
                    info.iptype = current.ipType;

                    if (current.reservedVlanRange != null)
                        info.vlanRange = current.reservedVlanRange.CreateCopy();
                    else info.vlanRange = null;

                    ret.Add( info );
                }
            }

            return (ret);
        }

        public override Hashtable GetIpToIpInfoMap(Hashtable i_context)
        {
            // Adds INTERFACE_ID to the default flags, so on an emulated stack range ids and ports
            // are filled in as well.
            int flags = PORT_INFO | RANGE_INFO | INTERFACE_ID | RESOLVE_DHCP_ADDRESSES;
            return im_GetInterfaceToAddressMap(i_context, flags);
        }

        /// <summary>
        /// Same combined static-then-DHCP list as im_GetDistributionInfoList, including its
        /// reservation side effect.
        /// </summary>
        public override ArrayList GetIpDistributionList( Hashtable i_context )
        {
            return im_GetDistributionInfoList( i_context );    
        }

        /// <summary>
        /// Adds this plugin's error and ranges packages and the per-interface statistics archive to
        /// the base list, without duplicating the archive path.
        /// </summary>
        public override ArrayList GetDodPackageList( Hashtable i_context )
        {
            ArrayList packages = base.GetDodPackageList(i_context);

            AddValdelinErrorPackageToList( packages );
            AddRangesPackageToList( packages );

            // The archive path is made absolute under the service data path, so the Contains check
            // compares full paths.
            string perifstats_pkg = Path.GetFullPath(Path.Combine(Services.dataPath, "perifstats/ixperifstats.tar"));
            if (!packages.Contains(perifstats_pkg))
                packages.Add(perifstats_pkg);

            return (packages);
        }

        /// <summary>
        /// Computed on each access from the current ancestor; true only when that ancestor is an
        /// emulated router.
        /// </summary>
        protected bool IsEmulated
        {
            get
            {
                StackElementPlugin parent = ancestorPlugin();
                return (parent is EmulatedRouterPlugin);
            }
        }
    }
}
