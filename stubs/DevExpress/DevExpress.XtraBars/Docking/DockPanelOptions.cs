// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.Docking.DockPanelOptions):
// where a panel may go and which caption buttons it has; the close button is drawn and works.
namespace DevExpress.XtraBars.Docking
{
	public class DockPanelOptions
	{
		private DockPanel m_panel;
		private bool m_allowDockBottom = true;
		private bool m_allowDockTop = true;
		private bool m_allowDockLeft = true;
		private bool m_allowDockRight = true;
		private bool m_allowDockFill = true;
		private bool m_allowFloating = true;
		private bool m_showAutoHideButton = true;
		private bool m_showCloseButton = true;
		private bool m_showMaximizeButton = true;

		internal DockPanelOptions(DockPanel i_panel)
		{
			m_panel = i_panel;
		}

		/// <summary>
		/// These setters only store the flag, unlike ShowCloseButton below, which repaints the
		/// panel; in DevExpress these flags limit where the user may dock the panel and which
		/// caption buttons show.
		/// </summary>
		public bool AllowDockBottom { get { return m_allowDockBottom; } set { m_allowDockBottom = value; } }
		public bool AllowDockTop { get { return m_allowDockTop; } set { m_allowDockTop = value; } }
		public bool AllowDockLeft { get { return m_allowDockLeft; } set { m_allowDockLeft = value; } }
		public bool AllowDockRight { get { return m_allowDockRight; } set { m_allowDockRight = value; } }
		public bool AllowDockFill { get { return m_allowDockFill; } set { m_allowDockFill = value; } }
		public bool AllowFloating { get { return m_allowFloating; } set { m_allowFloating = value; } }
		public bool ShowAutoHideButton { get { return m_showAutoHideButton; } set { m_showAutoHideButton = value; } }
		public bool ShowMaximizeButton { get { return m_showMaximizeButton; } set { m_showMaximizeButton = value; } }

		public bool ShowCloseButton
		{
			get { return m_showCloseButton; }
			set { m_showCloseButton = value; m_panel.Invalidate(); }
		}
	}
}
