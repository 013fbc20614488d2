/*
 * Paints an empty-space layout item. It draws the background, then the caption background and text
 * when the owner's text is visible, then the selection.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraLayout.ViewInfo;
using DevExpress.Utils.Drawing;
namespace DevExpress.XtraLayout.Painting {
    public class EmptySpaceItemPainter : BaseLayoutItemPainter {
        public EmptySpaceItemPainter(BaseLayoutItem item) : base(item) { }
        protected override void DrawTextArea(ViewInfo.BaseLayoutItemViewInfo e) {
            LayoutControlItemViewInfo info = (e as LayoutControlItemViewInfo);
            if(info.Owner.TextVisible) {
                info.AppearanceItemCaption.DrawBackground(e.Cache, info.TextAreaRelativeToControl);
                info.AppearanceItemCaption.DrawString(e.Cache, this.Owner.Text, this.Owner.ViewInfo.TextAreaRelativeToControl);
            }
        }
        public override void DrawObject(ObjectInfoArgs e) {
            BaseLayoutItemViewInfo info = (e as BaseLayoutItemViewInfo);
            // When the clip rectangle lies wholly inside the client area, only the background
            // needs repainting, so text and selection are skipped. Otherwise any clip that touches
            // the painter bounds gets a full repaint.
            if(info.ClientAreaRelativeToControl.Contains(e.Cache.PaintArgs.ClipRectangle)) {
                this.DrawBackground(info);
                return;
            }
            if(e.Cache.PaintArgs.ClipRectangle.IntersectsWith(info.PainterBoundsRelativeToControl)) {
                this.DrawBackground(info);
                this.DrawTextArea(info);
                this.DrawSelection(info);
            }
        }

    }
}
