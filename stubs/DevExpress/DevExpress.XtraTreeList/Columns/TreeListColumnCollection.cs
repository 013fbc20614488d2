// Stands in for the DevExpress WinForms suite (DevExpress.XtraTreeList.Columns): the columns of a
// tree list.
using System;
using System.Collections;

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListColumnCollection : IEnumerable
	{
		private TreeList m_treeList;
		private ArrayList m_columns = new ArrayList();

		internal TreeListColumnCollection(TreeList treeList)
		{
			m_treeList = treeList;
		}

		public int Count { get { return m_columns.Count; } }

		public TreeListColumn this[int index] { get { return (TreeListColumn)m_columns[index]; } }

		/// <summary>The column with that field name, or null.</summary>
		public TreeListColumn this[string fieldName]
		{
			get
			{
				foreach (TreeListColumn column in m_columns)
				{
					if (column.FieldName == fieldName)
						return column;
				}
				return null;
			}
		}

		/// <summary>A new hidden column with the caption.</summary>
		public TreeListColumn Add(string caption)
		{
			TreeListColumn column = new TreeListColumn();
			column.Caption = caption;
			Add(column);
			return column;
		}

		/// <summary>A new visible column showing the field, captioned with its name.</summary>
		public TreeListColumn AddField(string fieldName)
		{
			TreeListColumn column = new TreeListColumn();
			column.FieldName = fieldName;
			column.Caption = fieldName;
			column.VisibleIndex = m_columns.Count;
			Add(column);
			return column;
		}

		public void Add(TreeListColumn column)
		{
			column.SetTreeList(m_treeList);
			if (column.AbsoluteIndex < 0)
				column.AbsoluteIndex = m_columns.Count;
			m_columns.Add(column);
			m_treeList.OnColumnsChanged();
		}

		public void AddRange(TreeListColumn[] columns)
		{
			foreach (TreeListColumn column in columns)
				Add(column);
		}

		public int IndexOf(TreeListColumn column)
		{
			return m_columns.IndexOf(column);
		}

		public IEnumerator GetEnumerator()
		{
			return ((ArrayList)m_columns.Clone()).GetEnumerator();
		}
	}
}
