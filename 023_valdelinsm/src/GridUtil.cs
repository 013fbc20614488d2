/*
 * Static helpers that set up DevExpress grid views and grid controls: they choose which columns
 * are visible and in what order, and apply a shared set of navigation, layout and row styles. The
 * methods share no state. Each call works only on the view or control passed in, so a caller can
 * run them in any order. Field names that match no column are skipped silently.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace valdelin.sm
{
    public class GridUtil
    {

        /// <summary>
        /// Does nothing when no column has the given field name.
        /// </summary>
        public static void SetColumnVisibleIndex(DevExpress.XtraGrid.Views.Grid.GridView GridView, string ColFieldName, int index)
        {
            DevExpress.XtraGrid.Columns.GridColumn col = GridView.Columns.ColumnByFieldName(ColFieldName);
            if (col != null)
                col.VisibleIndex = index;
        }

        /// <summary>
        /// Hides every column, then shows only the listed ones in array order. For example, ["A",
        /// "X", "B"] where X has no column gives A index 0 and B index 1, with no gap left for X.
        /// </summary>
        public static void ShowColumns(DevExpress.XtraGrid.Views.Grid.GridView GridView, string[] FieldNames)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in GridView.Columns)
                col.VisibleIndex = -1;

            int vi = 0;
            foreach (string FieldName in FieldNames)
            {
                DevExpress.XtraGrid.Columns.GridColumn col = GridView.Columns.ColumnByFieldName(FieldName);
                if (col != null)
                    col.VisibleIndex = vi++;
            }
        }


        public static void ApplyDefaultStyle(DevExpress.XtraGrid.Views.Grid.GridView GridView)
        {
            // Enter moves to the next column; row focus is not moved automatically; columns keep
            // their own widths instead of being squeezed to fit; the group panel is hidden; editor
            // buttons appear only on the focused row.
            GridView.OptionsNavigation.EnterMoveNextColumn = true;
            GridView.OptionsNavigation.AutoMoveRowFocus = false;
            GridView.OptionsView.ColumnAutoWidth = false;
            GridView.OptionsView.ShowGroupPanel = false;
            GridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
        }


        /// <summary>
        /// Adds or replaces the "FocusedRow" and "HideSelectionRow" styles. Both are built from the
        /// same font, flags and colours: 8 pt Microsoft Sans Serif, with ControlText as the one set
        /// colour and the others left empty. Both row states therefore look alike.
        /// </summary>
        public static void ApplyDefaultStyle(DevExpress.XtraGrid.GridControl Grid)
        {
            DevExpress.Utils.StyleOptions uso = DevExpress.Utils.StyleOptions.StyleMask | DevExpress.Utils.StyleOptions.ForeColor;

            Grid.Styles.AddReplace("FocusedRow",
                new DevExpress.Utils.ViewStyleEx("FocusedRow",
                        "Grid",
                        new System.Drawing.Font("Microsoft Sans Serif", 8f),
                        uso,
                        System.Drawing.Color.Empty,

                        System.Drawing.SystemColors.ControlText,
                        System.Drawing.Color.Empty,
                        System.Drawing.Drawing2D.LinearGradientMode.Horizontal)
            );

            Grid.Styles.AddReplace("HideSelectionRow",
                new DevExpress.Utils.ViewStyleEx("HideSelectionRow",
                        "Grid",
                        new System.Drawing.Font("Microsoft Sans Serif", 8f),
                        DevExpress.Utils.StyleOptions.StyleMask | DevExpress.Utils.StyleOptions.ForeColor,
                        System.Drawing.Color.Empty,

                        System.Drawing.SystemColors.ControlText,
                        System.Drawing.Color.Empty,
                        System.Drawing.Drawing2D.LinearGradientMode.Horizontal)
            );
        }
    }
}
