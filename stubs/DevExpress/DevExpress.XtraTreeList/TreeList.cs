// Stands in for the DevExpress WinForms suite (DevExpress.XtraTreeList.TreeList): a tree of rows with
// columns, drawn with plain GDI+. It shows column headers, expand buttons, row styles from Styles,
// single or multiple selection, keyboard and mouse navigation, check columns and in-place editing
// with the columns' repository items.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class TreeList : Control, ISupportInitialize
	{
		private TreeListNodes m_nodes;
		private TreeListColumnCollection m_columns;
		private TreeListMultiSelection m_selection;
		private ViewStyles m_styles = new ViewStyles();
		private BehaviorOptionsFlags m_behaviorOptions = BehaviorOptionsFlags.Editable;
		private ViewOptionsFlags m_viewOptions = ViewOptionsFlags.ShowButtons | ViewOptionsFlags.ShowRoot;
		private TreeListNode m_focusedNode;
		private int m_rowHeight = 18;
		private int m_groupButtonSize = 11;
		private int m_topVisibleIndex;
		private int m_updateCount;
		private ArrayList m_visibleNodes;
		private VScrollBar m_scrollBar;
		private BaseEdit m_editor;
		private TreeListNode m_editNode;
		private TreeListColumn m_editColumn;
		private int m_treeLevelWidth = 16;
		private int m_nextNodeId;
		private ImageList m_selectImageList;
		private BorderStyles m_borderStyle = BorderStyles.Default;
		private TreeListOptionsBehavior m_optionsBehavior;
		private TreeListOptionsView m_optionsView;
		private TreeListOptionsSelection m_optionsSelection;
		private TreeListOptionsMenu m_optionsMenu = new TreeListOptionsMenu();
		private TreeListAppearanceCollection m_appearance = new TreeListAppearanceCollection();

		public event NodeEventHandler AfterFocusNode;
		public event EventHandler SelectionChanged;
		public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;

		public TreeList()
		{
			m_nodes = new TreeListNodes(this, null);
			m_columns = new TreeListColumnCollection(this);
			m_selection = new TreeListMultiSelection(this);
			m_optionsBehavior = new TreeListOptionsBehavior(this);
			m_optionsView = new TreeListOptionsView(this);
			m_optionsSelection = new TreeListOptionsSelection(this);
			m_styles.AddReplace("EvenRow", new ViewStyle("EvenRow", StyleOptions.None, SystemColors.Window, SystemColors.WindowText));
			m_styles.AddReplace("OddRow", new ViewStyle("OddRow", StyleOptions.None, SystemColors.Window, SystemColors.WindowText));
			m_styles.AddReplace("FocusedRow", new ViewStyle("FocusedRow", StyleOptions.UseBackColor | StyleOptions.UseForeColor, SystemColors.Highlight, SystemColors.HighlightText));
			m_styles.AddReplace("SelectedRow", new ViewStyle("SelectedRow", StyleOptions.UseBackColor | StyleOptions.UseForeColor, SystemColors.Highlight, SystemColors.HighlightText));
			m_styles.AddReplace("FocusedCell", new ViewStyle("FocusedCell", StyleOptions.None, SystemColors.Window, SystemColors.WindowText));
			m_styles.Changed += new EventHandler(OnStylesChanged);

			m_scrollBar = new VScrollBar();
			m_scrollBar.Dock = DockStyle.Right;
			m_scrollBar.Visible = false;
			m_scrollBar.ValueChanged += new EventHandler(OnScroll);
			Controls.Add(m_scrollBar);

			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
		}

		#region Properties
		public TreeListNodes Nodes { get { return m_nodes; } }
		public TreeListColumnCollection Columns { get { return m_columns; } }
		public TreeListMultiSelection Selection { get { return m_selection; } }
		public ViewStyles Styles { get { return m_styles; } }
		public TreeListOptionsBehavior OptionsBehavior { get { return m_optionsBehavior; } }
		public TreeListOptionsView OptionsView { get { return m_optionsView; } }
		public TreeListOptionsSelection OptionsSelection { get { return m_optionsSelection; } }
		public TreeListOptionsMenu OptionsMenu { get { return m_optionsMenu; } }
		public TreeListAppearanceCollection Appearance { get { return m_appearance; } }

		/// <summary>The images of the nodes' ImageIndex and SelectImageIndex.</summary>
		public ImageList SelectImageList
		{
			get { return m_selectImageList; }
			set { m_selectImageList = value; Invalidate(); }
		}

		/// <summary>The indent of each tree level, in pixels.</summary>
		public int TreeLevelWidth
		{
			get { return m_treeLevelWidth; }
			set { m_treeLevelWidth = Math.Max(1, value); Invalidate(); }
		}

		/// <summary>NoBorder draws none; every other style a plain line.</summary>
		public BorderStyles BorderStyle
		{
			get { return m_borderStyle; }
			set { m_borderStyle = value; Invalidate(); }
		}

		internal void SetBehaviorFlag(BehaviorOptionsFlags flag, bool on)
		{
			BehaviorOptions = on ? m_behaviorOptions | flag : m_behaviorOptions & ~flag;
		}

		public BehaviorOptionsFlags BehaviorOptions
		{
			get { return m_behaviorOptions; }
			set { m_behaviorOptions = value; Invalidate(); }
		}

		public ViewOptionsFlags ViewOptions
		{
			get { return m_viewOptions; }
			set { m_viewOptions = value; OnNodesChanged(); }
		}

		public int RowHeight
		{
			get { return m_rowHeight; }
			set { m_rowHeight = Math.Max(1, value); OnNodesChanged(); }
		}

		public int GroupButtonSize
		{
			get { return m_groupButtonSize; }
			set { m_groupButtonSize = value; Invalidate(); }
		}

		public TreeListNode FocusedNode
		{
			get { return m_focusedNode; }
			set { SetFocusedNode(value); }
		}

		protected override Size DefaultSize { get { return new Size(200, 150); } }

		private bool MultiSelect { get { return (m_behaviorOptions & BehaviorOptionsFlags.AllowMultiselect) != 0; } }
		private bool Editable { get { return (m_behaviorOptions & BehaviorOptionsFlags.Editable) != 0; } }
		private bool ShowButtons { get { return (m_viewOptions & (ViewOptionsFlags.ShowButtons | ViewOptionsFlags.AlwaysShowLines)) != 0; } }
		private bool ShowRoot { get { return (m_viewOptions & (ViewOptionsFlags.ShowRoot | ViewOptionsFlags.AlwaysShowLines)) != 0; } }
		#endregion

		#region Nodes and columns
		/// <summary>Adds a node under parentNode (null for the top level); nodeData holds its column values.</summary>
		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
		{
			TreeListNode node = new TreeListNode(this, parentNode, m_nextNodeId++);
			node.SetValues(nodeData as object[]);
			(parentNode == null ? m_nodes : parentNode.Nodes).Add(node);
			OnNodesChanged();
			return node;
		}

		/// <summary>Adds a node under the node with Id parentNodeId (-1 for the top level), with its images.</summary>
		public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
		{
			// The stateImageIndex argument is ignored here, unlike DevExpress, which gives it to
			// the node's StateImageIndex.
			TreeListNode node = AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId));
			node.ImageIndex = imageIndex;
			node.SelectImageIndex = selectImageIndex;
			return node;
		}

		public TreeListNode FindNodeByID(int nodeId)
		{
			return FindNodeByID(m_nodes, nodeId);
		}

		private static TreeListNode FindNodeByID(TreeListNodes nodes, int nodeId)
		{
			foreach (TreeListNode node in nodes)
			{
				if (node.Id == nodeId)
					return node;
				TreeListNode found = FindNodeByID(node.Nodes, nodeId);
				if (found != null)
					return found;
			}
			return null;
		}

		public void DeleteNode(TreeListNode node)
		{
			if (node == null)
				return;
			CloseEditor(false);
			(node.ParentNode == null ? m_nodes : node.ParentNode.Nodes).Remove(node);
			m_selection.Remove(node);
			if (m_focusedNode != null && IsSameOrChild(m_focusedNode, node))
				m_focusedNode = null;
			OnNodesChanged();
		}

		public void ClearNodes()
		{
			CloseEditor(false);
			m_nodes.Clear();
			m_selection.Clear();
			m_focusedNode = null;
			OnNodesChanged();
		}

		public void ExpandAll()
		{
			BeginUpdate();
			foreach (TreeListNode node in m_nodes)
				ExpandAll(node);
			EndUpdate();
		}

		private void ExpandAll(TreeListNode node)
		{
			node.Expanded = true;
			foreach (TreeListNode child in node.Nodes)
				ExpandAll(child);
		}

		public void BeginUpdate()
		{
			m_updateCount++;
		}

		public void EndUpdate()
		{
			if (m_updateCount > 0)
				m_updateCount--;
			if (m_updateCount == 0)
				OnNodesChanged();
		}

		void ISupportInitialize.BeginInit()
		{
			BeginUpdate();
		}

		void ISupportInitialize.EndInit()
		{
			EndUpdate();
		}

		internal int GetColumnIndex(object columnId)
		{
			if (columnId is int)
				return (int)columnId;
			TreeListColumn column = columnId as TreeListColumn;
			if (column == null && columnId is string)
				column = m_columns[(string)columnId];
			return column == null ? -1 : column.AbsoluteIndex;
		}

		internal void OnNodesChanged()
		{
			m_visibleNodes = null;
			if (m_updateCount > 0)
				return;
			UpdateScrollBar();
			Invalidate();
		}

		internal void OnColumnsChanged()
		{
			Invalidate();
		}

		internal void OnNodeValueChanged(TreeListNode node, int columnIndex)
		{
			// A value of the sort column can move the node.
			m_visibleNodes = null;
			if (m_updateCount == 0)
				Invalidate();
		}

		internal void OnSelectionChanged()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
			if (m_updateCount == 0)
				Invalidate();
		}

		private void OnStylesChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private static bool IsSameOrChild(TreeListNode node, TreeListNode parent)
		{
			for (TreeListNode n = node; n != null; n = n.ParentNode)
			{
				if (n == parent)
					return true;
			}
			return false;
		}

		/// <summary>The nodes in display order: every node whose parents are all expanded.</summary>
		private ArrayList VisibleNodes
		{
			get
			{
				if (m_visibleNodes == null)
				{
					m_visibleNodes = new ArrayList();
					AddVisible(m_nodes, m_visibleNodes);
				}
				return m_visibleNodes;
			}
		}

		private void AddVisible(TreeListNodes nodes, ArrayList list)
		{
			ArrayList ordered = new ArrayList(nodes);
			TreeListColumn sortColumn = SortColumn;
			if (sortColumn != null)
				ordered.Sort(new NodeComparer(sortColumn));
			foreach (TreeListNode node in ordered)
			{
				list.Add(node);
				if (node.Expanded)
					AddVisible(node.Nodes, list);
			}
		}

		/// <summary>
		/// Only the first column with a sort order counts here, while DevExpress can sort by
		/// several columns at once.
		/// </summary>
		private TreeListColumn SortColumn
		{
			get
			{
				foreach (TreeListColumn column in m_columns)
				{
					if (column.SortOrder != SortOrder.None)
						return column;
				}
				return null;
			}
		}

		/// <summary>Orders nodes by the column's values as text; equal nodes keep their order.</summary>
		private class NodeComparer : IComparer
		{
			private TreeListColumn m_column;

			public NodeComparer(TreeListColumn column)
			{
				m_column = column;
			}

			public int Compare(object x, object y)
			{
				TreeListNode a = (TreeListNode)x;
				TreeListNode b = (TreeListNode)y;
				object va = a.GetValue(m_column.AbsoluteIndex);
				object vb = b.GetValue(m_column.AbsoluteIndex);
				// Values compare as case-insensitive text, so 10 sorts before 9, while DevExpress
				// compares the values by their type.
				int result = String.Compare(va == null ? "" : va.ToString(), vb == null ? "" : vb.ToString(), StringComparison.CurrentCultureIgnoreCase);
				if (result == 0)
					return a.Id.CompareTo(b.Id);
				return m_column.SortOrder == SortOrder.Descending ? -result : result;
			}
		}

		private ArrayList VisibleColumns
		{
			get
			{
				ArrayList list = new ArrayList();
				foreach (TreeListColumn column in m_columns)
				{
					if (column.VisibleIndex >= 0)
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
				return ((TreeListColumn)x).VisibleIndex.CompareTo(((TreeListColumn)y).VisibleIndex);
			}
		}
		#endregion

		#region Focus and selection
		public void SetFocusedNode(TreeListNode node)
		{
			CloseEditor(true);
			if (node != null)
			{
				// Shows the node: its parents open, and it scrolls into view.
				for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
					parent.Expanded = true;
				MakeNodeVisible(node);
			}
			if ((Control.ModifierKeys & (Keys.Control | Keys.Shift)) == 0 || !MultiSelect)
				m_selection.Set(node);
			if (node == m_focusedNode)
				return;
			m_focusedNode = node;
			Invalidate();
			if (AfterFocusNode != null)
				AfterFocusNode(this, new NodeEventArgs(node));
		}

		/// <summary>Focuses the first top-level node and returns it.</summary>
		public TreeListNode MoveFirst()
		{
			TreeListNode node = VisibleNodes.Count > 0 ? (TreeListNode)VisibleNodes[0] : null;
			if (node != null)
				SetFocusedNode(node);
			return node;
		}

		/// <summary>Focuses the last visible node and returns it.</summary>
		public TreeListNode MoveLast()
		{
			TreeListNode node = VisibleNodes.Count > 0 ? (TreeListNode)VisibleNodes[VisibleNodes.Count - 1] : null;
			if (node != null)
				SetFocusedNode(node);
			return node;
		}

		public void MoveNextVisible()
		{
			MoveBy(1);
		}

		public void MovePrevVisible()
		{
			MoveBy(-1);
		}

		private void MoveBy(int delta)
		{
			ArrayList nodes = VisibleNodes;
			if (nodes.Count == 0)
				return;
			int index = m_focusedNode == null ? -1 : nodes.IndexOf(m_focusedNode);
			index = index < 0 ? 0 : Math.Max(0, Math.Min(nodes.Count - 1, index + delta));
			SetFocusedNode((TreeListNode)nodes[index]);
		}

		public int TopVisibleNodeIndex
		{
			get { return m_topVisibleIndex; }
			set
			{
				int max = Math.Max(0, VisibleNodes.Count - VisibleRowCount);
				m_topVisibleIndex = Math.Max(0, Math.Min(max, value));
				UpdateScrollBar();
				Invalidate();
			}
		}

		public void MakeNodeVisible(TreeListNode node)
		{
			int index = VisibleNodes.IndexOf(node);
			if (index < 0)
				return;
			if (index < m_topVisibleIndex)
				TopVisibleNodeIndex = index;
			else if (index >= m_topVisibleIndex + VisibleRowCount)
				TopVisibleNodeIndex = index - VisibleRowCount + 1;
		}
		#endregion

		#region Layout and hit test
		private bool ShowHeader
		{
			get
			{
				// The header is hidden here when every visible caption is empty, even with
				// ShowColumns on, while DevExpress shows the column header panel whenever
				// ShowColumns is set.
				if (!m_optionsView.ShowColumns)
					return false;
				foreach (TreeListColumn column in VisibleColumns)
				{
					if (column.Caption.Length > 0)
						return true;
				}
				return false;
			}
		}

		private int HeaderHeight { get { return ShowHeader ? m_rowHeight + 2 : 0; } }

		private int ClientWidth { get { return ClientSize.Width - (m_scrollBar.Visible ? m_scrollBar.Width : 0); } }

		private int VisibleRowCount
		{
			get { return Math.Max(1, (ClientSize.Height - HeaderHeight) / m_rowHeight); }
		}

		private void UpdateScrollBar()
		{
			int count = VisibleNodes.Count;
			int rows = Math.Max(1, (ClientSize.Height - HeaderHeight) / m_rowHeight);
			bool needed = count > rows;
			m_scrollBar.Visible = needed;
			if (!needed)
			{
				m_topVisibleIndex = 0;
				return;
			}
			m_topVisibleIndex = Math.Min(m_topVisibleIndex, count - rows);
			m_scrollBar.Minimum = 0;
			m_scrollBar.Maximum = count - 1;
			m_scrollBar.LargeChange = rows;
			m_scrollBar.SmallChange = 1;
			m_scrollBar.Value = m_topVisibleIndex;
		}

		private void OnScroll(object sender, EventArgs e)
		{
			if (m_scrollBar.Value == m_topVisibleIndex)
				return;
			CloseEditor(true);
			m_topVisibleIndex = m_scrollBar.Value;
			Invalidate();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			UpdateScrollBar();
		}

		/// <summary>The columns' left edges and widths; the last visible column fills the rest.</summary>
		private Rectangle GetColumnBounds(TreeListColumn column, int y, int height)
		{
			int x = 0;
			ArrayList columns = VisibleColumns;
			for (int i = 0; i < columns.Count; i++)
			{
				TreeListColumn c = (TreeListColumn)columns[i];
				int width = i == columns.Count - 1 ? Math.Max(c.Width, ClientWidth - x) : c.Width;
				if (c == column)
					return new Rectangle(x, y, width, height);
				x += width;
			}
			return Rectangle.Empty;
		}

		/// <summary>Levels shown left of the node's text: its level, plus one for the root's buttons.</summary>
		private int GetIndentLevels(TreeListNode node)
		{
			return node.Level + (ShowButtons && ShowRoot ? 1 : 0);
		}

		private int GetIndent(TreeListNode node)
		{
			int indent = GetIndentLevels(node) * m_treeLevelWidth + 2;
			if (m_selectImageList != null && (node.ImageIndex >= 0 || node.SelectImageIndex >= 0))
				indent += m_selectImageList.ImageSize.Width + 2;
			return indent;
		}

		private bool HasButton(TreeListNode node)
		{
			return ShowButtons && node.HasChildren && GetIndentLevels(node) > 0;
		}

		private Rectangle GetButtonBounds(TreeListNode node, Rectangle row)
		{
			int size = Math.Min(m_groupButtonSize, m_rowHeight - 2);
			int x = (GetIndentLevels(node) - 1) * m_treeLevelWidth + (m_treeLevelWidth - size) / 2;
			return new Rectangle(x, row.Top + (row.Height - size) / 2, size, size);
		}

		/// <summary>
		/// This stub draws no row indicator column, so rows start at x = 0 and RowIndicator never
		/// comes back. In DevExpress, OptionsView.ShowIndicator is on by default and CalcHitInfo
		/// can report it.
		/// </summary>
		protected TreeListHitInfo GetHitInfo(Point point)
		{
			if (point.Y < HeaderHeight)
			{
				foreach (TreeListColumn column in VisibleColumns)
				{
					Rectangle header = GetColumnBounds(column, 0, HeaderHeight);
					if (header.Contains(point))
						return new TreeListHitInfo(point.X >= header.Right - 3 ? HitInfoType.ColumnEdge : HitInfoType.Column, null, column);
				}
				return new TreeListHitInfo(HitInfoType.BehindColumn, null, null);
			}
			int index = m_topVisibleIndex + (point.Y - HeaderHeight) / m_rowHeight;
			if (point.Y < 0 || index >= VisibleNodes.Count || point.X >= ClientWidth)
				return new TreeListHitInfo(HitInfoType.Empty, null, null);
			TreeListNode node = (TreeListNode)VisibleNodes[index];
			Rectangle row = GetRowBounds(index);
			if (HasButton(node) && GetButtonBounds(node, row).Contains(point))
				return new TreeListHitInfo(HitInfoType.Button, node, null);
			ArrayList columns = VisibleColumns;
			foreach (TreeListColumn column in columns)
			{
				if (GetColumnBounds(column, row.Top, row.Height).Contains(point))
					return new TreeListHitInfo(HitInfoType.Cell, node, column);
			}
			return new TreeListHitInfo(HitInfoType.Empty, node, null);
		}

		public TreeListHitInfo CalcHitInfo(Point point)
		{
			return GetHitInfo(point);
		}

		private Rectangle GetRowBounds(int visibleIndex)
		{
			return new Rectangle(0, HeaderHeight + (visibleIndex - m_topVisibleIndex) * m_rowHeight, ClientWidth, m_rowHeight);
		}

		private Rectangle GetCellBounds(TreeListNode node, TreeListColumn column)
		{
			int index = VisibleNodes.IndexOf(node);
			if (index < 0)
				return Rectangle.Empty;
			Rectangle row = GetRowBounds(index);
			Rectangle cell = GetColumnBounds(column, row.Top, row.Height);
			if (IsFirstVisibleColumn(column))
			{
				int indent = GetIndent(node);
				cell.X += indent;
				cell.Width -= indent;
			}
			return cell;
		}

		private bool IsFirstVisibleColumn(TreeListColumn column)
		{
			ArrayList columns = VisibleColumns;
			return columns.Count > 0 && columns[0] == column;
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			ArrayList columns = VisibleColumns;
			if (ShowHeader)
			{
				foreach (TreeListColumn column in columns)
				{
					Rectangle r = GetColumnBounds(column, 0, HeaderHeight);
					ControlPaint.DrawButton(g, r, ButtonState.Normal);
					r.Inflate(-3, 0);
					DrawText(g, column.Caption, Font, SystemColors.ControlText, r);
				}
			}

			ArrayList nodes = VisibleNodes;
			int last = Math.Min(nodes.Count, m_topVisibleIndex + VisibleRowCount + 1);
			for (int i = m_topVisibleIndex; i < last; i++)
				DrawRow(g, (TreeListNode)nodes[i], i, columns);
			if (m_borderStyle != BorderStyles.NoBorder)
				g.DrawRectangle(SystemPens.ControlDark, 0, 0, ClientWidth - 1, ClientSize.Height - 1);
		}

		private void DrawRow(Graphics g, TreeListNode node, int index, ArrayList columns)
		{
			Rectangle row = GetRowBounds(index);
			Color back = BackColor;
			Color fore = ForeColor;
			Font font = Font;
			ApplyStyle(m_styles[(index % 2) == 0 ? "EvenRow" : "OddRow"], ref back, ref fore, ref font);
			// The even-row appearance applies here whenever its own options say so. DevExpress
			// also needs OptionsView.EnableAppearanceEvenRow for it. No appearance other than
			// EvenRow is read by this stub.
			if ((index % 2) == 0 && m_appearance.EvenRow.Options.UseBackColor)
				back = m_appearance.EvenRow.BackColor;
			if ((index % 2) == 0 && m_appearance.EvenRow.Options.UseForeColor)
				fore = m_appearance.EvenRow.ForeColor;
			if (m_selection.Contains(node))
				ApplyStyle(m_styles["SelectedRow"], ref back, ref fore, ref font);
			if (node == m_focusedNode)
				ApplyStyle(m_styles["FocusedRow"], ref back, ref fore, ref font);

			int indent = GetIndent(node);
			using (Brush brush = new SolidBrush(back))
				g.FillRectangle(brush, new Rectangle(indent, row.Top, row.Width - indent, row.Height));

			if (m_selectImageList != null)
			{
				int image = node == m_focusedNode && node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex;
				if (image >= 0 && image < m_selectImageList.Images.Count)
				{
					Size size = m_selectImageList.ImageSize;
					g.DrawImage(m_selectImageList.Images[image], GetIndentLevels(node) * m_treeLevelWidth + 1, row.Top + (row.Height - size.Height) / 2, size.Width, size.Height);
				}
			}

			if (HasButton(node))
			{
				Rectangle button = GetButtonBounds(node, row);
				g.FillRectangle(SystemBrushes.Window, button);
				g.DrawRectangle(SystemPens.ControlDark, button);
				int mid = button.Top + button.Height / 2;
				g.DrawLine(SystemPens.WindowText, button.Left + 2, mid, button.Right - 2, mid);
				if (!node.Expanded)
				{
					int center = button.Left + button.Width / 2;
					g.DrawLine(SystemPens.WindowText, center, button.Top + 2, center, button.Bottom - 2);
				}
			}

			foreach (TreeListColumn column in columns)
			{
				Rectangle cell = GetCellBounds(node, column);
				object value = node.GetValue(column.AbsoluteIndex);
				if (column.ColumnEdit is RepositoryItemCheckEdit)
				{
					int size = Math.Min(13, cell.Height - 2);
					Rectangle box = new Rectangle(cell.Left + 2, cell.Top + (cell.Height - size) / 2, size, size);
					bool check = value != null && !(value is DBNull) && Convert.ToBoolean(value);
					ControlPaint.DrawCheckBox(g, box, check ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
					continue;
				}
				string text = column.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(value)
					: (value == null || value is DBNull ? String.Empty : value.ToString());
				if (m_optionsView.ShowVertLines)
					g.DrawLine(SystemPens.ControlLight, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
				cell.Inflate(-2, 0);
				DrawText(g, text, font, fore, cell);
			}
			if (m_optionsView.ShowHorzLines)
				g.DrawLine(SystemPens.ControlLight, indent, row.Bottom - 1, row.Right, row.Bottom - 1);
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
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			TreeListHitInfo hit = GetHitInfo(new Point(e.X, e.Y));
			if (hit.HitInfoType == HitInfoType.Button)
			{
				hit.Node.Expanded = !hit.Node.Expanded;
				return;
			}
			// Header hits stop here, so a header click neither sorts nor resizes a column, unlike
			// in DevExpress.
			if (hit.Node == null || e.Button != MouseButtons.Left)
				return;

			bool wasFocused = hit.Node == m_focusedNode;
			Keys modifiers = Control.ModifierKeys;
			if (MultiSelect && (modifiers & Keys.Control) != 0)
			{
				if (m_selection.Contains(hit.Node))
					m_selection.Remove(hit.Node);
				else
					m_selection.Add(hit.Node);
				SetFocusedNode(hit.Node);
			}
			else if (MultiSelect && (modifiers & Keys.Shift) != 0 && m_focusedNode != null)
			{
				SelectRange(m_focusedNode, hit.Node);
				SetFocusedNode(hit.Node);
			}
			else if (MultiSelect && m_selection.Contains(hit.Node))
			{
				// A press inside a multi-selection keeps it, so the set can be dragged.
				m_focusedNode = hit.Node;
				Invalidate();
				if (!wasFocused && AfterFocusNode != null)
					AfterFocusNode(this, new NodeEventArgs(hit.Node));
			}
			else
			{
				SetFocusedNode(hit.Node);
			}

			if (hit.HitInfoType == HitInfoType.Cell && Editable && hit.Column.OptionsColumn.AllowEdit)
			{
				if (hit.Column.ColumnEdit is RepositoryItemCheckEdit && !hit.Column.ColumnEdit.ReadOnly)
				{
					object value = hit.Node.GetValue(hit.Column.AbsoluteIndex);
					bool check = value != null && !(value is DBNull) && Convert.ToBoolean(value);
					hit.Node.SetValue(hit.Column.AbsoluteIndex, !check);
				}
				else if (wasFocused)
				{
					ShowEditor(hit.Node, hit.Column);
				}
			}
		}

		private void SelectRange(TreeListNode from, TreeListNode to)
		{
			int a = VisibleNodes.IndexOf(from);
			int b = VisibleNodes.IndexOf(to);
			if (a < 0 || b < 0)
				return;
			BeginUpdate();
			m_selection.Clear();
			for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++)
				m_selection.Add((TreeListNode)VisibleNodes[i]);
			EndUpdate();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			TopVisibleNodeIndex = m_topVisibleIndex - e.Delta / 40;
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			if (CalcNodeDragImageIndex != null)
			{
				TreeListHitInfo hit = GetHitInfo(PointToClient(new Point(e.X, e.Y)));
				// Any ImageIndex the handler sets is never read back, so no drag image is drawn,
				// unlike in DevExpress, which shows the chosen image by the target node.
				CalcNodeDragImageIndex(this, new CalcNodeDragImageIndexEventArgs(hit.Node, e.Effect == DragDropEffects.None ? -1 : 0, e));
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageUp:
				case Keys.PageDown:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			switch (e.KeyCode)
			{
				case Keys.Up:
					MoveBy(-1);
					break;
				case Keys.Down:
					MoveBy(1);
					break;
				case Keys.PageUp:
					MoveBy(-VisibleRowCount);
					break;
				case Keys.PageDown:
					MoveBy(VisibleRowCount);
					break;
				case Keys.Home:
					MoveFirst();
					break;
				case Keys.End:
					MoveLast();
					break;
				case Keys.Right:
					if (m_focusedNode != null && m_focusedNode.HasChildren)
						m_focusedNode.Expanded = true;
					break;
				case Keys.Left:
					if (m_focusedNode != null)
					{
						if (m_focusedNode.Expanded)
							m_focusedNode.Expanded = false;
						else if (m_focusedNode.ParentNode != null)
							SetFocusedNode(m_focusedNode.ParentNode);
					}
					break;
				case Keys.F2:
					// F2 always edits the first visible column, since this stub keeps no focused
					// column, while DevExpress opens the editor of the focused cell.
					if (m_focusedNode != null && Editable)
					{
						ArrayList columns = VisibleColumns;
						if (columns.Count > 0)
							ShowEditor(m_focusedNode, (TreeListColumn)columns[0]);
					}
					break;
				default:
					return;
			}
			e.Handled = true;
		}
		#endregion

		#region In-place editor
		private void ShowEditor(TreeListNode node, TreeListColumn column)
		{
			CloseEditor(true);
			RepositoryItem item = column.ColumnEdit;
			if (item != null && item.ReadOnly)
				return;
			// A column without ColumnEdit always gets a TextEdit here, while DevExpress picks its
			// default editor from the column's data type, such as a check edit for bool.
			m_editor = item != null ? item.CreateEditor() : new TextEdit();
			m_editNode = node;
			m_editColumn = column;
			m_editor.Bounds = GetCellBounds(node, column);
			m_editor.EditValue = node.GetValue(column.AbsoluteIndex);
			m_editor.KeyDown += new KeyEventHandler(OnEditorKeyDown);
			m_editor.Leave += new EventHandler(OnEditorLeave);
			Controls.Add(m_editor);
			m_editor.Focus();
		}

		private void OnEditorKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				CloseEditor(e.KeyCode == Keys.Enter);
				Focus();
				e.Handled = true;
			}
		}

		private void OnEditorLeave(object sender, EventArgs e)
		{
			CloseEditor(true);
		}

		/// <summary>Closes the open editor; with save its value goes into the cell.</summary>
		private void CloseEditor(bool save)
		{
			BaseEdit editor = m_editor;
			if (editor == null)
				return;
			m_editor = null;
			editor.Leave -= new EventHandler(OnEditorLeave);
			if (save)
				m_editNode.SetValue(m_editColumn.AbsoluteIndex, editor.EditValue);
			Controls.Remove(editor);
			editor.Dispose();
			m_editNode = null;
			m_editColumn = null;
		}
		#endregion
	}
}
