// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars): the key that clicks an item.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarShortcut
	{
		private Keys m_key;

		public BarShortcut(Shortcut shortcut)
		{
			m_key = (Keys)shortcut;
		}

		public BarShortcut(Keys key)
		{
			m_key = key;
		}

		public Keys Key { get { return m_key; } }
	}
}
