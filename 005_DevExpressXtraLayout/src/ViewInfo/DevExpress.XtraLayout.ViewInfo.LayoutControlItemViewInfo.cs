/*
 * Holds view info for a layout control item. It keeps its own caption appearance, rebuilt from the
 * owner's caption appearance combined with the paint style's caption appearance.
 */
using System.Drawing;
using DevExpress.Utils;
namespace DevExpress.XtraLayout.ViewInfo {
    public class LayoutControlItemViewInfo : BaseLayoutItemViewInfo {
        AppearanceObject appearanceItemCaption;
        public LayoutControlItemViewInfo(LayoutControlItem owner) : base(owner) { 
            appearanceItemCaption = new AppearanceObject();
        }
        /// <summary>
        /// The appearance object is created once in the constructor and refilled here in place, so
        /// references obtained from AppearanceItemCaption stay current.
        /// </summary>
        protected override void UpdateAppearance() {
            AppearanceHelper.Combine(this.AppearanceItemCaption, new AppearanceObject[] { this.Owner.AppearanceItemCaption }, this.PaintStyle.AppearanceCaption);
        }
        public AppearanceObject AppearanceItemCaption {
            get { return appearanceItemCaption; }
        }
        public override Rectangle ClientArea {
            get {
                return base.ClientArea;
            }
            set {
                base.ClientArea = value;
            }
        }
        public override Point Offset {
            get {
                return base.Offset;
            }
            set {
                base.Offset = value;
            }
        }
        /// <summary>
        /// The cast relies on the owner passed to the constructor, which is typed as
        /// LayoutControlItem.
        /// </summary>
        public new LayoutControlItem Owner {
            get {
                return (LayoutControlItem)base.Owner;
            }
        }
    }
 
}
