// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.Columns): the columns of a view.
using System;
using System.Collections;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumnCollection : IEnumerable
	{
		private ColumnView m_view;
		private ArrayList m_columns = new ArrayList();

		internal GridColumnCollection(ColumnView view)
		{
			m_view = view;
		}

		public int Count { get { return m_columns.Count; } }

		public GridColumn this[int index] { get { return (GridColumn)m_columns[index]; } }

		public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

		public GridColumn ColumnByFieldName(string fieldName)
		{
			foreach (GridColumn column in m_columns)
			{
				if (column.FieldName == fieldName)
					return column;
			}
			return null;
		}

		public void Add(GridColumn column)
		{
			column.SetView(m_view);
			m_columns.Add(column);
			m_view.OnColumnsChanged();
		}

		/// <summary>A new visible column showing the field, captioned with its name.</summary>
		public GridColumn AddField(string fieldName)
		{
			GridColumn column = new GridColumn();
			column.FieldName = fieldName;
			column.Caption = fieldName;
			column.VisibleIndex = m_columns.Count;
			Add(column);
			return column;
		}

		public void AddRange(GridColumn[] columns)
		{
			foreach (GridColumn column in columns)
				Add(column);
		}

		public void Remove(GridColumn column)
		{
			m_columns.Remove(column);
			m_view.OnColumnsChanged();
		}

		public void Clear()
		{
			m_columns.Clear();
			m_view.OnColumnsChanged();
		}

		public int IndexOf(GridColumn column)
		{
			return m_columns.IndexOf(column);
		}

		public IEnumerator GetEnumerator()
		{
			return ((ArrayList)m_columns.Clone()).GetEnumerator();
		}
	}
}
