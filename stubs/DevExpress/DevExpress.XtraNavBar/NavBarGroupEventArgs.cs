// Stands in for the DevExpress WinForms suite (DevExpress.XtraNavBar): the event of a group.
using System;

namespace DevExpress.XtraNavBar
{
	public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

	public class NavBarGroupEventArgs : EventArgs
	{
		private NavBarGroup m_group;

		public NavBarGroupEventArgs(NavBarGroup group)
		{
			m_group = group;
		}

		public NavBarGroup Group { get { return m_group; } }
	}
}
