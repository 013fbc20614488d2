// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.Bar): a toolbar, the main menu
// or the status bar of a BarManager. It is drawn as a ToolStrip (a MenuStrip or StatusStrip for
// the manager's MainMenu and StatusBar) in the BarDockControl of its side, at DockRow/DockCol, or
// in a small tool window while DockStyle is None.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class Bar : Component
	{
		private BarManager m_manager;
		private string m_barName = "";
		private string m_text = "";
		private BarDockStyle m_dockStyle = BarDockStyle.Top;
		private BarCanDockStyle m_canDockStyle = BarCanDockStyle.All;
		private int m_dockRow;
		private int m_dockCol;
		private Point m_floatLocation = new Point(100, 100);
		private Size m_floatSize = new Size(200, 30);
		private BarOptions m_optionsBar;
		private BarItemLinkCollection m_itemLinks = new BarItemLinkCollection();
		private ToolStrip m_strip;
		private ArrayList m_containers = new ArrayList();
		internal bool m_visible = true;
		internal Form m_floatForm;

		public Bar()
		{
			m_optionsBar = new BarOptions(this);
			m_itemLinks.Changed += new EventHandler(OnLinksChanged);
		}

		public Bar(BarManager manager) : this()
		{
			manager.Bars.Add(this);
		}

		public BarManager Manager
		{
			get { return m_manager; }
			set
			{
				if (m_manager == value)
					return;
				if (m_manager != null)
					m_manager.Bars.Remove(this);
				if (value != null)
					value.Bars.Add(this);
			}
		}

		internal void SetManager(BarManager i_manager)
		{
			m_manager = i_manager;
		}

		public string BarName
		{
			get { return m_barName; }
			set { m_barName = value; }
		}

		public string Text
		{
			get { return m_text; }
			set
			{
				m_text = value == null ? "" : value;
				if (m_strip != null)
					m_strip.Text = m_text;
				if (m_floatForm != null)
					m_floatForm.Text = m_text;
			}
		}

		public BarDockStyle DockStyle
		{
			get { return m_dockStyle; }
			set { m_dockStyle = value; Relayout(); }
		}

		/// <summary>
		/// Only stored in this stub, which lets no bar be dragged; in DevExpress it limits the
		/// sides the user may dock the bar to.
		/// </summary>
		public BarCanDockStyle CanDockStyle
		{
			get { return m_canDockStyle; }
			set { m_canDockStyle = value; }
		}

		public int DockRow
		{
			get { return m_dockRow; }
			set { m_dockRow = value; Relayout(); }
		}

		public int DockCol
		{
			get { return m_dockCol; }
			set { m_dockCol = value; Relayout(); }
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

		public BarOptions OptionsBar { get { return m_optionsBar; } }

		public virtual bool Visible
		{
			get { return m_visible; }
			set { SetVisible(value); }
		}

		internal void SetVisible(bool i_visible)
		{
			m_visible = i_visible;
			Relayout();
		}

		public BarItemLinkCollection ItemLinks { get { return m_itemLinks; } }

		public BarItemLink AddItem(BarItem item)
		{
			return m_itemLinks.Add(item);
		}

		public void ClearLinks()
		{
			m_itemLinks.Clear();
		}

		/// <summary>The control that draws the bar.</summary>
		internal Control BarControl
		{
			get { return Strip; }
		}

		internal ToolStrip Strip
		{
			get
			{
				if (m_strip == null)
				{
					if (m_manager != null && m_manager.MainMenu == this)
						m_strip = new MenuStrip();
					else if (m_manager != null && m_manager.StatusBar == this)
						m_strip = new StatusStrip();
					else
						m_strip = new ToolStrip();
					m_strip.Text = m_text;
					m_strip.Dock = System.Windows.Forms.DockStyle.None;
					m_strip.AutoSize = true;
					m_strip.Tag = this;
					ApplyOptions();
					BuildViews();
				}
				return m_strip;
			}
		}

		/// <summary>Drops the strip, so the next use makes the kind the manager now asks for.</summary>
		internal void RecreateStrip()
		{
			if (m_strip == null)
				return;
			ToolStrip old = m_strip;
			m_strip = null;
			old.Dispose();
			Relayout();
		}

		internal void OnOptionsChanged()
		{
			ApplyOptions();
			Relayout();
		}

		private void ApplyOptions()
		{
			if (m_strip == null)
				return;
			m_strip.GripStyle = m_optionsBar.DrawDragBorder && !(m_strip is MenuStrip) && !(m_strip is StatusStrip)
				? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
			// MultiLine only turns off the overflow button here, so the links never wrap, whereas
			// DevExpress wraps the links of a multi-line bar onto further lines.
			if (!(m_strip is MenuStrip) && !(m_strip is StatusStrip))
				m_strip.CanOverflow = !m_optionsBar.MultiLine;
		}

		private void OnLinksChanged(object sender, EventArgs e)
		{
			if (m_strip != null)
			{
				BuildViews();
				Relayout();
			}
		}

		private void BuildViews()
		{
			foreach (BarLinkContainerItem container in m_containers)
				container.LinksChanged -= new EventHandler(OnLinksChanged);
			m_containers.Clear();
			m_itemLinks.BuildViews(m_strip.Items, m_strip is MenuStrip, m_containers);
			foreach (BarLinkContainerItem container in m_containers)
				container.LinksChanged += new EventHandler(OnLinksChanged);
		}

		private void Relayout()
		{
			if (m_manager != null)
				m_manager.LayoutBars();
		}

		/// <summary>Shows the bar in its own tool window while it floats.</summary>
		internal void ShowFloating(bool i_show)
		{
			if (!i_show)
			{
				if (m_floatForm != null)
				{
					m_floatForm.Controls.Remove(m_strip);
					m_floatForm.Dispose();
					m_floatForm = null;
				}
				return;
			}
			if (m_floatForm == null)
			{
				m_floatForm = new Form();
				m_floatForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
				m_floatForm.ShowInTaskbar = false;
				m_floatForm.StartPosition = FormStartPosition.Manual;
				m_floatForm.Text = m_text;
				m_floatForm.Location = m_floatLocation;
				m_floatForm.ClientSize = m_floatSize;
				m_floatForm.Closing += delegate(object sender, CancelEventArgs e) { e.Cancel = true; Visible = false; };
				Control owner = m_manager.Form;
				if (owner != null && owner.FindForm() != null)
					m_floatForm.Owner = owner.FindForm();
			}
			if (Strip.Parent != m_floatForm)
			{
				m_strip.Dock = System.Windows.Forms.DockStyle.Fill;
				m_floatForm.Controls.Add(m_strip);
			}
			if (m_manager.Form != null && m_manager.Form.Visible)
				m_floatForm.Show();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_manager != null)
					m_manager.Bars.Remove(this);
				ShowFloating(false);
				if (m_strip != null)
				{
					m_strip.Dispose();
					m_strip = null;
				}
			}
			base.Dispose(disposing);
		}
	}
}
