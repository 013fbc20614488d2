// Stands in for the DevExpress WinForms suite (DevExpress.XtraNavBar.NavBarGroupCollection).
using System.Collections;

namespace DevExpress.XtraNavBar
{
	public class NavBarGroupCollection : IEnumerable
	{
		private NavBarControl m_navBar;
		private ArrayList m_groups = new ArrayList();

		internal NavBarGroupCollection(NavBarControl i_navBar)
		{
			m_navBar = i_navBar;
		}

		public int Count { get { return m_groups.Count; } }

		public NavBarGroup this[int index] { get { return (NavBarGroup)m_groups[index]; } }

		public NavBarGroup Add(NavBarGroup group)
		{
			Insert(m_groups.Count, group);
			return group;
		}

		public void Insert(int index, NavBarGroup group)
		{
			m_groups.Insert(index, group);
			group.m_navBar = m_navBar;
			m_navBar.OnGroupsChanged();
		}

		public void Remove(NavBarGroup group)
		{
			if (!m_groups.Contains(group))
				return;
			m_groups.Remove(group);
			group.m_navBar = null;
			m_navBar.OnGroupsChanged();
		}

		public bool Contains(NavBarGroup group)
		{
			return m_groups.Contains(group);
		}

		public IEnumerator GetEnumerator()
		{
			return ((ArrayList)m_groups.Clone()).GetEnumerator();
		}
	}
}
