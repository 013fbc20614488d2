using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace guiFramework
{
	/// <summary>
	/// The caption button of a dock panel, left of the panel's close button.
	/// </summary>
	internal class DockableCaptionButton : CaptionButton
	{
		private const int ButtonSize = 15;
		private DockPanel m_panel;

		public DockableCaptionButton(DockPanel i_panel)
		{
			m_panel = i_panel;
		}

		public override Rectangle Rect
		{
			get { return new Rectangle(m_panel.Width - 2 * (ButtonSize + 3), 1, ButtonSize, ButtonSize); }
		}

		protected override Control Owner
		{
			get { return m_panel; }
		}
	}
}
