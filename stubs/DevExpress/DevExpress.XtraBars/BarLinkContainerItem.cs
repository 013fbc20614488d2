// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarLinkContainerItem): an item
// whose links are shown in line wherever the container is linked.
using System;
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarLinkContainerItem : BarItem
	{
		private BarItemLinkCollection m_itemLinks = new BarItemLinkCollection();

		/// <summary>Raised when the links change, so the places showing them rebuild.</summary>
		internal event EventHandler LinksChanged;

		public BarLinkContainerItem()
		{
			m_itemLinks.Changed += new EventHandler(OnLinksChanged);
		}

		public BarItemLinkCollection ItemLinks { get { return m_itemLinks; } }

		internal override void AddViews(ToolStripItemCollection i_target, bool i_inMenu, BarItemLink i_link, ArrayList i_containers)
		{
			if (i_containers != null && !i_containers.Contains(this))
				i_containers.Add(this);
			foreach (BarItemLink link in m_itemLinks)
			{
				if (link.BeginGroup && i_target.Count > 0)
					i_target.Add(new ToolStripSeparator());
				link.Item.AddViews(i_target, i_inMenu, link, i_containers);
			}
		}

		protected virtual void OnLinksChanged(object sender, EventArgs e)
		{
			if (LinksChanged != null)
				LinksChanged(this, EventArgs.Empty);
		}
	}
}
