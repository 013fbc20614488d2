// Stands in for the DevExpress WinForms suite (DevExpress.XtraNavBar.NavBarControl): a navigation
// pane. The active group's caption is drawn at the top and its control container fills the
// middle; a button per visible group at the bottom makes that group active.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraNavBar
{
	public class NavBarControl : Control
	{
		private const int HeaderHeight = 24;
		private const int ButtonHeight = 28;

		private NavBarGroupCollection m_groups;
		private NavBarGroup m_activeGroup;
		private NavBarViewKind m_paintStyleKind = NavBarViewKind.Default;
		private NavBarDragDrop m_dragDropFlags = NavBarDragDrop.Default;
		private int m_navigationPaneGroupClientHeight;
		private UserLookAndFeel m_lookAndFeel = new UserLookAndFeel();

		public event NavBarGroupEventHandler ActiveGroupChanged;

		public NavBarControl()
		{
			m_groups = new NavBarGroupCollection(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			AllowDrop = true;
		}

		protected override Size DefaultSize
		{
			get { return new Size(160, 300); }
		}

		public NavBarGroupCollection Groups { get { return m_groups; } }

		public NavBarGroup ActiveGroup
		{
			get { return m_activeGroup; }
			set
			{
				if (value == m_activeGroup || (value != null && !m_groups.Contains(value)))
					return;
				m_activeGroup = value;
				LayoutGroups();
				if (ActiveGroupChanged != null)
					ActiveGroupChanged(this, new NavBarGroupEventArgs(value));
			}
		}

		public NavBarViewKind PaintStyleKind
		{
			get { return m_paintStyleKind; }
			// Only repaints: this stub draws the same layout for every view kind, whereas
			// DevExpress paints each view kind differently.
			set { m_paintStyleKind = value; Invalidate(); }
		}

		public NavBarDragDrop DragDropFlags
		{
			get { return m_dragDropFlags; }
			// Only switches AllowDrop; this stub does not drag groups for MoveGroups, unlike
			// DevExpress.
			set { m_dragDropFlags = value; AllowDrop = value != NavBarDragDrop.None; }
		}

		public int NavigationPaneGroupClientHeight
		{
			get { return m_navigationPaneGroupClientHeight; }
			// Stored only: LayoutGroups ignores it, whereas DevExpress sizes the navigation pane's
			// group client area with it.
			set { m_navigationPaneGroupClientHeight = value; }
		}

		/// <summary>
		/// Painting here ignores this look and feel, unlike DevExpress, which draws with its skin.
		/// </summary>
		public UserLookAndFeel LookAndFeel { get { return m_lookAndFeel; } }

		public NavBarHitInfo CalcHitInfo(Point pt)
		{
			NavBarGroup group = null;
			if (m_activeGroup != null && new Rectangle(0, 0, Width, HeaderHeight).Contains(pt))
				group = m_activeGroup;
			else
			{
				int y = Height - ButtonHeight * VisibleCount();
				foreach (NavBarGroup g in m_groups)
					if (g.Visible)
					{
						if (new Rectangle(0, y, Width, ButtonHeight).Contains(pt))
							group = g;
						y += ButtonHeight;
					}
			}
			return new NavBarHitInfo(pt, group);
		}

		internal void OnGroupsChanged()
		{
			if (m_activeGroup != null && !m_groups.Contains(m_activeGroup))
				m_activeGroup = null;
			if (m_activeGroup == null && m_groups.Count > 0)
				ActiveGroup = m_groups[0];
			else
				LayoutGroups();
		}

		private int VisibleCount()
		{
			int n = 0;
			foreach (NavBarGroup g in m_groups)
				if (g.Visible)
					n++;
			return n;
		}

		/// <summary>Shows the active group's container between the header and the buttons.</summary>
		internal void LayoutGroups()
		{
			Rectangle client = new Rectangle(0, HeaderHeight, Width, Math.Max(0, Height - HeaderHeight - ButtonHeight * VisibleCount()));
			foreach (NavBarGroup g in m_groups)
				if (g.ControlContainer != null)
				{
					if (g == m_activeGroup)
					{
						g.ControlContainer.Bounds = client;
						g.ControlContainer.Visible = true;
					}
					else
						g.ControlContainer.Visible = false;
				}
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutGroups();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			if (m_activeGroup != null)
			{
				Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
				g.FillRectangle(SystemBrushes.ControlDark, header);
				using (Font bold = new Font(Font, FontStyle.Bold))
					TextRenderer.DrawText(g, m_activeGroup.Caption, bold, header, SystemColors.ControlLightLight,
						TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
			}
			int y = Height - ButtonHeight * VisibleCount();
			foreach (NavBarGroup group in m_groups)
				if (group.Visible)
				{
					Rectangle r = new Rectangle(0, y, Width - 1, ButtonHeight - 1);
					g.FillRectangle(group == m_activeGroup ? SystemBrushes.ControlLight : SystemBrushes.Control, r);
					g.DrawRectangle(SystemPens.ControlDark, r);
					int x = 6;
					if (group.SmallImage != null)
					{
						g.DrawImage(group.SmallImage, new Rectangle(x, y + (ButtonHeight - 16) / 2, 16, 16));
						x += 20;
					}
					TextRenderer.DrawText(g, group.Caption, Font, new Rectangle(x, y, Width - x, ButtonHeight), SystemColors.ControlText,
						TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
					y += ButtonHeight;
				}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left)
			{
				NavBarGroup group = CalcHitInfo(e.Location).Group;
				if (group != null)
					ActiveGroup = group;
			}
		}
	}
}
