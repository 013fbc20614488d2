// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.Views.Base): the view a grid
// control shows; the control hands it painting, mouse and keys.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Base
{
	public abstract class BaseView : Component, ISupportInitialize
	{
		private GridControl m_gridControl;
		private string m_name = String.Empty;
		private int m_initCount;

		public string Name { get { return m_name; } set { m_name = value; } }

		public GridControl GridControl
		{
			get { return m_gridControl; }
			set
			{
				m_gridControl = value;
				if (m_gridControl != null)
					OnDataSourceChanged();
			}
		}

		protected bool IsInitializing { get { return m_initCount > 0; } }

		public void BeginInit()
		{
			m_initCount++;
		}

		public void EndInit()
		{
			if (m_initCount > 0)
				m_initCount--;
			if (m_initCount == 0)
				LayoutChanged();
		}

		/// <summary>Repaints the grid control showing this view.</summary>
		public virtual void LayoutChanged()
		{
			if (m_gridControl != null && m_gridControl.MainView == this)
				m_gridControl.Invalidate();
		}

		internal protected abstract void OnDataSourceChanged();
		internal protected abstract void Draw(Graphics g, Rectangle bounds);
		internal protected abstract void ProcessMouseDown(MouseEventArgs e);
		internal protected abstract void ProcessMouseWheel(MouseEventArgs e);
		internal protected abstract bool ProcessKeyDown(KeyEventArgs e);
		internal protected abstract void ProcessSizeChanged();
	}
}
