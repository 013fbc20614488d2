// Stands in for Infragistics.Win.UltraWinSchedule.Appointment: a timed entry of the calendar. An
// appointment with a Recurrence is the root of a series; the views show its occurrences, made by
// the recurrence, each pointing back at the root. Changes of the subject, description, start and
// end are told through PropChanged.
using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
    public class Appointment
    {
        private string subject = string.Empty;
        private string description = string.Empty;
        private DateTime startDateTime;
        private DateTime endDateTime;
        private readonly Appearance appearance = new Appearance();
        private Color barColor = Color.Empty;
        private bool locked;
        private AppointmentRecurrence recurrence;
        private Appointment recurringAppointmentRoot;
        internal UltraCalendarInfo calendarInfo;

        public event PropChangeEventHandler PropChanged;

        public Appointment(DateTime startDateTime, DateTime endDateTime)
        {
            this.startDateTime = startDateTime;
            this.endDateTime = endDateTime;
            appearance.Changed += delegate { NotifyChanged(); };
        }

        public string Subject
        {
            get { return subject; }
            set { if (subject != value) { subject = value; OnPropChanged(PropertyIds.Subject); } }
        }

        public string Description
        {
            get { return description; }
            set { if (description != value) { description = value; OnPropChanged(PropertyIds.Description); } }
        }

        public DateTime StartDateTime
        {
            get { return startDateTime; }
            set { if (startDateTime != value) { startDateTime = value; OnPropChanged(PropertyIds.StartDateTime); } }
        }

        public DateTime EndDateTime
        {
            get { return endDateTime; }
            set { if (endDateTime != value) { endDateTime = value; OnPropChanged(PropertyIds.EndDateTime); } }
        }

        public Appearance Appearance
        {
            get { return appearance; }
        }

        public Color BarColor
        {
            get { return barColor; }
            set { barColor = value; NotifyChanged(); }
        }

        /// <summary>
        /// Kept for the program; the stand-in's views have no dragging or resizing to lock.
        /// </summary>
        public bool Locked
        {
            get { return locked; }
            set { locked = value; NotifyChanged(); }
        }

        public AppointmentRecurrence Recurrence
        {
            get { return recurrence; }
            set
            {
                recurrence = value;
                if (value != null)
                    value.owner = this;
                NotifyChanged();
            }
        }

        public bool IsRecurringAppointmentRoot
        {
            get { return recurrence != null && recurringAppointmentRoot == null; }
        }

        /// <summary>
        /// The root of the series an occurrence belongs to; null for any other appointment.
        /// </summary>
        public Appointment RecurringAppointmentRoot
        {
            get { return recurringAppointmentRoot; }
        }

        public Day Day
        {
            get { return new Day(startDateTime.Date); }
        }

        /// <summary>
        /// One occurrence of this series, starting at the given time.
        /// </summary>
        internal Appointment CreateOccurrence(DateTime start)
        {
            Appointment occurrence = new Appointment(start, start + (endDateTime - startDateTime));
            occurrence.subject = subject;
            occurrence.description = description;
            occurrence.recurringAppointmentRoot = this;
            return occurrence;
        }

        private void OnPropChanged(PropertyIds propId)
        {
            PropChangeEventHandler handler = PropChanged;
            if (handler != null)
                handler(new PropChangeInfo(this, propId));
            NotifyChanged();
        }

        internal void NotifyChanged()
        {
            UltraCalendarInfo info = calendarInfo;
            if (info != null)
                info.NotifyChanged();
        }
    }
}
