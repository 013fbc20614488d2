// Part of the stand-in for Infragistics.Win.UltraWinSchedule (no vendor type of this name is used
// by the program): the week and month views - a grid of day boxes, each listing its appointments
// and occurrences as "time subject" lines. A click makes a day the active day; a double click on a
// day asks the calendar for the appointment dialog.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    public abstract class DayBoxesViewBase : CalendarControlBase
    {
        private const int WeekdayHeaderHeight = 18;
        private const int DayHeaderHeight = 16;
        private const int LineHeight = 16;

        protected abstract DateTime FirstVisibleDay { get; }
        protected abstract int Weeks { get; }

        protected DateTime ActiveDate
        {
            get { return CalendarInfo != null ? CalendarInfo.ActiveDay.Date : DateTime.Today; }
        }

        protected static DateTime SundayOf(DateTime date)
        {
            return date.Date.AddDays(-(int)date.DayOfWeek);
        }

        private Rectangle DayBox(int index)
        {
            int width = ClientSize.Width / 7;
            int height = (ClientSize.Height - WeekdayHeaderHeight) / Weeks;
            return new Rectangle(index % 7 * width, WeekdayHeaderHeight + index / 7 * height, width, height);
        }

        private int DayIndexAt(Point point)
        {
            for (int i = 0; i < 7 * Weeks; i++)
            {
                if (DayBox(i).Contains(point))
                    return i;
            }
            return -1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int index = DayIndexAt(e.Location);
            if (index != -1 && CalendarInfo != null)
                CalendarInfo.ActiveDay = new Day(FirstVisibleDay.AddDays(index));
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (CalendarInfo != null && DayIndexAt(PointToClient(MousePosition)) != -1)
                CalendarInfo.DisplayAppointmentDialog();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            appointmentRects.Clear();
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            int width = ClientSize.Width / 7;
            // The weekday header row here always starts on Sunday. The Infragistics views can
            // start the week on another day, set through the calendar info's FirstDayOfWeek.
            for (int i = 0; i < 7; i++)
            {
                Rectangle header = new Rectangle(i * width, 0, width, WeekdayHeaderHeight);
                g.FillRectangle(SystemBrushes.Control, header);
                TextRenderer.DrawText(g, format.GetDayName((DayOfWeek)i), Font, header, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            for (int i = 0; i < 7 * Weeks; i++)
            {
                DateTime day = FirstVisibleDay.AddDays(i);
                Rectangle box = DayBox(i);
                Rectangle dayHeader = new Rectangle(box.X, box.Y, box.Width, DayHeaderHeight);
                g.FillRectangle(day == ActiveDate ? SystemBrushes.Highlight : SystemBrushes.ControlLight, dayHeader);
                string title = day.Day == 1 || i == 0 ? day.ToString("MMM d") : day.Day.ToString();
                TextRenderer.DrawText(g, title, Font, dayHeader,
                    day == ActiveDate ? SystemColors.HighlightText : ForeColor, TextFormatFlags.Right);
                g.DrawRectangle(Pens.Gray, box.X, box.Y, box.Width - 1, box.Height - 1);
                if (CalendarInfo == null)
                    continue;

                int y = dayHeader.Bottom + 1;
                foreach (Appointment appointment in CalendarInfo.GetAppointmentsInRange(day, day.AddDays(1)))
                {
                    if (y + LineHeight > box.Bottom)
                        break;
                    Rectangle line = new Rectangle(box.X + 2, y, box.Width - 4, LineHeight - 1);
                    Color back = appointment.Appearance.BackColor.IsEmpty ? Color.White : appointment.Appearance.BackColor;
                    using (Brush b = new SolidBrush(back))
                        g.FillRectangle(b, line);
                    g.DrawRectangle(Pens.DarkGray, line);
                    TextRenderer.DrawText(g, appointment.StartDateTime.ToShortTimeString() + " " + appointment.Subject, Font, line,
                        Color.Black, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                    appointmentRects.Add(new KeyValuePair<Rectangle, Appointment>(line, appointment));
                    y += LineHeight;
                }
            }
        }
    }
}
