// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.Docking): the events of dock
// panels and of the dock manager.
using System;
using System.ComponentModel;

namespace DevExpress.XtraBars.Docking
{
	public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);
	public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);
	public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);
	public delegate void EndDockingEventHandler(object sender, EndDockingEventArgs e);

	public class DockPanelEventArgs : EventArgs
	{
		private DockPanel m_panel;

		public DockPanelEventArgs(DockPanel panel)
		{
			m_panel = panel;
		}

		public DockPanel Panel { get { return m_panel; } }
	}

	public class DockPanelCancelEventArgs : CancelEventArgs
	{
		private DockPanel m_panel;

		public DockPanelCancelEventArgs(DockPanel panel)
		{
			m_panel = panel;
		}

		public DockPanel Panel { get { return m_panel; } }
	}

	public class VisibilityChangedEventArgs : DockPanelEventArgs
	{
		private DockVisibility m_visibility;
		private DockVisibility m_oldVisibility;

		public VisibilityChangedEventArgs(DockPanel panel, DockVisibility visibility, DockVisibility oldVisibility) : base(panel)
		{
			m_visibility = visibility;
			m_oldVisibility = oldVisibility;
		}

		public DockVisibility Visibility { get { return m_visibility; } }
		public DockVisibility OldVisibility { get { return m_oldVisibility; } }
	}

	public class EndDockingEventArgs : DockPanelEventArgs
	{
		private bool m_canceled;

		public EndDockingEventArgs(DockPanel panel, bool canceled) : base(panel)
		{
			m_canceled = canceled;
		}

		public bool Canceled { get { return m_canceled; } }
	}
}
