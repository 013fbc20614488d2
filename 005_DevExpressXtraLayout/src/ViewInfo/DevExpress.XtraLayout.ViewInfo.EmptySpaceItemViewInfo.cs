/*
 * Lays out an empty-space item with no client area, making its whole size minus padding the text
 * area, placed at the padding's top-left corner.
 */
using System.Drawing;
using DevExpress.Utils;
namespace DevExpress.XtraLayout.ViewInfo {
    public class EmptySpaceItemViewInfo : LayoutControlItemViewInfo{
        public EmptySpaceItemViewInfo(LayoutControlItem owner) : base(owner) { }
        protected override void CalculateRegionsCore() {
            Rectangle textAreaBounds = new Rectangle(new Point(this.Padding.Left, this.Padding.Top), new Size(Owner.Width - this.Padding.Width, Owner.Height - this.Padding.Height));
            ClientArea = Rectangle.Empty;
            TextArea = textAreaBounds;
        }

    }
}
