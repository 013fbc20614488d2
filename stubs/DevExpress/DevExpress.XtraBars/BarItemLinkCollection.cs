// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarItemLinkCollection): the
// links of a bar, container or popup; every change tells the owner to rebuild its views.
using System;
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarItemLinkCollection : IEnumerable
	{
		private ArrayList m_links = new ArrayList();

		internal event EventHandler Changed;

		public int Count { get { return m_links.Count; } }

		public BarItemLink this[int index] { get { return (BarItemLink)m_links[index]; } }

		public BarItemLink Add(BarItem item)
		{
			BarItemLink link = new BarItemLink(item, this);
			m_links.Add(link);
			OnChanged();
			return link;
		}

		public void Remove(BarItemLink link)
		{
			if (link == null || !m_links.Contains(link))
				return;
			m_links.Remove(link);
			link.m_owner = null;
			OnChanged();
		}

		public void Clear()
		{
			foreach (BarItemLink link in m_links)
				link.m_owner = null;
			m_links.Clear();
			OnChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return m_links.GetEnumerator();
		}

		internal void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Replaces the tool strip items of i_target by the views of these links; inline containers
		/// met on the way are added to i_containers so the caller can follow their changes.
		/// </summary>
		internal void BuildViews(ToolStripItemCollection i_target, bool i_inMenu, ArrayList i_containers)
		{
			ArrayList old = new ArrayList(i_target);
			i_target.Clear();
			foreach (ToolStripItem item in old)
				item.Dispose();
			foreach (BarItemLink link in (ArrayList)m_links.Clone())
			{
				if (link.BeginGroup && i_target.Count > 0)
					i_target.Add(new ToolStripSeparator());
				link.Item.AddViews(i_target, i_inMenu, link, i_containers);
			}
		}
	}
}
