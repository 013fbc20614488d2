// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.PopupMenu): a context menu
// built from its links when it is shown.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class PopupMenu : Component
	{
		private BarManager m_manager;
		private int m_menuBarWidth;
		private string m_name = "";
		private BarItemLinkCollection m_itemLinks = new BarItemLinkCollection();

		public BarManager Manager
		{
			get { return m_manager; }
			set { m_manager = value; }
		}

		public int MenuBarWidth
		{
			get { return m_menuBarWidth; }
			set { m_menuBarWidth = value; }
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public BarItemLinkCollection ItemLinks { get { return m_itemLinks; } }

		public BarItemLink AddItem(BarItem item)
		{
			return m_itemLinks.Add(item);
		}

		/// <summary>Shows the menu at a screen point.</summary>
		public void ShowPopup(Point p)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			m_itemLinks.BuildViews(menu.Items, true, null);
			if (m_manager != null)
				m_manager.m_openPopups.Add(menu);
			menu.Closed += delegate
			{
				if (m_manager != null)
					m_manager.m_openPopups.Remove(menu);
			};
			menu.Show(p);
		}
	}
}
