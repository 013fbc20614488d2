// Stands in for the DevExpress WinForms suite (DevExpress.XtraTreeList.Nodes.TreeListNodes): the
// child nodes of a node, or the top-level nodes of a tree list.
using System;
using System.Collections;

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNodes : ICollection
	{
		private TreeList m_treeList;
		private TreeListNode m_parentNode;
		private ArrayList m_nodes = new ArrayList();

		internal TreeListNodes(TreeList treeList, TreeListNode parentNode)
		{
			m_treeList = treeList;
			m_parentNode = parentNode;
		}

		public TreeList TreeList { get { return m_treeList; } }

		/// <summary>Null for the top-level nodes.</summary>
		public TreeListNode ParentNode { get { return m_parentNode; } }

		public int Count { get { return m_nodes.Count; } }

		public TreeListNode this[int index] { get { return (TreeListNode)m_nodes[index]; } }

		public int IndexOf(TreeListNode node)
		{
			return m_nodes.IndexOf(node);
		}

		internal void Add(TreeListNode node)
		{
			m_nodes.Add(node);
		}

		internal void Remove(TreeListNode node)
		{
			m_nodes.Remove(node);
		}

		internal void Clear()
		{
			m_nodes.Clear();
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
