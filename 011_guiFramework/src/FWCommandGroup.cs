/*
 * Shows a command container as a drop-down submenu. getBarItem creates a BarSubItem per manager
 * instead of a plain link container. Because the base constructor calls getBarItem, the group's
 * own item is that submenu.
 */
using DevExpress.XtraBars;
using guiFramework.shared.framework;

namespace guiFramework
{
	internal class FWCommandGroup : FWCommandContainer, ICommandGroup
	{
		internal const string XML_TAG_COMMANDGROUP = "CommandGroup";

		public FWCommandGroup( GuiFrameworkForm i_framework, FWFormCommandManager i_barManager, string i_Id ) : base( i_framework, i_barManager, i_Id )
		{
		}

		internal override BarItem getBarItem( BarManager i_barManager )
		{
			BarItem barItem = m_itemsMap[i_barManager] as BarItem;
			if( barItem==null )
			{
				barItem = new BarSubItem();
				i_barManager.Items.Add( barItem );
				m_itemsMap[i_barManager] = barItem;
			}

			return barItem;
		}
	}
}
