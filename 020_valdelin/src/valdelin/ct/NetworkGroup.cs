using System;
using System.Collections;
using valdelin.ct.Address;
using static valdelin.tscs.PortGroupSkeleton;


namespace valdelin.ct
{

	/// <summary>
	/// One address range: count addresses from address, each step adding incrementBy.
	/// </summary>
	public class RangeInfo
	{
		public long count;
		public long startingId;
		public string address;
		public string incrementBy;
		public string iptype;
		public long rangeListOffset;
		public string gateway;
		public long prefix;
		public ReservedRange vlanRange;
		public ReservedRange reservedInterface;
	}

	public class NetworkGroup
	{


		public BigInteger networkId;

		// list of IpRanges that maps to the same network as defined by the networkId above
		public ArrayList rangeList;

		/* calculate the number of ip addresses in this class */
		public long GroupCount()
		{
			long count = 0;

			foreach(RangeInfo range in rangeList)
			{
				count += range.count;
			}

			return count;
		}

		/*
		 * groups subnet list ipRanges to networkIds.
		 * returns a hash of network group
		 */
		public static Hashtable groupRangesBasedOnNetwork(ArrayList i_ipRanges)
		{

		            // create groups of subnets whose network is similar.
			
		    Hashtable networkGroupMap = new Hashtable();

			foreach(RangeInfo range in i_ipRanges)
			{
				BigInteger possibleNetworkId = null;

				// A colon in the address selects IPv6 network calculation with the range's prefix
				// length.
				if(range.address.IndexOf(":",0)>=0)
				{
					possibleNetworkId = 
						IpV6.NetworkFromAddress(range.address,range.prefix);
				}
				else
				{
					possibleNetworkId = 
						IpV4.NetworkFromAddress(range.address,range.prefix);
				}

				// Ranges whose address and prefix give the same network id end up in one group.
				if(networkGroupMap.ContainsKey (possibleNetworkId))
				{
					ArrayList ranges = 
						((NetworkGroup)networkGroupMap[possibleNetworkId]).rangeList;

					ranges.Add(range);
				}
				else
				{
					NetworkGroup group = new NetworkGroup();

					group.networkId = possibleNetworkId;
					group.rangeList = new ArrayList();

					ArrayList rilist = group.rangeList;

					networkGroupMap[possibleNetworkId] = group;
					rilist.Add(range);

				}
			}

			return networkGroupMap;
		}

		/*
		 * sorts according to network value. returns an array of the in-network
		 */
		public static ArrayList sortNetworkBasedNetworkId(Hashtable i_networkGroupMap)
		{
			ArrayList networkList = new ArrayList();

			foreach (NetworkGroup ng in i_networkGroupMap.Values)
			{
				networkList.Add(ng);
			}

			networkList.Sort(new NetworkComparer());

			return networkList;
		}

		/*
		 * This class is used to sort the subnets by network id order, to prepare
		 * for mapping to ports.  The effect is to maximize port capacity. by not
		 * wasting slots.
		 */
		public class NetworkComparer : IComparer
		{
			int IComparer.Compare(object a, object b)
			{
                NetworkGroup f = a as NetworkGroup;
                NetworkGroup s = b as NetworkGroup;

				// Order comes from comparing the big integer network ids directly.
				if (f.networkId < s.networkId)
					return -1;
				if (f.networkId > s.networkId)
					return 1;
				return 0;
			}
		}

	}
}
