// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarItems): the items of a manager.
using System.Collections;

namespace DevExpress.XtraBars
{
	public class BarItems : IEnumerable
	{
		private BarManager m_manager;
		private ArrayList m_items = new ArrayList();

		internal BarItems(BarManager i_manager)
		{
			m_manager = i_manager;
		}

		public int Count { get { return m_items.Count; } }

		public BarItem this[int index] { get { return (BarItem)m_items[index]; } }

		public void Add(BarItem item)
		{
			if (!m_items.Contains(item))
				m_items.Add(item);
			item.Manager = m_manager;
		}

		public void Remove(BarItem item)
		{
			m_items.Remove(item);
		}

		public IEnumerator GetEnumerator()
		{
			return ((ArrayList)m_items.Clone()).GetEnumerator();
		}
	}
}
