using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;
using System.Runtime.CompilerServices;
using Infragistics.Win.UltraWinGrid.Design;

namespace Infragistics.Win.UltraWinGrid.Design
{
	/// <summary>
	/// A derived custom control which allows us to create a 
	/// RowLayoutGridControl derived from Control but uses an
	/// ultragrid as the base control.
	/// </summary>
	[ToolboxItem(false)]
	public class RowLayoutGridControl : UltraControlBase, IUIElementDrawFilter, IUIElementCreationFilter
	{
		#region Private Vars

		private RowLayoutGridControlUIElement mainElement = null;

		private UltraGridBand band = null;

		private RowLayoutPageControl rowLayoutPageControl = null;

		// In VS.NET 2003, this gets called too often and ends up
		// leaving all the grids off screen horizontally. So keep track
		// of whether the grid has been modified and only then refresh.
		//
		private bool gridPropertyChangedReceived = false;

		// Added a flag to keep track during when we are in the OnGridPropertyChanged
		// so that we do already reenter the routine while not finished.
		//
		//
		private bool inOnGridPropertyChanged = false;

		private bool inInitialize = false;

		#endregion Private Vars

		#region Constructor
		internal RowLayoutGridControl( RowLayoutPageControl rowLayoutPageControl )
		{
			// A grid is required, since Grid reads from the page control and the constructor
			// subscribes to its events right away.
			if ( rowLayoutPageControl == null || rowLayoutPageControl.Grid == null )
				throw new ArgumentException( );
            
			this.rowLayoutPageControl = rowLayoutPageControl;

			// Both handlers are removed in Dispose; otherwise the grid would keep this control
			// alive after disposal.
			this.Grid.PropertyChanged += new PropertyChangedEventHandler( this.OnGridPropertyChanged );
            
			// Why not just put this method into the gridproperty changed?
			//
			// because when the RowLayoutGridControl gets control on 
			// mouse down, it will generate PropertyChanged events, so we
			// want to see if the grid's selected row changes. If it does
			// change, we won;t allow it.
			//
			UltraGrid grid = this.Grid as UltraGrid;

			// Added null check in case the grid control is not UltraGrid.
			//
			if ( null != grid )
				grid.BeforeSelectChange += new BeforeSelectChangeEventHandler( this.OnGridBeforeSelectChange );

			// This control acts as its own draw filter and creation filter to highlight selected
			// columns, center keys and mark drop targets.
			this.DrawFilter = this;

			this.CreationFilter = this;
		}
		#endregion Constructor
        
		#region MainElement
		internal RowLayoutGridControlUIElement MainElement
		{
			get
			{
				// The main element is created lazily and sized to the client area; OnResize keeps
				// its Rect in step afterwards.
				if ( null == this.mainElement )
				{
					mainElement = new RowLayoutGridControlUIElement( this );
					mainElement.Rect = this.ClientRectangle;
				}

				return this.mainElement;
			}
		}
		#endregion MainElement

		#region SelectedBand

		// Implemented for the empty space of rlgc for being able to drag group by rows to
		// the empty area. The written code would be identical to what it is in the rlgc ui
		// element, hence this property.
		//
		internal UltraGridBand Band
		{
			get
			{
                return this.band;
			}
		}
		#endregion SelectedBand

		#region Grid
		internal UltraGridBase Grid
		{
			get
			{
                return this.rowLayoutPageControl.Grid;
			}
		}
		#endregion Grid

		#region Initialize

		internal void Initialize( UltraGridBand band )
		{
			try
			{
				// inInitialize lets the selection calls made by MainElement.Initialize through
				// OnGridBeforeSelectChange; the finally block clears it even when initialization
				// throws.
				this.inInitialize = true;

				this.band = band;
                
				// Get rid of any selections
				// because the selection begins on a rowlayoutgridcontrol
				// but begins to go to the grid, which causes unwanted behavior
				// (selecting grid rows).
				//
				// Call this before calling initialize
				// because the the initialize calls
				// select
				//
				UltraGrid grid = this.Grid as UltraGrid;

				if ( null != grid )
				{
					// Existing selections are cleared first, while inInitialize is set, so this
					// clearing is not cancelled by OnGridBeforeSelectChange.
					grid.Selected.Columns.Clear();
					grid.Selected.Cells.Clear();
					grid.Selected.Rows.Clear();
				}

				if ( null != this.MainElement )
				{
					this.MainElement.Initialize( band );
					this.MainElement.DirtyChildElements();
				}
			}
			finally 
			{
				this.inInitialize = false;
			}
		}

		#endregion Initialize

		#region OnGridBeforeSelectChange

		private void OnGridBeforeSelectChange( object sender, BeforeSelectChangeEventArgs e )
		{
			// Every selection change in the grid is cancelled except those made during Initialize,
			// so mouse actions on this control cannot select grid rows or cells.
			if ( ! this.inInitialize )
				e.Cancel = true;
		}

		#endregion OnGridBeforeSelectChange

		#region OnGridPropertyChanged

		private void OnGridPropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			// The flag is set even on reentrant calls, so the next OnPaint still dirties the
			// elements and updates the grid once.
			this.gridPropertyChangedReceived = true;

			// Dirtying elements and notifying the page control can raise PropertyChanged again;
			// this guard stops that recursion.
			if ( this.inOnGridPropertyChanged )
				return;

			// Changes that arrive before Initialize has set a band are recorded for OnPaint but
			// otherwise ignored.
			if ( null == band )
				return;
            
			// The page control is notified before the try block, so an exception from it leaves
			// inOnGridPropertyChanged false.
			this.inOnGridPropertyChanged = true;

			// We need to update the collapsed band indicators table.
			// 
			if ( null != this.RowLayoutPageControl )
				this.RowLayoutPageControl.OnCurrentRowLayoutDirtied( );

			try 
			{

				// Property changes can arrive after this control or its main element has been
				// disposed; such calls only raise DirtyStateChanged.
				if ( null != mainElement && !this.mainElement.Disposed && !this.IsDisposed )
				{
					// Call this for all changes since other changes could have caused the
					// backcolor which is used by rlgc to change. This isn't that big of an
					// overhead anyways.
					if ( null != this.Grid && null != this.Grid.DisplayLayout && null != this.Grid.DisplayLayout.UIElement )
						this.Grid.DisplayLayout.UIElement.DirtyChildElements();

					// Call DirtyChildElements on ourselves.
					//
					this.mainElement.DirtyChildElements( );

					this.mainElement.OnGridPropertyChanged( sender, e );
				}
			} 
			finally
			{
				// The flag is cleared and DirtyStateChanged is raised even when dirtying the
				// elements throws.
				this.inOnGridPropertyChanged = false;

				// Fire DirtyStateChanged event.
				//
				if ( null != this.DirtyStateChanged )
					this.DirtyStateChanged( this, EventArgs.Empty );
			}
		}
		#endregion OnGridPropertyChanged

		#region SelectedGroup

		internal Infragistics.Win.UltraWinGrid.UltraGridColumn[] SelectedColumns 
		{
			get 
			{
                return this.MainElement.SelectedColumns;
			}

			set 
			{
                if ( null != this.MainElement )
                    this.MainElement.SelectedColumns = value;
			}
		}
		#endregion SelectedGroup

		#region RowLayoutPageControl
		internal RowLayoutPageControl RowLayoutPageControl
		{
			get
			{
				return this.rowLayoutPageControl;
			}

		}
		#endregion RowLayoutPageControl
        
		#region ControlUIElement
		[
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
			Browsable( false )
		]
		protected override ControlUIElementBase ControlUIElement 
		{ 
			get { return MainElement; }
		}
		#endregion ControlUIElement

		#region IsInputKey

		// Override IsInputKey so the control can be selected when Enter key gets hit.
		//
		protected override bool IsInputKey( Keys keyData )
		{
			// Enter and Escape are treated as input keys so they reach this control instead of
			// being handled by the form.
			if ( Keys.Enter == keyData ||
				Keys.Escape == keyData )
				return true;

			return base.IsInputKey( keyData );
		}
		#endregion IsInputKey

		#region OnControlKeyToggled

		internal void OnControlKeyToggled( )
		{
			// Simulate mouse move event.
			//
			try
			{
				// Setting the cursor to its own position makes a mouse move happen, so cursor and
				// drag feedback follow the new Control key state at once. Any failure is ignored,
				// since a missed refresh does no harm.
				Cursor.Position = Cursor.Position;
			}
			catch ( Exception )
			{
			}
		}

		#endregion OnControlKeyToggled
        
		#region OnResize
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
            
			this.MainElement.Rect = this.ClientRectangle;
		}
		#endregion OnResize

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			// Unsubscribe.
			//
			if ( disposing )
			{
                if ( null != this.Grid )
                    this.Grid.PropertyChanged -= new PropertyChangedEventHandler( this.OnGridPropertyChanged );

				UltraGrid grid = this.Grid as UltraGrid;
				if ( null != grid )
					grid.BeforeSelectChange -= new BeforeSelectChangeEventHandler( this.OnGridBeforeSelectChange );
			}

			base.Dispose(disposing);
		}
		#endregion Dispose

		#region OnPaint

		// Override of the OnPaint method.
		//
		protected override void OnPaint( PaintEventArgs e )
		{
			// Work is done here only once per batch of property changes, because the flag is
			// cleared before painting goes on.
			if ( null != this.Grid && this.gridPropertyChangedReceived )
			{
				// Call DirtyChildElements on ourselves.
				//
				if ( null != this.mainElement )
					this.mainElement.DirtyChildElements( );

				this.gridPropertyChangedReceived = false;

				// Dirty any changes to the grid before we paint.
				//
				this.Grid.Update( );
			}

			base.OnPaint( e );
		}
		#endregion // OnPaint

		#region DirtyStateChanged

		/// <summary>
		/// Occurs when the DirtyState of this control is changed.
		/// </summary>
		public event EventHandler DirtyStateChanged;

		#endregion // DirtyState

		#region IUIElementDrawFilter Implementation
		
		#region GetPhasesToFilter

		Infragistics.Win.DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
            return DrawPhase.BeforeDrawBackColor | DrawPhase.BeforeDrawForeground | DrawPhase.AfterDrawChildElements | DrawPhase.AfterDrawFocus;
		}
		#endregion GetPhasesToFilter		

		#region DrawElement

		bool IUIElementDrawFilter.DrawElement(Infragistics.Win.DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			// Skip drawing the text on the cell.
			//
			if ( DrawPhase.BeforeDrawForeground == drawPhase && drawParams.Element is CellUIElement )
			{
				// Returning true here skips the cell's own foreground, so only the text element
				// added in AfterCreateChildElements shows the key.
				return true;
			}
			else if ( DrawPhase.BeforeDrawBackColor == drawPhase )
			{
				// Selection highlighting is skipped while the drag effect is being drawn, so the
				// dragged image keeps its normal colors.
				if ( ! this.MainElement.drawingDragEffect )
				{
					HeaderUIElement headerUIE = drawParams.Element as HeaderUIElement;
					CellUIElement cellUIE = drawParams.Element.GetAncestor( typeof(CellUIElement) ) as CellUIElement;

					bool selected = false;

					if ( null != headerUIE && headerUIE.Header is ColumnHeader )
						selected = this.MainElement.IsColumnSelected( headerUIE.Header.Column );
					else if ( null != cellUIE )
						selected = this.MainElement.IsColumnSelected( cellUIE.Column );

					if ( selected )
					{
						drawParams.AppearanceData.BackColor = SystemColors.Highlight;
						drawParams.AppearanceData.ForeColor = SystemColors.HighlightText;
						drawParams.AppearanceData.BorderColor = SystemColors.HighlightText;
					}
				}

				// Draw the cell's background since we skip drawing the backcolor on the cell.
				//
				if ( drawParams.Element is CellUIElement )
				{
					// The back color is drawn only inside the borders, and returning true stops
					// the default back color drawing for the cell.
					Rectangle borderRect = drawParams.Element.RectInsideBorders;

					drawParams.DrawBackColor( borderRect );
					return true;
				}
			}

            else if ( DrawPhase.AfterDrawChildElements == drawPhase && 
                drawParams.Element is RowColRegionIntersectionUIElement )
            {
                if ( !this.MainElement.drawingDragEffect && 
                    this.MainElement.IsDragging && 
                    Rectangle.Empty != this.MainElement.drawDropRect )
                {
                    Rectangle rect = this.MainElement.drawDropRect;
                    drawParams.Graphics.DrawRectangle( System.Drawing.Pens.Red, rect );
                    rect.Inflate( -1, -1 );
                    drawParams.Graphics.DrawRectangle( System.Drawing.Pens.Red, rect );
                }

                return false;
            }

			return false;
		}
		#endregion DrawElement

		#endregion IUIElementDrawFilter Implementation

		#region IUIElementCreationFilter Implementation

		void IUIElementCreationFilter.AfterCreateChildElements( UIElement parent )
		{
            // Replace the text elements of the CellUIElement with out own TextUIElements which
            // always draw centered horizontally and vertically.
            //
            CellUIElement cellUIElement = parent as CellUIElement;

            if ( null != cellUIElement && null != cellUIElement.Column && null != cellUIElement.Row )
            {
                TextUIElement textUIElement = null;

                // Remove a text element from the cell ui element.
                //
                for ( int i = parent.ChildElements.Count - 1; i >= 0; i-- )
                {
                    textUIElement = parent.ChildElements[i] as TextUIElement;

                    // The exact type is compared so that classes derived from TextUIElement are
                    // left in place; only the first plain text element found from the end is taken
                    // and reused.
                    if ( null != textUIElement && typeof( TextUIElement ) == textUIElement.GetType( ) )
                    {
                        parent.ChildElements.RemoveAt( i );
                        break;
                    }
                }

                // The cell shows the column key, not the cell value; a null key becomes an empty
                // string so the case conversion below cannot throw.
                string key = cellUIElement.Column.Key;

                if ( null == key )
                    key = "";

                // Check whether the column case setting.
                //
                switch ( cellUIElement.Column.Case )
                {
                    case UltraWinGrid.Case.LowerCase:
                        key = key.ToLower( );
                        break;
                    case UltraWinGrid.Case.UpperCase:
                        key = key.ToUpper( );
                        break;
                }

                if ( null == textUIElement )
                    textUIElement = new TextUIElement( parent, key );
                else
                    textUIElement.Text = key;

                textUIElement.Rect = cellUIElement.RectInsideBorders;
							
                // When the cell cannot be found, appData keeps its default alignment values.
                UltraGridCell cell = cellUIElement.Row.Cells[ cellUIElement.Column ];
                AppearanceData appData = new AppearanceData();

                if ( null != cell )
                    cell.ResolveAppearance( ref appData, AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign );

                textUIElement.TextHAlign = appData.TextHAlign;
                textUIElement.TextVAlign = appData.TextVAlign;

                // All other children are dropped, so the cell shows only the column key, with the
                // alignment resolved from the cell's appearance.
                parent.ChildElements.Clear( );
                parent.ChildElements.Add( textUIElement );
            }
		}

		bool IUIElementCreationFilter.BeforeCreateChildElements( UIElement parent )
		{
			return false;
		}

		#endregion IUIElementCreationFilter Implementation
	}
}
