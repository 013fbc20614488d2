// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.Docking.DockManager): creates,
// registers and removes the dock panels of a form, and keeps the form's docking order: the
// controls named in TopZIndexControls (the bar dock controls) outermost, then the panels docked
// at the sides in the order they were added, then the controls that fill the rest.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
	public class DockManager : Component
	{
		private Control m_form;
		private StringCollection m_topZIndexControls = new StringCollection();
		internal ArrayList m_panels = new ArrayList();
		internal ArrayList m_roots = new ArrayList();
		private bool m_ordering;
		private bool m_showFloatingLater;
		private int m_updateCount;

		public event DockPanelEventHandler RegisterDockPanel;
		public event DockPanelEventHandler UnregisterDockPanel;
		/// <summary>Raised when the user ends dragging a panel; the stand-in has no panel dragging.</summary>
		public event EndDockingEventHandler EndDocking;

		public DockManager()
		{
		}

		public DockManager(IContainer container) : this()
		{
			container.Add(this);
		}

		public Control Form
		{
			get { return m_form; }
			set
			{
				if (m_form != null)
					m_form.ControlAdded -= new ControlEventHandler(OnFormControlAdded);
				m_form = value;
				if (m_form != null)
					m_form.ControlAdded += new ControlEventHandler(OnFormControlAdded);
			}
		}

		/// <summary>Type names of the controls kept at the form's edges, outside the panels.</summary>
		public StringCollection TopZIndexControls { get { return m_topZIndexControls; } }

		/// <summary>Every panel of the manager, containers and their children included.</summary>
		public DockPanel[] Panels
		{
			get { return (DockPanel[])m_panels.ToArray(typeof(DockPanel)); }
		}

		/// <summary>Holds the form's layout until the matching EndUpdate.</summary>
		public void BeginUpdate()
		{
			if (m_updateCount++ == 0 && m_form != null)
				m_form.SuspendLayout();
		}

		public void EndUpdate()
		{
			if (m_updateCount == 0 || --m_updateCount > 0 || m_form == null)
				return;
			EnsureZOrder();
			m_form.ResumeLayout(true);
		}

		public DockPanel AddPanel(DockingStyle dock)
		{
			DockPanel panel = new DockPanel(this);
			if (dock == DockingStyle.Float)
				panel.MakeFloat();
			else
				panel.AttachToForm(dock);
			RegisterPanel(panel);
			return panel;
		}

		/// <summary>Takes the panel and its children off the form and disposes them.</summary>
		public void RemovePanel(DockPanel panel)
		{
			if (!m_panels.Contains(panel))
				return;
			panel.Detach();
			Unregister(panel);
			panel.Dispose();
		}

		public void Clear()
		{
			foreach (DockPanel panel in new ArrayList(m_roots))
				RemovePanel(panel);
			foreach (DockPanel panel in new ArrayList(m_panels))
				RemovePanel(panel);
		}

		internal void RegisterPanel(DockPanel i_panel)
		{
			m_panels.Add(i_panel);
			if (RegisterDockPanel != null)
				RegisterDockPanel(this, new DockPanelEventArgs(i_panel));
		}

		private void Unregister(DockPanel i_panel)
		{
			for (int i = 0; i < i_panel.Count; i++)
				Unregister(i_panel[i]);
			m_panels.Remove(i_panel);
			m_roots.Remove(i_panel);
			if (UnregisterDockPanel != null)
				UnregisterDockPanel(this, new DockPanelEventArgs(i_panel));
		}

		/// <summary>Floating panels made before the form was shown appear with it.</summary>
		internal void ShowFloatingLater()
		{
			if (m_showFloatingLater || m_form == null)
				return;
			m_showFloatingLater = true;
			m_form.VisibleChanged += new EventHandler(OnFormVisibleChanged);
		}

		private void OnFormVisibleChanged(object sender, EventArgs e)
		{
			if (!m_form.Visible)
				return;
			m_form.VisibleChanged -= new EventHandler(OnFormVisibleChanged);
			m_showFloatingLater = false;
			foreach (DockPanel panel in new ArrayList(m_roots))
				panel.ShowFloatForm();
		}

		private void OnFormControlAdded(object sender, ControlEventArgs e)
		{
			EnsureZOrder();
		}

		/// <summary>
		/// Windows Forms docks the controls from the last to the first, so the order set here is:
		/// undocked controls, fill controls, other docked controls, side panels (last added
		/// first), then the TopZIndexControls.
		/// </summary>
		internal void EnsureZOrder()
		{
			if (m_form == null || m_ordering)
				return;
			m_ordering = true;
			try
			{
				ArrayList undocked = new ArrayList();
				ArrayList fills = new ArrayList();
				ArrayList others = new ArrayList();
				ArrayList panels = new ArrayList();
				ArrayList edges = new ArrayList();
				foreach (Control c in m_form.Controls)
				{
					if (IsTopZIndex(c))
						edges.Add(c);
					else if (c.Dock == DockStyle.None)
						undocked.Add(c);
					else if (c.Dock == DockStyle.Fill)
						fills.Add(c);
					else if (c is DockPanel && m_roots.Contains(c))
						panels.Add(c);
					else
						others.Add(c);
				}
				panels.Sort(new RootOrder(m_roots));
				panels.Reverse();
				ArrayList order = new ArrayList();
				order.AddRange(undocked);
				order.AddRange(fills);
				order.AddRange(others);
				order.AddRange(panels);
				order.AddRange(edges);
				for (int i = 0; i < order.Count; i++)
					if (m_form.Controls.GetChildIndex((Control)order[i]) != i)
						m_form.Controls.SetChildIndex((Control)order[i], i);
			}
			finally
			{
				m_ordering = false;
			}
		}

		private bool IsTopZIndex(Control i_control)
		{
			for (Type t = i_control.GetType(); t != null; t = t.BaseType)
				if (m_topZIndexControls.Contains(t.FullName))
					return true;
			return false;
		}

		private class RootOrder : IComparer
		{
			private ArrayList m_roots;

			internal RootOrder(ArrayList i_roots)
			{
				m_roots = i_roots;
			}

			public int Compare(object x, object y)
			{
				return m_roots.IndexOf(x) - m_roots.IndexOf(y);
			}
		}
	}
}
