// Stands in for the DevExpress WinForms suite (DevExpress.XtraTab.XtraTabControl): a tab control
// whose pages are XtraTabPages.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
	public class XtraTabControl : TabControl
	{
		public XtraTabPage SelectedTabPage
		{
			get { return SelectedTab as XtraTabPage; }
			set { SelectedTab = value; }
		}
	}
}
