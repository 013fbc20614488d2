// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.Docking.HitInfo): what is under
// a point of a dock panel; Tab is the child whose tab is hit in a tabbed container.
using System.Drawing;

namespace DevExpress.XtraBars.Docking
{
	public class HitInfo
	{
		private Point m_point;
		private DockPanel m_tab;

		internal HitInfo(Point i_point, DockPanel i_tab)
		{
			m_point = i_point;
			m_tab = i_tab;
		}

		public Point HitPoint { get { return m_point; } }
		public DockPanel Tab { get { return m_tab; } }
	}
}
