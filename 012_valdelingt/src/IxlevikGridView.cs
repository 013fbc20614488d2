/*
 * A DevExpress GridView subclass with setup helpers. SetDefault turns off automatic column width,
 * narrows the row indicator and makes Enter move to the next column with Tab not moving between
 * cells. AddColumn appends a visible column, and two private helpers select a row range and find
 * the row under a point.
 */
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;



namespace valdelin.gt
{
	public class IxlevikGridView : DevExpress.XtraGrid.Views.Grid.GridView
	{
		public IxlevikGridView()
		{
			
		}

		public void SetDefault()
		{
			this.OptionsView.ColumnAutoWidth = false;
			IndicatorWidth = 10;
			this.OptionsNavigation.UseTabKey = false;
			this.OptionsNavigation.EnterMoveNextColumn = true;
		}

		public GridColumn AddColumn(string fieldName, string caption, int defaultWidth, RepositoryItem editor)
		{
			GridColumn column = new GridColumn();
			
			column.Caption = caption;
			column.FieldName = fieldName;
			column.Width = defaultWidth;					
			// Taking the count before the Add places each new column after the existing ones; the
			// third column added gets index 2.
			column.VisibleIndex = this.Columns.Count;
			
			// A null editor leaves the column's default editor in place.
			if (editor != null)
			{
				column.ColumnEdit = editor;
			}

			this.Columns.Add(column);
			return column;
		}

		public GridColumn AddColumn(string fieldName, string caption, int defaultWidth)
		{
			return AddColumn(fieldName, caption, defaultWidth, null);
		}

		private void SelectRows(int startRow, int endRow)
		{
			// A negative row handle skips the selection; BeginSelection and EndSelection group the
			// clear and the range select into one change.
			if (startRow > -1 && endRow > -1)
			{
				BeginSelection();
				this.ClearSelection();
				this.SelectRange(startRow, endRow);
				EndSelection();

			}
		}

		private int GetRowAt(int x, int y)
		{
			System.Drawing.Point p = new Point(x, y);
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = CalcHitInfo(p);
			return hi.RowHandle;
		}
	}
}
