/*
 * Represents a command that holds other commands as links inside one DevExpress link-container
 * item. The constructor creates that item for the given manager, applies the common command
 * settings and tags the item with this object. Add, Remove and RemoveAll keep the item's link list
 * and an ordered map keyed by command Id in step, so the map tells which commands are present.
 * Calls from other threads are re-run on the framework form's thread.
 */
using DevExpress.XtraBars;
using guiFramework.shared.framework;

namespace guiFramework
{
	public class FWCommandContainer : FWCommandBase, ICommandContainer
	{
		internal const string XML_TAG_COMMANDCONTAINER = "CommandContainer";

		/// <summary>
		/// Manager in which the child commands' items are created and looked up.
		/// </summary>
		private BarManager m_barManager;
		private BarItem m_BarItem;
		internal OrderedMap m_CommandsMap = new OrderedMap();

		public FWCommandContainer( GuiFrameworkForm i_framework, FWFormCommandManager i_barManager, string i_id ) : base( i_framework, i_id )
		{
			m_barManager = i_barManager;
			// getBarItem is virtual, so a subclass chooses the item type at this point.
			m_BarItem = getBarItem( i_barManager );
			update( m_BarItem );
			// The tag lets code that holds the bar item get back to this command.
			m_BarItem.Tag = this;
		}


		private delegate void Delegate_Add( ICommandBase i_commandBase, bool i_BeginGroup );
		public void Add( ICommandBase i_commandBase ) { Add( i_commandBase, false ); }
		public void Add( ICommandBase i_commandBase, bool i_BeginGroup )
		{
			if( m_framework.InvokeRequired )
				m_framework.Invoke( new Delegate_Add( Add ), new object[]{ i_commandBase, i_BeginGroup } );
			else
			{
				// Adding an Id that is already present does nothing.
				if( m_CommandsMap[i_commandBase.Id]!=null )
					return;

				BarItem barItem = (i_commandBase as FWCommandBase).getBarItem( m_barManager );
				(i_commandBase as FWCommandBase).m_link = (m_BarItem as BarLinkContainerItem).ItemLinks.Add( barItem );
				(i_commandBase as FWCommandBase).m_link.BeginGroup = i_BeginGroup;

				m_CommandsMap[i_commandBase.Id] = i_commandBase;
			}
		}


		private delegate void Delegate_Remove( ICommandBase i_commandBase );
		public void Remove( ICommandBase i_commandBase )
		{
			if( m_framework.InvokeRequired )
				m_framework.Invoke( new Delegate_Remove( Remove ), new object[]{ i_commandBase } );
			else
			{
				// Removes this container's link to the command, which may differ from m_link.
				if( m_CommandsMap[i_commandBase.Id]!=null )
				{
					// m_link is only the fallback. The search below replaces it with the link in
					// this container whose item is the command's item for m_barManager.
					BarItemLink link = (i_commandBase as FWCommandBase).m_link;
					BarItem barItem = (i_commandBase as FWCommandBase).getBarItem( m_barManager );
					foreach( BarItemLink itemLink in (m_BarItem as BarLinkContainerItem).ItemLinks )
						if( itemLink.Item==barItem ) { link = itemLink; break; }
					(m_BarItem as BarLinkContainerItem).ItemLinks.Remove( link );
					m_CommandsMap.Remove( i_commandBase.Id );
				}
			}
		}


		private delegate void Delegate_RemoveAll();
		public void RemoveAll()
		{
			if( m_framework.InvokeRequired )
				m_framework.Invoke( new Delegate_RemoveAll( RemoveAll ), new object[]{} );
			else
			{
				(m_BarItem as BarLinkContainerItem).ItemLinks.Clear();
				m_CommandsMap.Clear();
			}
		}

		/// <summary>
		/// Keeps one item per manager in m_itemsMap. The first call creates a BarLinkContainerItem
		/// and registers it in the manager's Items; later calls return that same item.
		/// </summary>
		internal override BarItem getBarItem( BarManager i_barManager )
		{
			BarItem barItem = m_itemsMap[i_barManager] as BarItem;
			if( barItem==null )
			{
				barItem = new BarLinkContainerItem();
				i_barManager.Items.Add( barItem );
				m_itemsMap[i_barManager] = barItem;
			}

			return barItem;
		}
	}
}
