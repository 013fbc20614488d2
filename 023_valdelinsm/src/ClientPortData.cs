/*
 * Builds a tree of chassis, card and port nodes, plus group nodes, each supplying icon indexes and
 * column rows for list views. Cards are keyed by card id and ports by port id; the AddGet methods
 * create placeholder nodes on demand, so a group can claim ports before the chassis topology is
 * loaded. ChassisNodeInfo.Load fetches topology from the remote chassis config and pushes each
 * card's config down through SetConfig, which creates or updates port nodes. A port claimed by a
 * group stores the group's object id in GroupId; its card then hides it and the group node lists
 * it instead.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using valdelin.sm.tools;

namespace valdelin.sm
{
	/// <summary>
	/// Summary description for GroupNodeInfo.
	/// </summary>
	public class GroupNodeInfo : PortDataNodeInfo
	{
		private clcs.PortGroup m_group = null;
		private PortDataModel m_model = null;
		/// <summary>
		/// One BranchInfo per child of the group's stack, built once in the constructor.
		/// </summary>
		private ArrayList m_branchList = new ArrayList();
		private	object	m_lock		= new object();

		public GroupNodeInfo( clcs.PortGroup i_group, PortDataModel i_model ) 
				: base()
		{
			this.m_group = i_group;
			this.m_model = i_model;
			
			// Entries split on ';' or ':' and need at least three parts, e.g. "host;2;5" gives
			// chassis "host", card 2, port 5; shorter entries or non-numeric ids are skipped
			// silently.
			foreach ( string portIdHost in this.m_group.portList )
			{
				string [] tuple = portIdHost.Split(";:".ToCharArray() );
				if ( tuple.Length >= 3 )
				{
					try
					{
						string ip = tuple[0];
						int cardId = int.Parse(tuple[1]);
						int portId = int.Parse(tuple[2]);
						ChassisNodeInfo chassis = this.m_model.AddGetChassis( ip, ip );
						CardNodeInfo card = chassis.AddGetCard( cardId );
						PortNodeInfo port = card.AddGetPort(portId);
						// Claiming the port removes it from its card's GetChildren and makes it
						// appear in this group's GetChildren.
						port.GroupId = this.m_group._ObjectId;
					}
					catch(Exception)
					{
					}
				}
			}
			if ( this.m_group.stack != null )
			{
				foreach ( clcs.StackElementPlugin stackEle in this.m_group.stack.childrenList )
				{
					BranchInfo branchInfo = new BranchInfo( stackEle.internalStackElementId, stackEle.comment, null );
					this.m_branchList.Add(branchInfo);

					// Only map entries whose firstPluginId equals this stack element's id attach
					// NICs to its branch; a parse failure drops just that one mapping.
					foreach ( clcs.BranchToNic nic2Branch in this.m_group.branchToNicMap )
					{
						if ( nic2Branch.firstPluginId == stackEle.internalStackElementId )
						{
							string [] tuple = nic2Branch.uniquePortId.Split(";:".ToCharArray() );
							if ( tuple.Length >= 3 )
							{
								try
								{
									string ip = tuple[0];
									int cardId = int.Parse(tuple[1]);
									int portId = int.Parse(tuple[2]);

									clcs.ChassisConfig.ChNic nicDescr = new clcs.ChassisConfig.ChNic();
									nicDescr.nicAddress.nicId = int.Parse(nic2Branch.nicId);
									nicDescr.nicAddress.chassisIp = ip;
									nicDescr.nicAddress.cardId = cardId;
									nicDescr.nicAddress.portId = portId;
									branchInfo.AddNic(nicDescr);
								}
								catch
								{
								}
							}
						}
					}
				}
			}
		}

		public clcs.PortGroup Group { get { return this.m_group; } }

		public override object UniqueId { get { return this.m_group._ObjectId; } }

		public override int ImageIndex { get { return 10; } }

		/// <summary>
		/// Scans every port of every chassis and card, grouped ports included, and keeps those
		/// whose GroupId equals this group's id, so the cost grows with the total port count.
		/// </summary>
		public override ICollection GetChildren()
		{
			ArrayList	rv	= new ArrayList();
			ICollection	chassisList		= this.m_model.GetChassisList();

			foreach ( ChassisNodeInfo chassis in chassisList )
			{
				ICollection cardList = chassis.GetFullCardList();
				foreach( CardNodeInfo card in cardList )
				{
					ICollection portList = card.GetFullPortList();
					foreach ( PortNodeInfo port in portList )
					{
						if ( port.GroupId == this.m_group._ObjectId )
							rv.Add( port );
					}
				}
			}
			return rv;
		}

		/// <summary>
		/// A group has no chassis-view columns, so it fills the four-column row with empty cells.
		/// </summary>
		public override object[] GetChassisListData()
		{
			object[] rv = new object[4];
			rv[0] = string.Empty;
			rv[1] = string.Empty;
			rv[2] = string.Empty;
			rv[3] = string.Empty;
			return rv;
		}

		public override object[] GetGroupListData()
		{
			object[] rv = new object[3];
			rv[0] = this.m_group.name;
			rv[1] = string.Empty;
			rv[2] = string.Empty;
			return rv;
		}

		/// <summary>
		/// Returns a shallow copy so callers can enumerate without holding the lock; the BranchInfo
		/// objects themselves are shared.
		/// </summary>
		public ICollection GetBranches()
		{
			ICollection rv;
			lock(this.m_lock)
			{
				rv = this.m_branchList.Clone() as ICollection;
			}
			return rv;
		}

		/// <summary>
		/// Requires the group's stack to be a HardwarePlugin; the classification starts empty and
		/// is filled through the ref argument.
		/// </summary>
		public string CardType 
		{
			get 
			{
				string cardClass = string.Empty;
				((clcs.HardwarePlugin) this.m_group.stack).GetCardClassification(ref cardClass );
				return cardClass;
			}
		}
	}

	/// <summary>
	/// Summary description for ChassisNodeInfo.
	/// </summary>
	public class ChassisNodeInfo : PortDataNodeInfo
	{
		/// <summary>
		/// Internal so port nodes can query NIC vectors through the same config object.
		/// </summary>
		internal			clcs.ChassisConfig		m_chassisCfg	= null;
		private				clcs.Chassis			m_chassis 		= null;
		/// <summary>
		/// Keyed by card id as a boxed int, matching CardNodeInfo.UniqueId and the int lookups in
		/// AddGetCard and RefreshPort.
		/// </summary>
		private				Hashtable				m_cards			= new Hashtable();
		private				clcs.ChassisConfig.XPChassis2	m_chassisInfo	= null;
		/// <summary>
		/// Stays true until a Load succeeds and is set back to true when a Load fails.
		/// </summary>
		private				bool					m_down			= true;
		private				string					m_downMessage	= string.Empty;
		/// <summary>
		/// Empty until a connection is established; Load treats empty as the signal to connect
		/// first.
		/// </summary>
		private				string					m_ip			= string.Empty;
		private				object					m_lock			= new object();
		private				bool					m_supportsMNic	= false;
		/// <summary>
		/// Default used until Load reads the remote value.
		/// </summary>
		private				int						m_transmitDelay	= 5;

		/// <summary>
		/// Seeds card nodes from the chassis object's card list before any topology is loaded.
		/// </summary>
		public ChassisNodeInfo( clcs.ChassisConfig i_chassisConfig, clcs.Chassis i_chassis ) : base()
		{
			m_chassisCfg = i_chassisConfig;
			this.m_chassis = i_chassis;
			this.m_chassisInfo = new clcs.ChassisConfig.XPChassis2();

			foreach ( clcs.ChassisCard card in this.m_chassis.cardList )
			{
				CardNodeInfo info = new CardNodeInfo(this,card);
				this.m_cards[info.UniqueId] = info;
			}
		}

		public int TransmitDelay
		{
			get { lock(this.m_lock) { return this.m_transmitDelay; } }
			set { lock(this.m_lock) { m_transmitDelay = value; } }
		}

		public clcs.ChassisConfig.XPChassis2 Info 
		{ 
			get 
			{ 
				lock(this.m_lock)
				{
					// Yields null while the stored topology has an empty chassis name.
					return (m_chassisInfo.chassisName.Length > 0) ? m_chassisInfo : null;
				}
			} 
		}

		public clcs.Chassis Chassis { get { return this.m_chassis; } }

		public string Dns { get { lock(this.m_lock) { return this.m_chassis.dns; } } }

		public bool SupportMultiNic { get {	lock(this.m_lock) { return m_supportsMNic; } }	}

		public bool Down { get { lock(this.m_lock) { return this.m_down; } } }

		public override object UniqueId 
		{ 
			get 
			{ 
				lock(this.m_lock)
				{ 
					// The key is the DNS name until the first successful Load stores an IP, after
					// which it becomes that IP.
					return (m_ip.Length > 0) ? 
								m_ip :
								m_chassis.dns; 
				}
			} 
		}

		public override int ImageIndex { get { lock(this.m_lock) { return (m_down) ? 3 : 2; } } }

		/// <summary>
		/// Called from Load while the lock is already held; the monitor is reentrant, so this does
		/// not block.
		/// </summary>
		internal CardNodeInfo AddGetCard( int i_cardNo )
		{
			lock(this.m_lock)
			{
				CardNodeInfo card = this.m_cards[i_cardNo] as CardNodeInfo;
				if ( card == null )
				{
					clcs.ChassisConfig.Card mincard = new clcs.ChassisConfig.Card();
					mincard.cardId = i_cardNo;
					card = new CardNodeInfo( this, mincard );
					this.m_cards[card.UniqueId] = card;
				}
				return card;
			}
		}

		internal void Load()
		{
			try
			{
				string ip = string.Empty;
				// minimize impact of lock
				lock(this.m_lock)
				{
					// Copying the IP lets the remote calls below run without holding the lock.
					ip = this.m_ip;
				}
				clcs.ChassisConfig.XPChassis2			chassisInfo	= null;
				clcs.ChassisConfig.PortAddressWithPropertiesVector	ppav = null;

				// Only the first successful Load connects and queries multi-NIC support; once m_ip
				// is stored, later loads skip both.
				if ( ip.Length == 0 )
				{
					this.m_chassisCfg.EstablishChassisConnection( this.Dns, ref ip );
					this.m_chassisCfg.DoesChassisSupportMultiNic( this.Dns, ref this.m_supportsMNic );
				}

				// If any remote call throws RemoteException, the node is marked down with the
				// message, and the IP is not stored, so the next Load reconnects.
				this.m_chassisCfg.GetDetailedChassisTopology( this.Dns, ref chassisInfo, ref ppav );
				this.m_chassisCfg.GetDelayStartTransmitTime( this.Dns, ref this.m_transmitDelay );
				// do stuff now that topology is valid
				lock(this.m_lock)
				{
					// IP, topology and up state are committed together; cards missing from the new
					// topology keep their old config.
					this.m_ip = ip;
					this.m_chassisInfo = chassisInfo;
					this.m_chassis.chassisType = this.m_chassisInfo.typeName;
					this.m_down = false;
					this.m_downMessage = string.Empty;
					foreach( clcs.ChassisConfig.Card incard in this.m_chassisInfo.cardVector )
					{
						CardNodeInfo card = this.AddGetCard( incard.cardId );
						card.SetConfig( incard );
					}
				}
			}
			catch ( clcs.RemoteException ex )
			{
				lock(this.m_lock)
				{
					this.m_down = true;
					this.m_downMessage = ex.Message;
				}
			}
		}
		/// <summary>
		/// Both card lists return values from a clone taken under the lock, so later additions
		/// don't affect the caller.
		/// </summary>
		public override ICollection GetChildren()
		{
			Hashtable clone;
			ICollection values;
			lock(this.m_lock)
			{
				clone = this.m_cards.Clone() as Hashtable;
				values = clone.Values;
			}
			return values;
		}
		public ICollection GetFullCardList()
		{
			Hashtable clone;
			ICollection values;
			lock(this.m_lock)
			{
				clone = this.m_cards.Clone() as Hashtable;
				values = clone.Values;
			}
			return values;
		}


		public override object[] GetChassisListData()
		{
			object[] rv;
			lock(this.m_lock)
			{
				// Columns: DNS name, down message, chassis type, management IP from the stored
				// topology.
				rv = new object[4] 
					{
						this.m_chassis.dns,
						this.m_downMessage,
						this.m_chassis.chassisType,
						this.m_chassisInfo.managementIp
					};
			}
			return rv;
		}
		public override object[] GetGroupListData()
		{
			object[] rv;
			lock(this.m_lock)
			{
				rv = new object[3] 
					{
						this.m_chassis.dns,
						this.m_downMessage,
						this.m_chassis.chassisType
					};
			}
			return rv;
		}

		/// <summary>
		/// Routes a port update to its card by card id; an unknown card is ignored, and no node is
		/// created.
		/// </summary>
		internal void RefreshPort( clcs.ChassisConfig.Port i_port )
		{
			lock(this.m_lock)
			{
				CardNodeInfo ci = this.m_cards[i_port.portAddr.cardId] as CardNodeInfo;
				if ( ci != null )
				{
					ci.RefreshPort(i_port);
				}
			}
		}
	}

	/// <summary>
	/// Summary description for CardNodeInfo.
	/// </summary>
	public class CardNodeInfo : PortDataNodeInfo
	{
		/// <summary>
		/// Created lazily by the Card property when no ChassisCard was supplied.
		/// </summary>
		private clcs.ChassisCard		m_ccard = null;
		private ChassisNodeInfo			m_chassis = null;
		private clcs.ChassisConfig.Card	m_card = null;
		/// <summary>
		/// Keyed by port id as a boxed int, matching PortNodeInfo.UniqueId.
		/// </summary>
		private Hashtable				m_ports = new Hashtable();
		private string					m_name = null;
		private	object					m_lock = new object();


		public CardNodeInfo( ChassisNodeInfo i_chassis, clcs.ChassisConfig.Card i_card ) : base()
		{
			this.m_chassis			= i_chassis;
			this.SetConfig( i_card );
		}

		/// <summary>
		/// Builds a minimal config holding only the ChassisCard's id and type.
		/// </summary>
		public CardNodeInfo( ChassisNodeInfo i_chassis, clcs.ChassisCard i_card ) : base()
		{
			this.m_chassis			= i_chassis;
			this.m_ccard			= i_card;
			this.m_card = new valdelin.clcs.ChassisConfig.Card();
			this.m_card.cardId		= (int) i_card.cardId;
			this.m_card.typeName	= i_card.cardType;
			this.SetConfig(this.m_card);
		}

		public ChassisNodeInfo Chassis { get { return this.m_chassis; } }

		/// <summary>
		/// Creates a card object in the chassis's context on first access; each access then copies
		/// the current config's id and type into it.
		/// </summary>
		public clcs.ChassisCard Card 
		{ 
			get 
			{ 
				lock(this.m_lock) 
				{ 
					if ( this.m_ccard == null )
					{
						this.m_ccard = clcs.ChassisCard._Create( this.m_chassis.Chassis._Context );
					}
					this.m_ccard.cardId = this.m_card.cardId;
					this.m_ccard.cardType = this.m_card.typeName;
					return this.m_ccard; 
				}
			}
		}

		/// <summary>
		/// A card counts as down when its chassis is down or its config lists no ports. The chassis
		/// state is read before taking this lock.
		/// </summary>
		public bool Down 
		{ 
			get 
			{ 
				bool chassisDown = this.m_chassis.Down;
				lock(this.m_lock) 
				{ 
					return (chassisDown || this.m_card.portVector.Count == 0 );
				} 
			} 
		}

		public string Dns { get { return this.m_chassis.Dns; } }

		public int CardId { get { lock(this.m_lock) { return this.m_card.cardId; } } }

		public override object UniqueId { get { lock(this.m_lock) { return this.m_card.cardId; } } }

		public override int ImageIndex 
		{ 
			get 
			{ 
				bool down = this.Down;
				lock(this.m_lock) 
				{
					return (down) ? 5 : 4; 
				} 
			} 
		}

		/// <summary>
		/// Merges the config's ports: existing ports are updated and new ones added; ports absent
		/// from the new config remain. Card id 3 is named "Card 03".
		/// </summary>
		internal void SetConfig( clcs.ChassisConfig.Card i_card )
		{
			lock(this.m_lock)
			{
				this.m_card = i_card;
				this.m_name = string.Format("Card {0:d2}",this.m_card.cardId);
				foreach ( clcs.ChassisConfig.Port port in this.m_card.portVector )
				{
					this.AddGetPort( port );
				}
			}
		}


		/// <summary>
		/// Creates a placeholder port whose config holds only the port id.
		/// </summary>
		internal PortNodeInfo AddGetPort( int i_portNo )
		{
			lock(this.m_lock)
			{
				PortNodeInfo port = this.m_ports[i_portNo] as PortNodeInfo;
				if ( port == null )
				{
					clcs.ChassisConfig.Port incard		 = new clcs.ChassisConfig.Port();
					clcs.ChassisConfig.PortAddress mincard = new valdelin.clcs.ChassisConfig.PortAddress();
					incard.portAddr						 = mincard;
					incard.portAddr.portId				 = i_portNo;
					port								 = new PortNodeInfo( this, incard );
					this.m_ports[port.UniqueId]			 = port;
				}
				return port;
			}
		}

		public PortNodeInfo AddGetPort( clcs.ChassisConfig.Port i_port )
		{
			lock(this.m_lock)
			{
				PortNodeInfo port = this.m_ports[i_port.portAddr.portId] as PortNodeInfo;
				if ( port == null )
				{
					port							= new PortNodeInfo( this, i_port );
					this.m_ports[port.UniqueId]		= port;
				} 
				else
				{
					port.SetConfig( i_port );
				}
				return port;
			}
		}

		/// <summary>
		/// Lists only ungrouped ports (GroupId 0); grouped ports appear under their group node.
		/// </summary>
		public override ICollection GetChildren()
		{
			lock(this.m_lock)
			{
				ArrayList clone = new ArrayList(this.m_ports.Count);
				foreach( PortNodeInfo pni in this.m_ports.Values)
				{
					if ( pni.GroupId == 0 )
					{
						clone.Add(pni);
					}
				}
				return clone;
			}
		}

		/// <summary>
		/// Includes grouped ports; GroupNodeInfo uses it to find its members.
		/// </summary>
		public ICollection GetFullPortList()
		{
			Hashtable clone;
			ICollection values;
			lock(this.m_lock)
			{
				clone = this.m_ports.Clone() as Hashtable;
				values = clone.Values;
			}
			return values;
		}

		public override object[] GetChassisListData()
		{
			object[] rv;
			lock(this.m_lock)
			{
				rv = new object[4] 
					{
						this.m_name,
						string.Empty,
						this.m_card.typeName,
						string.Empty
					};
			}
			return rv;
		}
		public override object[] GetGroupListData()
		{
			object[] rv;
			lock(this.m_lock)
			{
				rv = new object[3] 
					{
						this.m_name,
						string.Empty,
						this.m_card.typeName
					};
			}
			return rv;
		}

		/// <summary>
		/// Updates an existing port only; an unknown port id is ignored.
		/// </summary>
		internal void RefreshPort(clcs.ChassisConfig.Port  i_port)
		{
			lock(this.m_lock)
			{
				PortNodeInfo pi = this.m_ports[i_port.portAddr.portId] as PortNodeInfo;
				if ( pi != null )
				{
					pi.SetConfig(i_port);
				}
			}
		}
	}

	/// <summary>
	/// Summary description for PortNodeInfo.
	/// </summary>
	public class PortNodeInfo : PortDataNodeInfo
	{
		private CardNodeInfo	m_card		= null;
		private	clcs.ChassisConfig.Port		m_port		= null;
		/// <summary>
		/// Zero means the port belongs to no group.
		/// </summary>
		private long			m_groupId	= 0;
		private	string			m_desc		= null;
		private string			m_name		= null;
		private	object			m_lock		= new object();
		/// <summary>
		/// Stays null until SetConfig runs on a chassis that supports multiple NICs; keyed by NIC
		/// id.
		/// </summary>
		private Hashtable		m_nics		= null;

		public PortNodeInfo( CardNodeInfo i_card, clcs.ChassisConfig.Port i_port ) : base()
		{
			this.m_card	= i_card;
			this.SetConfig( i_port );
		}

		public CardNodeInfo Card { get { return this.m_card; } }

		public override object UniqueId {  get { lock(this.m_lock) { return this.m_port.portAddr.portId; } } }

		public long GroupId 
		{ 
			get 
			{ 
				lock(this.m_lock) 
				{ 
					return this.m_groupId; 
				} 
			} 
			set 
			{ 
				lock(this.m_lock) 
				{
					this.m_groupId = value;
				}
			} 
		}

		public clcs.ChassisConfig.eLinkState LinkState 
		{ 
			get 
			{ 
				lock(this.m_lock) 
				{ 
					return this.m_port.linkSt; 
				} 
			} 
			set
			{
				lock( this.m_lock )
				{
					this.m_port.linkSt = value;
				}
			}
		}

		/// <summary>
		/// Unpadded "dns;card;port", e.g. "host;2;5", the layout GroupNodeInfo parses from
		/// portList.
		/// </summary>
		public string PortIdHost 
		{ 
			get 
			{
				string dns = this.m_card.Dns;
				int cardId = this.m_card.CardId;
				lock(this.m_lock) 
				{
					return string.Format( "{0};{1};{2}", 
						dns, 
						cardId, 
						this.m_port.portAddr.portId );
				}
			}
		}

		public string		PortId	
		{ 
			get 
			{
				lock(this.m_lock)
				{ 
					// Falls back to the padded description when the port has no unique number.
					return ( this.m_port.uniquePortNo.Length > 0 ) ?
								this.m_port.uniquePortNo :
								this.m_desc; 
				}
			} 
		}

		public override int ImageIndex 
		{ 
			get 
			{ 
				// Card state is read before taking this lock; 8 means the card is down, 7 link up,
				// 6 otherwise.
				bool cardDown = this.m_card.Down;
				lock(this.m_lock) 
				{ 
					if ( cardDown )
					{
						return 8;
					}
					else if ( this.m_port.linkSt == clcs.ChassisConfig.eLinkState.kLinkUp )
					{
						return 7;
					}
					return 6;
				} 
			} 
		}

		/// <summary>
		/// Port 5 on card 2 of "host" gives the name "Port 05" and the description "host;02;05".
		/// The NIC table is built on the first call after the chassis reports multi-NIC support.
		/// </summary>
		internal void SetConfig( clcs.ChassisConfig.Port i_port )
		{
			lock(this.m_lock)
			{
				this.m_port		= i_port;
				this.m_name		= string.Format("Port {0:d2}", this.m_port.portAddr.portId );
				this.m_desc		= string.Format( "{0};{1:d2};{2:d2}", this.m_card.Dns, this.m_card.CardId, this.m_port.portAddr.portId );
				if ( this.m_nics == null && this.m_card.Chassis.SupportMultiNic )
				{
					try
					{
						// Assigned before the remote call, so a failed fetch leaves an empty table
						// that later calls do not refill.
						this.m_nics = new Hashtable();
						clcs.ChassisConfig.SeqNicVector nv = null;
						this.m_card.Chassis.m_chassisCfg.GetNicVector( this.m_port.uniquePortNo, ref nv );
						foreach ( clcs.ChassisConfig.ChNic nic in nv )
						{
							this.m_nics[nic.nicAddress.nicId] = nic;
						}
					}
					catch( clcs.RemoteException ex )
					{
						// The failure is only logged; the port config above is already applied.
						Console.Error.WriteLine(ex);
					}
				}
			}
		}

		public override object[] GetChassisListData()
		{
			object[] rv;
			lock(this.m_lock)
			{
				// Columns: name, owner, port type, padded description.
				rv = new object[4] 
					{
						this.m_name,
						this.m_port.owner,
						this.m_port.typeName,
						this.m_desc
					};
			}
			return rv;
		}
		public override object[] GetGroupListData()
		{
			object[] rv;
			lock(this.m_lock)
			{
				// The group view leads with the padded description because the port can appear
				// outside its card.
				rv = new object[3] 
				{
					this.m_desc,
					this.m_port.owner,
					this.m_port.typeName
				};
			}
			return rv;
		}

		public string Layer1Class 
		{ 
			get 
			{
				lock(this.m_lock)
				{
					return this.m_port.layer1Class;
				}
			} 
		}
	}
}
