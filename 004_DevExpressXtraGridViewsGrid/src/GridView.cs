/*
 * Nests a private comparer inside the grid view that implements the non-generic IComparer, so an
 * instance can be passed wherever .NET sorting code such as ArrayList.Sort or Array.Sort expects
 * one.
 */
using System.Collections;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.Data.Filtering;
using System.Drawing.Text;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Drawing;
using DevExpress.Data;
using DevExpress.XtraGrid.Design;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraGrid.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Export;
using DevExpress.XtraGrid.Localization;
using DevExpress.Accessibility;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns.View;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView : ColumnView, IGridDesignTime, IDataControllerRelationSupport, IDataControllerValidationSupport, IAccessibleGrid, IGridLookUp {
		
		private partial class GridSummaryComparer : IComparer {
			/// <summary>
			/// The parameterless constructor has an empty body, so creating a comparer takes no
			/// arguments and runs no setup code.
			/// </summary>
			public GridSummaryComparer() {
			}
		}
	}
}
