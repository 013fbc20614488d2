// Stands in for the DevExpress WinForms suite (DevExpress.XtraTreeList.TreeListMultiSelection): the
// selected nodes of a tree list; every change repaints the tree and raises its SelectionChanged.
using System;
using System.Collections;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class TreeListMultiSelection : ICollection
	{
		private TreeList m_treeList;
		private ArrayList m_nodes = new ArrayList();

		internal TreeListMultiSelection(TreeList treeList)
		{
			m_treeList = treeList;
		}

		public int Count { get { return m_nodes.Count; } }

		/// <summary>Null for an index outside the selection.</summary>
		public TreeListNode this[int index]
		{
			get { return index >= 0 && index < m_nodes.Count ? (TreeListNode)m_nodes[index] : null; }
		}

		public void Add(TreeListNode node)
		{
			if (node == null || m_nodes.Contains(node))
				return;
			m_nodes.Add(node);
			m_treeList.OnSelectionChanged();
		}

		public void Remove(TreeListNode node)
		{
			if (!m_nodes.Contains(node))
				return;
			m_nodes.Remove(node);
			m_treeList.OnSelectionChanged();
		}

		public void Clear()
		{
			if (m_nodes.Count == 0)
				return;
			m_nodes.Clear();
			m_treeList.OnSelectionChanged();
		}

		public bool Contains(TreeListNode node)
		{
			return m_nodes.Contains(node);
		}

		internal void Set(TreeListNode node)
		{
			if (m_nodes.Count == 1 && m_nodes[0] == node)
				return;
			m_nodes.Clear();
			if (node != null)
				m_nodes.Add(node);
			m_treeList.OnSelectionChanged();
		}

		public void CopyTo(Array array, int index)
		{
			m_nodes.CopyTo(array, index);
		}

		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return this; } }

		public IEnumerator GetEnumerator()
		{
			return ((ArrayList)m_nodes.Clone()).GetEnumerator();
		}
	}
}
