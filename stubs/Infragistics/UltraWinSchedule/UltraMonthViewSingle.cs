// Stands in for Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle: the six weeks that show the
// active day's month, one box a day.
using System;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraMonthViewSingle : DayBoxesViewBase
    {
        protected override DateTime FirstVisibleDay
        {
            get { return SundayOf(new DateTime(ActiveDate.Year, ActiveDate.Month, 1)); }
        }

        protected override int Weeks
        {
            get { return 6; }
        }
    }
}
