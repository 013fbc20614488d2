using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// UIElement which encapsulates the topleftarea and the dayarea with its heading.
	/// </summary>
	public class MainUIElement : UIElement
	{
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="MainUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		public MainUIElement( UIElement parent ) : base( parent )
		{
		}
		#endregion Constructor

		#region DrawBorders
		/// <summary>
		/// Draws border for the UIElement.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// do'nt modify the borders in this element. The Area elements inside will deal with
			// the borders
		}
		#endregion DrawBorders

		#region DrawForeground
		/// <summary>
		/// Draws foreground and text of the uielement.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// as this element will be drawing already the stuffs, dont draw anything, to avoid drawing over.
		}
		#endregion DrawForeground

		#region InitAppearance
		/// <summary>
		/// Resolves the appearance for this UIElement:
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Only an appearance the control actually has is merged; without the HasAppearance
			// check, reading Appearance could create an empty one.
			UltraDayView calendarInfo = this.DayView;
			if (calendarInfo.HasAppearance)
				calendarInfo.Appearance.MergeData(ref appearance, ref requestedProps);
		}
		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// This method is overriden for the base UIElement to add the proper Embeddable Ui Elements based on whatefver developer
		/// wants on the associated control.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The layout runs left to right then top to bottom: the top left corner, then the
			// heading and days or groups, then the optional column scroll bar, then the time
			// labels column.
			UltraDayView dayView = this.DayView;
			Rectangle rectInsideBorder = this.RectInsideBorders;

			// The old children are read before the collection is dropped so existing elements can
			// be pulled out and reused instead of recreated on every layout pass.
			UIElementsCollection uiElements = this.ChildElements;
			// since we don't want to add childs multiple times, we clear the chile elements
			this.childElementsCollection = null;
			
			// add the TopLeftArea
			TopLeftAreaUIElement topLeftAreaElement =
				(TopLeftAreaUIElement)UIElement.ExtractExistingElement(
				uiElements, typeof( TopLeftAreaUIElement ), true );

			if ( topLeftAreaElement == null )
				topLeftAreaElement = new TopLeftAreaUIElement( this );

			// The top left corner is as wide as the time labels column and as tall as the heading,
			// so it sits above the labels.
			rectInsideBorder.Width = dayView.TimeSlotDescriptorAreaMetrics.ContainerWidth;
			rectInsideBorder.Height = dayView.HeadingAreaHeight;
			topLeftAreaElement.Rect = rectInsideBorder;
			this.ChildElements.Add( topLeftAreaElement );


			// reset the flags
			dayView.ShowMoreItemsDownIndicator = false;
			// Both more items indicators are cleared before layout so the child elements arranged
			// below can set them again only where they apply.
			dayView.ShowMoreItemsUpIndicator = false;

			int dayAreaWidth = dayView.DayAreaWidth;
			int dayAreaHeight = dayView.DayAreaHeight;
			int headingAreaHeight = dayView.HeadingAreaHeight;
			int columnGroupScrollBarHeight = dayView.ColumnGroupScrollBarHeight;
			bool showColumnGroupScrollBar = false;
			// update the rectInsideBorder with days area rect.
			rectInsideBorder.X += dayView.TimeSlotDescriptorAreaMetrics.ContainerWidth;
			// The day area begins right of the time labels; its height starts as the heading
			// height and grows in the grouped branch.
			rectInsideBorder.Width = dayAreaWidth;
			rectInsideBorder.Height = headingAreaHeight; 

			if ( dayAreaWidth > 0 )
			{
				//add the day area
				if ( dayView.GroupingStyle != DayViewGroupingStyle.None )
				{
					InViewColumn lastCol = null;

					InViewColumnsCollection columns = dayView.InViewColumns;
					int count = columns.Count;
					int firstColIndex = 0;
					int groupIndex = 0;
					// In grouped mode each group element covers both heading and days, so the
					// rectangle spans both heights.
					rectInsideBorder.Height += dayAreaHeight; 

					// With ColumnsAcrossGroups the scroll bar sits below the groups, so its height
					// is taken from the groups.
					if ( columnGroupScrollBarHeight > 0 && dayView.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups )
						rectInsideBorder.Height -= columnGroupScrollBarHeight;

					Rectangle rect = rectInsideBorder;
					rect.Width = 0;

					for ( int i = 0; i < count; i++ )
					{
						InViewColumn col = columns[ i ];

						if ( lastCol == null || !lastCol.IsInSameGroup( col ) )
						{
							if ( lastCol != null )
							{
								// groupIndex is the running x offset of the next group; with
								// columns of 100, 100 and 80 where the first two share a group,
								// the second group starts at offset 200.
								groupIndex += rect.Width;
								// A group is emitted only once the next column begins a new group,
								// so its full width is known.
								AddGroupElement( uiElements, firstColIndex, rect );
							}

							firstColIndex = i;
							rect = rectInsideBorder;
							rect.Width = 0;
							rect.X += groupIndex;
						}


						// Widths are looked up by index in the in view list, so they must follow
						// the same order as columns.
						rect.Width += dayView.GetColumnWidth( i );

						lastCol = col;
					}

					// The loop never emits the last group, so it is added here; an empty column
					// list adds no group.
					if ( lastCol != null )
						AddGroupElement( uiElements, firstColIndex, rect );

					if ( columnGroupScrollBarHeight > 0 && dayView.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups )
						showColumnGroupScrollBar = true;
				}
				else
				{
					// add the heading area
					HeadingAreaUIElement headingElement =  (HeadingAreaUIElement)UIElement.ExtractExistingElement( 
						uiElements, typeof( HeadingAreaUIElement ), true );

					if ( headingElement == null )
						headingElement = new HeadingAreaUIElement( this );

					headingElement.Rect = rectInsideBorder;
					this.ChildElements.Add( headingElement );

					// add the dayarea
					DayAreaUIElement dayAreaElement =  (DayAreaUIElement)UIElement.ExtractExistingElement( 
						uiElements, typeof( DayAreaUIElement ), true );

					if ( dayAreaElement == null )
						dayAreaElement = new DayAreaUIElement( this );

					rectInsideBorder = this.RectInsideBorders;
					rectInsideBorder.X += dayView.TimeSlotDescriptorAreaMetrics.ContainerWidth;
					rectInsideBorder.Y += headingAreaHeight;
					rectInsideBorder.Width = dayAreaWidth;
					// The scroll bar height is taken from the day area in this mode whenever it is
					// above zero, unlike the grouped case which also checks the scrolling style.
					rectInsideBorder.Height = dayAreaHeight = dayAreaHeight - columnGroupScrollBarHeight;
					dayAreaElement.Rect = rectInsideBorder;
					this.ChildElements.Add( dayAreaElement );

					if ( columnGroupScrollBarHeight > 0 )
						showColumnGroupScrollBar = true;

					// Children are verified now so the day area has its contents in place before
					// painting.
					dayAreaElement.VerifyChildElements();
				}

				// add the ColumnScrollBarElement if it needs to be shown
				if ( showColumnGroupScrollBar )
				{
					Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement uiScrollBar = 
						(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)UIElement.ExtractExistingElement( 
						uiElements, typeof( Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement ), true );

					// A reused scroll bar element keeps its old setup, so only it needs the column
					// group scroll bar reconfigured.
					if ( uiScrollBar == null )
						uiScrollBar = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement( this,
							dayView.ColumnGroupScrollBar );
					else
						dayView.ConfigureColumnGroupScrollBar();

					// The scroll bar is placed right under the last rectangle laid out, which is
					// the day area or the grouped area.
					rectInsideBorder.Y = rectInsideBorder.Bottom;
					rectInsideBorder.Height = columnGroupScrollBarHeight;

					uiScrollBar.Rect = rectInsideBorder;

					this.ChildElements.Add( uiScrollBar );
				}
			}


			// add the TimeSlotDescriptorArea
			TimeSlotDescriptorAreaContainerUIElement tsElement = 
				(TimeSlotDescriptorAreaContainerUIElement)UIElement.ExtractExistingElement( uiElements,
				typeof( TimeSlotDescriptorAreaContainerUIElement ), true );

			if ( tsElement == null )
				tsElement = new TimeSlotDescriptorAreaContainerUIElement( this );
			rectInsideBorder = this.RectInsideBorders;
			rectInsideBorder.Y += dayView.HeadingAreaHeight;
			rectInsideBorder.Width = dayView.TimeSlotDescriptorAreaMetrics.ContainerWidth;
			rectInsideBorder.Height = dayView.TimeSlotDescriptorAreaMetrics.Height;
			// The time labels area is moved up one pixel and made one pixel taller so it overlaps
			// the heading by one pixel.
			rectInsideBorder.Y -= 1;
			rectInsideBorder.Height += 1;
			tsElement.Rect = rectInsideBorder;

			this.ChildElements.Add( tsElement );
		}

		private void AddGroupElement( UIElementsCollection oldElements, int firstColumnIndex, Rectangle groupRect )
		{
			UltraDayView dayView = this.DayView;
			// The group's date and owner are taken from its first column.
			InViewColumn column = dayView.InViewColumns[ firstColumnIndex ];

			GroupUIElement groupElement = (GroupUIElement)UIElement.ExtractExistingElement( oldElements, typeof( GroupUIElement ), true );

			// Reused group elements are initialized again because they may have held another date
			// or owner on the last pass.
			if ( groupElement == null )
				groupElement = new GroupUIElement( this, dayView, column.Date, column.Owner );
			else
				groupElement.Initialize( column.Date, column.Owner );

			groupElement.Rect = groupRect;

			this.ChildElements.Add( groupElement );

			groupElement.VerifyChildElements();
		}
		#endregion PositionChildElements

		#region DayView

		internal UltraDayView DayView
		{
			get { return (UltraDayView)this.Control; }
		}

		#endregion // DayView
	}
}
