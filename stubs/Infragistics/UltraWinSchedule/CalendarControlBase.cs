// Part of the stand-in for Infragistics.Win.UltraWinSchedule (no vendor type of this name is
// used by the program): what the day, week and month views share - the calendar they show, repaint
// on its changes, and finding the appointment under a point.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    public abstract class CalendarControlBase : Control, ISupportInitialize
    {
        private UltraCalendarInfo calendarInfo;
        /// <summary>
        /// The appointment rectangles of the last paint, in drawing order.
        /// </summary>
        protected readonly List<KeyValuePair<Rectangle, Appointment>> appointmentRects = new List<KeyValuePair<Rectangle, Appointment>>();

        protected CalendarControlBase()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = SystemColors.Window;
        }

        public UltraCalendarInfo CalendarInfo
        {
            get { return calendarInfo; }
            set
            {
                if (calendarInfo != null)
                    calendarInfo.Changed -= CalendarChanged;
                calendarInfo = value;
                if (calendarInfo != null)
                    calendarInfo.Changed += CalendarChanged;
                Invalidate();
            }
        }

        private void CalendarChanged(object sender, EventArgs e)
        {
            Infragistics.Win.UIElement.InvalidateControl(this);
        }

        public Appointment GetAppointmentFromPoint(Point point)
        {
            for (int i = appointmentRects.Count - 1; i >= 0; i--)
            {
                if (appointmentRects[i].Key.Contains(point))
                    return appointmentRects[i].Value;
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && calendarInfo != null)
                calendarInfo.Changed -= CalendarChanged;
            base.Dispose(disposing);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
