/*
 * Wraps a DevExpress popup menu so that framework commands can be added and the menu shown from
 * any thread. Both calls move to the thread that owns the manager's form through Invoke, and each
 * added command contributes the bar item it keeps for this menu's BarManager.
 */
using DevExpress.XtraBars;
using System.Drawing;


namespace guiFramework
{
	public class FWCommandPopup : PopupMenu, guiFramework.shared.framework.ICommandPopup
	{
		public FWCommandPopup(BarManager i_xtraBarManager)
		{
			Manager = i_xtraBarManager;
			MenuBarWidth = 0;
			Name = "popupMenu1";
		}

		public void Add(guiFramework.shared.framework.ICommandBase i_commandBase)
		{
			Add(i_commandBase, false);
		}
		public void Add(guiFramework.shared.framework.ICommandBase i_commandBase, bool i_BeginGroup)
		{
			if(Manager.Form.InvokeRequired)
				Manager.Form.Invoke(new Delegate_Add(Add), new object[]{i_commandBase, i_BeginGroup});
			else
			{
				// The command must derive from FWCommandBase, otherwise the as-cast gives null and
				// this throws; the command reuses its item if it already has one for this manager.
				BarItem					item		=	(i_commandBase as FWCommandBase).getBarItem(Manager);
				BarItemLink				link		=	AddItem(item);
				link.BeginGroup	=	i_BeginGroup;
			}
		}
		public void	ShowPopup(Point i_point)
		{
			if(Manager.Form.InvokeRequired)
				Manager.Form.Invoke(new Delegate_ShowPopup(ShowPopup), new object[]{i_point});
			else
				base.ShowPopup(i_point);
		}

		private delegate void Delegate_Add(guiFramework.shared.framework.ICommandBase i_commandBase, bool i_BeginGroup);
		private delegate void Delegate_ShowPopup(Point i_point);

	}
}
