using System;
using valdelin.gt;
using valdelin.clcs;
using System.Collections;
using static valdelin.sm.ChassisPropertyDlg;


namespace valdelin.sm
{
	/// <summary>
	/// Summary description for PortDataModel.
	/// </summary>
	public abstract class PortDataNodeInfo
	{
		//! Tree Item Id for a ChassisNodeInfo
		public abstract object[] GetChassisListData();
        //! Tree Item Id for a GroupNodeInfo
        public abstract object[] GetGroupListData();
		
		//! Image for a chassis slot under a chassis.
		public const int kImageChassisOk = 2;
		public const int kImageChassisBad = 3;

		//! Image for a card slot under a chassis.
		public const int kImageCardOk = 4;
		public const int kImageCardBad = 5;

		//! Image for a port slot under a chassis/card
		public const int kImagePortUp = 6;
		public const int kImagePortDown = 7;
		public const int kImagePortUnknown = 8;
        public const int kImagePortDisabled = 9;
	

		//! Image for a cluster.
		public const int kImageGroup = 10;

		/// <summary>
		/// Key under which a node is stored in the model's tables.
		/// </summary>
		public abstract object UniqueId { get; }
		public virtual ICollection GetChildren()
		{
			return ms_empty;
		}

		static protected object[] ms_empty = new object[] {};

		public abstract int ImageIndex { get; }
	};


	public class PortDataModel
	{
		GenericTestModel m_test = null;
		/// <summary>
		/// Keyed by the lowercased primary host name of each chassis.
		/// </summary>
		Hashtable		m_chassisTbl = new Hashtable();
		/// <summary>
		/// Holds both directions of a host name pair, primary to other and other to primary, so
		/// either name finds its partner.
		/// </summary>
		Hashtable		m_otherDnsChassisTbl = new Hashtable();
		Hashtable		m_groupTbl = new Hashtable();

		// Use to make this call thread safe.
		object			m_lock = new object();

		public PortDataModel( GenericTestModel i_test )
		{
			m_test = i_test;

			ChassisConfig config = m_test.chassisConfig;

			// Create the chassis data.
			foreach( Chassis chassis in config.chassisChain )
			{
				ChassisNodeInfo info = new ChassisNodeInfo(config, chassis );
				m_chassisTbl[ info.UniqueId ] = info;
			}

			foreach( PortGroup group in m_test.portGroupList )
			{
				GroupNodeInfo info = new GroupNodeInfo( group, this );
				m_groupTbl[ info.UniqueId ] = info;
			}
		}

		/// <summary>
		/// Matching ignores case; o_existingDns is set only when true is returned, to the name the
		/// chassis is stored under.
		/// </summary>
		public bool ContainsChassis(string i_dns, ref string o_existingDns)
		{
			i_dns = i_dns.ToLower();

			lock( m_lock )
			{
				// Find the chassis in the chassis table 
				if( m_chassisTbl.Contains(i_dns) )
				{
					o_existingDns = i_dns;
					return true;
				}

				// Use the current dns chassis.
				if( m_otherDnsChassisTbl.Contains(i_dns) )
				{
					o_existingDns = m_otherDnsChassisTbl[i_dns] as string;
					return true;
				}

				return false;
			}

		}

		/// <summary>
		/// Callers must hold m_lock; this reads both tables without taking it.
		/// </summary>
		protected ChassisNodeInfo getChassisUsingOtherDns(string i_dns)
		{
			ChassisNodeInfo info = null;

			// Use the current dns chassis.
			string currDns = m_otherDnsChassisTbl[i_dns] as string;
			if( currDns != null )
				info = m_chassisTbl[currDns] as ChassisNodeInfo;

			return info;
		}


		/// <summary>
		/// Returns the chassis known under either host name, creating one under i_dns when neither
		/// is known; i_otherDns is only recorded for a new chassis.
		/// </summary>
		public ChassisNodeInfo AddGetChassis(string i_dns, string i_otherDns)
		{
			i_dns = i_dns.ToLower();
			i_otherDns = i_otherDns.ToLower();

			lock( m_lock )
			{
				ChassisNodeInfo info = m_chassisTbl[i_dns] as ChassisNodeInfo;
				
				if( info == null )
					// Use the current dns chassis,
					info = getChassisUsingOtherDns(i_dns);

				if( info == null )
				{
					Chassis chassis = Chassis._Create(m_test._Context);
					chassis.dns = i_dns;
					info = new ChassisNodeInfo( m_test.chassisConfig, chassis );
					m_chassisTbl[ info.UniqueId ] = info;

					// Create the other bucket.
					if( i_dns != i_otherDns )
					{
						m_otherDnsChassisTbl[i_otherDns] = i_dns;
						m_otherDnsChassisTbl[i_dns] = i_otherDns;
					}

				}
				
				return info;
			}
		}

		/// <summary>
		/// Returns the values of a copy, so callers can enumerate while the table is changed.
		/// </summary>
		public ICollection GetChassisList()
		{
			lock( m_lock )
			{
				// Copy the current contents
				Hashtable tblClone = m_chassisTbl.Clone() as Hashtable;

				// Return the ICollection.
				return tblClone.Values;
			}
		}

		/// <summary>
		/// Removes the chassis under its primary name and, if it has a pair, both pair entries and
		/// any chassis stored under the other name.
		/// </summary>
		public void RemoveChassis(ChassisNodeInfo i_chassis)
		{
			if( i_chassis == null )
				return;

			lock( m_lock )
			{
				string primaryDns = i_chassis.UniqueId as string;

				// Remove the primary hostname from the table
				m_chassisTbl.Remove( primaryDns );

				if( m_otherDnsChassisTbl.Contains( primaryDns ) )
				{
					// Extract the secondary dns.
					string otherDns = m_otherDnsChassisTbl[primaryDns] as string;

					// REmove the secondary dns from the table.
					m_otherDnsChassisTbl.Remove(primaryDns);
					m_otherDnsChassisTbl.Remove(otherDns);

					// Remove the bugger.
					m_chassisTbl.Remove( otherDns );
				}
			}
		}

		public ICollection GetGroupList()
		{
			lock( m_lock )
			{
				// Copy the current contents
				Hashtable tblClone = m_groupTbl.Clone() as Hashtable;

				// Return the ICollection.
				return tblClone.Values;
			}
		}

		public GroupNodeInfo GetGroupInfo(long i_id)
		{
			lock( m_lock )
			{
				return m_groupTbl[i_id] as GroupNodeInfo;
			}
		}

		/// <summary>
		/// Load runs on a copy outside the lock so that polling each chassis does not hold m_lock.
		/// </summary>
		public void Refresh()
		{
			Hashtable chassisTbl = null;
			// NOTE: We get a copy of the chassis information to 
			// avoid the poll deadlock that is possible
			lock( m_lock ) 
			{
				chassisTbl = m_chassisTbl.Clone() as Hashtable;
			}

			// Very fine grained locking.
			foreach( ChassisNodeInfo chassisInfo in chassisTbl.Values )
				chassisInfo.Load();

			// Rebuilds the table from each node's UniqueId, so nodes whose id changed during Load
			// end up under their new key.
			lock( m_lock )
			{
				chassisTbl = new Hashtable();
				foreach( ChassisNodeInfo chassisInfo in m_chassisTbl.Values )
					chassisTbl[chassisInfo.UniqueId] = chassisInfo; 

				m_chassisTbl = chassisTbl;
			}
		}

		public void RefreshPorts( ChassisConfig.StringVector i_ports )
		{
			ChassisConfig.PortVector allPortData = new ChassisConfig.PortVector();

			try
			{
				// Get port level information from the refresh
				// port.
				m_test.chassisConfig.GetPortInformation( i_ports, ref allPortData );
			
				ChassisNodeInfo chassisInfo;
				lock( m_lock )
				{
					// Use the response to do stuff.
					foreach( ChassisConfig.Port portData in allPortData )
					{
						// Ports whose chassis host name is not a primary key in the table are
						// ignored.
						chassisInfo = m_chassisTbl[portData.portAddr.chassisHostName] as ChassisNodeInfo;
						if( chassisInfo != null )
							chassisInfo.RefreshPort( portData );
					}
				}
			}
			// As of IxOSe 5.2.EA we are getting a GT_OK status when calling
			// the GetPortInformation. However the port vector isn't populated,
			// this will cause problems in the tree as no icons are updated.
			catch( RemoteException )
			{
			}
		}

		/// <summary>
		/// Gathers every port of every chassis, keyed by PortId; a repeated id keeps the last port
		/// seen.
		/// </summary>
		public Hashtable GetPorts()
		{
			Hashtable tblPorts = new Hashtable();
			
			ICollection chassisList = GetChassisList();
			foreach( ChassisNodeInfo chassisInfo in chassisList )
			{
				ICollection cardList = chassisInfo.GetFullCardList();

				foreach( CardNodeInfo cardInfo in cardList )
				{
					ICollection portList = cardInfo.GetFullPortList();

					foreach( PortNodeInfo portInfo in portList )
					{
						tblPorts[portInfo.PortId] = portInfo;
					}
				}
			}

			return tblPorts;
		}
	}
}
