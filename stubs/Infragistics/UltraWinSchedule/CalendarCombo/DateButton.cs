// Stands in for Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton: a captioned button of a
// calendar combo's drop-down.
namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    public class DateButton
    {
        private string caption;

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }
    }
}
