// Stands in for the DevExpress WinForms suite (DevExpress.XtraTreeList.Nodes.TreeListNode): one row
// of a tree list, holding a value per column, a tag and child nodes.
using System;
using System.Collections;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNode
	{
		private TreeList m_treeList;
		private TreeListNode m_parentNode;
		private TreeListNodes m_nodes;
		private ArrayList m_values = new ArrayList();
		private bool m_expanded;
		private object m_tag;
		private int m_id;
		private int m_imageIndex = -1;
		private int m_selectImageIndex = -1;

		internal TreeListNode(TreeList treeList, TreeListNode parentNode, int id)
		{
			m_treeList = treeList;
			m_id = id;
			m_parentNode = parentNode;
			m_nodes = new TreeListNodes(treeList, this);
		}

		public TreeList TreeList { get { return m_treeList; } }
		public TreeListNode ParentNode { get { return m_parentNode; } }
		public TreeListNodes Nodes { get { return m_nodes; } }
		public bool HasChildren { get { return m_nodes.Count > 0; } }

		public object Tag { get { return m_tag; } set { m_tag = value; } }

		/// <summary>Unique in its tree list; AppendNode takes it to name a parent.</summary>
		public int Id { get { return m_id; } }

		/// <summary>The image of the tree list's SelectImageList shown while the node is not focused; -1 for none.</summary>
		public int ImageIndex { get { return m_imageIndex; } set { m_imageIndex = value; m_treeList.Invalidate(); } }

		/// <summary>The image shown while the node is focused; -1 for none.</summary>
		public int SelectImageIndex { get { return m_selectImageIndex; } set { m_selectImageIndex = value; m_treeList.Invalidate(); } }

		/// <summary>The top-level node this node lies under (itself for a top-level node).</summary>
		public TreeListNode RootNode
		{
			get { return m_parentNode == null ? this : m_parentNode.RootNode; }
		}

		/// <summary>The next node of the same parent, or null.</summary>
		public TreeListNode NextNode
		{
			get
			{
				TreeListNodes owner = Owner;
				int index = owner.IndexOf(this);
				return index + 1 < owner.Count ? owner[index + 1] : null;
			}
		}

		/// <summary>The previous node of the same parent, or null.</summary>
		public TreeListNode PrevNode
		{
			get
			{
				TreeListNodes owner = Owner;
				int index = owner.IndexOf(this);
				return index > 0 ? owner[index - 1] : null;
			}
		}

		private TreeListNodes Owner
		{
			get { return m_parentNode == null ? m_treeList.Nodes : m_parentNode.Nodes; }
		}

		/// <summary>Expands this node and all nodes under it.</summary>
		public void ExpandAll()
		{
			m_treeList.BeginUpdate();
			Expanded = true;
			foreach (TreeListNode child in m_nodes)
				child.ExpandAll();
			m_treeList.EndUpdate();
		}

		public int Level
		{
			get { return m_parentNode == null ? 0 : m_parentNode.Level + 1; }
		}

		public bool Expanded
		{
			get { return m_expanded; }
			set
			{
				if (m_expanded == value)
					return;
				m_expanded = value;
				m_treeList.OnNodesChanged();
			}
		}

		public object this[int columnIndex]
		{
			get { return GetValue(columnIndex); }
			set { SetValue(columnIndex, value); }
		}

		public object this[object columnId]
		{
			get { return GetValue(columnId); }
			set { SetValue(columnId, value); }
		}

		public object GetValue(int columnIndex)
		{
			return columnIndex >= 0 && columnIndex < m_values.Count ? m_values[columnIndex] : null;
		}

		/// <summary>The column is given by index, by TreeListColumn, or by field name.</summary>
		public object GetValue(object columnId)
		{
			return GetValue(m_treeList.GetColumnIndex(columnId));
		}

		public void SetValue(int columnIndex, object value)
		{
			if (columnIndex < 0)
				return;
			while (m_values.Count <= columnIndex)
				m_values.Add(null);
			m_values[columnIndex] = value;
			m_treeList.OnNodeValueChanged(this, columnIndex);
		}

		public void SetValue(object columnId, object value)
		{
			SetValue(m_treeList.GetColumnIndex(columnId), value);
		}

		internal void SetValues(object[] values)
		{
			m_values.Clear();
			if (values != null)
				m_values.AddRange(values);
		}
	}
}
