namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// UIElement which indicates the more info about the appointment.
	/// </summary>
	public class MoreActivityUIElement : UIElement
	{
		#region Constructor
		/// <summary>
		/// No behavior beyond the base UIElement is added here.
		/// </summary>
		public MoreActivityUIElement( UIElement parent ) : base( parent )
		{
		}
		#endregion Constructor
	}
}
