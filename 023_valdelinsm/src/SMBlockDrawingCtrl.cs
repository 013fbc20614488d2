/*
 * Draws a port group's plugin stack as a grid of boxes and lets the user rename a box in place.
 * PopulateBlockImage rebuilds every shape. The stack root goes in column 0 and each child one
 * column right of its parent. m_currentRow moves down only after a leaf, so each leaf gets its own
 * row and a parent shares the row of its first child. Global plugins are laid out in one row and
 * pinned to a band at the bottom of the scroll area, which is repositioned on resize. F2 opens a
 * text box over the focused shape, and committing it stores the text as the node's comment and
 * raises BlockRenameComplete.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;

namespace valdelin.sm
{
	public class SMBlockDrawingCtrl : valdelin.gt.BlockDrawingCtrl
	{
		/// <summary>
		/// Height in pixels of the globals band. It is added to the scroll height only when globals
		/// exist.
		/// </summary>
		int					m_globalAreaHeight = 50;
		ArrayList			m_globals;
		Color				m_globalBackColor;
		Color				m_globalTextColor;
		/// <summary>
		/// Row for the next stack shape. It advances only after a leaf node has been placed.
		/// </summary>
		int					m_currentRow = 0;
		
		int					m_maxEditLength = 25;
		valdelin.gt.TextEdit			m_edit = null;
		/// <summary>
		/// Node under rename. It is null when no edit is active or after a cancel, which makes
		/// HideEdit skip saving.
		/// </summary>
		valdelin.clcs.StackElementPlugin	m_editNode = null;

        int m_defaultW = 110;
        int m_defaultH = 25;

        ContextMenu m_contextMenuItem = null;
        ContextMenu m_contextMenuNonItem = null;

		public SMBlockDrawingCtrl()
		{
			m_edit = null;
			m_globalBackColor = BackColor;
			m_globalTextColor = SystemColors.WindowText;
			m_globals = new ArrayList();
		}

		public Color GlobalBackColor { get { return m_globalBackColor; } set { m_globalBackColor = value; } }
		public Color GlobalTextColor { get { return m_globalTextColor; } set { m_globalTextColor = value; } }

		public void PopulateBlockImage(valdelin.clcs.PortGroup group)
		{
			// Everything is reset before the null check, so a null group leaves an empty drawing.
			m_currentRow = 0;
			Shapes.Clear();
			m_globals.Clear();

			if (group == null)
				return;
				
			valdelin.clcs.StackElementPlugin root = group.stack;
			SMBlockDrawingShape parentshape = AddNodeToImage(0, root, null);
		
			if(root.childrenList.Count == 0)
				m_currentRow++;
                		
			AddNodesToImage(1, root.childrenList, parentshape);	
		
			// Runs after the stack, so the row reset inside it cannot disturb stack placement.
			// Global shapes go into Shapes and also into m_globals.
			AddGlobalNodesToImage(0, group.globalPluginList);	
			
			// The scroll size must be set first, because RecalcGlobalLayout reads
			// AutoScrollMinSize to find the bottom of the band.
			AutoScrollMinSize = CalcMinScrollSize();
			RecalcGlobalLayout();
			
		}
		
		public bool SelectElement(valdelin.clcs.StackElementPlugin node)
		{
			SMBlockDrawingShape shape = GetShape(node._ObjectId);
			if(shape != null)
			{
				SelectShape(shape);
				return true;
			}

			return false;
		}

		//note: only use this when you know the other properties are unchanged so you dont have to
		//re-populat the whole drawing
		public void UpdateNodeText(SMBlockDrawingShape shape)
		{
			// The text is the node's comment if set, otherwise its name, otherwise its type.
			shape.Text = TestServerUtil.GetNodeText( shape.Node);
		}
		public void UpdateNodeText(valdelin.clcs.StackElementPlugin node)
		{
			SMBlockDrawingShape shape = GetShape(node._ObjectId);
			if(shape != null)
			{
				shape.Text = TestServerUtil.GetNodeText(node);
			}
			// Repaints even when no shape holds the node.
			Invalidate();
		}
		public void RenameNode()
		{
			// The editor is created once, on first use. Its handlers are wired only then, so they
			// are never attached twice.
			if(m_edit == null)
			{
				m_edit = new valdelin.gt.TextEdit();
				m_edit.BorderStyle= BorderStyle.None;
				m_edit.AutoSize = false;
				m_edit.Leave += new System.EventHandler(OnEditLeave);
				m_edit.PreProcessKeyDown += new valdelin.gt.FilterEdit.PreProcessKeyDownEventHandler(OnEditPreProcessKeyDown);
				m_edit.Font = Font;
				m_edit.MaxLength = m_maxEditLength;
				// Leaving the whole control also commits a pending rename.
				Leave += new System.EventHandler(OnEditLeave);

				Controls.Add(m_edit);
			}
			SMBlockDrawingShape shape = FocusedShape as SMBlockDrawingShape;
			if(shape == null)
				return;

			Rectangle r = shape.Rectangle;
			// Shrinks each side by 4 px, so a 110x25 box gets a 102x17 editor.
			r.Inflate(-4,-4);

			m_editNode = shape.Node;

			// Shape rectangles are in content coordinates. Adding AutoScrollPosition, which is
			// negative when scrolled, places the child editor in client coordinates.
			m_edit.Location = new Point(r.Location.X + AutoScrollPosition.X, r.Location.Y + AutoScrollPosition.Y);
			m_edit.Size = r.Size;
			m_edit.Text = TestServerUtil.GetNodeText(m_editNode);
			m_edit.SelectAll();
			m_edit.Show();
			m_edit.Focus();
		}
		public delegate void BlockRenameCompleteEventHandler(object sender, SMBlockDrawingShape shape);
		public delegate void PreShowContextMenuEventHandler(object sender, SMBlockDrawingShape shape);

		public event PreShowContextMenuEventHandler PreShowContextMenu; 
		public event BlockRenameCompleteEventHandler BlockRenameComplete;

		private SMBlockDrawingShape GetShape(long nodeid)
		{
			foreach(SMBlockDrawingShape shape in Shapes)
			{
				// A linear search by object id. Shapes without a node are skipped and the first
				// match wins.
				if((shape.Node != null) && (shape.Node._ObjectId == nodeid))
					return shape;
			}
			return null;
		}

		////////////////////////////
		int gridX(int x)
		{
			// Columns are 130 px apart (110 box plus 20 gap) after a 20 px margin. For example,
			// column 2 starts at 2*130+20 = 280.
			return  x * (m_defaultW + 20) + 20;
		}
		int gridY(int y)
		{
			// Rows are 35 px apart. For example, row 3 starts at 3*35+20 = 125.
			return y * (m_defaultH + 10) + 20;
		}
		private SMBlockDrawingShape AddNodeToImage(int col, valdelin.clcs.StackElementPlugin node, SMBlockDrawingShape parentshape)
		{
			int xGrid = col;
			int yGrid = m_currentRow;

            SMBlockDrawingShape shape = new SMBlockDrawingShape(node, gridX(xGrid), gridY(yGrid), m_defaultW, m_defaultH);
			
			shape.Node = node;
			// Node must be set first, because the text is read from shape.Node.
			UpdateNodeText(shape);
			
			Shapes.Add(shape);

			if(parentshape != null)
				parentshape.AddConnectedNeighbor(shape);
				
			return shape;
		}
		private void AddNodesToImage(int col, valdelin.clcs.StackElementPlugin.StackElementPlugin_List items, SMBlockDrawingShape parentshape)
		{
			for(int i = 0; i < items.Count; i++)
			{
				valdelin.clcs.StackElementPlugin node = items[i];
				SMBlockDrawingShape shape = AddNodeToImage(col,  node, parentshape);

				// Children are placed depth-first before the row advances. Example: root R with
				// children A(A1, A2) and B gives R and A on row 0, A1 on row 0 col 2, A2 on row 1,
				// and B on row 2.
				AddNodesToImage(col+1, node.childrenList, shape);
				
				if(node.childrenList.Count == 0)
					m_currentRow++;
			}
		}
		
		protected override void PaintBackground( Graphics dc)
		{
			Rectangle r = ClientRectangle;

			// Paints at least the full scroll size so the globals band sits at the bottom of the
			// content, not of the visible area, and a horizontal scroll leaves nothing unpainted.
			if(r.Height < AutoScrollMinSize.Height)
				r.Height = AutoScrollMinSize.Height;
			// The painted area covers at least the full scroll size, so the band sits below all
			// content.
			if(r.Width < AutoScrollMinSize.Width)
				r.Width = AutoScrollMinSize.Width;

			SolidBrush backbr = new SolidBrush(BackColor);

			dc.FillRectangle(backbr, r);
			
			// The band takes the last m_globalAreaHeight pixels. With a height of 400 it spans 350
			// to 400.
			r.Y = r.Bottom - m_globalAreaHeight;
			r.Height = m_globalAreaHeight;
			
			PaintGlobals(dc, r);
		}
		
		protected void PaintGlobals(Graphics dc, Rectangle r)
		{
			if(m_globals.Count == 0)
				return;
				
			// An alpha of 80 out of 255 gives a translucent tint of the global back colour.
			Color backcolor = Color.FromArgb(80, m_globalBackColor);

			SolidBrush back = new SolidBrush(backcolor);
			SolidBrush text = new SolidBrush(m_globalTextColor);
		
			dc.FillRectangle(back, r);
		
			StringFormat fmt = new StringFormat();
			fmt.Alignment = StringAlignment.Near;
			fmt.LineAlignment = StringAlignment.Near;
			
			// The frame is drawn 2 px inside the band, and the label is shifted 3 px right of the
			// frame.
			r.Inflate(-2,-2);
			Pen light = SystemPens.ControlDark;
			Pen dark  = SystemPens.ControlDark;
			dc.DrawLine(dark,  r.Left, r.Bottom, r.Right, r.Bottom);
			dc.DrawLine(dark,  r.Right, r.Bottom, r.Right, r.Top);

			dc.DrawLine(light, r.Left, r.Top, r.Left, r.Bottom);
			dc.DrawLine(light, r.Left, r.Top, r.Right, r.Top);
			
			r.Offset(3, 0);
			dc.DrawString("Globals", Font, text, r, fmt);
		}
		
		
		public Size CalcMinScrollSize()
		{
			// Adds the band height to the base size only when there are globals to show.
			Size	sz = base.CalcMinScrollSize();
			if(m_globals.Count > 0)
			{
				sz.Height += m_globalAreaHeight;
			}
			return sz;
		}
		

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// The band follows the bottom edge, so the globals are recentred after every resize.
			RecalcGlobalLayout();
		}
		
		private void RecalcGlobalLayout()
		{
			if (m_globals != null && m_globals.Count > 0)
			{
				Rectangle r = ClientRectangle;

				if(r.Height < AutoScrollMinSize.Height)
					r.Height = AutoScrollMinSize.Height;
			
				foreach(SMBlockDrawingShape shape in m_globals)
				{
					Point p = shape.CenterPoint;
					// The centre sits 5 px below the middle of the band. With a height of 400, y =
					// 400-25+5 = 380.
					p.Y = r.Height - m_globalAreaHeight/2 + 5;
					shape.CenterPoint = p;	
				}

				//force re-calc of page; else, one or two pixel weirdness
				BuildShapeGridMap();
			}
		}
		private void AddGlobalNodesToImage(int col, valdelin.clcs.PortGroup.StackElementPlugin_List items)
		{
			// Globals are first placed on row 0 in successive columns. Only their Y is later
			// replaced by RecalcGlobalLayout.
			m_currentRow = 0;
			for(int i = 0; i < items.Count; i++)
			{
				valdelin.clcs.StackElementPlugin node = items[i];

				SMBlockDrawingShape shape = AddNodeToImage(col++, node, null);
				
				m_globals.Add(shape);
				
			}		
		}
	
	/// <summary>
	/// Backs onto the same field as ContextMenuItem, so setting either one changes both.
	/// </summary>
	public ContextMenu ContextMenu
	{
		get
		{
			return m_contextMenuItem;
		}
		set
		{
			m_contextMenuItem = value;
		}


	}



        public ContextMenu ContextMenuItem
        {
            get
            {
                return m_contextMenuItem;
            }
            set
            {
                m_contextMenuItem = value;
            }
         }


        public ContextMenu ContextMenuNonItem
        {
            get
            {
                return m_contextMenuNonItem;
            }
            set
            {
                m_contextMenuNonItem = value;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Any click commits a pending rename before the base handler changes the selection.
            HideEdit(true);
            base.OnMouseDown(e);

            // Wire in right-click context menu
            if (e.Button == MouseButtons.Right)
            {
                // Raised before the menu is chosen, so subscribers can adjust menus. The shape
                // passed may be null.
                if (this.PreShowContextMenu != null)
                    this.PreShowContextMenu(this, FocusedShape as SMBlockDrawingShape);

                // The menu is picked from the focus left by the base handler. The non-item menu is
                // used when nothing is focused.
                if (FocusedShape == null)
                    base.ContextMenu = ContextMenuNonItem;
                else
                    base.ContextMenu = ContextMenu;
            }
            
        }

		
		
		void OnEditPreProcessKeyDown(object sender, KeyEventArgs e)
		{
			// Keys are ignored unless a rename is in progress. Escape discards the text and the
			// second recognised key saves it.
			if(m_editNode == null)
				return;
				
			//esc
			if(e.KeyValue == 0x1b)
			{
				HideEdit(false);
				e.Handled = true;
			}
			else if(e.KeyValue == 0x0d)
			{
				HideEdit(true);
				e.Handled = true;
			}
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// F2 starts a rename before the base handler sees the key.
			if(e.KeyCode == Keys.F2)
				RenameNode();

			base.OnKeyDown(e);
		}
		private void HideEdit(bool save)
		{
			if(m_edit == null)
				return;
			
			// Cleared before Hide. If hiding raises Leave, the resulting HideEdit(true) then finds
			// no node and saves nothing.
			if(!save)
				m_editNode = null;
			m_edit.Hide();
			if(save)
			{
				SMBlockDrawingShape shape = FocusedShape as SMBlockDrawingShape;
				// A save needs both a focused shape and a live edit node.
				if(shape == null)
					return;
				if(m_editNode == null)
					return;
					
				// The rename is stored as the comment, which GetNodeText prefers over name and
				// type.
				m_editNode.comment = m_edit.Text;
				UpdateNodeText(shape);
				    
				if (BlockRenameComplete != null)
					BlockRenameComplete(this, shape);
			}
			m_editNode = null;
			Focus();
		}
		private void OnEditLeave(object sender, System.EventArgs e)
		{
			HideEdit(true);
		}
	}
}
