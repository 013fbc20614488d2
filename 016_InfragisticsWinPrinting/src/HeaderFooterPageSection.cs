using System;
using System.Security;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// Represents a report page header or footer section.
    /// </summary>
    [Serializable]
    public class HeaderFooterPageSection : PageSection
    {

		/// <summary>
		/// Initializes a new instance of the <see cref="HeaderFooterPageSection"/> class.
		/// </summary>
		/// <param name="document">Parent <see cref="UltraPrintDocument"/>.</param>
		/// <param name="isHeader">Indicates whether this instance represents a header.</param>
		public HeaderFooterPageSection( UltraPrintDocument document, bool isHeader ): base( document )
		{
			// isHeader is set only here. It decides whether CalculateSectionRect places the
			// section at the top or the bottom.
			this.isHeader = isHeader;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HeaderFooterPageSection"/> class.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> object for serialization purposes.</param>
		/// <param name="context">The <see cref="StreamingContext"/> object for serialization purposes.</param>
		protected HeaderFooterPageSection( SerializationInfo info, StreamingContext context ):base( info, context )
		{
			foreach ( SerializationEntry entry in info )
				switch ( entry.Name )
				{
					case "ReverseTextOnEvenPages":
						// A value of the wrong type is ignored and the field keeps its initializer
						// default. Names not listed here are skipped, so entries meant for the
						// base class pass through without effect.
						this.reverseTextOnEvenPages = ( entry.Value is bool ? (bool)entry.Value : this.reverseTextOnEvenPages );
						break;
					case "TextLeft":
						this.textLeft = ( entry.Value is string ? (string)entry.Value : this.textLeft );
						break;
					case "TextRight":
						this.textRight = ( entry.Value is string ? (string)entry.Value : this.textRight );
						break;
					case "TextCenter":
						this.textCenter = ( entry.Value is string ? (string)entry.Value : this.textCenter );
						break;
					case "Height":
						this.height = ( entry.Value is int ? (int)entry.Value : this.height );
						break;
				}
		}

		// default for height
		private const int SectionHeightDefault = -1;

		#region Properties
		/// <summary>
		/// Gets or sets whether header (footer) items will be output in reverse order on even pages; e.g. text-left will appear text-right, and vice-versa.
		/// </summary>
		/// <value>If true, the text will be reversed; otherwise, text will be output in the same order. Default is false.</value>
		/// <value>This property can be used for creating mirror images of headers and footers, such as when printing a double-sided document.
		/// Note that if both <see cref="TextLeft">TextLeft</see> <i>and </i> <see cref="TextRight">TextRight</see> are empty, specifying true has no effect.</value>
		/// <remarks>
		/// <p class="body">When this property is set to true for a header (or footer) section, then only on pages whose page number is an even number, will 
		/// the printed text appear in reverse order - i.e. text-left will be printed on the right side, and text-right will be printed on the left side. 
		/// Note that this is potentially only useful for centering purposes. Also note that this property only has an effect if both of the other 
		/// position-specific text properties, <see cref="HeaderFooterPageSection.TextLeft">TextLeft</see> and
		/// <see cref="HeaderFooterPageSection.TextRight">TextRight</see> respectively, have a value.</p>
		/// </remarks>
		[LocalizedDescription("LD_HeaderFooterPageSection_P_ReverseTextOnEvenPages")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		public bool ReverseTextOnEvenPages
		{
			get 
			{
				return this.reverseTextOnEvenPages; 
			}
			set
			{
				// An unchanged value returns early, so no change notification is raised for it.
				if ( value == this.reverseTextOnEvenPages )
					return;

				this.reverseTextOnEvenPages = value;
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.ReverseTextOnEvenPages );
			}
		}


		/// <summary>
		/// Gets or sets text that will be printed at the left side of the header (or footer).
		/// </summary>
		/// <remarks>
		/// <p class="body">Tokens enclosed in [] will be replaced with their corresponding values as follows:</p>
		/// <p class="body">[Page #] - Current page number as an integer.</p>
		/// <p class="body">[Date Printed] - The Date Printed in short form (7/1/92, 6/28/90, etc.).</p>
		/// <p class="body">[Time Printed] - The Time Printed in short form (03:45, 13:05, etc.).</p>
		/// <p class="body">[User Name] - The user name, obtained from the <i>System.Environment.UserName</i> property.</p>
		/// <p class="body">Any of the supported tokens may be specified using other tokens (e.g. <i>this.TextLeft = "[Page #] of 3"</i> ) will 
		/// result in a header(or footer) region that says "1 of 3", "2 of 3", and "3 of 3", respectively. Furthermore, 
		/// strings specified using position-specific properties can also reverse'd which cause such items to be output 
		/// in reverse order on even pages when the document is printed; see the description of the
		/// <see cref="ReverseTextOnEvenPages">ReverseTextOnEvenPages</see> property for information on this. </p>
		/// </remarks>
		[LocalizedDescription("LD_HeaderFooterPageSection_P_TextLeft")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TextLeft
		{
			get
			{
				return this.textLeft;
			}
			set
			{
				// string == compares contents, so assigning equal text does not raise a change
				// notification. Null and "" count as different.
				if ( value == this.textLeft )
					return;
				this.textLeft = value;
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.TextLeft );
			}
		}

		private bool HasTextLeft
		{
			get
			{
				// Null and empty both count as having no text, so an empty string is neither
				// printed nor used for mirroring.
				return ( this.textLeft != null && this.textLeft.Length > 0 );
			}
		}

		/// <summary>
		/// Gets or sets text that will be printed at the center of the header (or footer).
		/// </summary>
		/// <remarks>
		/// <p class="body">Tokens enclosed in [] will be replaced with their corresponding values as follows:</p>
		/// <p class="body">[Page #] - Current page number as an integer.</p>
		/// <p class="body">[Date Printed] - The Date Printed in short form (7/1/92, 6/28/90, etc.).</p>
		/// <p class="body">[Time Printed] - The Time Printed in short form (03:45, 13:05, etc.).</p>
		/// <p class="body">[User Name] - The user name, obtained from the <i>System.Environment.UserName</i> property.</p>
		/// <p class="body">Any of the supported tokens may be specified using other tokens (e.g. <i>this.TextLeft = "[Page #] of 3"</i> ) will 
		/// result in a header(or footer) region that says "1 of 3", "2 of 3", and "3 of 3", respectively. Furthermore, 
		/// strings specified using position-specific properties can also reverse'd which cause such items to be output 
		/// in reverse order on even pages when the document is printed; see the description of the
		/// <see cref="ReverseTextOnEvenPages">ReverseTextOnEvenPages</see> property for information on this. </p>
		/// </remarks>
		[LocalizedDescription("LD_HeaderFooterPageSection_P_TextCenter")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TextCenter
		{
			get
			{
				return this.textCenter;
			}
			set
			{
				if ( value == this.textCenter )
					return;
				this.textCenter = value;
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.TextCenter );
			}
		}

		private bool HasTextCenter
		{
			get
			{
				return ( this.textCenter != null && this.textCenter.Length > 0 );
			}
		}

		/// <summary>
		/// Gets or sets text that will be printed at the right side of the header (or footer).
		/// </summary>
		/// <remarks>
		/// <p class="body">Tokens enclosed in [] will be replaced with their corresponding values as follows:</p>
		/// <p class="body">[Page #] - Current page number as an integer.</p>
		/// <p class="body">[Date Printed] - The Date Printed in short form (7/1/92, 6/28/90, etc.).</p>
		/// <p class="body">[Time Printed] - The Time Printed in short form (03:45, 13:05, etc.).</p>
		/// <p class="body">[User Name] - The user name, obtained from the <i>System.Environment.UserName</i> property.</p>
		/// <p class="body">Any of the supported tokens may be specified using other tokens (e.g. <i>this.TextLeft = "[Page #] of 3"</i> ) will 
		/// result in a header(or footer) region that says "1 of 3", "2 of 3", and "3 of 3", respectively. Furthermore, 
		/// strings specified using position-specific properties can also reverse'd which cause such items to be output 
		/// in reverse order on even pages when the document is printed; see the description of the
		/// <see cref="ReverseTextOnEvenPages">ReverseTextOnEvenPages</see> property for information on this. </p>
		/// </remarks>
		[LocalizedDescription("LD_HeaderFooterPageSection_P_TextRight")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TextRight
		{
			get
			{
				return this.textRight;
			}
			set
			{
				if ( value == this.textRight )
					return;
				this.textRight = value;
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.TextRight );
			}
		}


		private bool HasTextRight
		{
			get
			{
				return ( this.textRight != null && this.textRight.Length > 0 );
			}
		}


		private bool HasText
		{
			get
			{
				return ( this.HasTextLeft || this.HasTextCenter || this.HasTextRight );
			}
		}
		

		/// <summary>
		/// Specifies the height, in pixels, of the page section.
		/// </summary>
		/// <value>Specifies the height, in pixels, of the page section. Default is -1.</value>
		/// <remarks>
		/// <p class="body">This property can be used to explicitly set the height of the header's or footer's area. It can also be used 
		/// to preset the size of the header or footer so that the <see cref="UltraPrintDocument.Printing">Printing</see>
		/// event can be used to allow programmatic output on the header, or footer object. If the value is specified as -1, the event will not 
		/// fire. This allows a developer to print custom headers (or footers) in addition to any 
		/// that may be set using the other document properties.</p>
		/// </remarks>
		[LocalizedDescription("LD_HeaderFooterPageSection_P_Height")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(SectionHeightDefault)]
		public int Height
		{
			get
			{
				return this.height;
			}
			set
			{
				// Unlike the other setters, this one raises no property change notification, even
				// when the value changes.
				this.height = value;
			}
		}
		#endregion Properties


		#region Base Class Overrides

		#region ShouldSerialize
		/// <summary>
		/// Indicates if one or more properties has changed from its default value.
		/// </summary>
		/// <returns>True indicates that they have.</returns>
		public override bool ShouldSerialize( ) 
		{ 
			// This has to match GetObjectData. An empty string counts as set here, because only
			// null is the default.
			return ( base.ShouldSerialize( ) ||
				this.reverseTextOnEvenPages != false ||
				this.textLeft != null ||
				this.textCenter != null ||
				this.height != SectionHeightDefault ||
				this.textRight != null ); 
		}
		#endregion ShouldSerialize

		#region Reset
		/// <summary>
		/// Resets properties to their default values.
		/// </summary>
		public override void Reset( )
		{
			// Reset goes through the setters, so changed values raise their notifications before
			// base.Reset runs.
			this.TextLeft = null;
			this.TextRight = null;
			this.TextCenter = null;
            this.ReverseTextOnEvenPages = false;
			this.Height = SectionHeightDefault;
			base.Reset( );
		}
		#endregion Reset

		#region PrintSection
		/// <summary>
		/// Prints the <see cref="HeaderFooterPageSection"/>.
		/// </summary>
		/// <param name="g"><see cref="Graphics"/> object used for drawing the section.</param>
		/// <param name="sectionRect">Rectangle starting at 0,0 representing the entire section's area.</param>
		/// <param name="clientRect">Rectangle starting at 0,0 representing the entire document's clipping area available to draw in.</param>
		public override void PrintSection( Graphics g, Rectangle sectionRect, Rectangle clientRect )
		{
			// no reason to go any further if we should not print anything anyways
			if ( this.Height == 0 )
				return;

			// The base section prints first, and the text is drawn on top of it.
			base.PrintSection( g, sectionRect, clientRect );

			// do nothing if no document
			if ( this.Document == null )
				return;

			// Drawing happens only inside the padding area. An area with no width or no height
			// prints nothing.
			Rectangle targetRect = this.GetSectionArea( sectionRect, PageSectionArea.WithinPadding );

			if ( targetRect.Width <= 0 || targetRect.Height <= 0 )
				return;
		
			Font baseFont = this.BaseFont;
			Font font = baseFont;
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			this.ResolveAppearance( ref appearance, ref requestedProps );

			Color textColor = Color.Empty;

			
			font = appearance.CreateFont( baseFont );
			if ( font  == null )
				font = baseFont;

			
			textColor = appearance.ForeColor;
			if ( textColor.IsEmpty )
				textColor = SystemColors.ControlText;
			// A system colour is turned into its fixed ARGB value before AdjustColor, which then
			// gets a plain colour.
			if ( textColor.IsSystemColor )
				textColor = Color.FromArgb( textColor.ToArgb( ) );

			// The colour is adjusted for the document's PrintColorStyle. Passing false is how this
			// call is made here.
			textColor = DrawUtility.AdjustColor( textColor, this.Document.PrintColorStyle, false );

			StringFormat format = null;
			Brush textBrush = null;
			System.Drawing.Drawing2D.GraphicsState gState = null;

			try
			{
				// The graphics state is saved so that the finally block can restore it even if a
				// DrawString call throws.
				gState = g.Save( );

				// create a string format for drawing
				format = CreateStringFormat( ref appearance );
				textBrush = new SolidBrush( textColor );


				// Mirroring applies only when PageNumber is even. For example, on page 4 TextLeft
				// is drawn at the far edge and TextRight at the near edge, while on page 3 they
				// stay where they are. TextCenter is never affected.
				bool reverseText = ( this.reverseTextOnEvenPages && this.Document.PageNumber % 2 == 0 );

				// print the the left text
				if ( this.HasTextLeft )
				{
					// One StringFormat is shared by all three draws, so Alignment has to be set
					// again before each DrawString. Otherwise a draw would inherit the alignment
					// of the one before it.
					if ( format != null )
						format.Alignment = reverseText ? StringAlignment.Far: StringAlignment.Near;
					// Every part is drawn into the same targetRect, so left, centre and right text
					// can overlap if they are wide.
					g.DrawString( this.GetFormattedString( this.textLeft ), font, textBrush, targetRect, format );
				}


				// print the center text
				if ( this.HasTextCenter )
				{
					if ( format != null )
						format.Alignment = StringAlignment.Center;
                    g.DrawString(  this.GetFormattedString( this.textCenter ), font, textBrush, targetRect, format );
				}


				// print the right text
				if ( this.HasTextRight )
				{
					if ( format != null )
						format.Alignment = reverseText ? StringAlignment.Near: StringAlignment.Far;
					g.DrawString( this.GetFormattedString( this.textRight ), font, textBrush, targetRect, format );
				}
			}
			finally
			{
				// restore the graphics state
				if ( gState != null )
					g.Restore( gState );

				// CreateFont may return a new font, and this method disposes it. baseFont is the
				// shared Control.DefaultFont and must never be disposed, which is why the two are
				// compared by reference.
				if ( font != baseFont )
					font.Dispose( );

				if ( textBrush != null )
					textBrush.Dispose( );

				if ( format != null )
					format.Dispose( );
			}
		}
		#endregion PrintSection

		#region GetObjectData
		/// <summary>
		/// Serialize this <see cref="HeaderFooterPageSection"/>.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Serialization context</param>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// ReverseTextOnEvenPages
			if ( this.ReverseTextOnEvenPages != false )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ReverseTextOnEvenPages", this.ReverseTextOnEvenPages );

			// TextLeft
			if ( this.textLeft != null )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TextLeft", this.textLeft );

			// TextRight
			if ( this.textRight != null )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TextRight", this.textRight );

			// TextCenter
			if ( this.textCenter != null )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TextCenter", this.textCenter );

			// Height
			if ( this.height != SectionHeightDefault )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Height", this.height);

			// This class's entries are added before the base class adds its own to the same
			// SerializationInfo.
			base.GetObjectData( info, context );
		}
		#endregion GetObjectData

		#region InitializeFrom
		/// <summary>
		/// Initializes an object from another one.
		/// </summary>
		/// <param name="source">Object from which this instance is initialized from.</param>
		/// <remarks>
		/// the base implementation copies values of properties which are not the default values.
		/// also inheriting classes use this method to properly override only colors when applying
		/// a new color style.
		/// </remarks>
		public override void InitializeFrom( PageSection source )
		{
			base.InitializeFrom( source );

			HeaderFooterPageSection src = source as HeaderFooterPageSection;

			if ( src == null )
				return;

			// The fields are copied directly, so no change notifications are raised. When source
			// is some other PageSection type, only the base values are copied.
			this.textCenter = src.textCenter;
			this.textLeft = src.textLeft;
			this.textRight = src.textRight;
			this.reverseTextOnEvenPages = src.reverseTextOnEvenPages;
			this.height = src.height;
		}
		#endregion InitializeFrom

		#endregion Base Class Overrides


		#region Methods

		#region GetFormattedString

		private string GetFormattedString( string original )
		{
			// If null string is passed in for some reason, just return it right away.
			//
			if ( null == original || null == this.Document || original.Length == 0 )
				return original;


			System.Text.StringBuilder builder = new System.Text.StringBuilder( original );

			// "[Page #]" and "<#>" both become the page number. For example, "[Page #] of 3" on
			// page 2 prints "2 of 3". The date and time come from PrintStartTime, so every page
			// shows the same values, in the current culture's short date ("d") and short time
			// ("t") patterns.
			builder.Replace( "[Page #]", this.Document.PageNumber.ToString() );
			builder.Replace( "<#>", this.Document.PageNumber.ToString() );
			builder.Replace( "[Date Printed]", this.Document.PrintStartTime.ToString( "d" ) );
			builder.Replace( "[User Name]", Environment.UserName );
			builder.Replace( "[Time Printed]", this.Document.PrintStartTime.ToString( "t" ) );

			return builder.ToString();
		}
		#endregion GetFormattedString

		#region CalculateTextHeight
		/// <summary>
		/// Returns the tallest of the three texts in pixels, or 0 when none has text. Each height
		/// is rounded before the maximum is taken, so heights of 14.4 and 14.6 give 15. The raw
		/// text is measured, with tokens still in place.
		/// </summary>
		private int CalculateTextHeight( Graphics g, int maxWidth )
		{
			if ( ! this.HasText )
				return 0;

			double maxHeight = 0;

			// create a base font and string format for drawing
			Font baseFont = this.BaseFont;
			Font font = baseFont;

			StringFormat format = null;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			this.ResolveAppearance( ref appearance, ref requestedProps );

			try
			{		
				// The Header (and Footer) regions always use the control's font unless it's
				// explicitly overriden in the Appearance object by assigning a non-null FontData.
				//
				font = appearance.CreateFont( baseFont );
				if ( font == null )
					font = baseFont;

				// create the string format for measuring/drawing
				format = CreateStringFormat( ref appearance );

				// if we are doing the left side, measure it's string's height...
				if ( this.textLeft != null )
					maxHeight = Math.Max( maxHeight, Math.Round( g.MeasureString( this.textLeft, font, maxWidth, format ).Height ) );

				// if we are doing the center, measure it's string's height...
				if ( this.textCenter != null )
					maxHeight = Math.Max( maxHeight, Math.Round( g.MeasureString( this.textCenter, font, maxWidth, format ).Height ) );

				// if we are doing the right side, measure it's string's height...
				if ( this.textRight != null )
					maxHeight = Math.Max( maxHeight, Math.Round( g.MeasureString( this.textRight, font, maxWidth, format ).Height ) );
			}
			finally
			{
				// if we created a clone of the printer's font, dispose since no longer needed
				if ( font != baseFont )
					font.Dispose( );

				// dispose the string format
				if ( format != null )
					format.Dispose( );
			}

			// convert the maximum height to an integer, and return it
			return (int)Math.Round( maxHeight );
		}
		#endregion CalculateTextHeight

		#endregion Methods


		#region Private Methods

		private Font BaseFont
		{
			get
			{
				// This is a shared font instance and belongs to Windows Forms, not to this class.
				return System.Windows.Forms.Control.DefaultFont;
			}
		}

		private static StringFormat CreateStringFormat( ref AppearanceData appearance )
		{
			// FitBlackBox lets glyph overhangs extend past the layout rectangle instead of being
			// clipped.
			StringFormatFlags flags = StringFormatFlags.FitBlackBox;
			StringTrimming trimming = StringTrimming.Character;

			// An unlisted TextTrimming value keeps Character trimming.
			switch ( appearance.TextTrimming )
			{
				case TextTrimming.Character:
					trimming = StringTrimming.Character;
					break;
				case TextTrimming.EllipsisCharacter:
					trimming = StringTrimming.EllipsisCharacter;
					break;
				case TextTrimming.EllipsisPath:
					trimming = StringTrimming.EllipsisPath;
					break;
				case TextTrimming.EllipsisWord:
					trimming = StringTrimming.EllipsisWord;
					break;
				case TextTrimming.Word:
					trimming = StringTrimming.Word;
					break;
				case TextTrimming.None:
					trimming = StringTrimming.None;
					break;

			}

			StringFormat format = new StringFormat( flags );
			format.Trimming = trimming;

			// text alignment
			switch ( appearance.TextVAlign )
			{
				// Default is treated as Top. Any other value leaves LineAlignment at the
				// StringFormat default, which is Near.
				case VAlign.Default:
				case VAlign.Top:
					format.LineAlignment = StringAlignment.Near;
					break;
				case VAlign.Middle:
					format.LineAlignment = StringAlignment.Center;
					break;
				case VAlign.Bottom:
					format.LineAlignment = StringAlignment.Far;
					break;
			}

			return format;
		}
		#endregion Private Methods

		#region Internal Methods

		/// <summary>
		/// Height -1 means the height is worked out from the text. Any other value is used as it
		/// is, so 0 gives a section that PrintSection skips. For example, text 40 high inside
		/// padding and borders that take 10 more gives a height of 50.
		/// </summary>
		internal Rectangle CalculateSectionRect( Rectangle availableRect, Graphics g )
		{
			int height;

			// if we're specified a height, use this value
			if ( this.Height != SectionHeightDefault )
				height = this.Height;
			else
			{
				Rectangle insideRect = this.GetSectionArea( availableRect, PageSectionArea.WithinPadding );
				
				// otherwise, calculate the minimum height I need based on my value and font
				height = this.CalculateTextHeight( g,insideRect.Width  );

				// since we're auto-calculating, add the amount taken by the borders
				height += availableRect.Height - insideRect.Height;
			}

			// otherwise, create a section whose height is the calculated height, but which occupies the entire width
			// NOTE: for bottom side headers/footers, we need to adjust to bottom edge of the available rect
			Rectangle sectionRect = new Rectangle( availableRect.X, availableRect.Y,
				availableRect.Width, height );
			
			// NOTE: also need to adjust the top of the section since the rect is calculated from the bottom upwards
			// assume vertical alignment is bottom if we're a footer, otherwise it's the actual alignment
			if ( !this.isHeader )
				DrawUtility.AdjustVAlign( VAlign.Bottom, ref sectionRect, availableRect );


			return sectionRect;
		}
		#endregion Internal Methods


		#region Member Variables

		private string textLeft = null;
		private string textCenter = null;
		private string textRight = null;
		private bool isHeader = false;
        /// <summary>
        /// False keeps left and right text in place on every page.
        /// </summary>
        private bool reverseTextOnEvenPages = false;
		/// <summary>
		/// -1 means auto height, and GetObjectData writes Height only when it differs from this
		/// value.
		/// </summary>
		private int height = SectionHeightDefault;

		#endregion Member Variables

	}
}
