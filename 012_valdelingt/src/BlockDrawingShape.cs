using System;
using System.Collections;
using System.Drawing;

namespace valdelin.gt
{
	public partial class BlockDrawingShape
	{
		#region Protected Enums
		/// <summary>
		/// Side of a shape rectangle where a connection line is attached.
		/// </summary>
		protected enum eConnectionAnchorPoint : int
		{
			kNone,
			kTop,
			kBottom,
			kRight,
			kLeft,
		};
		#endregion

		#region Protected Member Fields
		protected Size m_Size;
		protected Point m_CenterPoint;
		protected Rectangle m_Rectangle;
		#endregion

		#region Private Member Fields
		private string m_Title;
		private string m_Text;
		private ArrayList m_ConnectedNeighbors;

		protected Brush m_TextBrush;
		protected Brush m_BackColor;
		protected Brush m_BackSelectedColor;
		protected Pen m_FramePen;

		private bool m_Focused;
		private object m_Tag;
		#endregion

		#region Public Properties
		public Size Size 
		{ 
			get 
			{ 
				return m_Size; 
			} 

			set 
			{ 
				m_Size = value; CalcRectangle(); 
			} 
		}

		public Point CenterPoint 
		{ 
			get 
			{ 
				return m_CenterPoint; 
			} 

			set 
			{ 
				m_CenterPoint = value; CalcRectangle(); 
			} 
		}

		public Rectangle Rectangle { 
			get {
				return m_Rectangle;
			}
		}

		public string Text {
			get {
				return m_Text;
			}
			
			set {
				m_Text = value;
			}
		}

		public string Title {
			get {
				return m_Title;
			}
			
			set {
				m_Title = value;
			}
		}

		public bool Focused {
			get {
				return m_Focused;
			}
			
			set {
				m_Focused = value;
			}
		}

		public object Tag {
			get {
				return m_Tag;
			}
			
			set {
				m_Tag = value;
			}
		}
		#endregion

		#region Public Interface
		public void AddConnectedNeighbor(BlockDrawingShape Neighbor)
		{
			m_ConnectedNeighbors.Add(Neighbor);
		}
		#endregion
		

		#region Protected Interface
		// common constructor
		protected void CommonConstructor() 
		{
			CalcRectangle(); 
		  
			m_ConnectedNeighbors = new ArrayList();
			m_BackColor = Brushes.BlanchedAlmond;
			m_BackSelectedColor = Brushes.PaleGreen;
			m_TextBrush = Brushes.Black;
			m_FramePen = new Pen(Pens.Black.Color, Pens.Black.Width);
		}

		// protected implementations
		// draw this shape
		public virtual void Draw(BlockDrawingCtrl owner, Graphics dc) 
		{
			// clip shape rectangle
			Rectangle Rect = m_Rectangle;
			// Clips to the shape so the title and text cannot paint outside its box. Neighbor
			// lines are drawn in an earlier pass, so they are not clipped by this.
			dc.SetClip(Rect);

			// draw the rounded frame
			int diameter = 8;
			System.Drawing.Drawing2D.GraphicsPath path = RoundRectangle(Rect, diameter);

			// draw the frame and fill...
			Brush BackBrush = m_Focused ? m_BackSelectedColor : m_BackColor;
			if (BackBrush != null)
				dc.FillPath(BackBrush, path);
			
			// draw border...
			dc.DrawPath(m_FramePen, path);

			// draw focus?
			if (m_Focused)
			{
				// Pulls the dashed focus frame 2 pixels inside the border so both stay visible.
				Rect.Inflate(-2, -2);
				Pen FocusPen = new Pen (System.Drawing.Color.Brown);
				FocusPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

				// re-draw the rounded frame
				path = RoundRectangle(Rect, diameter);
				dc.DrawPath(FocusPen, path);
			}

			// our text points...
			Point TextPoint = m_CenterPoint;

			// set up some text stuff
			StringFormat StrObj = new StringFormat();
			StrObj.Alignment = StringAlignment.Center;
			StrObj.LineAlignment = StringAlignment.Center;

			// draw our title - it may move head...
			if (m_Title != null && m_Title.Length > 0)
			{
				// With a title, the title sits 5 pixels above center and the text 5 below. Without
				// one, the text is centered.
				TextPoint.Y -= 5;
				dc.DrawString(m_Title, owner.Font, m_TextBrush, TextPoint, StrObj);
				TextPoint.Y += 10;
			}

			if (m_Text != null && m_Text.Length > 0)
			{
				dc.DrawString(m_Text, owner.Font, m_TextBrush, TextPoint, StrObj);
			}
		}

		// draw connections to neighbors
		public virtual void DrawConnectionsToNeighbors(Graphics dc)
		{
			// Each link is drawn only from the shape it was added to. Adding it on both sides
			// draws the line twice.
			foreach (BlockDrawingShape Neighbor in m_ConnectedNeighbors)
				DrawConnection(dc, Neighbor);
		}

		// does shape have point
		public virtual bool HasPoint(Point point)
		{
			return m_Rectangle.Contains(point);
		}

		// is the specified shape to the left of this one?
		// assumption that shape is on same row
		public virtual bool IsShapeLeftOf(BlockDrawingShape Shape)
		{
			return Shape.Rectangle.Right < Rectangle.Left;
		}

		// is the specified shape to the right of this one?
		// assumption that shape is on same row
		public virtual bool IsShapeRightOf(BlockDrawingShape Shape)
		{
			return Shape.Rectangle.Left > Rectangle.Right;
		}

		// is the specified shape above of this one?
		// assumption that shape is on same column
		public virtual bool IsShapeAbove(BlockDrawingShape Shape)
		{
			return Shape.Rectangle.Bottom < Rectangle.Top;
		}

		// is the specified shape below this one?
		// assumption that shape is on same column
		public virtual bool IsShapeBelow(BlockDrawingShape Shape)
		{
			return Shape.Rectangle.Top > Rectangle.Bottom;
		}

		// return the shape that is closest vertical
		public virtual BlockDrawingShape GetClosestVertical(BlockDrawingShape Shape1, BlockDrawingShape Shape2)
		{
			// A shape on the same center row wins outright, and Shape1 is checked first. On equal
			// distance Shape1 is also returned.
			if (Shape1.m_CenterPoint.Y == m_CenterPoint.Y)
				return Shape1;

			if (Shape2.m_CenterPoint.Y == m_CenterPoint.Y)
				return Shape2;

			int offset1 = Math.Abs(Shape1.m_CenterPoint.Y - m_CenterPoint.Y);
			int offset2 = Math.Abs(Shape2.m_CenterPoint.Y - m_CenterPoint.Y);
			
			if (offset2 < offset1)
				return Shape2;

			return Shape1;
		}
		#endregion


		#region Private Interface
		// private implementations
		// draw connection to specified neighbor
		protected virtual void DrawConnection(Graphics dc, BlockDrawingShape Neighbor)
		{
			// which point on their shape do we connect to
			eConnectionAnchorPoint OurConnectionPoint = eConnectionAnchorPoint.kRight;
			eConnectionAnchorPoint NeighborConnectionPoint = eConnectionAnchorPoint.kLeft;

			Rectangle OurRect = m_Rectangle;
			Rectangle NeighborRect = Neighbor.m_Rectangle;

			const int shrink=5;

			// determine up/down connections
			if (NeighborRect.Bottom < OurRect.Top)
			{
				if (NeighborRect.Left < OurRect.Right - shrink)
				{
					OurConnectionPoint = eConnectionAnchorPoint.kTop;
					NeighborConnectionPoint = eConnectionAnchorPoint.kBottom;
				}
				else
				{
					OurConnectionPoint = eConnectionAnchorPoint.kRight;
					NeighborConnectionPoint = eConnectionAnchorPoint.kLeft;
				}
			}

			if (NeighborRect.Top > OurRect.Bottom)
			{
				if (NeighborRect.Left < OurRect.Right - shrink)
				{
					OurConnectionPoint = eConnectionAnchorPoint.kBottom;
					NeighborConnectionPoint = eConnectionAnchorPoint.kTop;
				}
				else
				{
					OurConnectionPoint = eConnectionAnchorPoint.kRight;
					NeighborConnectionPoint = eConnectionAnchorPoint.kLeft;
				}
			}

			Point TopPoint = CalcPoint(OurRect, OurConnectionPoint);
			Point BottomPoint = CalcPoint(NeighborRect, NeighborConnectionPoint);
			dc.DrawLine(Pens.Black, TopPoint, BottomPoint);
		}

		// calculate point on rectangle specified by connection point enum
		protected Point CalcPoint(Rectangle Rect, eConnectionAnchorPoint ConnectionPoint)
		{
			switch (ConnectionPoint)
			{
				case (eConnectionAnchorPoint.kTop):
					// Midpoint of an edge, e.g. Left 10 and Width 41 give X 30 because the
					// division rounds down.
					return new Point(Rect.Left + Rect.Width / 2, Rect.Top);

				case (eConnectionAnchorPoint.kBottom):
					return new Point(Rect.Left + Rect.Width / 2, Rect.Bottom);

				case (eConnectionAnchorPoint.kRight):
					return new Point(Rect.Right, Rect.Top + Rect.Height / 2);

				case (eConnectionAnchorPoint.kLeft):
					return new Point(Rect.Left, Rect.Top + Rect.Height / 2);
				
				default:
					break;
			}

			// Only reached for kNone; returns the origin.
			return new Point();
		}

		protected System.Drawing.Drawing2D.GraphicsPath RoundRectangle(Rectangle r, int diameter) 
		{
			// Corner arcs use a square of side diameter, which gives a radius of diameter / 2.
			Rectangle arc = new Rectangle(r.Location, new Size(diameter, diameter));
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

			// top-left
			path.AddArc(arc, 180, 90);
  
			// top-right
			arc.X = r.Right - diameter - 1;
			path.AddArc(arc, 270, 90);
  
			// bottom-right
			arc.Y = r.Bottom - diameter - 1;
			path.AddArc(arc, 0, 90);
  
			// bottom-left
			arc.X = r.Left;
			path.AddArc(arc, 90, 90);
  
			// done
			path.CloseFigure();
			return path;
		}
		#endregion
	}
}
