// Stands in for Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti: the month navigator - small
// month calendars (MonthDimensions columns by rows) starting with the active day's month, or the
// month the arrows in the first title moved to. A click on a day selects it and makes it the
// active day.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraMonthViewMulti : CalendarControlBase
    {
        private const int TitleHeight = 18;
        private const int RowHeight = 15;
        private UIElementBorderStyle borderStyle;
        private Size monthDimensions = new Size(1, 1);
        private DateTime firstMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

        public UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public Size MonthDimensions
        {
            get { return monthDimensions; }
            set { monthDimensions = value; Invalidate(); }
        }

        private int MonthCount
        {
            get { return Math.Max(1, monthDimensions.Width * monthDimensions.Height); }
        }

        private Rectangle MonthRect(int index)
        {
            int width = (ClientSize.Width - 4) / Math.Max(1, monthDimensions.Width);
            int height = TitleHeight + 7 * RowHeight;
            return new Rectangle(2 + index % Math.Max(1, monthDimensions.Width) * width,
                2 + index / Math.Max(1, monthDimensions.Width) * height, width, height);
        }

        /// <summary>
        /// The day drawn in the given cell (row 0 is the weekday names) of a month.
        /// </summary>
        private static DateTime CellDay(DateTime month, int row, int column)
        {
            // Weeks always start on Sunday in this stub; Infragistics takes the first day of the
            // week from the calendar info.
            DateTime first = month.AddDays(-(int)month.DayOfWeek);
            return first.AddDays((row - 1) * 7 + column);
        }

        /// <summary>
        /// Keeps the active day's month in sight.
        /// </summary>
        private void FollowActiveDay()
        {
            if (CalendarInfo == null)
                return;
            DateTime active = CalendarInfo.ActiveDay.Date;
            if (active < firstMonth || active >= firstMonth.AddMonths(MonthCount))
                firstMonth = new DateTime(active.Year, active.Month, 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Rectangle title = MonthRect(0);
            title.Height = TitleHeight;
            if (title.Contains(e.Location))
            {
                if (e.X < title.Left + 16)
                    firstMonth = firstMonth.AddMonths(-1);
                else if (e.X > title.Right - 16)
                    firstMonth = firstMonth.AddMonths(1);
                Invalidate();
                return;
            }
            for (int i = 0; i < MonthCount && CalendarInfo != null; i++)
            {
                Rectangle rect = MonthRect(i);
                int column = (e.X - rect.Left) * 7 / rect.Width;
                int row = (e.Y - rect.Top - TitleHeight) / RowHeight;
                DateTime month = firstMonth.AddMonths(i);
                if (!rect.Contains(e.Location) || row < 1 || row > 6 || column > 6)
                    continue;
                DateTime day = CellDay(month, row, column);
                if (day.Month != month.Month)
                    continue;
                // A click replaces the selection with a single day in this stub; the Infragistics
                // navigator can also select several days.
                CalendarInfo.SelectedDateRanges.Clear();
                CalendarInfo.SelectedDateRanges.Add(day);
                CalendarInfo.ActiveDay = new Day(day);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            FollowActiveDay();
            DateTime active = CalendarInfo != null ? CalendarInfo.ActiveDay.Date : DateTime.Today;
            for (int i = 0; i < MonthCount; i++)
            {
                DateTime month = firstMonth.AddMonths(i);
                Rectangle rect = MonthRect(i);
                int cellWidth = rect.Width / 7;
                Rectangle title = new Rectangle(rect.X, rect.Y, rect.Width, TitleHeight);
                g.FillRectangle(SystemBrushes.Control, title);
                string text = month.ToString("MMMM yyyy");
                if (i == 0)
                    text = "<   " + text + "   >";
                TextRenderer.DrawText(g, text, Font, title, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                for (int row = 0; row < 7; row++)
                {
                    for (int column = 0; column < 7; column++)
                    {
                        Rectangle cell = new Rectangle(rect.X + column * cellWidth, rect.Y + TitleHeight + row * RowHeight, cellWidth, RowHeight);
                        if (row == 0)
                        {
                            // Weekday headers use the first letter of the English DayOfWeek name
                            // in this stub, rather than the culture's day names.
                            TextRenderer.DrawText(g, ((DayOfWeek)column).ToString().Substring(0, 1), Font, cell, SystemColors.GrayText, TextFormatFlags.HorizontalCenter);
                            continue;
                        }
                        DateTime day = CellDay(month, row, column);
                        if (day.Month != month.Month)
                            continue;
                        bool selected = day == active || (CalendarInfo != null && CalendarInfo.SelectedDateRanges.Contains(day));
                        if (selected)
                            g.FillRectangle(SystemBrushes.Highlight, cell);
                        TextRenderer.DrawText(g, day.Day.ToString(), Font, cell,
                            selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.HorizontalCenter);
                    }
                }
            }
            if (borderStyle == UIElementBorderStyle.RaisedSoft)
                ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.RaisedInner);
        }
    }
}
