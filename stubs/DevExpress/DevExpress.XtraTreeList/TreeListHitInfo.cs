// Stands in for the DevExpress WinForms suite (DevExpress.XtraTreeList.TreeListHitInfo): what lies
// under a point of the tree list.
using System;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class TreeListHitInfo
	{
		private HitInfoType m_hitInfoType;
		private TreeListNode m_node;
		private TreeListColumn m_column;

		public TreeListHitInfo(HitInfoType hitInfoType, TreeListNode node, TreeListColumn column)
		{
			m_hitInfoType = hitInfoType;
			m_node = node;
			m_column = column;
		}

		public HitInfoType HitInfoType { get { return m_hitInfoType; } }
		public TreeListNode Node { get { return m_node; } }
		public TreeListColumn Column { get { return m_column; } }
	}
}
