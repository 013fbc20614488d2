// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarDockControl): one edge of
// the form holding the docked bars of that side, in rows by DockRow and within a row by DockCol.
// It takes the height (or width) of its rows, nothing when empty.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarDockControl : Control
	{
		private BarManager m_manager;
		private ArrayList m_bars = new ArrayList();
		private bool m_arranging;

		public BarDockControl()
		{
			Size = new Size(0, 0);
			TabStop = false;
		}

		public BarManager Manager
		{
			get { return m_manager; }
			set { m_manager = value; }
		}

		internal BarDockStyle BarDockStyle
		{
			get
			{
				switch (Dock)
				{
					case DockStyle.Top: return BarDockStyle.Top;
					case DockStyle.Bottom: return BarDockStyle.Bottom;
					case DockStyle.Left: return BarDockStyle.Left;
					case DockStyle.Right: return BarDockStyle.Right;
				}
				return BarDockStyle.None;
			}
		}

		/// <summary>Places the given bars, already sorted by row and column.</summary>
		internal void Arrange(ArrayList i_bars)
		{
			m_bars = i_bars;
			if (m_arranging)
				return;
			m_arranging = true;
			try
			{
				bool horizontal = Dock == DockStyle.Top || Dock == DockStyle.Bottom;
				foreach (Control c in new ArrayList(Controls))
					if (!(c.Tag is Bar) || !i_bars.Contains(c.Tag))
						Controls.Remove(c);
				int pos = 0;
				int i = 0;
				while (i < i_bars.Count)
				{
					int row = ((Bar)i_bars[i]).DockRow;
					int along = 0;
					int thickness = 0;
					for (; i < i_bars.Count && ((Bar)i_bars[i]).DockRow == row; i++)
					{
						Bar bar = (Bar)i_bars[i];
						ToolStrip strip = bar.Strip;
						strip.Dock = DockStyle.None;
						bool wholeRow = bar.OptionsBar.UseWholeRow || strip is MenuStrip || strip is StatusStrip;
						if (!wholeRow)
							strip.LayoutStyle = horizontal ? ToolStripLayoutStyle.HorizontalStackWithOverflow : ToolStripLayoutStyle.VerticalStackWithOverflow;
						if (strip.Parent != this)
							Controls.Add(strip);
						Size preferred = GetStripSize(strip, horizontal);
						strip.AutoSize = false;
						if (horizontal)
						{
							int width = wholeRow ? Math.Max(Width - along, preferred.Width) : preferred.Width;
							strip.Bounds = new Rectangle(along, pos, width, preferred.Height);
							along += width;
							thickness = Math.Max(thickness, preferred.Height);
						}
						else
						{
							int height = wholeRow ? Math.Max(Height - along, preferred.Height) : preferred.Height;
							strip.Bounds = new Rectangle(pos, along, preferred.Width, height);
							along += height;
							thickness = Math.Max(thickness, preferred.Width);
						}
					}
					pos += thickness;
				}
				if (horizontal)
					Height = pos;
				else
					Width = pos;
			}
			finally
			{
				m_arranging = false;
			}
		}

		/// <summary>
		/// The strip's size from its items' own preferred sizes; the strip's preferred size grows
		/// with the items it has stretched before.
		/// </summary>
		private static Size GetStripSize(ToolStrip i_strip, bool i_horizontal)
		{
			Size preferred = i_strip.GetPreferredSize(Size.Empty);
			int thickness = 0;
			foreach (ToolStripItem item in i_strip.Items)
			{
				Size size = item.GetPreferredSize(Size.Empty);
				thickness = Math.Max(thickness, i_horizontal ? size.Height + item.Margin.Vertical : size.Width + item.Margin.Horizontal);
			}
			thickness = Math.Max(thickness + (i_horizontal ? i_strip.Padding.Vertical : i_strip.Padding.Horizontal) + 2, 25);
			return i_horizontal ? new Size(preferred.Width, thickness) : new Size(thickness, preferred.Height);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (!m_arranging && m_bars.Count > 0)
				Arrange(m_bars);
		}
	}
}
