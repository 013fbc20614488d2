// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.Columns): the sort columns of a
// view; with GroupCount n the first n of them group the rows.
using System;
using System.Collections;
using DevExpress.Data;

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumnSortInfo
	{
		private GridColumn m_column;
		private ColumnSortOrder m_sortOrder;

		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
		{
			m_column = column;
			m_sortOrder = sortOrder;
		}

		public GridColumn Column { get { return m_column; } }
		public ColumnSortOrder SortOrder { get { return m_sortOrder; } }
	}

	public class GridColumnSortInfoCollection : IEnumerable
	{
		private ArrayList m_items = new ArrayList();

		public event EventHandler Changed;

		public int Count { get { return m_items.Count; } }

		public GridColumnSortInfo this[int index] { get { return (GridColumnSortInfo)m_items[index]; } }

		public void AddRange(GridColumnSortInfo[] sortInfos)
		{
			m_items.AddRange(sortInfos);
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		public void Clear()
		{
			m_items.Clear();
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		public IEnumerator GetEnumerator()
		{
			return m_items.GetEnumerator();
		}
	}
}
