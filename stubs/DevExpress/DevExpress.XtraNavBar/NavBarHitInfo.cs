// Stands in for the DevExpress WinForms suite (DevExpress.XtraNavBar.NavBarHitInfo): the group
// whose caption or button is under a point.
using System.Drawing;

namespace DevExpress.XtraNavBar
{
	public class NavBarHitInfo
	{
		private Point m_point;
		private NavBarGroup m_group;

		internal NavBarHitInfo(Point i_point, NavBarGroup i_group)
		{
			m_point = i_point;
			m_group = i_group;
		}

		public Point HitPoint { get { return m_point; } }
		public NavBarGroup Group { get { return m_group; } }
		public bool InGroup { get { return m_group != null; } }
	}
}
