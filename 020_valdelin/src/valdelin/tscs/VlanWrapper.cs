/*
 * Presents the single VLAN of an IpV4V6Range as a Vlan whose type name is Vlan, keeping no state
 * of its own: each property reads or writes a field of the range's VLAN ID range. Getters call
 * GetSingleVlanIdRange(false) and setters GetSingleVlanIdRange(true).
 */
using System;
using System.Runtime.CompilerServices;

using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
	/// <exclude/>
	internal class VlanWrapper : Vlan
	{
		/// <exclude/>
		public override string typeName
    {
			get
			{
				return "Vlan";
			}
    }

        private IpV4V6Range m_ipRange = null;

        /// <exclude/>
        public VlanWrapper(IpV4V6Range i_ipRange)
        {
            // Only a reference is kept, so writes go straight into this range object.
            m_ipRange = i_ipRange;
        }


        /// <exclude/>
        [SerializableProperty()]
        public bool enabled
		{
			get
			{
				return m_ipRange.GetSingleVlanIdRange(false).enable;
			}

			set
			{
				m_ipRange.GetSingleVlanIdRange(true).enable= value;
			}
		}
		// =====================================================================
		// property priority

        /// <exclude/>
        [SerializableProperty()]
        public Int64 priority
		{
			get
			{
				return m_ipRange.GetSingleVlanIdRange(false).priority;
			}

			set
			{
				m_ipRange.GetSingleVlanIdRange(true).priority= value;
			}
		}
		// =====================================================================
		// property incrementBy

        /// <exclude/>
        [SerializableProperty()]
        public Int64 incrementBy
		{
			get
			{
				// incrementBy maps to increment and stepSize to incrementStep, the fields
				// ReservedVlanRange.GetVlanInfo uses to advance the outer ID.
				return m_ipRange.GetSingleVlanIdRange(false).increment;
			}

			set
			{
				m_ipRange.GetSingleVlanIdRange(true).increment= value;
			}
		}
		// =====================================================================
		// property stepSize

        /// <exclude/>
        [SerializableProperty()]
        public Int64 stepSize
		{
			get
			{
				return m_ipRange.GetSingleVlanIdRange(false).incrementStep;
			}

			set
			{
				m_ipRange.GetSingleVlanIdRange(true).incrementStep= value;
			}
		}
		// =====================================================================
		// property id

        /// <exclude/>
        [SerializableProperty()]
        public Int64 id
		{
			get
			{
				return m_ipRange.GetSingleVlanIdRange(false).firstId;
			}

			set
			{
                // An id of 0 is stored as firstId 1; every other value is stored as given.
                if (value == 0)
                    value = 1;
	            m_ipRange.GetSingleVlanIdRange(true).firstId= value;
			}
		}

	}
}
