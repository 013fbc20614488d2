// Stands in for the DevExpress WinForms suite (DevExpress.XtraNavBar.NavBarGroupControlContainer):
// the client area of a group, shown while the group is active.
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
	public class NavBarGroupControlContainer : Panel
	{
	}
}
