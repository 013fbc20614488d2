// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.DefaultBarAndDockingController):
// gives the controller that holds the paint style of all bars.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
	public class DefaultBarAndDockingController : Component
	{
		public BarAndDockingController Controller { get { return BarAndDockingController.Default; } }
	}
}
