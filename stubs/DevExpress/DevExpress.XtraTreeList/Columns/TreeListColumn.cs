// Stands in for the DevExpress WinForms suite (DevExpress.XtraTreeList.Columns.TreeListColumn): a
// column of a tree list; VisibleIndex -1 hides it.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListColumn
	{
		private TreeList m_treeList;
		private string m_caption = String.Empty;
		private string m_fieldName = String.Empty;
		private string m_name = String.Empty;
		private int m_visibleIndex = -1;
		private int m_width = 75;
		private RepositoryItem m_columnEdit;
		private int m_absoluteIndex = -1;
		private int m_minWidth = 20;
		private SortOrder m_sortOrder = SortOrder.None;
		private StringAlignment m_imageAlignment = StringAlignment.Near;
		private TreeListOptionsColumn m_optionsColumn = new TreeListOptionsColumn();

		public TreeListColumn()
		{
		}

		public TreeList TreeList { get { return m_treeList; } }

		internal void SetTreeList(TreeList treeList)
		{
			m_treeList = treeList;
		}

		/// <summary>Where the column's values are kept in the nodes; a new column gets the next index.</summary>
		public int AbsoluteIndex
		{
			get { return m_absoluteIndex; }
			set { m_absoluteIndex = value; Changed(); }
		}

		public TreeListOptionsColumn OptionsColumn { get { return m_optionsColumn; } }

		public string Caption { get { return m_caption; } set { m_caption = value; Changed(); } }
		public string FieldName { get { return m_fieldName; } set { m_fieldName = value; } }
		public string Name { get { return m_name; } set { m_name = value; } }

		public int VisibleIndex
		{
			get { return m_visibleIndex; }
			set { m_visibleIndex = value; Changed(); }
		}

		public bool Visible
		{
			get { return m_visibleIndex >= 0; }
			set
			{
				if (value == Visible)
					return;
				VisibleIndex = value ? (m_treeList == null ? 0 : m_treeList.Columns.Count) : -1;
			}
		}

		public int Width { get { return m_width; } set { m_width = Math.Max(m_minWidth, value); Changed(); } }

		public int MinWidth
		{
			get { return m_minWidth; }
			set { m_minWidth = value; m_width = Math.Max(m_width, value); Changed(); }
		}

		/// <summary>Ascending or Descending shows the nodes of each level sorted by this column's values.</summary>
		public SortOrder SortOrder
		{
			get { return m_sortOrder; }
			set
			{
				m_sortOrder = value;
				if (m_treeList != null)
					m_treeList.OnNodesChanged();
			}
		}

		/// <summary>Kept for the callers: node images are drawn at the left of the first column.</summary>
		public StringAlignment ImageAlignment { get { return m_imageAlignment; } set { m_imageAlignment = value; } }

		/// <summary>The editor the column's cells are shown and edited with; null for text.</summary>
		public RepositoryItem ColumnEdit { get { return m_columnEdit; } set { m_columnEdit = value; Changed(); } }

		private void Changed()
		{
			if (m_treeList != null)
				m_treeList.OnColumnsChanged();
		}
	}
}
