// Stands in for small types of Infragistics.Win.UltraWinSchedule: PropertyIds (which appointment
// property changed), Day (one calendar day), TimeSlot (one row of the day view) and the arguments
// of the calendar's BeforeDisplayAppointmentDialog event.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
    public enum PropertyIds
    {
        Subject,
        Description,
        StartDateTime,
        EndDateTime
    }

    public class Day
    {
        private readonly DateTime date;

        internal Day(DateTime date)
        {
            this.date = date.Date;
        }

        public DateTime Date
        {
            get { return date; }
        }
    }

    public class TimeSlot
    {
        private readonly DateTime startTime;
        private readonly DateTime endTime;

        internal TimeSlot(DateTime startTime, DateTime endTime)
        {
            this.startTime = startTime;
            this.endTime = endTime;
        }

        public DateTime StartTime
        {
            get { return startTime; }
        }

        /// <summary>
        /// The slot's last minute: a slot from 10:00 to 10:30 ends at 10:29.
        /// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
        }
    }

    public delegate void DisplayAppointmentDialogEventHandler(object sender, DisplayAppointmentDialogEventArgs e);

    /// <summary>
    /// Cancel keeps the view from going on to a dialog of its own; the stand-in has none.
    /// </summary>
    public class DisplayAppointmentDialogEventArgs : CancelEventArgs
    {
    }
}
