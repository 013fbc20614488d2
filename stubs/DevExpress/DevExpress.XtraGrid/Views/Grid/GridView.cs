// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.Views.Grid.GridView): the table
// view of a grid. It sorts the rows by SortInfo, groups them by the first GroupCount sort columns
// (group rows have negative handles, data rows 0 and up in display order), draws headers, group
// rows and cells with the grid's Styles, keeps a focused row and a selection, and edits cells in
// place with the columns' repository items.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridView : ColumnView
	{
		private const int kGroupIndent = 16;

		private GridColumnSortInfoCollection m_sortInfo = new GridColumnSortInfoCollection();
		private GridOptionsView m_optionsView;
		private GridOptionsMenu m_optionsMenu = new GridOptionsMenu();
		private GridOptionsNavigation m_optionsNavigation = new GridOptionsNavigation();
		private GridOptionsBehavior m_optionsBehavior = new GridOptionsBehavior();
		private DrawFocusRectStyle m_focusRectStyle = DrawFocusRectStyle.CellFocus;
		private ShowButtonModeEnum m_showButtonMode = ShowButtonModeEnum.Default;
		private int m_groupCount;
		private string m_groupFormat = "{0}: [#image]{1} {2}";
		private int m_indicatorWidth = -1;

		// Rows in display order: m_dataOrder maps a data row handle to its source index.
		private int[] m_dataOrder = new int[0];
		private ArrayList m_groups = new ArrayList();
		private ArrayList m_displayRows = new ArrayList();
		private int m_focusedRowHandle = GridControl.InvalidRowHandle;
		private GridColumn m_focusedColumn;
		private int m_topRowIndex;
		private Hashtable m_selectedRows = new Hashtable();
		private int m_selectionLock;
		private BaseEdit m_editor;
		private int m_editRowHandle;
		private GridColumn m_editColumn;

		private class GroupInfo
		{
			public object Value;
			public string Text;
			public int FirstHandle;
			public int Count;
			public bool Expanded = true;
		}

		public event CustomRowCellEditEventHandler CustomRowCellEdit;

		public GridView()
		{
			m_optionsView = new GridOptionsView(this);
			m_sortInfo.Changed += new EventHandler(OnSortInfoChanged);
		}

		#region Options
		public GridOptionsView OptionsView { get { return m_optionsView; } }
		public GridOptionsMenu OptionsMenu { get { return m_optionsMenu; } }
		public GridOptionsNavigation OptionsNavigation { get { return m_optionsNavigation; } }
		public GridOptionsBehavior OptionsBehavior { get { return m_optionsBehavior; } }

		protected override bool AutoPopulateColumns { get { return m_optionsBehavior.AutoPopulateColumns; } }
		public GridColumnSortInfoCollection SortInfo { get { return m_sortInfo; } }

		public DrawFocusRectStyle FocusRectStyle { get { return m_focusRectStyle; } set { m_focusRectStyle = value; LayoutChanged(); } }

		/// <summary>Kept for the callers; an editor's buttons show only while it is open.</summary>
		public ShowButtonModeEnum ShowButtonMode { get { return m_showButtonMode; } set { m_showButtonMode = value; } }

		/// <summary>The first GroupCount columns of SortInfo group the rows.</summary>
		public int GroupCount
		{
			get { return m_groupCount; }
			set { m_groupCount = value; RefreshData(); }
		}

		/// <summary>The group row text: {0} the column caption, {1} the value's text, {2} the row count.</summary>
		public string GroupFormat
		{
			get { return m_groupFormat; }
			set { m_groupFormat = value; RefreshData(); }
		}

		/// <summary>-1 gives the default width.</summary>
		public int IndicatorWidth
		{
			get { return m_indicatorWidth; }
			set { m_indicatorWidth = value; LayoutChanged(); }
		}

		private GridColumn GroupColumn
		{
			// Only the first SortInfo column groups the rows here, so any GroupCount above one
			// still gives a single level of group rows; the real GridView nests one group level
			// for each grouped column.
			get { return m_groupCount > 0 && m_sortInfo.Count > 0 ? m_sortInfo[0].Column : null; }
		}
		#endregion

		#region Rows
		private void OnSortInfoChanged(object sender, EventArgs e)
		{
			RefreshData();
		}

		public override void RefreshData()
		{
			CloseEditor(false);
			BuildRows();
			int handle = m_focusedRowHandle;
			if (!IsValidRowHandle(handle))
				handle = m_displayRows.Count > 0 ? (int)m_displayRows[0] : GridControl.InvalidRowHandle;
			SetFocusedRow(handle, false);
			base.RefreshData();
		}

		private void BuildRows()
		{
			int count = DataCount;
			m_dataOrder = new int[count];
			for (int i = 0; i < count; i++)
				m_dataOrder[i] = i;
			if (m_sortInfo.Count > 0 && count > 1)
				Array.Sort(m_dataOrder, new RowComparer(this));

			Hashtable collapsed = new Hashtable();
			foreach (GroupInfo group in m_groups)
			{
				if (!group.Expanded && group.Value != null)
					collapsed[group.Value] = true;
			}
			m_groups.Clear();
			GridColumn groupColumn = GroupColumn;
			if (groupColumn != null)
			{
				GroupInfo group = null;
				for (int handle = 0; handle < count; handle++)
				{
					object value = GetListValue(m_dataOrder[handle], groupColumn.FieldName);
					if (group == null || !Equals(group.Value, value))
					{
						group = new GroupInfo();
						group.Value = value;
						group.FirstHandle = handle;
						group.Expanded = value == null || !collapsed.ContainsKey(value);
						m_groups.Add(group);
					}
					group.Count++;
				}
				foreach (GroupInfo g in m_groups)
				{
					string text = groupColumn.ColumnEdit != null ? groupColumn.ColumnEdit.GetDisplayText(g.Value) : FormatValue(g.Value);
					g.Text = String.Format(m_groupFormat.Replace("[#image]", ""), groupColumn.Caption, text, "(Count=" + g.Count + ")");
				}
			}
			BuildDisplayRows();
		}

		private void BuildDisplayRows()
		{
			m_displayRows.Clear();
			if (m_groups.Count == 0)
			{
				for (int handle = 0; handle < m_dataOrder.Length; handle++)
					m_displayRows.Add(handle);
			}
			else
			{
				for (int g = 0; g < m_groups.Count; g++)
				{
					GroupInfo group = (GroupInfo)m_groups[g];
					m_displayRows.Add(-(g + 1));
					if (group.Expanded)
					{
						for (int handle = group.FirstHandle; handle < group.FirstHandle + group.Count; handle++)
							m_displayRows.Add(handle);
					}
				}
			}
			m_topRowIndex = Math.Max(0, Math.Min(m_topRowIndex, m_displayRows.Count - VisibleRowCount));
			UpdateScrollBar();
		}

		private class RowComparer : IComparer
		{
			private GridView m_view;

			public RowComparer(GridView view)
			{
				m_view = view;
			}

			public int Compare(object x, object y)
			{
				foreach (GridColumnSortInfo info in m_view.m_sortInfo)
				{
					if (info.SortOrder == ColumnSortOrder.None)
						continue;
					int result = CompareValues(m_view.GetListValue((int)x, info.Column.FieldName), m_view.GetListValue((int)y, info.Column.FieldName));
					if (result != 0)
						return info.SortOrder == ColumnSortOrder.Descending ? -result : result;
				}
				// Equal rows keep the source order.
				return ((int)x).CompareTo((int)y);
			}

			private static int CompareValues(object a, object b)
			{
				bool aNull = a == null || a is DBNull;
				bool bNull = b == null || b is DBNull;
				if (aNull || bNull)
					return aNull == bNull ? 0 : (aNull ? -1 : 1);
				if (a is string && b is string)
					return String.Compare((string)a, (string)b, StringComparison.CurrentCultureIgnoreCase);
				if (a is IComparable && a.GetType() == b.GetType())
					return ((IComparable)a).CompareTo(b);
				return String.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
			}
		}

		public override int GetDataSourceRowIndex(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < m_dataOrder.Length ? m_dataOrder[rowHandle] : -1;
		}

		public int GetRowHandle(int dataSourceIndex)
		{
			int rowHandle = Array.IndexOf(m_dataOrder, dataSourceIndex);
			return rowHandle >= 0 ? rowHandle : GridControl.InvalidRowHandle;
		}

		public int RowCount { get { return m_dataOrder.Length; } }

		public bool IsValidRowHandle(int rowHandle)
		{
			if (rowHandle >= 0)
				return rowHandle < m_dataOrder.Length;
			return -rowHandle - 1 < m_groups.Count;
		}

		public bool IsGroupRow(int rowHandle)
		{
			return rowHandle < 0 && IsValidRowHandle(rowHandle);
		}

		/// <summary>The group row a data row lies in; InvalidRowHandle when there is none.</summary>
		public int GetParentRowHandle(int rowHandle)
		{
			if (rowHandle < 0 || rowHandle >= m_dataOrder.Length)
				return GridControl.InvalidRowHandle;
			for (int g = 0; g < m_groups.Count; g++)
			{
				GroupInfo group = (GroupInfo)m_groups[g];
				if (rowHandle >= group.FirstHandle && rowHandle < group.FirstHandle + group.Count)
					return -(g + 1);
			}
			return GridControl.InvalidRowHandle;
		}

		public void ExpandGroupRow(int rowHandle)
		{
			SetGroupExpanded(rowHandle, true);
		}

		public void CollapseGroupRow(int rowHandle)
		{
			SetGroupExpanded(rowHandle, false);
		}

		private void SetGroupExpanded(int rowHandle, bool expanded)
		{
			if (!IsGroupRow(rowHandle))
				return;
			GroupInfo group = (GroupInfo)m_groups[-rowHandle - 1];
			if (group.Expanded == expanded)
				return;
			group.Expanded = expanded;
			BuildDisplayRows();
			if (!m_displayRows.Contains(m_focusedRowHandle))
				SetFocusedRow(rowHandle, true);
			LayoutChanged();
		}
		#endregion

		#region Focus and selection
		public override int FocusedRowHandle
		{
			get { return m_focusedRowHandle; }
			set { SetFocusedRow(value, true); }
		}

		private void SetFocusedRow(int rowHandle, bool makeVisible)
		{
			if (!IsValidRowHandle(rowHandle))
				rowHandle = GridControl.InvalidRowHandle;
			if (makeVisible && rowHandle >= 0)
			{
				int parent = GetParentRowHandle(rowHandle);
				if (IsGroupRow(parent))
					SetGroupExpanded(parent, true);
			}
			if (makeVisible)
				MakeRowVisible(rowHandle, false);
			if (rowHandle == m_focusedRowHandle)
				return;
			CloseEditor(true);
			int prev = m_focusedRowHandle;
			m_focusedRowHandle = rowHandle;
			if (m_selectionLock == 0)
			{
				m_selectedRows.Clear();
				if (rowHandle >= 0)
					m_selectedRows[rowHandle] = true;
			}
			LayoutChanged();
			RaiseFocusedRowChanged(prev, rowHandle);
		}

		public GridColumn FocusedColumn
		{
			get { return m_focusedColumn; }
			set { m_focusedColumn = value; LayoutChanged(); }
		}

		public void MakeRowVisible(int rowHandle, bool invalidate)
		{
			int index = m_displayRows.IndexOf(rowHandle);
			if (index < 0)
				return;
			if (index < m_topRowIndex)
				m_topRowIndex = index;
			else if (index >= m_topRowIndex + VisibleRowCount)
				m_topRowIndex = index - VisibleRowCount + 1;
			UpdateScrollBar();
			if (invalidate)
				LayoutChanged();
		}

		public RowVisibleState IsRowVisible(int rowHandle)
		{
			int index = m_displayRows.IndexOf(rowHandle);
			if (index < m_topRowIndex || index < 0)
				return RowVisibleState.Hidden;
			Rectangle row = GetRowBounds(index);
			Rectangle client = ViewBounds;
			if (row.Top >= client.Bottom)
				return RowVisibleState.Hidden;
			return row.Bottom > client.Bottom ? RowVisibleState.Partially : RowVisibleState.Visible;
		}

		public void BeginSelection()
		{
			m_selectionLock++;
		}

		public void EndSelection()
		{
			if (m_selectionLock > 0)
				m_selectionLock--;
			LayoutChanged();
		}

		public void ClearSelection()
		{
			m_selectedRows.Clear();
			LayoutChanged();
		}

		public void SelectRow(int rowHandle)
		{
			if (rowHandle >= 0 && rowHandle < m_dataOrder.Length)
				m_selectedRows[rowHandle] = true;
			LayoutChanged();
		}

		/// <summary>Selects the data rows between the two handles, both included, in display order.</summary>
		public void SelectRange(int startRowHandle, int endRowHandle)
		{
			int a = m_displayRows.IndexOf(startRowHandle);
			int b = m_displayRows.IndexOf(endRowHandle);
			if (a < 0 || b < 0)
				return;
			for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++)
			{
				int handle = (int)m_displayRows[i];
				if (handle >= 0)
					m_selectedRows[handle] = true;
			}
			LayoutChanged();
		}

		public bool IsRowSelected(int rowHandle)
		{
			return m_selectedRows.ContainsKey(rowHandle);
		}

		public int[] GetSelectedRows()
		{
			ArrayList rows = new ArrayList(m_selectedRows.Keys);
			rows.Sort();
			return (int[])rows.ToArray(typeof(int));
		}
		#endregion

		#region Layout
		private Rectangle ViewBounds
		{
			get
			{
				if (GridControl == null)
					return Rectangle.Empty;
				Rectangle r = GridControl.ClientRectangle;
				if (GridControl.VScrollBar.Visible)
					r.Width -= GridControl.VScrollBar.Width;
				return r;
			}
		}

		private int RowHeight
		{
			get { return GridControl == null ? 18 : GridControl.Font.Height + 5; }
		}

		private int HeaderHeight { get { return RowHeight + 3; } }

		private int IndicatorAreaWidth
		{
			get { return m_optionsView.ShowIndicator ? (m_indicatorWidth < 0 ? 12 : m_indicatorWidth) : 0; }
		}

		private int GroupIndent { get { return m_groups.Count > 0 ? kGroupIndent : 0; } }

		private int VisibleRowCount
		{
			get { return Math.Max(1, (ViewBounds.Height - HeaderHeight) / RowHeight); }
		}

		private void UpdateScrollBar()
		{
			if (GridControl == null || GridControl.MainView != this)
				return;
			VScrollBar bar = GridControl.VScrollBar;
			int rows = Math.Max(1, (GridControl.ClientSize.Height - HeaderHeight) / RowHeight);
			bool needed = m_displayRows.Count > rows;
			bar.Visible = needed;
			if (!needed)
			{
				m_topRowIndex = 0;
				return;
			}
			m_topRowIndex = Math.Max(0, Math.Min(m_topRowIndex, m_displayRows.Count - rows));
			bar.Minimum = 0;
			bar.Maximum = m_displayRows.Count - 1;
			bar.LargeChange = rows;
			bar.SmallChange = 1;
			bar.Value = m_topRowIndex;
		}

		internal void OnScroll(int value)
		{
			if (value == m_topRowIndex)
				return;
			CloseEditor(true);
			m_topRowIndex = value;
			LayoutChanged();
		}

		internal protected override void ProcessSizeChanged()
		{
			UpdateScrollBar();
		}

		private ArrayList VisibleColumns
		{
			get
			{
				ArrayList list = new ArrayList();
				GridColumn groupColumn = GroupColumn;
				foreach (GridColumn column in Columns)
				{
					if (column.VisibleIndex < 0)
						continue;
					if (column == groupColumn && !m_optionsView.ShowGroupedColumns)
						continue;
					list.Add(column);
				}
				list.Sort(new VisibleIndexComparer());
				return list;
			}
		}

		private class VisibleIndexComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((GridColumn)x).VisibleIndex.CompareTo(((GridColumn)y).VisibleIndex);
			}
		}

		/// <summary>The columns' bounds across the view, stretched to the width with ColumnAutoWidth.</summary>
		private Hashtable GetColumnBounds(int top, int height)
		{
			Hashtable bounds = new Hashtable();
			ArrayList columns = VisibleColumns;
			int left = IndicatorAreaWidth + GroupIndent;
			int available = Math.Max(0, ViewBounds.Width - left);
			int total = 0;
			foreach (GridColumn column in columns)
				total += Math.Max(1, column.Width);
			int x = left;
			for (int i = 0; i < columns.Count; i++)
			{
				GridColumn column = (GridColumn)columns[i];
				int width = Math.Max(1, column.Width);
				// With ColumnAutoWidth off, the columns keep their widths and any past the right
				// edge are cut off, as this stub shows no horizontal scroll bar; the real view
				// scrolls them into sight.
				if (m_optionsView.ColumnAutoWidth && total > 0)
					width = i == columns.Count - 1 ? left + available - x : width * available / total;
				bounds[column] = new Rectangle(x, top, width, height);
				x += width;
			}
			return bounds;
		}

		private Rectangle GetRowBounds(int displayIndex)
		{
			Rectangle view = ViewBounds;
			return new Rectangle(view.Left, view.Top + HeaderHeight + (displayIndex - m_topRowIndex) * RowHeight, view.Width, RowHeight);
		}

		private Rectangle GetCellBounds(int rowHandle, GridColumn column)
		{
			int index = m_displayRows.IndexOf(rowHandle);
			if (index < 0)
				return Rectangle.Empty;
			Rectangle row = GetRowBounds(index);
			object cell = GetColumnBounds(row.Top, row.Height)[column];
			return cell == null ? Rectangle.Empty : (Rectangle)cell;
		}

		public GridHitInfo CalcHitInfo(Point point)
		{
			Rectangle view = ViewBounds;
			if (!view.Contains(point))
				return new GridHitInfo();
			if (point.Y < view.Top + HeaderHeight)
			{
				foreach (DictionaryEntry entry in GetColumnBounds(view.Top, HeaderHeight))
				{
					if (((Rectangle)entry.Value).Contains(point))
						return new GridHitInfo(GridControl.InvalidRowHandle, (GridColumn)entry.Key, true, false, false);
				}
				return new GridHitInfo();
			}
			int index = m_topRowIndex + (point.Y - view.Top - HeaderHeight) / RowHeight;
			if (index >= m_displayRows.Count)
				return new GridHitInfo();
			int handle = (int)m_displayRows[index];
			if (handle < 0)
				return new GridHitInfo(handle, null, false, false, true);
			Rectangle row = GetRowBounds(index);
			foreach (DictionaryEntry entry in GetColumnBounds(row.Top, row.Height))
			{
				if (((Rectangle)entry.Value).Contains(point))
					return new GridHitInfo(handle, (GridColumn)entry.Key, false, true, false);
			}
			return new GridHitInfo(handle, null, false, false, false);
		}
		#endregion

		#region Painting
		internal protected override void Draw(Graphics g, Rectangle bounds)
		{
			Rectangle view = ViewBounds;
			ViewStyles styles = GridControl.Styles;
			ArrayList columns = VisibleColumns;

			Hashtable header = GetColumnBounds(view.Top, HeaderHeight);
			if (IndicatorAreaWidth + GroupIndent > 0)
				ControlPaint.DrawButton(g, new Rectangle(view.Left, view.Top, IndicatorAreaWidth + GroupIndent, HeaderHeight), ButtonState.Normal);
			foreach (GridColumn column in columns)
			{
				Rectangle r = (Rectangle)header[column];
				ControlPaint.DrawButton(g, r, ButtonState.Normal);
				r.Inflate(-3, 0);
				DrawText(g, column.Caption, GridControl.Font, SystemColors.ControlText, r);
			}

			int last = Math.Min(m_displayRows.Count, m_topRowIndex + VisibleRowCount + 1);
			for (int i = m_topRowIndex; i < last; i++)
			{
				int handle = (int)m_displayRows[i];
				Rectangle row = GetRowBounds(i);
				if (handle < 0)
					DrawGroupRow(g, handle, row, styles);
				else
					DrawDataRow(g, handle, i, row, styles);
			}
		}

		private void DrawGroupRow(Graphics g, int handle, Rectangle row, ViewStyles styles)
		{
			GroupInfo group = (GroupInfo)m_groups[-handle - 1];
			Color back = SystemColors.Control;
			Color fore = SystemColors.ControlText;
			Font font = GridControl.Font;
			ApplyStyle(styles["GroupRow"], ref back, ref fore, ref font);
			if (handle == m_focusedRowHandle)
				ApplyStyle(styles["FocusedRow"], ref back, ref fore, ref font);
			using (Brush brush = new SolidBrush(back))
				g.FillRectangle(brush, row);
			Rectangle button = new Rectangle(row.Left + IndicatorAreaWidth + 3, row.Top + (row.Height - 9) / 2, 9, 9);
			g.FillRectangle(SystemBrushes.Window, button);
			g.DrawRectangle(SystemPens.ControlDark, button);
			g.DrawLine(SystemPens.WindowText, button.Left + 2, button.Top + 4, button.Right - 2, button.Top + 4);
			if (!group.Expanded)
				g.DrawLine(SystemPens.WindowText, button.Left + 4, button.Top + 2, button.Left + 4, button.Bottom - 2);
			Rectangle text = new Rectangle(button.Right + 4, row.Top, row.Right - button.Right - 4, row.Height);
			DrawText(g, group.Text, new Font(font, FontStyle.Bold), fore, text);
			g.DrawLine(SystemPens.ControlDark, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
		}

		private void DrawDataRow(Graphics g, int handle, int displayIndex, Rectangle row, ViewStyles styles)
		{
			Color back = SystemColors.Window;
			Color fore = SystemColors.WindowText;
			Font font = GridControl.Font;
			ApplyStyle(styles[(handle % 2) == 0 ? "EvenRow" : "OddRow"], ref back, ref fore, ref font);
			if (IsRowSelected(handle))
				ApplyStyle(styles[GridControl.Focused ? "SelectedRow" : "HideSelectionRow"], ref back, ref fore, ref font);
			if (handle == m_focusedRowHandle)
				ApplyStyle(styles[GridControl.Focused ? "FocusedRow" : "HideSelectionRow"], ref back, ref fore, ref font);

			int left = IndicatorAreaWidth + GroupIndent;
			using (Brush brush = new SolidBrush(back))
				g.FillRectangle(brush, new Rectangle(left, row.Top, row.Width - left, row.Height));
			if (IndicatorAreaWidth > 0)
			{
				Rectangle indicator = new Rectangle(row.Left, row.Top, IndicatorAreaWidth, row.Height);
				ControlPaint.DrawButton(g, indicator, ButtonState.Normal);
			}

			foreach (DictionaryEntry entry in GetColumnBounds(row.Top, row.Height))
			{
				GridColumn column = (GridColumn)entry.Key;
				Rectangle cell = (Rectangle)entry.Value;
				Color cellBack = back;
				Color cellFore = fore;
				Font cellFont = font;
				if (handle == m_focusedRowHandle && column == m_focusedColumn)
				{
					ApplyStyle(styles["FocusedCell"], ref cellBack, ref cellFore, ref cellFont);
					using (Brush brush = new SolidBrush(cellBack))
						g.FillRectangle(brush, cell);
				}
				if (column.ColumnEdit is RepositoryItemCheckEdit)
				{
					object value = GetRowCellValue(handle, column);
					bool check = value != null && !(value is DBNull) && Convert.ToBoolean(value);
					Rectangle box = new Rectangle(cell.Left + (cell.Width - 13) / 2, cell.Top + (cell.Height - 13) / 2, 13, 13);
					ControlPaint.DrawCheckBox(g, box, (check ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
				}
				else
				{
					Rectangle text = cell;
					text.Inflate(-3, 0);
					DrawText(g, GetRowCellDisplayText(handle, column), cellFont, cellFore, text);
				}
				g.DrawLine(SystemPens.ControlLight, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
			}
			if (m_optionsView.ShowHorzLines)
				g.DrawLine(SystemPens.ControlLight, left, row.Bottom - 1, row.Right, row.Bottom - 1);
		}

		private static void ApplyStyle(ViewStyle style, ref Color back, ref Color fore, ref Font font)
		{
			if (style == null)
				return;
			if (style.UsesBackColor)
				back = style.BackColor;
			if (style.UsesForeColor)
				fore = style.ForeColor;
			if (style.UsesFont)
				font = style.Font;
		}

		private static void DrawText(Graphics g, string text, Font font, Color color, Rectangle bounds)
		{
			TextRenderer.DrawText(g, text, font, bounds, color,
				TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
		}
		#endregion

		#region Mouse and keyboard
		internal protected override void ProcessMouseDown(MouseEventArgs e)
		{
			GridHitInfo hit = CalcHitInfo(new Point(e.X, e.Y));
			if (hit.InGroupRow)
			{
				int index = m_displayRows.IndexOf(hit.RowHandle);
				Rectangle row = GetRowBounds(index);
				if (e.X < row.Left + IndicatorAreaWidth + 16 || e.Clicks > 1)
				{
					GroupInfo group = (GroupInfo)m_groups[-hit.RowHandle - 1];
					SetGroupExpanded(hit.RowHandle, !group.Expanded);
				}
				FocusedRowHandle = hit.RowHandle;
				return;
			}
			// A click on a column header stops here and does nothing; in the real grid, such a
			// click changes the column's sort order, and the header can also be dragged to move or
			// resize the column.
			if (!hit.InRowCell)
				return;
			bool wasFocused = hit.RowHandle == m_focusedRowHandle;
			GridColumn column = hit.Column.OptionsColumn.AllowFocus ? hit.Column : null;
			// Ctrl and Shift clicks always select more than one row here, since this stub has no
			// selection options; in the real view, several rows are selected only when
			// OptionsSelection.MultiSelect is true, and it is false by default.
			if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Control) != 0)
			{
				m_selectionLock++;
				FocusedRowHandle = hit.RowHandle;
				m_selectionLock--;
				if (IsRowSelected(hit.RowHandle) && wasFocused)
					m_selectedRows.Remove(hit.RowHandle);
				else
					m_selectedRows[hit.RowHandle] = true;
			}
			else if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Shift) != 0 && m_focusedRowHandle >= 0)
			{
				int from = m_focusedRowHandle;
				m_selectionLock++;
				FocusedRowHandle = hit.RowHandle;
				m_selectionLock--;
				m_selectedRows.Clear();
				SelectRange(from, hit.RowHandle);
			}
			else
			{
				FocusedRowHandle = hit.RowHandle;
			}
			bool sameCell = wasFocused && column != null && column == m_focusedColumn;
			m_focusedColumn = column;
			LayoutChanged();
			if (e.Button != MouseButtons.Left || column == null || !column.OptionsColumn.AllowEdit || !m_optionsBehavior.Editable)
				return;
			if (column.ColumnEdit is RepositoryItemCheckEdit)
			{
				if (!column.ColumnEdit.ReadOnly)
				{
					object value = GetRowCellValue(hit.RowHandle, column);
					bool check = value != null && !(value is DBNull) && Convert.ToBoolean(value);
					SetRowCellValue(hit.RowHandle, column, !check);
				}
			}
			else if (sameCell || m_showButtonMode == ShowButtonModeEnum.ShowForFocusedRow && wasFocused)
			{
				ShowEditor();
			}
		}

		internal protected override void ProcessMouseWheel(MouseEventArgs e)
		{
			int rows = Math.Max(0, m_displayRows.Count - VisibleRowCount);
			OnScroll(Math.Max(0, Math.Min(rows, m_topRowIndex - e.Delta / 40)));
			UpdateScrollBar();
		}

		internal protected override bool ProcessKeyDown(KeyEventArgs e)
		{
			int index = m_displayRows.IndexOf(m_focusedRowHandle);
			switch (e.KeyCode)
			{
				case Keys.Up:
					MoveTo(index - 1);
					return true;
				case Keys.Down:
					MoveTo(index + 1);
					return true;
				case Keys.PageUp:
					MoveTo(index - VisibleRowCount);
					return true;
				case Keys.PageDown:
					MoveTo(index + VisibleRowCount);
					return true;
				case Keys.Home:
					if (e.Control)
					{
						MoveTo(0);
						return true;
					}
					return false;
				case Keys.End:
					if (e.Control)
					{
						MoveTo(m_displayRows.Count - 1);
						return true;
					}
					return false;
				case Keys.Left:
				case Keys.Right:
					if (IsGroupRow(m_focusedRowHandle))
					{
						SetGroupExpanded(m_focusedRowHandle, e.KeyCode == Keys.Right);
						return true;
					}
					MoveColumn(e.KeyCode == Keys.Right ? 1 : -1);
					return true;
				case Keys.Tab:
					if (!m_optionsNavigation.UseTabKey)
						return false;
					MoveColumn(e.Shift ? -1 : 1);
					return true;
				case Keys.F2:
					ShowEditor();
					return true;
				case Keys.Enter:
					if (m_optionsNavigation.EnterMoveNextColumn && m_focusedRowHandle >= 0)
					{
						MoveColumn(1);
						return true;
					}
					return false;
			}
			return false;
		}

		private void MoveTo(int displayIndex)
		{
			if (m_displayRows.Count == 0)
				return;
			displayIndex = Math.Max(0, Math.Min(m_displayRows.Count - 1, displayIndex));
			FocusedRowHandle = (int)m_displayRows[displayIndex];
		}

		/// <summary>Moves the focused cell to the next or previous focusable column.</summary>
		private void MoveColumn(int delta)
		{
			ArrayList columns = new ArrayList();
			foreach (GridColumn column in VisibleColumns)
			{
				if (column.OptionsColumn.AllowFocus)
					columns.Add(column);
			}
			if (columns.Count == 0)
				return;
			int index = m_focusedColumn == null ? -1 : columns.IndexOf(m_focusedColumn);
			index += delta;
			if (index >= columns.Count || index < 0)
			{
				if (!m_optionsNavigation.AutoMoveRowFocus)
					return;
				int row = m_displayRows.IndexOf(m_focusedRowHandle) + (index < 0 ? -1 : 1);
				if (row < 0 || row >= m_displayRows.Count)
					return;
				MoveTo(row);
				index = index < 0 ? columns.Count - 1 : 0;
			}
			FocusedColumn = (GridColumn)columns[index];
		}
		#endregion

		#region In-place editor
		public void ShowEditor()
		{
			GridColumn column = m_focusedColumn;
			int handle = m_focusedRowHandle;
			if (column == null || handle < 0 || !column.OptionsColumn.AllowEdit || !m_optionsBehavior.Editable)
				return;
			RepositoryItem item = column.ColumnEdit;
			// CustomRowCellEdit is the only event raised before the editor opens here; the real
			// view also raises ShowingEditor, whose handler can cancel the editor, and then
			// ShownEditor once it is open.
			if (CustomRowCellEdit != null)
			{
				CustomRowCellEditEventArgs args = new CustomRowCellEditEventArgs(handle, column, item);
				CustomRowCellEdit(this, args);
				item = args.RepositoryItem;
			}
			if (item != null && item.ReadOnly)
				return;
			CloseEditor(true);
			m_editor = item != null ? item.CreateEditor() : new TextEdit();
			m_editRowHandle = handle;
			m_editColumn = column;
			m_editor.Bounds = GetCellBounds(handle, column);
			m_editor.EditValue = GetRowCellValue(handle, column);
			m_editor.KeyDown += new KeyEventHandler(OnEditorKeyDown);
			m_editor.Leave += new EventHandler(OnEditorLeave);
			GridControl.Controls.Add(m_editor);
			m_editor.Focus();
		}

		private void OnEditorKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				CloseEditor(e.KeyCode == Keys.Enter);
				GridControl.Focus();
				if (e.KeyCode == Keys.Enter && m_optionsNavigation.EnterMoveNextColumn)
					MoveColumn(1);
				e.Handled = true;
			}
		}

		private void OnEditorLeave(object sender, EventArgs e)
		{
			CloseEditor(true);
		}

		/// <summary>Closes the open editor; with save its value goes into the cell.</summary>
		public void CloseEditor(bool save)
		{
			BaseEdit editor = m_editor;
			if (editor == null)
				return;
			m_editor = null;
			editor.Leave -= new EventHandler(OnEditorLeave);
			// The value goes into the cell without any check here; the real view raises
			// ValidatingEditor before it saves, and a handler can reject the value there and keep
			// the editor open.
			if (save)
				SetRowCellValue(m_editRowHandle, m_editColumn, editor.EditValue);
			GridControl.Controls.Remove(editor);
			editor.Dispose();
			m_editColumn = null;
		}
		#endregion
	}
}
