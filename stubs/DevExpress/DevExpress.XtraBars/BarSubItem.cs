// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarSubItem): a sub menu, or a
// drop-down button on a toolbar, listing its links.
using System;
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarSubItem : BarLinkContainerItem
	{
		private ArrayList m_nested = new ArrayList();

		internal override void AddViews(ToolStripItemCollection i_target, bool i_inMenu, BarItemLink i_link, ArrayList i_containers)
		{
			ToolStripItem view;
			if (i_inMenu)
				view = new ToolStripMenuItem();
			else
				view = new ToolStripDropDownButton();
			view.Disposed += delegate { m_views.Remove(view); };
			m_views.Add(view);
			UpdateView(view);
			BuildDropDown((ToolStripDropDownItem)view);
			i_target.Add(view);
		}

		private void BuildDropDown(ToolStripDropDownItem i_view)
		{
			ArrayList containers = new ArrayList();
			ItemLinks.BuildViews(i_view.DropDownItems, true, containers);
			foreach (BarLinkContainerItem container in containers)
				if (!m_nested.Contains(container))
				{
					m_nested.Add(container);
					container.LinksChanged += new EventHandler(OnLinksChanged);
				}
		}

		protected override void OnLinksChanged(object sender, EventArgs e)
		{
			foreach (ToolStripDropDownItem view in (ArrayList)m_views.Clone())
				BuildDropDown(view);
			base.OnLinksChanged(sender, e);
		}
	}
}
