/*
 * Describes a reserved slice of a VLAN range, count entries starting at absolute position
 * firstIdx, and turns a position in the slice into an outer and optional inner VLAN ID. CreateCopy
 * and CreateSubRange pass copyRange true, so each new instance holds m_range.CreateCopy() and not
 * this object's range.
 */
using System;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
	/// <exclude/>
	public class ReservedVlanRange : ReservedRange
	{
		protected VlanRangeInfo m_range = null;
		/// <exclude/>
		public long firstIdx = 0;

        /// <exclude/>
		public VlanRangeInfo range
		{
			get
			{
				return m_range;
			}
		}

        /// <exclude/>
		public ReservedVlanRange(Int64 i_count, Int64 i_firstIdx, VlanRangeInfo i_range, bool copyRange)
		{
			Assert.Verify(i_range != null, "Null parameter.");
			this.count = (int) i_count;
			this.firstIdx = i_firstIdx;
			// With copyRange false the caller's range object is kept, so later changes to it show
			// in GetVlanInfo.
			this.m_range = copyRange ? i_range.CreateCopy() : i_range;
		}

		/// <exclude/>
		public override ReservedRange CreateCopy()
		{
			return new ReservedVlanRange(count, firstIdx, m_range, true);
		}

		/// <exclude/>
		public override ReservedRange CreateSubRange(int i_startIndex, int i_count)
		{
			// i_startIndex is relative to this slice: firstIdx 10, count 8, start 2 and count 3
			// give firstIdx 12, count 3.
			Assert.Verify(i_startIndex+i_count <= count, "Invalid sub-range");
			return new ReservedVlanRange(i_count, firstIdx+i_startIndex, m_range, true);
		}

        /// <exclude/>
		public VlanInfo GetVlanInfo(Int64 i_index)
		{
			if (m_range.enable == false)
			{
				return null;
			}

			eVlanIdIncrMode eMode = (eVlanIdIncrMode)m_range.idIncrMode;
			// Without an inner VLAN the outer ID uses Both mode, so inner counts never slow it
			// down.
			if (m_range.innerEnable == false)
			{
				eMode = eVlanIdIncrMode.kVlanIncrBoth;
			}
			//
			// convert relative idx to absolute idx
			Int64 firstId = m_range.firstId;
			Int64 innerFirstId = m_range.innerFirstId;


			Assert.Verify(i_index < count, "Invalid vlan index");
			i_index += firstIdx;

			switch (eMode)
			{
				case eVlanIdIncrMode.kVlanIncrBoth:
					// The ID advances by increment every incrementStep positions and wraps after
					// uniqueCount values: firstId 100, step 2, uniqueCount 3, increment 1 and
					// index 5 give 5/2=2, 2%3=2, ID 102.
					firstId += (i_index/m_range.incrementStep)%m_range.uniqueCount * m_range.increment;
					innerFirstId += (i_index/m_range.innerIncrementStep)%m_range.innerUniqueCount * m_range.innerIncrement;
					break;
				case eVlanIdIncrMode.kVlanIncrOuterFirst:
					firstId += (i_index/m_range.incrementStep)%m_range.uniqueCount * m_range.increment;
					// The inner ID moves only after the outer ID has run through all its values,
					// every incrementStep*uniqueCount*innerIncrementStep positions; inner first
					// mirrors this.
					innerFirstId += (i_index/(m_range.innerIncrementStep*m_range.incrementStep*m_range.uniqueCount))%m_range.innerUniqueCount * m_range.innerIncrement;
					break;
				case eVlanIdIncrMode.kVlanIncrInnerFirst:
					firstId += (i_index/(m_range.incrementStep*m_range.innerIncrementStep*m_range.innerUniqueCount))%m_range.uniqueCount * m_range.increment;
					innerFirstId += (i_index/m_range.innerIncrementStep)%m_range.innerUniqueCount * m_range.innerIncrement;
					break;
			}

			//
			VlanInfo vlanInfo = new VlanInfo();
			vlanInfo.vlanId = firstId;
			vlanInfo.vlanPriority = m_range.priority;
			if (m_range.innerEnable)
			{
				InnerVlanInfo innerInfo = new InnerVlanInfo();
				innerInfo.vlanId = innerFirstId;
				innerInfo.vlanPriority = m_range.innerPriority;
				vlanInfo.innerVlanInfo = innerInfo;
			}
			return vlanInfo;
		}

		/// <exclude/>
		public enum eVlanIdIncrMode
		{
			kVlanIncrOuterFirst,
			kVlanIncrInnerFirst,
			kVlanIncrBoth
		}
	}
}
