// Stands in for the DevExpress WinForms suite (DevExpress.XtraTab.XtraTabPage): one page of an
// XtraTabControl.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
	public class XtraTabPage : TabPage
	{
	}
}
