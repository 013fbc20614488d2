// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarAndDockingController): the
// paint style of all bars. "Office2003" and "OfficeXP" draw the tool strips in the professional
// style, the other names in the system style.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarAndDockingController : Component
	{
		private static BarAndDockingController ms_default = new BarAndDockingController();
		private string m_paintStyleName = "Default";

		public static BarAndDockingController Default { get { return ms_default; } }

		public string PaintStyleName
		{
			get { return m_paintStyleName; }
			set
			{
				m_paintStyleName = value;
				ToolStripManager.RenderMode = (value == "Office2003" || value == "OfficeXP")
					? ToolStripManagerRenderMode.Professional : ToolStripManagerRenderMode.System;
			}
		}
	}
}
