// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.Docking.ControlContainer): the
// client area of a dock panel, below its caption.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
	public class ControlContainer : Panel
	{
		public ControlContainer()
		{
			Dock = DockStyle.Fill;
		}
	}
}
