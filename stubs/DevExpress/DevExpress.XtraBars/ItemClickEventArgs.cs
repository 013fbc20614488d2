// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars): the click event of a bar item.
using System;

namespace DevExpress.XtraBars
{
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class ItemClickEventArgs : EventArgs
	{
		private BarItem m_item;
		private BarItemLink m_link;

		public ItemClickEventArgs(BarItem item, BarItemLink link)
		{
			m_item = item;
			m_link = link;
		}

		public BarItem Item { get { return m_item; } }
		public BarItemLink Link { get { return m_link; } }
	}
}
