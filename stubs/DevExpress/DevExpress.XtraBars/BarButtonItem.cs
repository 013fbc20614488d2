// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarButtonItem): a button that
// can also be a check button, which toggles Down before ItemClick is raised.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarButtonItem : BarItem
	{
		private BarButtonStyle m_buttonStyle = BarButtonStyle.Default;
		private bool m_down;

		public BarButtonItem()
		{
		}

		public BarButtonStyle ButtonStyle
		{
			get { return m_buttonStyle; }
			set { m_buttonStyle = value; UpdateViews(); }
		}

		public bool Down
		{
			get { return m_down; }
			set { m_down = value; UpdateViews(); }
		}

		internal override void OnClick(BarItemLink i_link)
		{
			if (m_buttonStyle == BarButtonStyle.Check)
				Down = !m_down;
			base.OnClick(i_link);
		}

		internal override void UpdateView(ToolStripItem i_view)
		{
			base.UpdateView(i_view);
			if (i_view is ToolStripButton)
				((ToolStripButton)i_view).Checked = m_down;
			else if (i_view is ToolStripMenuItem)
				((ToolStripMenuItem)i_view).Checked = m_down;
		}
	}
}
