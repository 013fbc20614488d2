/*
 * A settings dialog that pairs a tree of page names on the left with a panel on the right showing
 * one UserControl page at a time. AddPage hides each page, docks it into the panel, appends a tree
 * node whose Tag holds the page, and records that node in an ordered list. Focusing a node shows
 * that node's page, hides the others and copies the page's name into the title label. On load, the
 * form's minimum size is set so the largest page added before then still fits.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraTreeList; 
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors; 

namespace valdelin.gt {
	public class TreePropertyDialog : Form {
		/// <summary>
		/// Nodes in the order their pages were added; SelectPage(int) indexes into this list, and
		/// page hiding and GetPages walk it.
		/// </summary>
		ArrayList m_nodes;

		protected IxlevikTree    m_tree;
		protected Label       m_title;
		SimpleButton          m_help;
		SimpleButton          m_cancel;
		SimpleButton          m_ok;
		Panel                 m_panel;
		GroupBox              m_seperator;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts at 50 and only grows in AddPage, to the largest page width or height seen.
		/// </summary>
		private int m_minPageWidth = 50;
		private int m_minPageHeight = 50;
		
		public TreePropertyDialog() {
			
			InitializeComponent();

			m_nodes = new ArrayList();
			// The single unnamed column holds each node's display text, written through node[0].
			TreeListColumn columnZero = m_tree.Columns.Add("");
			columnZero.VisibleIndex = 0;
		}

		public TreeListNode AddPage(UserControl page) {
			return AddPage(page,null);
		}

		public TreeListNode AddPage(UserControl page, TreeListNode parentNode) {
			if (page == null) {
				return null;
			}

			if (page.Width >m_minPageWidth) {
				m_minPageWidth = page.Width;
			
			}
			if (page.Height >m_minPageHeight) {
				m_minPageHeight = page.Height;
			}
			page.Visible      = false;
			page.TabIndex     = m_tree.TabIndex + 1;
			page.Dock         = DockStyle.Fill;

			// A null parentNode makes the new node a root.
			TreeListNode node = m_tree.AppendNode(null, parentNode);
			node[0] = GetPageName(page);
			node.Tag= page;
			m_nodes.Add(node);

			m_panel.Controls.Add(page);
			
			return node;
		}

		public void SelectPage(int index) {
			if (index >=0 && index < m_nodes.Count) {
				TreeListNode node = (TreeListNode)m_nodes[index];
				SelectPage(node);
			}
		}
		public void SelectPage(UserControl page) {
			UserControl xpage;
			foreach(TreeListNode node in m_nodes) {
				xpage = (UserControl)node.Tag;
				if (xpage == page) {
					// Focusing the node raises AfterFocusNode, whose handler OnTreeSelect does the
					// showing and hiding.
					m_tree.FocusedNode = node;
					page.Focus();
					return;
				}
			}
		}
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent() {
			m_seperator = new GroupBox();
			m_tree = new IxlevikTree();
			m_title = new Label();
			m_help = new SimpleButton();
			m_cancel = new SimpleButton();
			m_ok = new SimpleButton();
			m_panel = new Panel();
			
			((ISupportInitialize)(m_tree)).BeginInit();
			this.SuspendLayout();
			
			// 
			// m_seperator
			//
			m_seperator.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			m_seperator.Location = new Point(0, 233);
			m_seperator.Name = "m_seperator";
			m_seperator.Size = new Size(436, 8);
			m_seperator.TabIndex = 3;
			m_seperator.TabStop = false;
			// 
			// m_tree
			// 
			m_tree.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
			m_tree.BehaviorOptions = (DevExpress.XtraTreeList.BehaviorOptionsFlags)163844;
			m_tree.GroupButtonSize = 12;
			m_tree.Location = new Point(5, 5);
			m_tree.Name = "m_tree";
			m_tree.RowHeight = 18;
			m_tree.ShowDragNodeImage = true;
			m_tree.Size = new Size(127, 226);
			m_tree.Styles.AddReplace("EvenRow", new DevExpress.Utils.ViewStyle("EvenRow", "IxlevikTree", ((Font)(new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)(0)))), "", DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseBackColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, SystemColors.Window, SystemColors.WindowText));
			m_tree.Styles.AddReplace("FocusedCell", new DevExpress.Utils.ViewStyle("FocusedCell", "IxlevikTree", ((Font)(new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)(0)))), "", DevExpress.Utils.StyleOptions.None, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, SystemColors.Window, SystemColors.WindowText));
			m_tree.Styles.AddReplace("SelectedRow", new DevExpress.Utils.ViewStyle("SelectedRow", "IxlevikTree", ((Font)(new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)(0)))), "", DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseBackColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, SystemColors.Highlight, SystemColors.HighlightText));
			m_tree.Styles.AddReplace("FocusedRow", new DevExpress.Utils.ViewStyle("FocusedRow", "IxlevikTree", ((Font)(new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)(0)))), "", DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseBackColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, SystemColors.Highlight, SystemColors.HighlightText));
			m_tree.TabIndex = 0;
			m_tree.ViewOptions = (DevExpress.XtraTreeList.ViewOptionsFlags)518;
			m_tree.AfterFocusNode += new NodeEventHandler(OnTreeSelect);
			// 
			// m_title
			// 
			m_title.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			m_title.BackColor = SystemColors.ControlDark;
			m_title.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
			m_title.ForeColor = SystemColors.HighlightText;
			m_title.Location = new Point(138, 5);
			m_title.Name = "m_title";
			m_title.Size = new Size(294, 19);
			m_title.TabIndex = 1;
			m_title.Text = "title";
			m_title.TextAlign = ContentAlignment.MiddleLeft;
			//
			// m_help
			//
			m_help.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
			m_help.Location = new Point(353, 247);
			m_help.Name = "m_help";
			m_help.TabIndex = 6;
			m_help.Text = "&Help";
			m_help.Click += new EventHandler(OnDoHelp);

			//
			// m_cancel
			//
			m_cancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
			m_cancel.DialogResult = DialogResult.Cancel;
			m_cancel.Location = new Point(273, 247);
			m_cancel.Name = "m_cancel";
			m_cancel.TabIndex = 5;
			m_cancel.Text = "&Cancel";
			//
			// m_ok
			//
			m_ok.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
			m_ok.DialogResult = DialogResult.OK;
			m_ok.Location = new Point(192, 247);
			m_ok.Name = "m_ok";
			m_ok.TabIndex = 4;
			m_ok.Text = "&OK";
			// 
			// m_panel
			// 
			m_panel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			m_panel.Location = new Point(138, 27);
			m_panel.Name = "m_panel";
			m_panel.Size = new Size(294, 204);
			m_panel.TabIndex = 2;
			//
			// TreePropertyDialog
			//
			this.AcceptButton = m_ok;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.CancelButton = m_cancel;
			this.ClientSize = new Size(435, 275);
			this.Controls.AddRange(new Control[] {m_panel, m_help, m_title, m_tree, m_seperator, m_cancel, m_ok});
			this.Name = "TreePropertyDialog";
			this.Text = "TreePropertyDialog";
			this.Load += new EventHandler(OnFormLoad);
			((ISupportInitialize)(m_tree)).EndInit();

			this.ResumeLayout(false);
		}

		protected Rectangle CalcPageRect() {
			int top = m_title.Location.Y + m_title.Height;
			int bottom = m_seperator.Top;
			
			// The height works out to bottom minus top; for example, title Y 5 and height 19 give
			// top 24, and a separator top of 233 gives a rectangle at Y 26 with height 209.
			return new Rectangle(m_title.Location.X, top+2, m_title.Width, bottom-2-top+2); 
		}
		protected virtual Size GetMinSubPageSize() {
			return new Size(m_minPageWidth,m_minPageHeight);
		}
		
		protected virtual void CalcAndSetMinSize() {
			Rectangle pageRect = CalcPageRect();
			Size      pageSize = GetMinSubPageSize();

			// The delta is everything around the page area, such as the tree, the buttons and the
			// window frame; with a delta of 149 and a 300-wide page, the minimum width is 449.
			int deltaWidth  = this.Size.Width - pageRect.Width;
			int deltaHeight = this.Size.Height - pageRect.Height;
			
			int minPageWidth  = pageSize.Width;
			int minPageHeight = pageSize.Height;

			this.MinimumSize = new Size(minPageWidth + deltaWidth,minPageHeight + deltaHeight);
		}

		protected Control[] GetPages() {
			ArrayList pages = new ArrayList();
			foreach(TreeListNode node in m_nodes) {
				if (node.Tag is Control) {
					pages.Add(node.Tag);
				}
			}
			return (Control[])pages.ToArray(typeof(Control));
		}

		//////////////////////////
		///  Callbacks
		/////////////////////////
		
		void OnFormLoad(object sender,EventArgs e) {
			CalcAndSetMinSize();
		}
		
		UserControl GetSelectedPage() {
			// Only the first selected node is considered.
			TreeListNode node = m_tree.Selection[0];
			if (node != null && node.Tag != null) {
				return (UserControl)node.Tag;
			}
			return null;
		}

		void SelectPage(TreeListNode node) {
			UserControl selected = (UserControl)node.Tag;
			UserControl page;
			foreach(TreeListNode pageNode in m_nodes) {
				page = (UserControl)pageNode.Tag;
				if (page != null) {
					if (page != selected) {
						page.Visible = false;
					}
				}
			}

			if (selected != null) {
				selected.Visible = true;
				m_title.Text     = GetPageName(selected);
			}
		}

		void OnTreeSelect(object sender,NodeEventArgs e) {
			SelectPage(e.Node);
		}
		
		string GetPageName(UserControl page) {
			// An empty Text falls back to the control's Name.
			if (page.Text.Length > 0) {
				return page.Text;
			}
			return page.Name;
		}
		/// <summary>
		/// Override point for the Help button; the base version does nothing.
		/// </summary>
		protected virtual void OnDoHelp() {}
		void OnDoHelp(object sender, EventArgs e) {
			OnDoHelp();
		}
	}
}
