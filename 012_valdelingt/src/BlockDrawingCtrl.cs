using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace valdelin.gt
{
	/// <summary>
	/// User control that draws connected shapes, tracks one focused shape and moves focus by mouse
	/// click or arrow keys. It relies on AutoScroll offsets to map between screen and drawing
	/// coordinates.
	/// </summary>
	public class BlockDrawingCtrl : System.Windows.Forms.UserControl
	{
		// shapes maintained by this control
		private BlockDrawingShapeList m_shapes;
		private BlockDrawingShape m_focused;
		/// <summary>
		/// Grid of shape indexes keyed by row and column, used only for arrow-key navigation. It is
		/// rebuilt by CalcMinScrollSize, or lazily when empty, so it can trail changes to m_shapes.
		/// </summary>
		private RowColMap m_shapeGridMap;
		/// <summary>
		/// Grid cell size in pixels. Centers within the same 5-pixel band share a column or row,
		/// e.g. X 100..104 all map to column 20.
		/// </summary>
		private int m_shapeGridXResolution = 5;
		private int m_shapeGridYResolution = 5;
		
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		// selection changing COMLIKE callback
		public delegate void SelectionChanging(System.Object Sender, BlockDrawingShape curShape, BlockDrawingShape newShape, ref bool i_cancel);
		/// <summary>
		/// Raised before focus moves. A handler may set i_cancel to keep the current shape.
		/// </summary>
		public event SelectionChanging SelectionChangingEvent;

		// selection changed COMLIKE callback
		public delegate void SelectionChanged(System.Object Sender, BlockDrawingShape newShape);
		public event SelectionChanged SelectionChangedEvent;

		/// <summary>
		/// Replacing the list leaves m_focused and the grid pointing at the old shapes until Clear
		/// or a grid rebuild.
		/// </summary>
		public BlockDrawingShapeList Shapes
		{
			get
			{
				return m_shapes;
			}
			
			set
			{
				m_shapes = value;
			}
		}

		public BlockDrawingShape FocusedShape
		{
			get
			{
				return m_focused;
			}
		}

		public BlockDrawingCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// This control can get focus... needed for keyboard handling.
			TabStop = true;

			// create the shape lis
			m_shapes = new BlockDrawingShapeList();
			// Starts empty. GetShape fills it on first use when RowCount is zero.
			m_shapeGridMap = new RowColMap();

			// set up some styles...
			SetStyle(ControlStyles.DoubleBuffer, true);
			// AllPaintingInWmPaint together with the empty OnPaintBackground makes OnPaint the
			// only painter, which avoids flicker with double buffering.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
		
			Font = new Font("Arial", 8.0F);
		}

		// initializes the diagram with no shapes
		public void Clear()
		{
			m_shapes.Clear();
			// Dropping focus directly raises no selection events.
			m_focused = null;
		}

		// calculate scroll rectangle for given set of shapes
		public Size CalcMinScrollSize()
		{
			// build shape grid...
			BuildShapeGridMap();

			// Shapes are laid out in positive coordinates, so the extent starts at zero and an
			// empty list yields 20 x 20.
			int maxright = 0;
			int maxbottom = 0;
			int maxval;
			int maxval2;

			foreach (BlockDrawingShape shape in m_shapes)
			{
				// Right edge is center plus half width, e.g. center 100 and width 61 give 130,
				// because integer halving rounds down.
				maxval = shape.CenterPoint.X + shape.Size.Width / 2;
				if (maxval > maxright)
					maxright = maxval;

				maxval2 = shape.CenterPoint.Y + shape.Size.Height / 2;
				if (maxval2 > maxbottom)
					maxbottom = maxval2;
			} // loop thru shapes
				
			// A 20-pixel margin past the farthest shape; EnsureVisible uses the same 20.
			maxright += 20;
			maxbottom += 20;

			// Returned rather than assigned; the caller is expected to set AutoScrollMinSize from
			// it.
			return new Size(maxright, maxbottom);
		}

		// public version of SetNewSelection
		public void SelectShape(BlockDrawingShape Shape)
		{
			SetNewSelection(Shape);
		}

		// scroll as needed to make rectangle visible
		public virtual void EnsureVisible(BlockDrawingShape Shape)
		{
			if (Shape == null)
				return;

			Rectangle Rect = Shape.Rectangle;
			// AutoScrollPosition is zero or negative, so the offset turns drawing coordinates into
			// client coordinates.
			Rect.Offset(AutoScrollPosition);

			if (Rect.Left < 0)
			{
				int va = Math.Abs(AutoScrollPosition.X - Rect.Left) - 20;
				int ha = Math.Abs(AutoScrollPosition.Y);

				// Setting AutoScrollPosition takes positive values although reading it returns
				// negatives, hence the Math.Abs calls.
				AutoScrollPosition = new Point(va, ha);
			}

			if (Rect.Right > this.ClientRectangle.Width)
			{
				int va = Math.Abs(AutoScrollPosition.X) + (Rect.Right - this.ClientRectangle.Width) + 20;
				int ha = Math.Abs(AutoScrollPosition.Y);

				AutoScrollPosition = new Point(va, ha);
			}

			if (Rect.Top < 0)
			{
				int va = Math.Abs(AutoScrollPosition.X);
				int ha = Math.Abs(AutoScrollPosition.Y - Rect.Top) - 20;

				AutoScrollPosition = new Point(va, ha);
			}

			if (Rect.Bottom > this.ClientRectangle.Height)
			{
				int va = Math.Abs(AutoScrollPosition.X);
				int ha = Math.Abs(AutoScrollPosition.Y) + (Rect.Bottom - this.ClientRectangle.Height) + 20;

				AutoScrollPosition = new Point(va, ha);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// SimpleBlockDrawing
			// 
			this.Name = "SimpleBlockDrawing";
			this.Size = new System.Drawing.Size(240, 127);

		}
		#endregion

		// repaint
		protected override void OnPaint(PaintEventArgs e)
		{
			// Shapes are in drawing coordinates; the translate below applies the scroll offset so
			// they land at the right client position.
			Graphics dc = e.Graphics;

			// set up scrolling translation...
			dc.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);

			// draw background
			PaintBackground(dc);

			// lines first...
			foreach (BlockDrawingShape shape in m_shapes)
				shape.DrawConnectionsToNeighbors(dc);

			// draw em
			foreach (BlockDrawingShape shape in m_shapes)
				shape.Draw(this, dc);
		}
		
		// empty override - need for double buffering
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}
		
		// paint the background
		protected virtual void PaintBackground(Graphics dc)
		{
			SolidBrush BackBrush = new SolidBrush(this.BackColor);
			Rectangle Rect = this.ClientRectangle;
			Rect.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
			dc.FillRectangle(BackBrush, Rect);
		}
		
		// set new selected shape
		protected virtual void SetNewSelection(BlockDrawingShape newShape)
		{
			if (newShape == m_focused)
				return;

			bool cancel = false;
			// Listeners see the old and new shape before any state changes, so a cancel leaves
			// focus and flags untouched.
			if (SelectionChangingEvent != null)
				SelectionChangingEvent(this, m_focused, newShape, ref cancel);

			if (cancel)
				return;

			// The old shape loses its flag before the new one gains it, so at most one shape is
			// drawn as focused.
			if (m_focused != null)
			{
				m_focused.Focused = false;
				m_focused = null;
			}
			
			if (newShape != null)
			{
				m_focused = newShape;
				m_focused.Focused = true;
			}

			if (SelectionChangedEvent != null)
				SelectionChangedEvent(this, m_focused);

			// Scrolls after the listeners run, so the view follows the final focus. Null is
			// ignored by EnsureVisible.
			EnsureVisible(m_focused);

			Invalidate();
		}

		// mouse events (don't allow scroll cursor to appear...)
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove (e);
			this.Cursor = Cursors.Arrow;
		}
		
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown (e);

			// adjust mouse point for scrolling...  need inside point
			int ptx = e.X - AutoScrollPosition.X;
			int pty = e.Y - AutoScrollPosition.Y;

			Point ptMouse = new Point (ptx, pty);

			// test hits on shapes
			BlockDrawingShape newShape = null;

			// First hit in list order wins when shapes overlap. A click on empty space yields
			// null, which clears the selection.
			foreach (BlockDrawingShape shape in m_shapes)
			{
				if (shape.HasPoint(ptMouse))
				{
					newShape = shape;
					break;
				}
			}

			if (newShape == m_focused)
				return;

			SetNewSelection(newShape);
		}

		// keyboard events
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			BlockDrawingShape newShape = null;

			// special - nothing selected yet, key pressed
			// just select leftmost shape
			if (m_focused == null)
				newShape = GetLeftmostShape();

			else
				newShape = GetShape(e.KeyCode);
			
			if (newShape != null && newShape != m_focused)
				SetNewSelection(newShape);

			base.OnKeyDown(e);
		}

		protected override bool IsInputChar(char charCode)
		{
			return base.IsInputChar (charCode);
		}

		/// <summary>
		/// Arrow keys are normally used for focus navigation between controls. Returning true sends
		/// them to OnKeyDown instead.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			// handle the keys we use
			switch (keyData)
			{
				case Keys.Down:
				case Keys.Up:
				case Keys.Left:
				case Keys.Right:
					return true;

				default:
					return base.IsInputKey(keyData);
			} // switch
		}

		// return the leftmost shape
		protected virtual BlockDrawingShape GetLeftmostShape()
		{
			BlockDrawingShape leftmost = null;

			foreach (BlockDrawingShape shape in m_shapes)
			{
				if (leftmost == null)
				{
					leftmost = shape;
					continue;
				}

				// Strict less-than keeps the earliest shape in the list when left edges tie.
				if (shape.Rectangle.Left < leftmost.Rectangle.Left)
				{
					leftmost = shape;
				}
			} // loop thru shapes

			return leftmost;
		}

		// build shape grid
		protected void BuildShapeGridMap()
		{
		   // clear the grid...
		   m_shapeGridMap.Clear();
	
		   // The grid stores list indexes, not shapes, so GetFromGrid must check them against the
		   // current list length.
		   for (int ii = 0; ii < m_shapes.Count; ii++)
		   {
			  BlockDrawingShape Shape = m_shapes[ii];
			  int col = Shape.CenterPoint.X / m_shapeGridXResolution;
			  int row = Shape.CenterPoint.Y / m_shapeGridYResolution;
	
			  // Two shapes whose centers fall in the same cell share one key.
			  m_shapeGridMap.Add(row, col, ii);
		   }
		}

		private BlockDrawingShape GetFromGrid (int row, int col)
		{
			// The index comes back as a boxed object, so the type is tested before the cast.
			object objIndex = m_shapeGridMap[row, col];

			if (objIndex != null && objIndex is int)
			{
				int rowIndex = (int) objIndex;
				if (rowIndex >= 0 && rowIndex < m_shapes.Count)
				{
					BlockDrawingShape Shape = m_shapes[rowIndex];
					return Shape;
				}
			}

			return null;
		}

		// return index of element in list closest to matchvalue
		protected int NearestMatchIndex(ArrayList list, int matchvalue)
		{
			if (list == null || list.Count == 0)
				return -1;

			// Starts from the first element, so on ties the lowest index wins. E.g. list {3, 7}
			// and match 5 gives index 0.
			int mindiff = Math.Abs((int) list[0] - matchvalue);
			int minidx = 0;
			int val;

			for (int ii = 0; ii < list.Count; ii++)
			{
				val = (int) list[ii];

				if (Math.Abs(val - matchvalue) < mindiff)
				{
					mindiff = Math.Abs(val - matchvalue);
					minidx = ii;
				}
			}

			return minidx;
		}

		// determine best nearest shape for keyboard operations here...
		protected virtual BlockDrawingShape GetShape (Keys KeyCode)
		{
			if (m_focused == null)
				return null;

			// if shape grid is empty - build it now...
			if (m_shapeGridMap.RowCount == 0)
				BuildShapeGridMap();

			// get focused shape row and column
			int col = m_focused.CenterPoint.X / m_shapeGridXResolution;
			int row = m_focused.CenterPoint.Y / m_shapeGridYResolution;
			
			ArrayList rows = m_shapeGridMap.GetAllRows();
			ArrayList cols = m_shapeGridMap.GetAllCols();

			// find where we are in row list
			int rowidx = rows.IndexOf(row);
			// A focused shape that is missing from the grid (shapes moved after the last build)
			// gives no move.
			if (rowidx < 0)
				return null;

			// where we are in col list
			int colidx = cols.IndexOf(col);
			if (colidx < 0)
				return null;

			BlockDrawingShape newShape = null;

			// get shape to the right...
			if (KeyCode == Keys.Right)
			{
				colidx++;
				while (colidx < cols.Count)
				{
					// Picks the row in the next populated column that is nearest to the current
					// row, skipping cells that hold no valid shape.
					ArrayList rows2 = m_shapeGridMap.GetRowIndexes((int) cols[colidx]);
					if (rows2.Count == 0)
					{
						// next col is not valid, go on to next col...
					} // no col match
					else
					{
						// get nearest matching row idx...
						int idx = NearestMatchIndex(rows2, row);

						if (idx >= 0)
						{
							// lookup shape...
							newShape = GetFromGrid((int) rows2[idx], (int) cols[colidx]);

							if (newShape != null)
								return newShape;
						}

						colidx++;
					} // have col match
				} // loop till matching col found
			} // handle right

			// get shape to the left...
			if (KeyCode == Keys.Left)
			{
				colidx--;
				while (colidx >= 0 && colidx < cols.Count)
				{
					ArrayList rows2 = m_shapeGridMap.GetRowIndexes((int) cols[colidx]);
					if (rows2.Count == 0)
					{
						// next col is not valid, go on to next col...
					} // no col match
					else
					{
						// get nearest matching row idx...
						int idx = NearestMatchIndex(rows2, row);

						if (idx >= 0)
						{
							// lookup shape...
							newShape = GetFromGrid((int) rows2[idx], (int) cols[colidx]);

							if (newShape != null)
								return newShape;
						}

						// on to next col...
						colidx--;
					} // have col match
				} // loop till matching col found
			} // handle left

			// well - we have a legit col, so just get nearest row in same col
			if (KeyCode == Keys.Up)
			{
				// Up first searches the same column, scanning rows from the end so the first match
				// below the current row is the closest one above.
				ArrayList rows2 = m_shapeGridMap.GetRowIndexes(col);
				if (rows2 != null)
				{
					for (int ii = rows2.Count - 1; ii >= 0; ii--)
					{
						if ((int) rows2[ii] < row)
						{
							// lookup shape...
							newShape = GetFromGrid((int) rows2[ii], col);

							if (newShape != null)
								return newShape;
						}
					}
				} // list not null
				
				// can't move within col, on to next row...
				rowidx--;
				// Falls back to earlier rows, taking the column nearest the current one in each.
				while (rowidx >= 0 && rowidx < rows.Count)
				{
					ArrayList cols2 = m_shapeGridMap.GetColIndexes((int) rows[rowidx]);
					if (cols2.Count == 0)
					{
						// next row is not valid, go on to next row...
					} // no row match
					else
					{
						// get nearest matching col idx...
						int idx = NearestMatchIndex(cols2, col);

						if (idx >= 0)
						{
							// lookup shape...
							newShape = GetFromGrid((int) rows[rowidx], (int) cols2[idx]);

							if (newShape != null)
								return newShape;
						}

						rowidx--;
					} // have row match
				} // loop till matching row found
			} // handle up

			// well - we have a legit col, so just get nearest row in same col
			if (KeyCode == Keys.Down)
			{
				// Down mirrors Up: the first row greater than the current one in this column, then
				// later rows.
				ArrayList rows2 = m_shapeGridMap.GetRowIndexes(col);
				if (rows2 != null)
				{
					for (int ii = 0; ii < rows2.Count; ii++)
					{
						if ((int) rows2[ii] > row)
						{
							// lookup shape...
							newShape = GetFromGrid((int) rows2[ii], col);

							if (newShape != null)
								return newShape;
						}
					}
				}
				
				// can't move within col, on to next row...
				rowidx++;
				while (rowidx < rows.Count)
				{
					ArrayList cols2 = m_shapeGridMap.GetColIndexes((int) rows[rowidx]);
					if (cols2.Count == 0)
					{
						// next row is not valid, go on to next row...
					} // no row match
					else
					{
						// get nearest matching col idx...
						int idx = NearestMatchIndex(cols2, col);

						if (idx >= 0)
						{
							// lookup shape...
							newShape = GetFromGrid((int) rows[rowidx], (int) cols2[idx]);

							if (newShape != null)
								return newShape;
						}

						rowidx++;
					} // have row match
				} // loop till matching row found
			} // handle down


			return null;
		}
	}
}
