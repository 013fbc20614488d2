using System;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// MinuteUIElement for display the minute portion of the DateTime in the DateTimeArea
	/// </summary>
	public class MinuteUIElement : TextUIElement
	{
		#region Constructor
		/// <summary>
		/// The text "99" is passed to the base as initial text for the minute element.
		/// </summary>
		public MinuteUIElement( UIElement parent ) : base( parent, "99" )
		{
		}
		#endregion Constructor

		#region InitAppearance
		/// <summary>
		/// Resolves the appearance for this UIElement:
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Control level minute appearance is resolved before the base so the control's
			// settings merge first.
			this.DayView.ResolveMinuteElementAppearance( ref appearance, ref requestedProps);
			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#region DayView

		internal UltraDayView DayView 
		{
			get { return (UltraDayView)this.Control; }
		}

		#endregion // DayView
	}
}
