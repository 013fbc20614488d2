/*
 * Paints a line item as an empty-space item with a thick black line drawn over its background
 * through the middle of its bounds. The orientation is fixed at construction and defaults to
 * horizontal.
 */
using DevExpress.XtraLayout.Painting;
using DevExpress.XtraLayout.Utils;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraLayout.ViewInfo;
using DevExpress.Utils.Drawing;
namespace DevExpress.XtraLayout.Painting {
    public class LineItemPainter : EmptySpaceItemPainter {
        LayoutType layoutType;
        public LineItemPainter(BaseLayoutItem item) : base(item) { layoutType = LayoutType.Horizontal; }
         public LineItemPainter(BaseLayoutItem item, LayoutType layoutType) : base(item){
         this.layoutType = layoutType;
        }
        protected override void DrawBackground(ViewInfo.BaseLayoutItemViewInfo e) {
            base.DrawBackground(e);
            Point p1, p2;
            // Bounds (10,20,100,30) give a horizontal line from (10,35) to (110,35). Integer
            // division rounds the midpoint down.
            if (layoutType == LayoutType.Horizontal) {
                p1 = new Point(e.Bounds.X, e.Bounds.Y + e.Bounds.Height / 2);
                p2 = new Point(e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height / 2);
            } else {
                p1 = new Point(e.Bounds.X + e.Bounds.Width / 2, e.Bounds.Y);
                p2 = new Point(e.Bounds.X + e.Bounds.Width / 2, e.Bounds.Y + e.Bounds.Height);
            }
            e.Cache.Graphics.DrawLine(new Pen(Color.Black, 6), p1, p2);
        }
    }
}
