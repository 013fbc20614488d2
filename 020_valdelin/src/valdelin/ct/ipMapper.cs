/*
 * Splits IP address ranges across ports and then answers which port and distribution record a
 * given address fell into. createDistributionInfoTable builds the IpDistributionInfo table in one
 * of two modes. When not emulated, it spreads the total address count evenly over the ports in
 * chassis, card and port order, and cuts ranges and their reserved VLAN and interface subranges
 * where a port fills up. When emulated, it groups ranges by network and gives each whole group to
 * the port with the most capacity left. The lookup methods read that table, so it must be built
 * first. Building it sorts the caller's port list in place and, when not emulated, rewrites the
 * count and address of the caller's RangeInfo objects.
 */
using System;
using System.Collections;
using valdelin.ct.Address;

namespace valdelin.ct
{
	public class IpDistributionInfo
	{
		public long		rangeId;
		public string	ipType;
		public string	startingIp;
		public long	startingId;
		public string	incrementBy;
		public long		count;
		public string	nicId;
		public ReservedRange vlanRange;
		public ReservedRange interfaceRange;
		public PortDescription portDesc;
		public bool isConnectedRange;
		public string stackElementId;
		
		/// <summary>
		/// interfaceRange and vlanRange must be non-null, since CreateCopy is called on both;
		/// portDesc is shared with the copy, not copied.
		/// </summary>
		public IpDistributionInfo CreateCopy()
		{
			IpDistributionInfo info		= new IpDistributionInfo();
			info.rangeId				= rangeId;
			info.ipType					= ipType;
			info.startingIp				= startingIp;
			info.incrementBy			= incrementBy;
			info.count					= count;
			info.nicId					= nicId;
			info.interfaceRange			= interfaceRange.CreateCopy();
			info.isConnectedRange		= isConnectedRange;
			info.portDesc				= portDesc;
			info.startingId				= startingId;
			info.vlanRange				= vlanRange.CreateCopy();
			info.stackElementId			= stackElementId;

			return info;
		}
	}

        public class IpInfoComparerByInterfaceId : IComparer
        {
                int IComparer.Compare(object a, object b)
			{
				IpInfo f = (IpInfo)a;
				IpInfo s = (IpInfo)b;
				// Compares interface ids as integers, so "12" sorts after "3".
				return Convert.ToInt32(f.interfaceId) - 
						Convert.ToInt32(s.interfaceId);

			}
        }

	/**
	  * This is responsible for assigning IPs to appropriate port.
	  */
	public class IpToPortMapper
	{
		/* this is too arbitrary
		 * should eventually be plugin dependent
		 * basically this is the number of ip address supported by the interface manager
		 */
		const long MAX_IP_PER_PORT = 100000;

		/// <summary>
		/// Null until createDistributionInfoTable runs; each call replaces it with a new list.
		/// </summary>
		private ArrayList ipDistributionInfoTable;

		/// <summary>
		/// Selection sort by descending count that removes each picked range from the input list.
		/// Counts 5, 9, 5 come out as 9, 5, 5, and because the comparison is strict, the first of
		/// two equal counts is picked first.
		/// </summary>
		private ArrayList
		sortIpRanges(ArrayList ranges)
		{
			ArrayList sortedRanges = new ArrayList();

			long maxRangeCount = ranges.Count;

			for(int rangeIndex=0;rangeIndex<maxRangeCount;rangeIndex++)
			{
				long max = 0;
				RangeInfo largestRange = new RangeInfo();

				foreach(RangeInfo range in ranges)
				{
					// new max
					if(range.count > max)
					{
						max				= range.count;
						largestRange	= range;
					}
				}

				// remove it first, so it doesn't get found
				// in the next search
				ranges.Remove(largestRange);
				sortedRanges.Add(largestRange);
			}

			return sortedRanges;
		}

		/*
		 * Maps ports to the largest address via map.
		 */
		private PortDescription
		getPortWithMaxAvailableAddresses(ArrayList i_sortedPorts, Hashtable map)
		{
            // On ties the earlier port in the sorted list wins; null is returned when no port has
            // more than zero left.
            long distributionNumber = 0;
			PortDescription p = null;

			// map maps port description to remaining ip address range it can support

			foreach(PortDescription ptDesc in i_sortedPorts)
			{
				long remainingIpNumber = (long)map[ptDesc];

				if(remainingIpNumber > distributionNumber)
				{
					p = ptDesc;
					distributionNumber = remainingIpNumber;
				}
			}

			return p;
		}
		
		/* Return the smaller of the two */
		private long min(long a, long b)
		{
			if(a-b >0)
				return b;

			return a;
		}

		/*
		 * Orders port numerically and return them for distribution.
		 */
		public static ArrayList OrderPorts(ArrayList i_ports)
		{
			// Sorts the given list itself and returns that same list, so callers see their own
			// list reordered.
			i_ports.Sort(new PortDescriptionComparer());
			return i_ports;
		}

		public ArrayList GetDistributionInfoList()
		{
			return ipDistributionInfoTable;
		}

		private long getTotalIpAddresses(ArrayList ranges)
		{
			long count = 0;

			foreach(RangeInfo range in ranges)
			{
				count += range.count;
			}

			return count;
		}

 		public void createDistributionInfoTable(ArrayList i_ports,
                                                        ArrayList ipRanges,
                                                        bool isEmulated,
                                                        string i_stackElementId)
		{
			/* ranges are assigned to a port based on proximity in the port distribution list */
 			long totalAddresses = getTotalIpAddresses(ipRanges);

			ipDistributionInfoTable = new ArrayList();

			// With no ranges or no ports, the table is left empty.
			if(ipRanges.Count==0 || i_ports.Count==0)
			{
				return;
			}

			Hashtable portWithMaxAddressRemaining = new Hashtable();

			// create a working list
			ArrayList listOfPorts = OrderPorts(i_ports);
            
            if(!isEmulated)
            {
                Hashtable rangeToVlanModifier = new Hashtable();
                Hashtable rangeToInterfaceModifier = new Hashtable();

                foreach (RangeInfo range in ipRanges)
                {
                    rangeToVlanModifier[range] = 0;
                    rangeToInterfaceModifier[range] = 0;
                }

                //For non-emulation
                long entriesPerPortDesc = totalAddresses / listOfPorts.Count;
                // Even split with the remainder given one each to the first ports, so 10 addresses
                // over 3 ports gives capacities 4, 3, 3.
                long entriesPerPortToHandleRemainingDesc = totalAddresses % listOfPorts.Count;

                foreach (PortDescription p in listOfPorts)
                {
                    // The post-decrement gives the extra address to exactly as many ports as the
                    // remainder.
                    if ((entriesPerPortToHandleRemainingDesc--) > 0)
                    {
                        portWithMaxAddressRemaining[p] = entriesPerPortDesc + 1;
                    }
                    else
                    {
                        portWithMaxAddressRemaining[p] = entriesPerPortDesc;
                    }

                }

                int rangeIndex = 0;
                int portIndex = 0;

                // Walks ranges and ports together, giving the current port as much of the current
                // range as fits. With capacities 4, 3, 3 and ranges A of 6 and B of 4: port 1 gets
                // 4 of A, port 2 gets the last 2 of A and 1 of B, and port 3 gets the other 3 of
                // B, making four records.
                while (rangeIndex < ipRanges.Count && portIndex < listOfPorts.Count)
                {
                    IpDistributionInfo info = new IpDistributionInfo();

                    RangeInfo bestUnusedIpRange = (RangeInfo)ipRanges[rangeIndex];
                    PortDescription bestUnusedPort = (PortDescription)listOfPorts[portIndex];

                    info.rangeId = bestUnusedIpRange.rangeListOffset;
                    info.startingIp = bestUnusedIpRange.address;
                    info.ipType = bestUnusedIpRange.iptype;
                    info.incrementBy = bestUnusedIpRange.incrementBy;
                    info.portDesc = bestUnusedPort;
                    info.isConnectedRange = true;
                    info.stackElementId = i_stackElementId;

                    long portAddresses = (long)portWithMaxAddressRemaining[bestUnusedPort];
                    long assignedLongs = min(bestUnusedIpRange.count, portAddresses);

                    info.count = assignedLongs;
                    // The caller's RangeInfo is consumed in place, so the next slice of it starts
                    // after what this port took.
                    bestUnusedIpRange.count = bestUnusedIpRange.count - assignedLongs;
                    portWithMaxAddressRemaining[bestUnusedPort] = (long)portWithMaxAddressRemaining[bestUnusedPort] - assignedLongs;

                    if (bestUnusedIpRange.count == 0)
                    {
                        rangeIndex++;
                    }
                    else
                    {
                        // Only when part of the range is left does its starting address move
                        // forward by the assigned number of steps.
                        bestUnusedIpRange.address = getNewStartingIpAddress(bestUnusedIpRange, assignedLongs);
                    }

                    if ((long)portWithMaxAddressRemaining[bestUnusedPort] == 0)
                    {
                        portIndex++;
                    }

                    // Running per-range offset into the reserved interface range: for A above, the
                    // first slice uses offset 0 with 4 elements and the next uses offset 4 with 2.
                    int currentInterfaceModifier = (int)rangeToInterfaceModifier[bestUnusedIpRange];
                    int numElementsForReservedInterfaceRange = (int)assignedLongs;

                    info.interfaceRange = bestUnusedIpRange.reservedInterface.CreateSubRange(currentInterfaceModifier, numElementsForReservedInterfaceRange);
                    rangeToInterfaceModifier[bestUnusedIpRange] = currentInterfaceModifier + numElementsForReservedInterfaceRange;

                    // Ranges without a reserved VLAN range get a null vlanRange in every record.
                    if (bestUnusedIpRange.vlanRange != null)
                    {
                        int currentVlanModifier = (int)rangeToVlanModifier[bestUnusedIpRange];
                        int numElementsForReservedVlanRange = (int)assignedLongs;

                        info.vlanRange = bestUnusedIpRange.vlanRange.CreateSubRange(currentVlanModifier, numElementsForReservedVlanRange);
                        rangeToVlanModifier[bestUnusedIpRange] = currentVlanModifier + numElementsForReservedVlanRange;
                    }
                    else
                    {
                        info.vlanRange = null;
                    }

                    ipDistributionInfoTable.Add(info);
                }        
            }
            else
            {

                /*
                 * I. Get meaningful subsets.
                 */
                ArrayList networkList = NetworkGroup.sortNetworkBasedNetworkId(NetworkGroup.groupRangesBasedOnNetwork(ipRanges));

                // Emulated mode gives every port the same fixed capacity of MAX_IP_PER_PORT rather
                // than an even split.
                foreach(PortDescription p in listOfPorts)
                {
                portWithMaxAddressRemaining[p] = MAX_IP_PER_PORT;
                }

                /*
                 * II. Construct info 
                 */
                foreach (NetworkGroup group in networkList)
                {
                    // Groups are visited in ascending network id, and each goes whole to the port
                    // with the most capacity left, so one network never spans two ports.
                    PortDescription bestUnusedPort = getPortWithMaxAvailableAddresses(listOfPorts, portWithMaxAddressRemaining);

                    // A group larger than the best port's remaining capacity aborts the mapping,
                    // and records already added stay in the table.
                    if ( (long)portWithMaxAddressRemaining[bestUnusedPort] < group.GroupCount() )
                    {
                        throw new ServerException("Valdelin.IpMapper.MappingError", "Number of addresses greater than MAX_IP_PER_PORT");
                    }

                    /* now I can assign this subset to a port */
                    foreach (RangeInfo range in group.rangeList)
                    {

                        IpDistributionInfo info = new IpDistributionInfo();

                        info.count = range.count;
                        info.startingIp = range.address;
                        info.rangeId = range.rangeListOffset;
                        info.ipType = range.iptype;
                        info.portDesc = bestUnusedPort;
                        info.incrementBy = range.incrementBy;
                        // Unlike the non-emulated path, the VLAN and interface ranges are shared
                        // with the RangeInfo rather than cut into subranges, and the range itself
                        // is left unchanged.
                        info.vlanRange = range.vlanRange;
                        info.interfaceRange = range.reservedInterface;
                        info.isConnectedRange = false;
                        info.stackElementId = i_stackElementId;

                        portWithMaxAddressRemaining[bestUnusedPort] = (long)portWithMaxAddressRemaining[bestUnusedPort] - range.count;

                        ipDistributionInfoTable.Add(info);
                    }

                }
            }
		}

		/// <summary>
		/// Advances the range's start by count times incrementBy, both converted to numbers; with
		/// an increment that converts to 1, a count of 4 moves the start four addresses on. Any
		/// iptype other than "IPv6" takes the IPv4 path.
		/// </summary>
		private string getNewStartingIpAddress(RangeInfo range, long count)
		{
			if(range.iptype == "IPv6")
			{
				BigInteger accum = 
					IpV6.AddressToNumber(IpV4.StripSlashMask(range.address));

				BigInteger bCount	= (BigInteger)count;
				BigInteger bLNum	= IpV6.AddressToNumber(range.incrementBy);
				accum				= accum + (bLNum*bCount);

				return IpV6.NumberToAddress(accum);
			}

			BigInteger aAccum =
				IpV4.AddressToNumber( IpV4.StripSlashMask(range.address) );

			BigInteger aCount   = (BigInteger)count;
			BigInteger aILInc	= IpV4.AddressToNumber( range.incrementBy );
			aAccum				= aAccum + (aILInc*aCount);

			return IpV4.NumberToAddress(aAccum);
		}

		private bool ipBelongsToRange(IpDistributionInfo info,string ip)
		{
			// An address is treated as IPv6 when it has a colon after its first character.
			if(ip.IndexOf(":",0) > 0)
			{
				BigInteger start =
					IpV6.AddressToNumber(IpV4.StripSlashMask(info.startingIp));

				BigInteger incBy =
					IpV6.AddressToNumber(info.incrementBy);

				// The last address is start plus count-1 steps, so start 10, step 2 and count 3
				// give an end of 14; only the bounds are checked, so 11 also counts as inside.
				BigInteger end  =
					start + (BigInteger)(info.count-1) * incBy;

				BigInteger addr =
					IpV6.AddressToNumber(IpV4.StripSlashMask(ip));

				if(addr >= start && addr <= end)
				{
					return true;
				}

				return false;

			}

			BigInteger addrStart = IpV4.AddressToNumber( 
				IpV4.StripSlashMask( info.startingIp) );

			BigInteger addrIncBy =	IpV4.AddressToNumber( info.incrementBy );

			BigInteger addrEnd	 =
				addrStart + (BigInteger)(info.count-1) * addrIncBy;

			BigInteger addrToSearch = IpV4.AddressToNumber( IpV4.StripSlashMask(ip) );

			if((addrToSearch >= addrStart) && (addrToSearch <= addrEnd))
			{
				return true;
			}

			return false;
		}

		/* Get PortDescription for this Ip */
		public PortDescription getPortDescriptionForIp(string ip, long rangeId)
		{
			// Only records with the given range id are tried, and the first whose bounds hold the
			// address wins; if none matches, a ServerException is thrown.
			foreach(IpDistributionInfo info in ipDistributionInfoTable)
			{
				if(rangeId != info.rangeId)
					continue;

				if(ipBelongsToRange(info,ip) == true)
				{
					return info.portDesc;
				}
			}

			throw new ServerException(
				"Valdelin.IpMapper.MappingError",
				"Cannot map ip to port");
		}

		public IpDistributionInfo getIpDistributionInfoForIp(string ip, long rangeId)
		{
			// Same search as getPortDescriptionForIp, but returns the whole record.
			foreach(IpDistributionInfo info in ipDistributionInfoTable)
			{
				if(rangeId != info.rangeId)
					continue;

				if(ipBelongsToRange(info,ip) == true)
				{
					return info;
				}
			}

			throw new ServerException(
				"Valdelin.IpMapper.MappingError",
				"Cannot map ip to port");
		}


		public void
		setPortDescriptionForIpsInMap(Hashtable map)
		{
			// Keys are address strings and values are IpInfo records; any key containing "DHCP" is
			// skipped and keeps its current portDescription.
			IDictionaryEnumerator ide = map.GetEnumerator();

			while(ide.MoveNext())
			{
				IpInfo ipInfo =	(IpInfo)ide.Value;
  
				long rangeId = ipInfo.rangeId;
				string ip = (string)ide.Key;

				if(ip.IndexOf("DHCP")<0) // if NOT DHCP
				{
					// An address that matches no record throws here, leaving entries already
					// visited updated and the rest untouched.
					IpDistributionInfo portInfo =
						getIpDistributionInfoForIp(ip,rangeId);

					// assign to the portDescription of the IpInfo
					ipInfo.portDescription = portInfo.portDesc;
				}
			}
		}
	}
}
