// Stands in for Infragistics.Win.Appearance / AppearanceData: the colours, gradient and image an
// element is drawn with. Color.Empty and a null image mean "not set": a value a draw filter sets
// wins over the appointment's own, which wins over the view's default (see Resolve).
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public class Appearance
    {
        private GradientStyle backGradientStyle;
        private Color backColor = Color.Empty;
        private Color backColor2 = Color.Empty;
        private Color foreColor = Color.Empty;
        private Image image;

        internal event EventHandler Changed;

        public GradientStyle BackGradientStyle
        {
            get { return backGradientStyle; }
            set { backGradientStyle = value; OnChanged(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; OnChanged(); }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; OnChanged(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; OnChanged(); }
        }

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Merges the layers, the first one that sets a value giving it.
        /// </summary>
        internal static Appearance Resolve(params Appearance[] layers)
        {
            Appearance result = new Appearance();
            for (int i = layers.Length - 1; i >= 0; i--)
            {
                Appearance a = layers[i];
                if (a == null)
                    continue;
                if (a.backGradientStyle != GradientStyle.None) result.backGradientStyle = a.backGradientStyle;
                if (!a.backColor.IsEmpty) result.backColor = a.backColor;
                if (!a.backColor2.IsEmpty) result.backColor2 = a.backColor2;
                if (!a.foreColor.IsEmpty) result.foreColor = a.foreColor;
                if (a.image != null) result.image = a.image;
            }
            return result;
        }

        /// <summary>
        /// Fills a rectangle with the back colour, or the gradient from BackColor to BackColor2.
        /// </summary>
        internal void FillBackground(Graphics g, Rectangle rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            Color second = backColor2.IsEmpty ? backColor : backColor2;
            if (backGradientStyle == GradientStyle.None || second == backColor)
            {
                using (Brush b = new SolidBrush(backColor))
                    g.FillRectangle(b, rect);
                return;
            }
            System.Drawing.Drawing2D.LinearGradientMode mode = backGradientStyle == GradientStyle.Horizontal
                ? System.Drawing.Drawing2D.LinearGradientMode.Horizontal
                : System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            using (Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(rect, backColor, second, mode))
                g.FillRectangle(b, rect);
        }
    }
}
