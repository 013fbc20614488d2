// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarStaticItem): a text field,
// fixed width, sized by its text, or filling the rest of a status bar (Spring).
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarStaticItem : BarItem
	{
		private BarStaticItemSize m_autoSize = BarStaticItemSize.Content;
		private StringAlignment m_textAlignment = StringAlignment.Center;

		public BarStaticItemSize AutoSize
		{
			get { return m_autoSize; }
			set { m_autoSize = value; UpdateViews(); }
		}

		public StringAlignment TextAlignment
		{
			get { return m_textAlignment; }
			set { m_textAlignment = value; UpdateViews(); }
		}

		internal override ToolStripItem CreateView(bool i_inMenu, BarItemLink i_link)
		{
			ToolStripStatusLabel view = new ToolStripStatusLabel();
			view.Click += delegate { OnClick(i_link); };
			return view;
		}

		internal override void UpdateView(ToolStripItem i_view)
		{
			base.UpdateView(i_view);
			ToolStripStatusLabel label = (ToolStripStatusLabel)i_view;
			label.DisplayStyle = label.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
			label.Spring = m_autoSize == BarStaticItemSize.Spring;
			label.AutoSize = m_autoSize != BarStaticItemSize.None;
			if (m_autoSize == BarStaticItemSize.None && Width > 0)
				label.Width = Width;
			if (m_textAlignment == StringAlignment.Near)
				label.TextAlign = ContentAlignment.MiddleLeft;
			else if (m_textAlignment == StringAlignment.Far)
				label.TextAlign = ContentAlignment.MiddleRight;
			else
				label.TextAlign = ContentAlignment.MiddleCenter;
		}
	}
}
