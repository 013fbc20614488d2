// Stands in for Infragistics.Win.UltraWinSchedule.UltraDayView: the day view - a time column and
// one column per visible day (from the active day) in half-hour slots, the appointments and
// occurrences drawn as elements that the program's creation and draw filters may change. A double
// click on a slot or an appointment asks the calendar for the appointment dialog.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraDayView : CalendarControlBase
    {
        /// <summary>
        /// Slots are fixed at 30 minutes in this stub; the Infragistics day view sets their length
        /// through its TimeSlotInterval property.
        /// </summary>
        private const int SlotMinutes = 30;
        private const int SlotsPerDay = 24 * 60 / SlotMinutes;
        private const int SlotHeight = 20;
        private const int HeaderHeight = 22;
        private const int TimeColumnWidth = 50;

        private static readonly Appearance defaultAppearance = new Appearance();
        private readonly VScrollBar scrollBar = new VScrollBar();
        private readonly UIElement mainElement;
        private int maximumVisibleDays = 1;
        private IUIElementDrawFilter drawFilter;
        private IUIElementCreationFilter creationFilter;

        static UltraDayView()
        {
            defaultAppearance.BackColor = Color.White;
            defaultAppearance.ForeColor = Color.Black;
        }

        public UltraDayView()
        {
            mainElement = new UIElement(this);
            scrollBar.Dock = DockStyle.Right;
            scrollBar.Maximum = SlotsPerDay - 1;
            scrollBar.Value = 8 * 60 / SlotMinutes;
            scrollBar.ValueChanged += delegate { Invalidate(); };
            Controls.Add(scrollBar);
        }

        /// <summary>
        /// This stub always draws this many columns, counting from the active day; the Infragistics
        /// day view shows the selected days, up to this number.
        /// </summary>
        public int MaximumVisibleDays
        {
            get { return maximumVisibleDays; }
            set { maximumVisibleDays = Math.Max(1, value); Invalidate(); }
        }

        public IUIElementDrawFilter DrawFilter
        {
            get { return drawFilter; }
            set { drawFilter = value; Invalidate(); }
        }

        public IUIElementCreationFilter CreationFilter
        {
            get { return creationFilter; }
            set { creationFilter = value; Invalidate(); }
        }

        /// <summary>
        /// In this stub the main element gets children only while painting, one
        /// AppointmentUIElement for each appointment last drawn; the Infragistics main element
        /// holds the elements of the whole view.
        /// </summary>
        public UIElement UIElement
        {
            get { return mainElement; }
        }

        private DateTime FirstDay
        {
            get { return CalendarInfo != null ? CalendarInfo.ActiveDay.Date : DateTime.Today; }
        }

        private int VisibleSlots
        {
            get { return Math.Max(1, (ClientSize.Height - HeaderHeight) / SlotHeight); }
        }

        private int ColumnWidth
        {
            get { return Math.Max(1, (ClientSize.Width - scrollBar.Width - TimeColumnWidth) / maximumVisibleDays); }
        }

        public TimeSlot GetTimeSlotFromPoint(Point point)
        {
            int slot = (point.Y - HeaderHeight) / SlotHeight + scrollBar.Value;
            int column = (point.X - TimeColumnWidth) / ColumnWidth;
            if (point.Y < HeaderHeight || point.X < TimeColumnWidth || slot >= SlotsPerDay || column >= maximumVisibleDays)
                return null;
            DateTime start = FirstDay.AddDays(column).AddMinutes(slot * SlotMinutes);
            return new TimeSlot(start, start.AddMinutes(SlotMinutes - 1));
        }

        /// <summary>
        /// Scrolls the slot holding the time into view; with scrollToTop it becomes the first row.
        /// </summary>
        public void EnsureTimeSlotVisible(DateTime time, bool scrollToTop)
        {
            int slot = (int)(time.TimeOfDay.TotalMinutes / SlotMinutes);
            if (scrollToTop || slot < scrollBar.Value || slot >= scrollBar.Value + VisibleSlots)
                scrollBar.Value = Math.Max(0, Math.Min(slot, scrollBar.Maximum - scrollBar.LargeChange + 1));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            scrollBar.LargeChange = VisibleSlots;
            scrollBar.Value = Math.Max(0, Math.Min(scrollBar.Value, scrollBar.Maximum - scrollBar.LargeChange + 1));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int value = scrollBar.Value - e.Delta / 40;
            scrollBar.Value = Math.Max(0, Math.Min(value, scrollBar.Maximum - scrollBar.LargeChange + 1));
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            Point point = PointToClient(MousePosition);
            if (CalendarInfo != null && (GetAppointmentFromPoint(point) != null || GetTimeSlotFromPoint(point) != null))
                CalendarInfo.DisplayAppointmentDialog();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            appointmentRects.Clear();
            mainElement.ChildElements.Clear();
            mainElement.Rect = ClientRectangle;
            int first = scrollBar.Value;
            int columnWidth = ColumnWidth;
            int right = TimeColumnWidth + columnWidth * maximumVisibleDays;

            for (int row = 0; first + row < SlotsPerDay && HeaderHeight + row * SlotHeight < ClientSize.Height; row++)
            {
                int slot = first + row;
                int y = HeaderHeight + row * SlotHeight;
                if (slot * SlotMinutes % 60 == 0)
                {
                    TextRenderer.DrawText(g, (slot * SlotMinutes / 60).ToString("00") + ":00", Font,
                        new Rectangle(0, y, TimeColumnWidth - 4, SlotHeight), ForeColor, TextFormatFlags.Right);
                }
                g.DrawLine(Pens.LightGray, TimeColumnWidth, y, right, y);
            }

            for (int column = 0; column < maximumVisibleDays; column++)
            {
                DateTime day = FirstDay.AddDays(column);
                int x = TimeColumnWidth + column * columnWidth;
                Rectangle header = new Rectangle(x, 0, columnWidth, HeaderHeight);
                g.FillRectangle(SystemBrushes.Control, header);
                g.DrawRectangle(SystemPens.ControlDark, header.X, header.Y, header.Width - 1, header.Height - 1);
                TextRenderer.DrawText(g, day.ToLongDateString(), Font, header, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                g.DrawLine(Pens.Gray, x, HeaderHeight, x, ClientSize.Height);
                if (CalendarInfo == null)
                    continue;

                g.SetClip(new Rectangle(x, HeaderHeight, columnWidth, ClientSize.Height - HeaderHeight));
                DrawDay(g, day, x, columnWidth, first);
                g.ResetClip();
            }
        }

        /// <summary>
        /// Lays the day's appointments out in lanes, so ones that overlap as drawn (at least one
        /// slot high) stand side by side.
        /// </summary>
        private void DrawDay(Graphics g, DateTime day, int x, int columnWidth, int firstSlot)
        {
            List<Appointment> appointments = CalendarInfo.GetAppointmentsInRange(day, day.AddDays(1));
            List<DateTime> laneEnds = new List<DateTime>();
            int[] lanes = new int[appointments.Count];
            for (int i = 0; i < appointments.Count; i++)
            {
                DateTime start = appointments[i].StartDateTime;
                DateTime end = appointments[i].EndDateTime > start.AddMinutes(SlotMinutes) ? appointments[i].EndDateTime : start.AddMinutes(SlotMinutes);
                int lane = laneEnds.FindIndex(delegate(DateTime laneEnd) { return laneEnd <= start; });
                if (lane == -1)
                {
                    lane = laneEnds.Count;
                    laneEnds.Add(end);
                }
                laneEnds[lane] = end;
                lanes[i] = lane;
            }
            int laneWidth = (columnWidth - 8) / Math.Max(1, laneEnds.Count);

            for (int i = 0; i < appointments.Count; i++)
            {
                Appointment appointment = appointments[i];
                double startMinutes = Math.Max(0, (appointment.StartDateTime - day).TotalMinutes);
                double endMinutes = Math.Min(24 * 60, (appointment.EndDateTime - day).TotalMinutes);
                int top = HeaderHeight + (int)((startMinutes / SlotMinutes - firstSlot) * SlotHeight);
                int height = Math.Max(SlotHeight, (int)((endMinutes - startMinutes) / SlotMinutes * SlotHeight));
                Rectangle rect = new Rectangle(x + 4 + lanes[i] * laneWidth, top, laneWidth - 2, height);

                AppointmentUIElement element = new AppointmentUIElement(mainElement, appointment);
                element.Rect = rect;
                mainElement.ChildElements.Add(element);
                CreateChildElements(element);
                DrawAppointment(g, element);
                appointmentRects.Add(new KeyValuePair<Rectangle, Appointment>(rect, appointment));
            }
        }

        /// <summary>
        /// Only appointment elements go through the creation filter in this stub; the Infragistics
        /// view passes it every element whose children it creates.
        /// </summary>
        private void CreateChildElements(AppointmentUIElement element)
        {
            if (creationFilter == null || !creationFilter.BeforeCreateChildElements(element))
            {
                Appointment appointment = element.Appointment;
                Rectangle inside = element.RectInsideBorders;
                int left = inside.Left + AppointmentUIElement.BarWidth + 2;
                if (appointment.RecurringAppointmentRoot != null)
                {
                    SymbolCharactersUIElement symbol = new SymbolCharactersUIElement(element, "\u21bb");
                    symbol.Rect = new Rectangle(left, inside.Top + 1, 14, 14);
                    element.ChildElements.Add(symbol);
                    left += 16;
                }
                Image image = appointment.Appearance.Image;
                if (image != null)
                {
                    ImageUIElement imageElement = new ImageUIElement(element, image);
                    imageElement.Rect = new Rectangle(left, inside.Top + 1, image.Width, image.Height);
                    element.ChildElements.Add(imageElement);
                    left += image.Width + 4;
                }
                EditorWithTextUIElement text = new EditorWithTextUIElement(element, appointment.Subject);
                text.Rect = new Rectangle(left, inside.Top + 1, inside.Right - left, inside.Height - 2);
                element.ChildElements.Add(text);
            }
            if (creationFilter != null)
                creationFilter.AfterCreateChildElements(element);
        }

        private void DrawAppointment(Graphics g, AppointmentUIElement element)
        {
            UIElementDrawParams drawParams = new UIElementDrawParams();
            drawParams.Element = element;
            drawParams.AppearanceData = new Appearance();
            // This stub filters only appointment elements and only the BeforeDrawElement phase;
            // the Infragistics view offers every element to the draw filter, in many draw phases.
            if (drawFilter != null
                && (drawFilter.GetPhasesToFilter(ref drawParams) & DrawPhase.BeforeDrawElement) != 0
                && drawFilter.DrawElement(DrawPhase.BeforeDrawElement, ref drawParams))
            {
                return;
            }
            element.Draw(g, Appearance.Resolve(drawParams.AppearanceData, element.Appointment.Appearance, defaultAppearance));
        }
    }
}
