// Stands in for the DevExpress WinForms suite (DevExpress.Utils.AppearanceObject): colours of one
// painted element, each used only when its Options flag is on.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
	public class AppearanceObject
	{
		private Color m_backColor = Color.Empty;
		private Color m_foreColor = Color.Empty;
		private AppearanceOptions m_options = new AppearanceOptions();

		public Color BackColor { get { return m_backColor; } set { m_backColor = value; } }
		public Color ForeColor { get { return m_foreColor; } set { m_foreColor = value; } }
		public AppearanceOptions Options { get { return m_options; } }

		public class AppearanceOptions
		{
			private bool m_useBackColor;
			private bool m_useForeColor;

			public bool UseBackColor { get { return m_useBackColor; } set { m_useBackColor = value; } }
			public bool UseForeColor { get { return m_useForeColor; } set { m_useForeColor = value; } }
		}
	}
}
