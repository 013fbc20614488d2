// Stands in for Infragistics.Win.UltraWinSchedule.UltraWeekView: the week (Sunday to Saturday) that
// holds the active day, one box a day.
using System;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraWeekView : DayBoxesViewBase
    {
        protected override DateTime FirstVisibleDay
        {
            get { return SundayOf(ActiveDate); }
        }

        protected override int Weeks
        {
            get { return 1; }
        }
    }
}
