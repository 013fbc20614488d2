// Stands in for the DevExpress WinForms suite (DevExpress.Utils.ViewStyleEx): a ViewStyle with a
// second colour for gradient fills.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
	public class ViewStyleEx : ViewStyle
	{
		private Color m_backColor2;
		private LinearGradientMode m_gradientMode;

		public ViewStyleEx(string name, StyleOptions options, Color backColor, Color foreColor)
			: base(name, options, backColor, foreColor)
		{
		}

		/// <summary>
		/// parentName is dropped in this stub, while DevExpress keeps the parent style's name.
		/// </summary>
		public ViewStyleEx(string name, string parentName, Font font, StyleOptions options, Color backColor,
			Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: base(name, options, backColor, foreColor)
		{
			Font = font;
			m_backColor2 = backColor2;
			m_gradientMode = gradientMode;
		}

		public Color BackColor2 { get { return m_backColor2; } set { m_backColor2 = value; } }
		public LinearGradientMode GradientMode { get { return m_gradientMode; } set { m_gradientMode = value; } }
	}
}
