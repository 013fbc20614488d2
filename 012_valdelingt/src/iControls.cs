/*
 * Provides a control that stacks titled groups vertically, each hosting a child control in its own
 * panel beneath a clickable header. The control owns the group list and a SizeLocationArray with
 * each group's heights and collapsed state; RecalcLayout asks that array for each group's
 * rectangle and hands it to the group, which places its header and panel. Mouse handling runs
 * press, move, release: a press on a header's top edge drags it to resize, and a release on the
 * header that was pressed toggles a collapsible group.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace valdelin.gt
{
	public class SplitterViewCtrl : System.Windows.Forms.UserControl
	{
		private SplitterTabGroupList m_groups;
		/// <summary>
		/// Group whose header received the last mouse press; set only between OnMouseDown and
		/// OnMouseUp.
		/// </summary>
		private SplitterViewGroup m_trackingGroup;
		private bool m_trackingMouseOver; 
		/// <summary>
		/// True when the press began on a resizable header edge, so moves drag the boundary instead
		/// of redrawing hover.
		/// </summary>
		private bool m_trackingResize;
		/// <summary>
		/// Parallel to m_groups: item i holds the layout of group i, so both must be added
		/// together, as AddGroup does.
		/// </summary>
		private SizeLocationArray m_sizeLocation;
		private System.Drawing.Brush m_backgroundBrush;

		private System.Windows.Forms.ImageList m_imageList = null;
		public System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return m_imageList;
			}
			set
			{
				m_imageList = value;
			}
		}

		private System.ComponentModel.Container components = null;

		public SplitterViewCtrl()
		{
			m_groups = new SplitterTabGroupList();
			m_sizeLocation = new SizeLocationArray();
			m_trackingResize = false;
			m_imageList = null;
			m_backgroundBrush = SystemBrushes.Control;

			InitializeComponent();
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
		}
		
		public void SetHeaderImage( int groupIndex, int collapsedImageIndex, int expandedImageIndex )
		{
			if ( groupIndex >= 0 && groupIndex < m_groups.Count)
			{
				m_groups[groupIndex].SetHeaderImage( collapsedImageIndex, expandedImageIndex );
			}
		}

		public SplitterTabGroupList Groups
		{
			get { return m_groups; }
		}

		/// <summary>
		/// Setting Parent creates the panel and puts the group's current control into it, so
		/// SetControl must come before AddGroup. The collapsed height is the header plus one pixel,
		/// e.g. 21 for the default 20-pixel header.
		/// </summary>
		public void AddGroup( SplitterViewGroup Group, int InitialHeight )
		{
			Group.Parent = this;

			Group.BackgroundBrush = m_backgroundBrush;
			m_groups.Add(Group);

			int i = m_sizeLocation.AddItem(InitialHeight);
			m_sizeLocation.SetCollapsedHeight( i, Group.HeaderHeight + 1 );
		}
	
		/// <summary>
		/// Fits the layout items to the client height minus one and gives every group a rectangle
		/// one pixel narrower than the client area.
		/// </summary>
		public void RecalcLayout()
		{
			if ( m_sizeLocation==null )
				return;

			this.SuspendLayout();

			Rectangle r = this.ClientRectangle;
			m_sizeLocation.SetHeight( r.Height-1 );

			for ( int i = 0; i < m_groups.Count; i++ )
			{
				m_groups[i].Size = m_sizeLocation.GetRectangle(i,r.Width-1);
			}

			this.ResumeLayout();
		}

		/// <summary>
		/// Ignores an index out of range or a group that cannot collapse; no layout or repaint
		/// happens here, so RecalcLayout and Invalidate are needed to show the change.
		/// </summary>
		public void ExpandCollapseGroup( int groupIndex, bool expand )
		{
			if ( groupIndex >= 0 && groupIndex < m_groups.Count)
			{
				SplitterViewGroup Group = m_groups[groupIndex];
				if ( Group.CanCollapse )
				{
					Group.Expanded = expand;
					m_sizeLocation.SetCollapsed( groupIndex, !expand );
				}
			}
		}

		/// <summary>
		/// One line per layout item in the form "height=120, collapsed=0", each ending in a
		/// newline.
		/// </summary>
		public string GetConfigLayoutString()
		{
			StringBuilder sb = new StringBuilder();
			for ( int i=0; i<m_sizeLocation.Items.Count; i++ )
			{
				sb.Append( GetConfigLayoutString(i) );
				sb.Append( '\n' );
			}
			return sb.ToString();
		}

		/// <summary>
		/// Empty lines are skipped without advancing the index, so the nth non-empty line applies
		/// to group n; surplus lines fail the range check and are ignored.
		/// </summary>
		public void SetConfigLayoutString( string layout )
		{
			string[] lines = layout.Split('\n');
			int i=0;
			foreach( string line in lines )
			{
				if ( line.Length > 0 )
				{
					SetConfigLayoutString( i++, line );
				}
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			RecalcLayout();
			Invalidate();
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			Graphics dc = e.Graphics;
			dc.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);

			foreach(SplitterViewGroup G in m_groups )
			{
				G.Draw(dc);
			}	
		}

		protected SplitterViewGroup GetGroup( Point point )
		{
			foreach(SplitterViewGroup G in m_groups )
			{
				if ( G.HasPoint(point) )
					return G;
			}	

			return null;
		}

		/// <summary>
		/// Mouse coordinates become content coordinates by subtracting AutoScrollPosition, matching
		/// the translation in OnPaint.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			int X = e.X-AutoScrollPosition.X;
			int Y = e.Y-AutoScrollPosition.Y;
			Point point = new Point(X,Y);

			if ( m_trackingGroup != null )
			{
				if ( m_trackingResize )
				{
					int indx = m_groups.IndexOf(m_trackingGroup);
					
					m_sizeLocation.SetTop( indx, Y );
					Rectangle mRect = ClientRectangle;
					m_sizeLocation.SetHeight(mRect.Height);

					RecalcLayout();
					Invalidate(this.ClientRectangle);
				}
				else
				{
					// Redraws only when the pointer crosses the header border, using a Graphics
					// from the window handle instead of waiting for a paint.
					if ( m_trackingMouseOver != m_trackingGroup.HasPoint(point) )
					{
						m_trackingMouseOver = m_trackingGroup.HasPoint(point);
						m_trackingGroup.DrawMouseOver( Graphics.FromHwnd(Handle), m_trackingMouseOver );
					}
				}
				return;
			}

			if ( this.CanResizeGroup(point) )
			{
				this.Cursor = Cursors.HSplit;
				return;
			}
			this.Cursor = Cursors.Default;
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown (e);

			int X = e.X-AutoScrollPosition.X;
			int Y = e.Y-AutoScrollPosition.Y;
			Point point = new Point(X,Y);

			// A press outside every header leaves tracking off, so the following moves and the
			// release only reset state.
			SplitterViewGroup G = GetGroup(point);
			if ( G != null )
			{
				m_trackingMouseOver = true;
				m_trackingGroup = G;
				
				m_trackingGroup.DrawMouseOver( Graphics.FromHwnd(Handle), m_trackingMouseOver );
				
				m_trackingResize = false;
				if ( CanResizeGroup(point) )
				{
					m_trackingResize = true;
				}
			}
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp (e);
			if ( m_trackingGroup != null )
			{
				int X = e.X-AutoScrollPosition.X;
				int Y = e.Y-AutoScrollPosition.Y;
				Point point = new Point(X,Y);

				m_trackingGroup.DrawMouseOver(Graphics.FromHwnd(Handle), false);
				
				// A release outside the pressed header cancels the click; only a press and release
				// on the same header toggles it.
				if ( m_trackingGroup.HasPoint(point) )
				{
					if ( !m_trackingResize && m_trackingGroup.CanCollapse )
					{
						m_trackingGroup.Expanded = !m_trackingGroup.Expanded;
						int indx = m_groups.IndexOf(m_trackingGroup);

						// The layout item follows the new state: collapsed when the group closed
						// or has no header.
						if ( !m_trackingGroup.Expanded || !m_trackingGroup.ShowHeader )
						{
							m_sizeLocation.SetCollapsed( indx, true );
						}
						else
						{
							m_sizeLocation.SetCollapsed( indx, false );
						}

						Rectangle mRect = ClientRectangle;
						m_sizeLocation.SetHeight(mRect.Height);
						
						RecalcLayout();
					}
					Invalidate();
				}
	
			}

			m_trackingGroup = null;
			m_trackingMouseOver = false;							
			m_trackingResize = false;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Counts expanded groups from the top down to the hit group; its edge can be dragged only
		/// if it is expanded and another expanded group lies above it. With A expanded, B collapsed
		/// and C expanded, C's edge gives a count of 2 and is resizable, while A's gives 1.
		/// </summary>
		protected bool CanResizeGroup( Point point )
		{
			int expandedNum = 0;
			foreach(SplitterViewGroup G in m_groups )
			{
				if ( G.Expanded )
					expandedNum++;
				if (G.HasPoint(point) && G.SplitterPoint(point))
				{
					if ( G.Expanded && expandedNum >= 2 )
						return true;
					return false;
				}
			}

			return false;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected string GetConfigLayoutString( int index )
		{
			StringBuilder sb = new StringBuilder();
			if ( index >= 0 && index<m_sizeLocation.Items.Count )
			{
				SizeLocationItem loc = (SizeLocationItem)m_sizeLocation.Items[index];
				// Saves the expanded height, not the current one, so a collapsed group reopens at
				// its open size; Convert.ToUInt32 writes the flag as 1 or 0.
				sb.AppendFormat( "height={0}, collapsed={1}", loc.GetExpandedHeight(), Convert.ToUInt32(loc.IsCollapsed()) );
			}
			
			return sb.ToString();
		}

		protected void SetConfigLayoutString( int index, string layout )
		{
			if ( index < 0 || index >= m_sizeLocation.Items.Count )
				return;

			// A parse failure from MiscUtil.GetIntValue is swallowed, so one malformed line does
			// not stop the others.
			try
			{
				int height = MiscUtil.GetIntValue( layout, "height=" );
				int collapsed = MiscUtil.GetIntValue( layout, "collapsed=" );
				SizeLocationItem loc = (SizeLocationItem)m_sizeLocation.Items[index];
				// Both the expanded and calculated heights take the saved value; a collapsed flag
				// also closes the group, which hides its panel.
				loc.SetExpandedHeight( height );
				loc.SetCalcHeight( height );
				loc.SetCollapsed( collapsed!=0 );
				if ( collapsed != 0 )
				{
					m_groups[index].Expanded = false;
				}
			}
			catch
			{
			}		
		}


		private void InitializeComponent()
		{
			// 
			// SplitterTab
			// 
			this.Name = "SplitterTab";
			this.Size = new System.Drawing.Size(299, 163);

		}
	}

	/// <summary>
	/// Draws one header strip and positions the panel for its control within the rectangle
	/// SplitterViewCtrl assigns through Size.
	/// </summary>
	public class SplitterViewGroup
	{
		private SplitterViewCtrl m_parent;
		private int m_headerHeight;
		private Rectangle m_headerRectangle;
		private Rectangle m_bodyRectangle;
		private int m_collapsedImageIndex;
		private int m_expandedImageIndex;

		private string m_title;
		private Control m_control;
        private Panel m_panel;
		private bool m_expanded;
		private bool m_showHeader;
		private bool m_canCollapse;
		private Brush m_backgroundBrush;

		/// <summary>
		/// A group starts expanded, with a 20 pixel header showing the title and no header images.
		/// </summary>
		public SplitterViewGroup( string title )
		{
			m_title = title;
			m_headerHeight = 20;
			ShowHeader = true;
			m_expanded = true;
			m_collapsedImageIndex = -1;
			m_expandedImageIndex = -1;
		}

        public Brush BackgroundBrush
        {
            get { return m_backgroundBrush; }
            set { m_backgroundBrush = value; }
        }

		/// <summary>
		/// Each assignment creates a new panel and adds it to the new parent, which must not be
		/// null.
		/// </summary>
		public SplitterViewCtrl Parent
		{
			get { return m_parent; }
			set 
			{ 
				m_parent = value;
                m_panel = new Panel();
                m_panel.Parent = m_parent;
                m_panel.Controls.Add( m_control);
				m_parent.Controls.Add(m_panel); 
			}
		}

		public string Title
		{
			get { return m_title; }
			set { m_title = value; }
		}

		/// <summary>
		/// A group without a header always reports expanded, so it can never appear collapsed.
		/// </summary>
		public bool Expanded
		{
			get 
			{ 
				if ( ShowHeader == false )
					return true;
				return m_expanded; 
			}
			set { SetExpanded(value); }
		}

		public bool ShowHeader
		{
			get { return m_showHeader; }
			set 
			{
				// Hiding the header sets its rectangle height to 0 but keeps m_headerHeight, so
				// showing it again restores the earlier height.
				m_showHeader = value;
				if ( value == true )
					m_headerRectangle.Height = m_headerHeight;
				else
					m_headerRectangle.Height = 0;
			}
		}

		public Rectangle Size
		{
			get { return GetSize(); }		
			set { SetSize(value); }
		}

		public int MinHeight
		{
			get { return 30; }
		}
	
		public int HeaderHeight
		{
			get { return m_headerRectangle.Height; }
			set { m_headerHeight = value; m_headerRectangle.Height = value; }
		}

		public bool CanCollapse
		{
			get { return m_canCollapse; }
			set { m_canCollapse = value; }
		}

		public void SetHeaderImage( int collapsedImageIndex, int expandedImageIndex )
		{
			m_collapsedImageIndex = collapsedImageIndex;
			m_expandedImageIndex = expandedImageIndex;
		}

		public void SetControl( Control Control )
		{
			m_control = Control;
            m_bodyRectangle.Size = m_control.Size;
            m_control.Dock = DockStyle.Fill;
		}
		
		/// <summary>
		/// The header is drawn raised, then a sunken frame surrounds header and body less 4 pixels
		/// when expanded, or the header plus 2 pixels when collapsed.
		/// </summary>
		public virtual void Draw(System.Drawing.Graphics dc)
		{
			if ( m_showHeader )
			{
				DrawHeader( dc, true );
				if ( Expanded )
				{
					Rectangle GroupRect = m_headerRectangle;
					GroupRect.Height += m_bodyRectangle.Height;
					GroupRect.Height -= 4;
					GroupRect.Width = GroupRect.Width;
					DrawBorderPressed(dc, GroupRect );
				}
				else
				{
					Rectangle groupRect = m_headerRectangle;
					groupRect.Height += 2;
					groupRect.Width = groupRect.Width;
					DrawBorderPressed(dc, groupRect );
				}
			}
		}

		public virtual bool HasPoint( Point point )
		{
			return m_headerRectangle.Contains(point);
		}

		/// <summary>
		/// Only the top 3 pixels of the header count as the splitter edge.
		/// </summary>
		public virtual bool SplitterPoint( Point point )
		{
			if ( m_headerRectangle.Contains(point) && point.Y < m_headerRectangle.Top+3 )
				 return true;
			
			return false;
		}

		public virtual void DrawMouseOver( Graphics dc, bool IsOver )
		{
			if ( CanCollapse )
				DrawHeader( dc, !IsOver );
		}


		protected virtual  void DrawBorderPressed( System.Drawing.Graphics dc, Rectangle r )
		{
			dc.DrawLine( SystemPens.ControlDark, r.Left, r.Bottom, r.Left, r.Top );
			dc.DrawLine( SystemPens.ControlDark, r.Left, r.Top,    r.Right, r.Top );

			dc.DrawLine( SystemPens.ControlLightLight, r.Left,  r.Bottom, r.Right,  r.Bottom );
			dc.DrawLine( SystemPens.ControlLightLight, r.Right, r.Bottom, r.Right,  r.Top );
		}

		protected virtual void DrawBorderRaised( System.Drawing.Graphics dc, Rectangle r )
		{
			dc.DrawLine( SystemPens.ControlLightLight, r.Left, r.Bottom, r.Left, r.Top );
			dc.DrawLine( SystemPens.ControlLightLight, r.Left, r.Top,    r.Right, r.Top );

			dc.DrawLine( SystemPens.ControlDark, r.Left,  r.Bottom, r.Right,  r.Bottom );
			dc.DrawLine( SystemPens.ControlDark, r.Right, r.Bottom, r.Right,  r.Top );
		}

		protected virtual void DrawHeader( System.Drawing.Graphics dc, bool DrawRaised )
		{
			if ( m_headerRectangle.Height <= 2 )
				return;
			
			StringBuilder str = new StringBuilder(null);
			
			Rectangle r = m_headerRectangle;

			Image img = GetDrawImage();
			if ( img != null )
			{
				int y = r.Top + r.Height/2 + 1;
				dc.DrawImage( img, r.Left+2, y-img.Height/2);
			}

			// Without an image, a collapsible header shows its state in the text: "Files << " when
			// expanded, "Files >> " when collapsed.
			if ( m_canCollapse && img==null )
			{
 				if ( Expanded )
				{
					str.AppendFormat("{0} << ", m_title);
				}
				else
				{
					str.AppendFormat("{0} >> ",m_title);
				}
			}
			else
			{
				str.Append(m_title);
			}
			
			Font font = m_parent.Font;
			if ( font == null )
			{
				font = new System.Drawing.Font( "Arial", 8 );
			}
		
			int y2 = r.Top+r.Height/2;
			int x2 = r.Left;
			if ( img != null )
			{
				x2 += img.Width+4;
			}

			StringFormat sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Center;
			dc.DrawString( str.ToString(), font, Brushes.Black, x2, y2, sf );

			r.Offset(1,1);
			r.Width -= 2;
			if ( DrawRaised )
				DrawBorderRaised( dc, r );
			else
				DrawBorderPressed( dc, r );
		}

		/// <summary>
		/// Picks the image for the current state; an index of -1, the default, means no image.
		/// Parent must be set before this runs.
		/// </summary>
		protected virtual Image GetDrawImage()
		{
			if ( Parent.ImageList == null )
				return null;

			if ( Expanded && m_expandedImageIndex >= 0 )
			{
				return Parent.ImageList.Images[m_expandedImageIndex];
			}
			else if ( !Expanded && m_collapsedImageIndex >= 0 )
			{
				return Parent.ImageList.Images[m_collapsedImageIndex];
			}

			return null;
		}

		protected virtual void SetExpanded(bool expanded)
		{
			m_expanded = expanded;
			if ( m_panel != null )
			{
				m_panel.Visible = expanded;
			}
		}

		protected virtual Rectangle GetSize()
		{
			if ( !Expanded )
				return m_headerRectangle;
		
			Rectangle r = m_headerRectangle;
			r.Height += m_bodyRectangle.Height;
			return r;
		}

		/// <summary>
		/// Header and body positions always follow the rectangle, but a collapsed group keeps its
		/// old body size. A 200x150 rectangle with a 20-pixel header gives a 200x130 body and a
		/// panel inset 3 pixels at left and top, 194 by 122.
		/// </summary>
		protected virtual void SetSize( Rectangle rect )
		{
			m_headerRectangle.Location = rect.Location;
			m_headerRectangle.Width = rect.Width;
			m_bodyRectangle.Location = new Point( m_headerRectangle.Left, rect.Location.Y + m_headerRectangle.Height);
			
			if ( !Expanded )
				return;
		
			m_bodyRectangle.Width = rect.Width;
			m_bodyRectangle.Height = rect.Height - m_headerRectangle.Height;
            if (m_bodyRectangle.Height < 0)
                m_bodyRectangle.Height = 0;
			if ( m_panel != null )
			{
				Rectangle bodyRect = m_bodyRectangle;
				bodyRect.Offset( 3,3 );
				bodyRect.Width -= 6;
				bodyRect.Height -= 8;
                m_panel.Location = bodyRect.Location;
				m_panel.Size =  bodyRect.Size;
			}
		}
	}
	
	/// <summary>
	/// Wraps an ArrayList of groups; the indexer returns null for an element that is not a
	/// SplitterViewGroup, and IndexOf returns -1 for a group not in the list.
	/// </summary>
	public class SplitterTabGroupList : System.Collections.IEnumerable
	{
		ArrayList m_List;

		public SplitterTabGroupList()
		{
			m_List = new ArrayList();
		}

		public SplitterViewGroup this [int index]
		{
			get
			{
				return m_List[index] as SplitterViewGroup;
			}
			set
			{
				m_List[index] = value;
			}
		}

		public int Add( SplitterViewGroup Group )
		{
			return m_List.Add(Group);
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_List.GetEnumerator();
		}

		public int Count
		{
			get 
			{
				return m_List.Count;
			}
		}

		public int IndexOf(SplitterViewGroup group)
		{
			return m_List.IndexOf( group );
		}
	}

}
