// Stands in for Infragistics.Win.UltraWinSchedule.UltraCalendarInfo: the data the calendar views
// share (appointments, active day, selected days) and the event that asks for an appointment
// dialog. Views repaint on its Changed, raised from whatever thread changed the data.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraCalendarInfo : Component
    {
        private readonly AppointmentsCollection appointments;
        private readonly List<DateTime> selectedDateRanges = new List<DateTime>();
        private Day activeDay = new Day(DateTime.Today);
        private bool allowAllDayEvents = true;
        private bool allowRecurringAppointments = true;

        public event DisplayAppointmentDialogEventHandler BeforeDisplayAppointmentDialog;
        internal event EventHandler Changed;

        public UltraCalendarInfo(IContainer container)
        {
            container.Add(this);
            appointments = new AppointmentsCollection(this);
        }

        public AppointmentsCollection Appointments
        {
            get { return appointments; }
        }

        /// <summary>
        /// Kept for the program; the stand-in's day view has no all-day area.
        /// </summary>
        public bool AllowAllDayEvents
        {
            get { return allowAllDayEvents; }
            set { allowAllDayEvents = value; }
        }

        /// <summary>
        /// Without it, a recurring appointment shows only once, at its own start.
        /// </summary>
        public bool AllowRecurringAppointments
        {
            get { return allowRecurringAppointments; }
            set { allowRecurringAppointments = value; NotifyChanged(); }
        }

        public Day ActiveDay
        {
            get { return activeDay; }
            set { activeDay = value; NotifyChanged(); }
        }

        /// <summary>
        /// The days selected in the month navigator.
        /// </summary>
        public List<DateTime> SelectedDateRanges
        {
            get { return selectedDateRanges; }
        }

        internal void NotifyChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        internal void DisplayAppointmentDialog()
        {
            DisplayAppointmentDialogEventHandler handler = BeforeDisplayAppointmentDialog;
            if (handler != null)
                handler(this, new DisplayAppointmentDialogEventArgs());
        }

        /// <summary>
        /// The appointments and occurrences that overlap [from, to), by start time.
        /// </summary>
        internal List<Appointment> GetAppointmentsInRange(DateTime from, DateTime to)
        {
            List<Appointment> result = new List<Appointment>();
            foreach (Appointment appointment in appointments.ToArray())
            {
                if (appointment.Recurrence == null || !allowRecurringAppointments)
                {
                    if (Overlaps(appointment, from, to))
                        result.Add(appointment);
                    continue;
                }
                TimeSpan length = appointment.EndDateTime - appointment.StartDateTime;
                foreach (DateTime start in appointment.Recurrence.GetOccurrenceStarts(appointment.StartDateTime, from - length, to))
                {
                    Appointment occurrence = appointment.CreateOccurrence(start);
                    if (Overlaps(occurrence, from, to))
                        result.Add(occurrence);
                }
            }
            result.Sort(delegate(Appointment a, Appointment b) { return a.StartDateTime.CompareTo(b.StartDateTime); });
            return result;
        }

        private static bool Overlaps(Appointment appointment, DateTime from, DateTime to)
        {
            return appointment.StartDateTime < to
                && (appointment.EndDateTime > from || appointment.StartDateTime >= from);
        }
    }
}
