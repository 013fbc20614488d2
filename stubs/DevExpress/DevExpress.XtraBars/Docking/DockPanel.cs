// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.Docking.DockPanel): a panel
// with a caption docked at a side of the manager's form, floating in a tool window, or one child
// of a container panel. AddPanel on a panel without children puts it and the new panel into a
// new container in its place; a container lays its children out side by side, or as tabs when
// Tabbed. Hiding a panel remembers where it was (Saved*); showing it again puts it back there.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
	public class DockPanel : ContainerControl
	{
		internal const int CaptionHeight = 18;
		private const int TabHeight = 22;

		private DockManager m_manager;
		private DockPanel m_parentPanel;
		private ArrayList m_children = new ArrayList();
		private DockPanel m_activeChild;
		private ControlContainer m_controlContainer;
		private DockPanelOptions m_options;
		private DockingStyle m_dock = DockingStyle.Float;
		private DockVisibility m_visibility = DockVisibility.Visible;
		private bool m_tabbed;
		private Point m_floatLocation = new Point(100, 100);
		private Size m_floatSize = new Size(200, 200);
		private Form m_floatForm;
		private DockPanel m_savedParent;
		private DockingStyle m_savedDock = DockingStyle.Float;
		private int m_savedIndex;
		private bool m_savedTabbed;
		private bool m_inLayout;

		public event VisibilityChangedEventHandler VisibilityChanged;
		public event DockPanelCancelEventHandler ClosingPanel;

		internal DockPanel(DockManager i_manager)
		{
			m_manager = i_manager;
			m_options = new DockPanelOptions(this);
			m_controlContainer = new ControlContainer();
			Controls.Add(m_controlContainer);
			Padding = new Padding(0, CaptionHeight, 0, 0);
			Size = new Size(200, 200);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public DockManager DockManager { get { return m_manager; } }

		public ControlContainer ControlContainer { get { return m_controlContainer; } }

		public DockPanelOptions Options { get { return m_options; } }

		public DockPanel ParentPanel { get { return m_parentPanel; } }

		/// <summary>The number of child panels; 0 for a panel that holds a control container.</summary>
		public int Count { get { return m_children.Count; } }

		public DockPanel this[int index] { get { return (DockPanel)m_children[index]; } }

		/// <summary>Depth below the form: 0 for a panel docked on the form or floating.</summary>
		public int DockLevel
		{
			get
			{
				int level = 0;
				for (DockPanel p = m_parentPanel; p != null; p = p.m_parentPanel)
					level++;
				return level;
			}
		}

		/// <summary>Position among the children of the parent panel, or among the manager's top panels.</summary>
		public int Index
		{
			get { return m_parentPanel != null ? m_parentPanel.m_children.IndexOf(this) : m_manager.m_roots.IndexOf(this); }
			set
			{
				ArrayList list = m_parentPanel != null ? m_parentPanel.m_children : m_manager.m_roots;
				if (!list.Contains(this))
					return;
				list.Remove(this);
				list.Insert(Math.Max(0, Math.Min(value, list.Count)), this);
				if (m_parentPanel != null)
					m_parentPanel.PerformLayout();
				else
					m_manager.EnsureZOrder();
			}
		}

		/// <summary>The shown tab of a tabbed container, or the child last shown of a split one.</summary>
		public DockPanel ActiveChild
		{
			get { return m_children.Count == 0 ? null : (m_activeChild != null ? m_activeChild : (DockPanel)m_children[0]); }
			set
			{
				if (value == null || !m_children.Contains(value))
					return;
				m_activeChild = value;
				PerformLayout();
				Invalidate();
			}
		}

		public bool Tabbed
		{
			get { return m_tabbed; }
			set
			{
				m_tabbed = value;
				PerformLayout();
				Invalidate();
			}
		}

		/// <summary>Float, a side of the form, or Fill for a child of a container.</summary>
		public new DockingStyle Dock
		{
			get { return m_dock; }
			set
			{
				if (value != m_dock || m_parentPanel != null)
					DockTo(value);
			}
		}

		public DockVisibility Visibility
		{
			get { return m_visibility; }
			set
			{
				DockVisibility old = m_visibility;
				if (old == value)
					return;
				if (value == DockVisibility.Hidden)
					RememberPlace();
				else if (old == DockVisibility.Hidden)
					RestorePlace();
				m_visibility = value;
				ApplyVisible();
				if (VisibilityChanged != null)
					VisibilityChanged(this, new VisibilityChangedEventArgs(this, value, old));
			}
		}

		public DockPanel SavedParent
		{
			get { return m_savedParent; }
			set { m_savedParent = value; }
		}

		public DockingStyle SavedDock
		{
			get { return m_savedDock; }
			set { m_savedDock = value; }
		}

		public int SavedIndex
		{
			get { return m_savedIndex; }
			set { m_savedIndex = value; }
		}

		public bool SavedTabbed
		{
			get { return m_savedTabbed; }
			set { m_savedTabbed = value; }
		}

		public Point FloatLocation
		{
			get { return m_floatForm != null ? m_floatForm.Location : m_floatLocation; }
			set
			{
				m_floatLocation = value;
				if (m_floatForm != null)
					m_floatForm.Location = value;
			}
		}

		public Size FloatSize
		{
			get { return m_floatForm != null ? m_floatForm.ClientSize : m_floatSize; }
			set
			{
				m_floatSize = value;
				if (m_floatForm != null)
					m_floatForm.ClientSize = value;
			}
		}

		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				if (m_floatForm != null)
					m_floatForm.Text = value;
				if (m_parentPanel != null)
					m_parentPanel.Invalidate();
				Invalidate();
			}
		}

		public new void Show()
		{
			if (m_parentPanel != null)
			{
				if (m_parentPanel.m_visibility == DockVisibility.Hidden)
					m_parentPanel.Show();
				m_parentPanel.ActiveChild = this;
			}
			if (m_visibility == DockVisibility.Hidden)
				Visibility = DockVisibility.Visible;
			else
				ApplyVisible();
			if (m_floatForm != null && m_floatForm.Visible)
				m_floatForm.BringToFront();
		}

		public new void Hide()
		{
			Visibility = DockVisibility.Hidden;
		}

		public HitInfo GetHitInfo(Point pt)
		{
			DockPanel tab = null;
			if (m_tabbed)
			{
				ArrayList rects = GetTabRects();
				for (int i = 0; i < rects.Count; i += 2)
					if (((Rectangle)rects[i + 1]).Contains(pt))
						tab = (DockPanel)rects[i];
			}
			return new HitInfo(pt, tab);
		}

		/// <summary>Adds a new child panel; a panel without children first becomes a container's child.</summary>
		public DockPanel AddPanel()
		{
			DockPanel container = this;
			bool created = false;
			if (m_children.Count == 0)
			{
				container = WrapInContainer();
				created = true;
			}
			DockPanel panel = new DockPanel(m_manager);
			container.AddChildPanel(panel, -1);
			m_manager.RegisterPanel(panel);
			if (created)
				m_manager.RegisterPanel(container);
			return panel;
		}

		public void MakeFloat()
		{
			if (m_floatForm != null)
				return;
			if (m_dock != DockingStyle.Float || m_parentPanel != null)
				RememberPlace();
			Detach();
			m_dock = DockingStyle.Float;
			m_manager.m_roots.Add(this);
			m_floatForm = new Form();
			m_floatForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			m_floatForm.ShowInTaskbar = false;
			m_floatForm.StartPosition = FormStartPosition.Manual;
			m_floatForm.Text = Text;
			m_floatForm.Location = m_floatLocation;
			m_floatForm.ClientSize = m_floatSize;
			m_floatForm.Closing += new CancelEventHandler(OnFloatFormClosing);
			base.Dock = System.Windows.Forms.DockStyle.Fill;
			m_floatForm.Controls.Add(this);
			ApplyVisible();
			OnDockChanged(EventArgs.Empty);
		}

		public void DockTo(DockingStyle dock)
		{
			if (dock == DockingStyle.Float)
			{
				MakeFloat();
				return;
			}
			Detach();
			AttachToForm(dock);
			OnDockChanged(EventArgs.Empty);
		}

		/// <summary>Asks ClosingPanel, then hides the panel unless a handler cancelled.</summary>
		internal void Close()
		{
			DockPanelCancelEventArgs e = new DockPanelCancelEventArgs(this);
			if (ClosingPanel != null)
				ClosingPanel(this, e);
			if (!e.Cancel)
				Hide();
		}

		internal void AttachToForm(DockingStyle i_dock)
		{
			m_dock = i_dock;
			switch (i_dock)
			{
				case DockingStyle.Top: base.Dock = System.Windows.Forms.DockStyle.Top; break;
				case DockingStyle.Bottom: base.Dock = System.Windows.Forms.DockStyle.Bottom; break;
				case DockingStyle.Left: base.Dock = System.Windows.Forms.DockStyle.Left; break;
				case DockingStyle.Right: base.Dock = System.Windows.Forms.DockStyle.Right; break;
				default: base.Dock = System.Windows.Forms.DockStyle.Fill; break;
			}
			m_manager.m_roots.Add(this);
			if (m_manager.Form != null)
				m_manager.Form.Controls.Add(this);
			ApplyVisible();
			m_manager.EnsureZOrder();
		}

		/// <summary>Takes the panel out of its container, float window or form.</summary>
		internal void Detach()
		{
			m_manager.m_roots.Remove(this);
			if (m_floatForm != null)
			{
				Form floatForm = m_floatForm;
				m_floatForm = null;
				m_floatLocation = floatForm.Location;
				m_floatSize = floatForm.ClientSize;
				floatForm.Controls.Remove(this);
				floatForm.Closing -= new CancelEventHandler(OnFloatFormClosing);
				floatForm.Dispose();
			}
			else if (m_parentPanel != null)
			{
				DockPanel parent = m_parentPanel;
				m_parentPanel = null;
				parent.m_children.Remove(this);
				if (parent.m_activeChild == this)
					parent.m_activeChild = null;
				parent.Controls.Remove(this);
				parent.ChildrenChanged();
			}
			else if (Parent != null)
				Parent.Controls.Remove(this);
			base.Dock = System.Windows.Forms.DockStyle.None;
		}

		private DockPanel WrapInContainer()
		{
			DockPanel container = new DockPanel(m_manager);
			container.m_dock = m_dock;
			container.m_visibility = m_visibility;
			container.m_floatLocation = m_floatLocation;
			container.m_floatSize = m_floatSize;
			container.Size = Size;
			if (m_floatForm != null)
			{
				container.m_floatForm = m_floatForm;
				m_floatForm.Closing -= new CancelEventHandler(OnFloatFormClosing);
				m_floatForm.Closing += new CancelEventHandler(container.OnFloatFormClosing);
				m_floatForm.Controls.Remove(this);
				m_floatForm = null;
				container.SetBaseDock(System.Windows.Forms.DockStyle.Fill);
				container.m_floatForm.Controls.Add(container);
				m_manager.m_roots[m_manager.m_roots.IndexOf(this)] = container;
			}
			else if (m_parentPanel != null)
			{
				DockPanel parent = m_parentPanel;
				int index = parent.m_children.IndexOf(this);
				parent.m_children[index] = container;
				if (parent.m_activeChild == this)
					parent.m_activeChild = container;
				parent.Controls.Remove(this);
				container.m_parentPanel = parent;
				parent.Controls.Add(container);
			}
			else
			{
				Control host = Parent;
				int rootIndex = m_manager.m_roots.IndexOf(this);
				if (rootIndex >= 0)
					m_manager.m_roots[rootIndex] = container;
				container.SetBaseDock(base.Dock);
				if (host != null)
				{
					host.Controls.Remove(this);
					host.Controls.Add(container);
				}
			}
			container.AddChildPanel(this, -1);
			m_manager.EnsureZOrder();
			return container;
		}

		private void SetBaseDock(System.Windows.Forms.DockStyle i_dock)
		{
			base.Dock = i_dock;
		}

		private void AddChildPanel(DockPanel i_panel, int i_index)
		{
			if (i_index < 0 || i_index > m_children.Count)
				i_index = m_children.Count;
			m_children.Insert(i_index, i_panel);
			i_panel.m_parentPanel = this;
			i_panel.m_dock = DockingStyle.Fill;
			i_panel.SetBaseDock(System.Windows.Forms.DockStyle.None);
			Controls.Add(i_panel);
			if (m_activeChild == null)
				m_activeChild = i_panel;
			ChildrenChanged();
		}

		private void ChildrenChanged()
		{
			m_controlContainer.Visible = m_children.Count == 0;
			Padding = m_children.Count == 0 ? new Padding(0, CaptionHeight, 0, 0) : Padding.Empty;
			ApplyVisible();
			PerformLayout();
			Invalidate();
		}

		private void RememberPlace()
		{
			m_savedParent = m_parentPanel;
			m_savedDock = m_parentPanel != null ? m_parentPanel.m_dock : m_dock;
			m_savedIndex = Index;
			m_savedTabbed = m_parentPanel != null && m_parentPanel.m_tabbed;
		}

		/// <summary>Moves a hidden panel back to its saved parent or side before it is shown.</summary>
		private void RestorePlace()
		{
			if (m_savedParent != null && m_savedParent != m_parentPanel && m_savedParent != this &&
				!m_savedParent.IsDisposed && m_manager.m_panels.Contains(m_savedParent))
			{
				Detach();
				DockPanel target = m_savedParent;
				if (target.m_children.Count == 0)
				{
					DockPanel container = target.WrapInContainer();
					container.AddChildPanel(this, m_savedIndex);
					m_manager.RegisterPanel(container);
					target = container;
				}
				else
					target.AddChildPanel(this, m_savedIndex);
				if (m_savedTabbed)
					target.Tabbed = true;
				target.m_activeChild = this;
				OnDockChanged(EventArgs.Empty);
			}
			else if (m_savedParent == null && m_parentPanel == null && m_savedDock != m_dock)
			{
				if (m_savedDock == DockingStyle.Float)
					MakeFloat();
				else
					DockTo(m_savedDock);
			}
		}

		/// <summary>Shows or hides the panel, its float window and the containers above it.</summary>
		private void ApplyVisible()
		{
			// Only Hidden hides the panel here. A panel whose Visibility is AutoHide stays shown
			// in place like a visible one. In DevExpress, an auto-hidden panel collapses to a tab
			// at the form's edge and slides out when pointed at.
			bool visible = m_visibility != DockVisibility.Hidden;
			if (m_children.Count > 0)
			{
				bool any = false;
				foreach (DockPanel child in m_children)
					any |= child.m_visibility != DockVisibility.Hidden;
				visible &= any;
			}
			if (m_floatForm != null)
			{
				base.Visible = visible;
				if (!visible)
					m_floatForm.Hide();
				else if (m_manager.Form == null || m_manager.Form.Visible)
				{
					Form owner = m_manager.Form == null ? null : m_manager.Form.FindForm();
					if (owner != null && m_floatForm.Owner != owner)
						m_floatForm.Owner = owner;
					m_floatForm.Show();
				}
				else
					m_manager.ShowFloatingLater();
			}
			else if (m_parentPanel != null)
			{
				m_parentPanel.ApplyVisible();
				m_parentPanel.PerformLayout();
			}
			else
				base.Visible = visible;
		}

		internal void ShowFloatForm()
		{
			if (m_floatForm != null)
				ApplyVisible();
		}

		private void OnFloatFormClosing(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			Close();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (m_children.Count == 0 || m_inLayout)
				return;
			m_inLayout = true;
			try
			{
				ArrayList shown = new ArrayList();
				foreach (DockPanel child in m_children)
					if (child.m_visibility != DockVisibility.Hidden)
						shown.Add(child);
				Rectangle area = ClientRectangle;
				if (m_tabbed)
				{
					area.Height -= TabHeight;
					DockPanel active = ActiveChild;
					if (!shown.Contains(active) && shown.Count > 0)
						active = (DockPanel)shown[0];
					foreach (DockPanel child in m_children)
					{
						child.SetBounds(area.X, area.Y, area.Width, Math.Max(0, area.Height));
						child.SetVisibleCore(child == active && shown.Contains(child));
					}
				}
				else
				{
					bool stacked = m_dock != DockingStyle.Top && m_dock != DockingStyle.Bottom;
					// Shown children split the area into equal parts with no splitter between
					// them, so any size given to a child is overwritten here. In DevExpress, the
					// children of a split container keep their own sizes and can be resized with
					// the mouse.
					int n = Math.Max(1, shown.Count);
					int i = 0;
					foreach (DockPanel child in m_children)
					{
						bool show = shown.Contains(child);
						if (show)
						{
							if (stacked)
								child.SetBounds(area.X, area.Y + area.Height * i / n, area.Width, area.Height * (i + 1) / n - area.Height * i / n);
							else
								child.SetBounds(area.X + area.Width * i / n, area.Y, area.Width * (i + 1) / n - area.Width * i / n, area.Height);
							i++;
						}
						child.SetVisibleCore(show);
					}
				}
			}
			finally
			{
				m_inLayout = false;
			}
		}

		/// <summary>Alternating child and tab rectangle of a tabbed container's shown children.</summary>
		private ArrayList GetTabRects()
		{
			ArrayList rects = new ArrayList();
			int x = 2;
			int y = ClientRectangle.Height - TabHeight;
			foreach (DockPanel child in m_children)
				if (child.m_visibility != DockVisibility.Hidden)
				{
					int width = TextRenderer.MeasureText(child.Text, Font).Width + 16;
					rects.Add(child);
					rects.Add(new Rectangle(x, y, width, TabHeight - 2));
					x += width;
				}
			return rects;
		}

		internal Rectangle CloseButtonRect
		{
			get { return new Rectangle(Width - CaptionHeight, 1, CaptionHeight - 3, CaptionHeight - 3); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			if (m_children.Count == 0)
			{
				Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
				bool active = ContainsFocus;
				using (Brush back = new SolidBrush(active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption))
					g.FillRectangle(back, caption);
				TextRenderer.DrawText(g, Text, Font, new Rectangle(4, 0, Width - CaptionHeight - 6, CaptionHeight),
					active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				if (m_options.ShowCloseButton)
				{
					Rectangle close = CloseButtonRect;
					using (Pen pen = new Pen(active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText, 2))
					{
						g.DrawLine(pen, close.Left + 4, close.Top + 4, close.Right - 4, close.Bottom - 4);
						g.DrawLine(pen, close.Right - 4, close.Top + 4, close.Left + 4, close.Bottom - 4);
					}
				}
			}
			else if (m_tabbed)
			{
				ArrayList rects = GetTabRects();
				DockPanel active = ActiveChild;
				for (int i = 0; i < rects.Count; i += 2)
				{
					DockPanel child = (DockPanel)rects[i];
					Rectangle r = (Rectangle)rects[i + 1];
					g.FillRectangle(child == active ? SystemBrushes.Window : SystemBrushes.Control, r);
					g.DrawRectangle(SystemPens.ControlDark, r);
					TextRenderer.DrawText(g, child.Text, Font, r, SystemColors.ControlText,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				}
			}
		}

		/// <summary>
		/// Only left clicks on the close button or on a tab are handled. The caption cannot be
		/// dragged or double-clicked to float or move the panel, as it can in DevExpress.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			if (m_children.Count == 0 && m_options.ShowCloseButton && CloseButtonRect.Contains(e.Location))
				Close();
			else if (m_tabbed)
			{
				DockPanel tab = GetHitInfo(e.Location).Tab;
				if (tab != null)
					tab.Show();
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			Invalidate();
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			Invalidate();
		}
	}
}
