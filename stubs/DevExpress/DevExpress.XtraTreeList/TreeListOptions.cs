// Stands in for the DevExpress WinForms suite (DevExpress.XtraTreeList): the option groups of a tree
// list. Editable, MultiSelect and ShowRoot are the tree's BehaviorOptions/ViewOptions flags under
// their newer names; the other options are kept for the callers.
using System;

namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsBehavior
	{
		private TreeList m_treeList;
		private bool m_autoChangeParent = true;
		private bool m_autoMoveRowFocus;
		private bool m_autoNodeHeight = true;
		private bool m_autoSelectAllInEditor = true;
		private bool m_canCloneNodesOnDrop;
		private bool m_closeEditorOnLostFocus = true;
		private bool m_expandNodeOnDrag = true;
		private bool m_resizeNodes = true;
		private bool m_showToolTips = true;
		private bool m_smartMouseHover = true;

		internal TreeListOptionsBehavior(TreeList treeList)
		{
			m_treeList = treeList;
		}

		public bool Editable
		{
			get { return (m_treeList.BehaviorOptions & BehaviorOptionsFlags.Editable) != 0; }
			set { m_treeList.SetBehaviorFlag(BehaviorOptionsFlags.Editable, value); }
		}

		public bool AutoChangeParent { get { return m_autoChangeParent; } set { m_autoChangeParent = value; } }
		public bool AutoMoveRowFocus { get { return m_autoMoveRowFocus; } set { m_autoMoveRowFocus = value; } }
		public bool AutoNodeHeight { get { return m_autoNodeHeight; } set { m_autoNodeHeight = value; } }
		public bool AutoSelectAllInEditor { get { return m_autoSelectAllInEditor; } set { m_autoSelectAllInEditor = value; } }
		public bool CanCloneNodesOnDrop { get { return m_canCloneNodesOnDrop; } set { m_canCloneNodesOnDrop = value; } }
		public bool CloseEditorOnLostFocus { get { return m_closeEditorOnLostFocus; } set { m_closeEditorOnLostFocus = value; } }
		public bool ExpandNodeOnDrag { get { return m_expandNodeOnDrag; } set { m_expandNodeOnDrag = value; } }
		public bool ResizeNodes { get { return m_resizeNodes; } set { m_resizeNodes = value; } }
		public bool ShowToolTips { get { return m_showToolTips; } set { m_showToolTips = value; } }
		public bool SmartMouseHover { get { return m_smartMouseHover; } set { m_smartMouseHover = value; } }
	}

	public class TreeListOptionsView
	{
		private TreeList m_treeList;
		private bool m_showColumns = true;
		private bool m_showHorzLines = true;
		private bool m_showVertLines = true;
		private bool m_showIndicator = true;
		private bool m_showFocusedFrame = true;
		private bool m_showIndentAsRowStyle;

		internal TreeListOptionsView(TreeList treeList)
		{
			m_treeList = treeList;
		}

		/// <summary>False hides the column headers.</summary>
		public bool ShowColumns { get { return m_showColumns; } set { m_showColumns = value; m_treeList.OnNodesChanged(); } }

		/// <summary>False leaves the top-level nodes without expand buttons and indent.</summary>
		public bool ShowRoot
		{
			get { return (m_treeList.ViewOptions & ViewOptionsFlags.ShowRoot) != 0; }
			set { m_treeList.ViewOptions = value ? m_treeList.ViewOptions | ViewOptionsFlags.ShowRoot : m_treeList.ViewOptions & ~ViewOptionsFlags.ShowRoot; }
		}

		public bool ShowHorzLines { get { return m_showHorzLines; } set { m_showHorzLines = value; m_treeList.Invalidate(); } }
		public bool ShowVertLines { get { return m_showVertLines; } set { m_showVertLines = value; m_treeList.Invalidate(); } }
		/// <summary>Kept for the callers: the stand-in draws no row indicator.</summary>
		public bool ShowIndicator { get { return m_showIndicator; } set { m_showIndicator = value; } }
		public bool ShowFocusedFrame { get { return m_showFocusedFrame; } set { m_showFocusedFrame = value; } }
		public bool ShowIndentAsRowStyle { get { return m_showIndentAsRowStyle; } set { m_showIndentAsRowStyle = value; } }
	}

	public class TreeListOptionsSelection
	{
		private TreeList m_treeList;
		private bool m_enableAppearanceFocusedCell = true;

		internal TreeListOptionsSelection(TreeList treeList)
		{
			m_treeList = treeList;
		}

		public bool MultiSelect
		{
			get { return (m_treeList.BehaviorOptions & BehaviorOptionsFlags.AllowMultiselect) != 0; }
			set { m_treeList.SetBehaviorFlag(BehaviorOptionsFlags.AllowMultiselect, value); }
		}

		public bool EnableAppearanceFocusedCell { get { return m_enableAppearanceFocusedCell; } set { m_enableAppearanceFocusedCell = value; } }
	}

	/// <summary>Kept for the callers: the stand-in shows no column menu.</summary>
	public class TreeListOptionsMenu
	{
		private bool m_enableColumnMenu = true;

		public bool EnableColumnMenu { get { return m_enableColumnMenu; } set { m_enableColumnMenu = value; } }
	}

	/// <summary>
	/// Only the EvenRow appearance is kept here; the DevExpress collection also holds others, such
	/// as OddRow, Row, FocusedNode and HeaderPanel.
	/// </summary>
	public class TreeListAppearanceCollection
	{
		private DevExpress.Utils.AppearanceObject m_evenRow = new DevExpress.Utils.AppearanceObject();

		/// <summary>Painted over the EvenRow style.</summary>
		public DevExpress.Utils.AppearanceObject EvenRow { get { return m_evenRow; } }
	}
}
