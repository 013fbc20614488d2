// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.Views.Grid): the option groups
// and enums of a grid view.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum DrawFocusRectStyle { None, CellFocus, RowFocus }

	public enum RowVisibleState { Visible, Partially, Hidden }

	public class GridOptionsView
	{
		private GridView m_view;
		private bool m_columnAutoWidth = true;
		private bool m_showGroupPanel = true;
		private bool m_showFilterPanel = true;
		private bool m_showIndicator = true;
		private bool m_showGroupedColumns = true;
		private bool m_showHorzLines = true;

		internal GridOptionsView(GridView view)
		{
			m_view = view;
		}

		/// <summary>True stretches the columns to fill the grid's width.</summary>
		public bool ColumnAutoWidth { get { return m_columnAutoWidth; } set { m_columnAutoWidth = value; m_view.LayoutChanged(); } }
		/// <summary>Kept for the callers; the stand-in draws no group panel.</summary>
		public bool ShowGroupPanel { get { return m_showGroupPanel; } set { m_showGroupPanel = value; } }
		/// <summary>Kept for the callers; the stand-in draws no filter panel.</summary>
		public bool ShowFilterPanel { get { return m_showFilterPanel; } set { m_showFilterPanel = value; } }
		public bool ShowIndicator { get { return m_showIndicator; } set { m_showIndicator = value; m_view.LayoutChanged(); } }
		/// <summary>False hides the columns the rows are grouped by.</summary>
		public bool ShowGroupedColumns { get { return m_showGroupedColumns; } set { m_showGroupedColumns = value; m_view.LayoutChanged(); } }
		public bool ShowHorzLines { get { return m_showHorzLines; } set { m_showHorzLines = value; m_view.LayoutChanged(); } }
	}

	public class GridOptionsBehavior
	{
		private bool m_editable = true;
		private bool m_autoPopulateColumns = true;

		/// <summary>False keeps every cell from being edited.</summary>
		public bool Editable { get { return m_editable; } set { m_editable = value; } }
		/// <summary>True gives a view without columns a column for each field of its data.</summary>
		public bool AutoPopulateColumns { get { return m_autoPopulateColumns; } set { m_autoPopulateColumns = value; } }
	}

	public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

	/// <summary>Lets a handler pick the editor of one cell before it opens.</summary>
	public class CustomRowCellEditEventArgs : EventArgs
	{
		private int m_rowHandle;
		private DevExpress.XtraGrid.Columns.GridColumn m_column;
		private DevExpress.XtraEditors.Repository.RepositoryItem m_repositoryItem;

		public CustomRowCellEditEventArgs(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column, DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem)
		{
			m_rowHandle = rowHandle;
			m_column = column;
			m_repositoryItem = repositoryItem;
		}

		public int RowHandle { get { return m_rowHandle; } }
		public DevExpress.XtraGrid.Columns.GridColumn Column { get { return m_column; } }
		public DevExpress.XtraEditors.Repository.RepositoryItem RepositoryItem { get { return m_repositoryItem; } set { m_repositoryItem = value; } }
	}

	/// <summary>Kept for the callers: the stand-in shows no column, footer or group panel menus.</summary>
	public class GridOptionsMenu
	{
		private bool m_enableColumnMenu = true;
		private bool m_enableFooterMenu = true;
		private bool m_enableGroupPanelMenu = true;

		public bool EnableColumnMenu { get { return m_enableColumnMenu; } set { m_enableColumnMenu = value; } }
		public bool EnableFooterMenu { get { return m_enableFooterMenu; } set { m_enableFooterMenu = value; } }
		public bool EnableGroupPanelMenu { get { return m_enableGroupPanelMenu; } set { m_enableGroupPanelMenu = value; } }
	}

	public class GridOptionsNavigation
	{
		private bool m_useTabKey = true;
		private bool m_enterMoveNextColumn;
		private bool m_autoMoveRowFocus = true;

		/// <summary>True lets Tab move between cells; false leaves Tab to the form.</summary>
		public bool UseTabKey { get { return m_useTabKey; } set { m_useTabKey = value; } }
		/// <summary>True makes Enter move the focus to the next column.</summary>
		public bool EnterMoveNextColumn { get { return m_enterMoveNextColumn; } set { m_enterMoveNextColumn = value; } }
		/// <summary>True lets Left/Right at a row's ends move to the previous/next row.</summary>
		public bool AutoMoveRowFocus { get { return m_autoMoveRowFocus; } set { m_autoMoveRowFocus = value; } }
	}
}
