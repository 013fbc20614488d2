/*
 * Holds one branch of a stack element: its id, a display name and a list of NIC descriptors that
 * can be added, removed and queried. NICs are matched by their four address parts (chassis IP,
 * card, port, NIC id), not by reference. A newly built descriptor with the same address therefore
 * finds or removes an existing entry.
 */
using System.Collections;

namespace valdelin.sm
{
	/// <summary>
	/// Summary description for BranchInfo.
	/// </summary>
	public class BranchInfo
	{
		private string		m_stackElementId;
		private string		m_name;
		private ArrayList	m_assocNics = new ArrayList();

		public BranchInfo( string i_stackElementId, string i_name, ArrayList i_assocNics  )
		{
			this.m_stackElementId	= i_stackElementId;
			this.m_name				= i_name;
			if ( i_assocNics != null )
			{
				// The entries are copied into a list of this object's own, so later AddNic or
				// RemoveNic calls leave the caller's list untouched; each element must be a ChNic
				// for the foreach cast.
				this.m_assocNics = new ArrayList();
				foreach ( clcs.ChassisConfig.ChNic nicDescr in i_assocNics )
				{
					this.m_assocNics.Add( nicDescr );
				}
			}
		}

		/// <summary>
		/// Gets a separate list holding the same NIC objects as the source branch.
		/// </summary>
		public BranchInfo( BranchInfo i_branch ) : this(i_branch.StackElementId, i_branch.Name, i_branch.AssocNics )
		{
		}

		public string StackElementId { get { return this.m_stackElementId; } }

		public string Name 			{ get { return this.m_name; } }

		public ArrayList AssocNics 	{ get { return this.m_assocNics; } }

		public void AddNic( clcs.ChassisConfig.ChNic i_nic )
		{
			this.m_assocNics.Add(i_nic);
		}

		public void RemoveNic( clcs.ChassisConfig.ChNic i_nic )
		{
			int pos = this.find(i_nic);
			if ( pos >= 0 ) 
			{
				this.m_assocNics.RemoveAt( pos );
			}
		}

		/// <summary>
		/// Returns the index of the first address match, or -1 when none matches.
		/// </summary>
		private int find( clcs.ChassisConfig.ChNic i_nic )
		{
			for ( int i = 0; i < this.m_assocNics.Count; i++ )
			{
				clcs.ChassisConfig.ChNic ni = this.m_assocNics[i] as clcs.ChassisConfig.ChNic;
				if ( ni.nicAddress.chassisIp == i_nic.nicAddress.chassisIp && 
					ni.nicAddress.cardId	== i_nic.nicAddress.cardId	&&
					ni.nicAddress.portId	== i_nic.nicAddress.portId &&
					ni.nicAddress.nicId		== i_nic.nicAddress.nicId )
				{
					return i;
				}
			}
			return -1;
		}

		public bool HasNic( clcs.ChassisConfig.ChNic i_nic )
		{
			return this.find(i_nic) >= 0;
		}
	}
}
