// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo):
// what lies under a point of a grid view.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridHitInfo
	{
		private int m_rowHandle = GridControl.InvalidRowHandle;
		private GridColumn m_column;
		private bool m_inColumn;
		private bool m_inRowCell;
		private bool m_inGroupRow;

		internal GridHitInfo()
		{
		}

		internal GridHitInfo(int rowHandle, GridColumn column, bool inColumn, bool inRowCell, bool inGroupRow)
		{
			m_rowHandle = rowHandle;
			m_column = column;
			m_inColumn = inColumn;
			m_inRowCell = inRowCell;
			m_inGroupRow = inGroupRow;
		}

		public int RowHandle { get { return m_rowHandle; } }
		public GridColumn Column { get { return m_column; } }
		public bool InColumn { get { return m_inColumn; } }
		public bool InRowCell { get { return m_inRowCell; } }
		public bool InGroupRow { get { return m_inGroupRow; } }
		public bool InRow { get { return m_inRowCell || m_inGroupRow; } }
	}
}
