// Stands in for Infragistics.Win.UltraWinSchedule.AppointmentsCollection: the appointments of a
// calendar. The program changes it from its test threads too, so every access is locked.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule
{
    public class AppointmentsCollection
    {
        private readonly List<Appointment> list = new List<Appointment>();
        private readonly UltraCalendarInfo owner;

        internal AppointmentsCollection(UltraCalendarInfo owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { lock (list) return list.Count; }
        }

        public Appointment this[int index]
        {
            get { lock (list) return list[index]; }
        }

        public void Add(Appointment appointment)
        {
            lock (list) list.Add(appointment);
            appointment.calendarInfo = owner;
            owner.NotifyChanged();
        }

        public void Remove(Appointment appointment)
        {
            lock (list) list.Remove(appointment);
            appointment.calendarInfo = null;
            owner.NotifyChanged();
        }

        public void Clear()
        {
            lock (list)
            {
                foreach (Appointment appointment in list)
                    appointment.calendarInfo = null;
                list.Clear();
            }
            owner.NotifyChanged();
        }

        internal Appointment[] ToArray()
        {
            lock (list) return list.ToArray();
        }
    }
}
