// Stands in for the DevExpress WinForms suite (DevExpress.XtraTreeList): option flags, hit kinds
// and event types of the tree list.
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	/// <summary>
	/// These are only some of DevExpress's hit kinds; it also has others, such as StateImage and
	/// SelectImage. This stub's TreeList never reports None or RowIndicator.
	/// </summary>
	[Flags]
	public enum BehaviorOptionsFlags
	{
		None = 0,
		Editable = 1 << 0,
		AllowMultiselect = 1 << 1,
		EnableCellTooltips = 1 << 2,
		Selector = 1 << 3,
		AllowRemoveSelfBeforeAdd = 1 << 15,
		CanMoveNodesToDifferentTrees = 1 << 17
	}

	[Flags]
	public enum ViewOptionsFlags
	{
		None = 0,
		ShowButtons = 1 << 1,
		ShowRoot = 1 << 2,
		ShowPreview = 1 << 3,
		AlwaysShowLines = 1 << 4,
		AutoSelectNodes = 1 << 9
	}

	public enum HitInfoType { None, Empty, Cell, Button, Column, ColumnEdge, BehindColumn, RowIndicator }

	public delegate void NodeEventHandler(object sender, NodeEventArgs e);

	public class NodeEventArgs : EventArgs
	{
		private TreeListNode m_node;

		public NodeEventArgs(TreeListNode node)
		{
			m_node = node;
		}

		public TreeListNode Node { get { return m_node; } }
	}

	public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);

	public class CalcNodeDragImageIndexEventArgs : NodeEventArgs
	{
		private int m_imageIndex;
		private DragEventArgs m_dragArgs;

		public CalcNodeDragImageIndexEventArgs(TreeListNode node, int imageIndex, DragEventArgs dragArgs) : base(node)
		{
			m_imageIndex = imageIndex;
			m_dragArgs = dragArgs;
		}

		/// <summary>-1 shows no image.</summary>
		public int ImageIndex { get { return m_imageIndex; } set { m_imageIndex = value; } }
		public DragEventArgs DragArgs { get { return m_dragArgs; } }
	}
}
