// Stands in for Infragistics.Win.UltraWinSchedule.DayView.AppointmentUIElement: one appointment in
// the day view - its background, the bar in the appointment's bar colour and a border; its children
// carry the symbol, image and text.
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
    public class AppointmentUIElement : UIElement
    {
        internal const int BarWidth = 6;

        public AppointmentUIElement(UIElement parent, Appointment appointment)
            : base(parent)
        {
            context = appointment;
        }

        internal Appointment Appointment
        {
            get { return (Appointment)context; }
        }

        protected override void DrawSelf(Graphics g, Appearance appearance)
        {
            Rectangle inside = RectInsideBorders;
            appearance.FillBackground(g, inside);
            Color bar = Appointment.BarColor.IsEmpty ? Color.RoyalBlue : Appointment.BarColor;
            using (Brush b = new SolidBrush(bar))
                g.FillRectangle(b, inside.Left, inside.Top, BarWidth, inside.Height);
            g.DrawRectangle(Pens.Black, Rect.Left, Rect.Top, Rect.Width - 1, Rect.Height - 1);
        }
    }
}
