// Stands in for Infragistics.Win.UIElement: one rectangle of a control's drawing, with its child
// elements and the object (an appointment) it shows. The views rebuild their elements at every
// paint, so the tree always matches the data.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class UIElement
    {
        private readonly UIElement parent;
        private readonly Control control;
        private readonly List<UIElement> childElements = new List<UIElement>();
        private Rectangle rect;
        protected object context;

        public UIElement(UIElement parent)
        {
            this.parent = parent;
            this.control = parent != null ? parent.control : null;
        }

        /// <summary>
        /// The main element of a control.
        /// </summary>
        internal UIElement(Control control)
        {
            this.control = control;
        }

        public UIElement Parent
        {
            get { return parent; }
        }

        public Rectangle Rect
        {
            get { return rect; }
            set { rect = value; }
        }

        public Rectangle RectInsideBorders
        {
            get { return Rectangle.Inflate(rect, -1, -1); }
        }

        public List<UIElement> ChildElements
        {
            get { return childElements; }
        }

        /// <summary>
        /// The nearest object of the given type that this element or one of its parents shows.
        /// </summary>
        public object GetContext(Type type)
        {
            for (UIElement e = this; e != null; e = e.parent)
            {
                if (e.context != null && type.IsInstanceOfType(e.context))
                    return e.context;
            }
            return null;
        }

        /// <summary>
        /// The first element of the given type below this one, depth first.
        /// </summary>
        public UIElement GetDescendant(Type type)
        {
            foreach (UIElement child in childElements)
            {
                if (type.IsInstanceOfType(child))
                    return child;
                UIElement found = child.GetDescendant(type);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Has the elements made anew and, with invalidate, the control repainted; safe from any
        /// thread.
        /// </summary>
        public void DirtyChildElements(bool invalidate)
        {
            if (invalidate && control != null)
                InvalidateControl(control);
        }

        internal static void InvalidateControl(Control c)
        {
            if (c.IsDisposed || !c.IsHandleCreated)
                return;
            if (c.InvokeRequired)
                c.BeginInvoke(new MethodInvoker(c.Invalidate));
            else
                c.Invalidate();
        }

        /// <summary>
        /// Draws this element with the resolved appearance of the element it belongs to, then its
        /// children.
        /// </summary>
        internal void Draw(Graphics g, Appearance appearance)
        {
            DrawSelf(g, appearance);
            foreach (UIElement child in childElements)
                child.Draw(g, appearance);
        }

        protected virtual void DrawSelf(Graphics g, Appearance appearance)
        {
        }
    }

    /// <summary>
    /// Stands in for Infragistics.Win.ImageUIElement: draws one image in its rectangle.
    /// </summary>
    public class ImageUIElement : UIElement
    {
        private readonly Image image;

        public ImageUIElement(UIElement parent, Image image)
            : base(parent)
        {
            this.image = image;
        }

        protected override void DrawSelf(Graphics g, Appearance appearance)
        {
            if (image != null)
                g.DrawImage(image, Rect);
        }
    }

    /// <summary>
    /// Stands in for Infragistics.Win.EditorWithTextUIElement: the text of an element, drawn in
    /// the fore colour and cut with an ellipsis.
    /// </summary>
    public class EditorWithTextUIElement : UIElement
    {
        private readonly string text;

        public EditorWithTextUIElement(UIElement parent, string text)
            : base(parent)
        {
            this.text = text;
        }

        protected override void DrawSelf(Graphics g, Appearance appearance)
        {
            if (Rect.Width <= 0 || Rect.Height <= 0)
                return;
            TextRenderer.DrawText(g, text, Control.DefaultFont, Rect, appearance.ForeColor,
                TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }
}
