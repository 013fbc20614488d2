/*
 * Holds an outer VLAN with an optional inner one and converts it into the PortGroupSkeleton list
 * form. VlanRangeInfo builds the skeleton's range record from long arguments.
 */
using static valdelin.tscs.PortGroupSkeleton;

namespace valdelin.ct
{
	public class InnerVlanInfo
	{
		public long vlanId;
		public long vlanPriority;
	}

	public class VlanInfo
	{
		public long vlanId;
		public long vlanPriority;

		public InnerVlanInfo innerVlanInfo;

		/// <summary>
		/// Returns an empty list for null and one entry for the outer VLAN, plus a second entry
		/// after it when an inner VLAN is present.
		/// </summary>
		public static VlanInfoList
		GetVlanList(VlanInfo vlanInfo)
		{
			VlanInfoList vl = new VlanInfoList();

			if(vlanInfo == null)
			{
				return vl;
			}

			valdelin.tscs.PortGroupSkeleton.VlanInfo outerVlanInfo =
				new valdelin.tscs.PortGroupSkeleton.VlanInfo();

			outerVlanInfo.vlanId = vlanInfo.vlanId;
			outerVlanInfo.vlanPriority = vlanInfo.vlanPriority;

			vl.Add(outerVlanInfo);

			InnerVlanInfo innerVlan = vlanInfo.innerVlanInfo;

			if(innerVlan == null)
			{
				return vl;
			}

			valdelin.tscs.PortGroupSkeleton.VlanInfo innerVlanToUse =
				new valdelin.tscs.PortGroupSkeleton.VlanInfo();

			innerVlanToUse.vlanId = innerVlan.vlanId;
			innerVlanToUse.vlanPriority = innerVlan.vlanPriority;
			
			vl.Add(innerVlanToUse);

			return vl;
		}
	}

	public class VlanRangeInfo : valdelin.tscs.PortGroupSkeleton.VlanRangeInfo
	{
		public VlanRangeInfo(
			bool i_enable,
			long i_firstId,
			long i_incrementStep,
			long i_increment,
			long i_uniqueCount,
			long i_priority,
			bool i_innerEnable,
			long i_innerFirstId,
			long i_innerIncrementStep,
			long i_innerIncrement,
			long i_innerUniqueCount,
			long i_innerPriority,
			long i_idIncrMode,
			string i_etherType)
		{
			// Each long argument is cast to int when it is stored in the inherited fields.
			enable = i_enable;
			firstId = (int)i_firstId;
			incrementStep = (int)i_incrementStep;
			increment = (int)i_increment;
			uniqueCount = (int)i_uniqueCount;
			priority = (int)i_priority;
			innerEnable = i_innerEnable;
			innerFirstId = (int)i_innerFirstId;
			innerIncrementStep = (int)i_innerIncrementStep;
			innerIncrement = (int)i_innerIncrement;
			innerUniqueCount = (int)i_innerUniqueCount;
			innerPriority = (int)i_innerPriority;
			idIncrMode = (int)i_idIncrMode;
			etherType = i_etherType;
		}

		public VlanRangeInfo CreateCopy()
		{
			// MemberwiseClone copies shallowly, so etherType and any reference fields are shared
			// with the copy.
			return (VlanRangeInfo)MemberwiseClone();
		}
	}
}
