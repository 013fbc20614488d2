// Stands in for the DevExpress WinForms suite (DevExpress.Utils.ViewStyle): a named set of colours,
// font and alignment that the tree and grid stand-ins paint their rows with.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
	public class ViewStyle
	{
		private string m_name;
		private StyleOptions m_options;
		private Font m_font;
		private Color m_backColor;
		private Color m_foreColor;
		private HorzAlignment m_hAlignment;
		private VertAlignment m_vAlignment;

		public ViewStyle(string name, StyleOptions options, Color backColor, Color foreColor)
		{
			m_name = name;
			m_options = options;
			m_backColor = backColor;
			m_foreColor = foreColor;
		}

		/// <summary>
		/// parentName, parentStyleName, useDrawEndEllipsis, wordWrap, useDrawFocusRect and image
		/// are dropped in this stub, while the DevExpress ViewStyle keeps these settings.
		/// </summary>
		public ViewStyle(string name, string parentName, Font font, string parentStyleName, StyleOptions options,
			bool useDrawEndEllipsis, bool wordWrap, bool useDrawFocusRect, HorzAlignment hAlignment, VertAlignment vAlignment,
			Image image, Color backColor, Color foreColor)
			: this(name, options, backColor, foreColor)
		{
			m_font = font;
			m_hAlignment = hAlignment;
			m_vAlignment = vAlignment;
		}

		public string Name { get { return m_name; } }
		public StyleOptions Options { get { return m_options; } set { m_options = value; } }
		public Font Font { get { return m_font; } set { m_font = value; } }
		public Color BackColor { get { return m_backColor; } set { m_backColor = value; } }
		public Color ForeColor { get { return m_foreColor; } set { m_foreColor = value; } }
		public HorzAlignment HAlignment { get { return m_hAlignment; } set { m_hAlignment = value; } }
		public VertAlignment VAlignment { get { return m_vAlignment; } set { m_vAlignment = value; } }

		public bool UsesBackColor { get { return (m_options & StyleOptions.UseBackColor) != 0 && !m_backColor.IsEmpty; } }
		public bool UsesForeColor { get { return (m_options & StyleOptions.UseForeColor) != 0 && !m_foreColor.IsEmpty; } }
		public bool UsesFont { get { return (m_options & StyleOptions.UseFont) != 0 && m_font != null; } }
	}
}
