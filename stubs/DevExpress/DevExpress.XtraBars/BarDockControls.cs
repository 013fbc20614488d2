// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarDockControls): the four
// dock controls of a manager. A control added without a side gets the next of top, bottom, left,
// right.
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarDockControls : IEnumerable
	{
		private static readonly DockStyle[] ms_sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
		private BarManager m_manager;
		private ArrayList m_controls = new ArrayList();

		internal BarDockControls(BarManager i_manager)
		{
			m_manager = i_manager;
		}

		public int Count { get { return m_controls.Count; } }

		public BarDockControl this[int index] { get { return (BarDockControl)m_controls[index]; } }

		public void Add(BarDockControl control)
		{
			if (m_controls.Contains(control))
				return;
			if (control.Dock == DockStyle.None && m_controls.Count < ms_sides.Length)
				control.Dock = ms_sides[m_controls.Count];
			control.Manager = m_manager;
			m_controls.Add(control);
		}

		internal BarDockControl Get(BarDockStyle i_style)
		{
			foreach (BarDockControl control in m_controls)
				if (control.BarDockStyle == i_style)
					return control;
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			return m_controls.GetEnumerator();
		}
	}
}
