// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.Bars): the bars of a manager.
using System.Collections;

namespace DevExpress.XtraBars
{
	public class Bars : IEnumerable
	{
		private BarManager m_manager;
		private ArrayList m_bars = new ArrayList();

		internal Bars(BarManager i_manager)
		{
			m_manager = i_manager;
		}

		public int Count { get { return m_bars.Count; } }

		public Bar this[int index] { get { return (Bar)m_bars[index]; } }

		/// <summary>A bar already in the list is not added twice.</summary>
		public void Add(Bar bar)
		{
			if (m_bars.Contains(bar))
				return;
			if (bar.Manager != null && bar.Manager != m_manager)
				bar.Manager.Bars.Remove(bar);
			m_bars.Add(bar);
			bar.SetManager(m_manager);
			m_manager.LayoutBars();
		}

		public void Remove(Bar bar)
		{
			if (!m_bars.Contains(bar))
				return;
			m_bars.Remove(bar);
			bar.ShowFloating(false);
			if (bar.BarControl.Parent != null)
				bar.BarControl.Parent.Controls.Remove(bar.BarControl);
			bar.SetManager(null);
			if (m_manager.MainMenu == bar)
				m_manager.MainMenu = null;
			if (m_manager.StatusBar == bar)
				m_manager.StatusBar = null;
			m_manager.LayoutBars();
		}

		public IEnumerator GetEnumerator()
		{
			return ((ArrayList)m_bars.Clone()).GetEnumerator();
		}
	}
}
