/*
 * Pushes one container's appearance settings down to visited layout items, assigning them as each
 * item's parent appearances. The container is fixed at construction, and every Visit call reads
 * from it.
 */
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;
namespace DevExpress.XtraLayout {
    public class UpdateAppearanceHelper:BaseVisitor {
        LayoutItemContainer container;
        public UpdateAppearanceHelper(LayoutItemContainer element) {
            container = element;
        }
        public override void Visit(BaseLayoutItem item) {
            LayoutItemContainer iic = item as LayoutItemContainer;
            LayoutControlItem lci = item as LayoutControlItem;
            // Control items take only the caption appearance; containers take both the caption and
            // the group appearance.
            if(lci != null) {
                lci.AppearanceItemCaption.ParentAppearance.Assign(container.AppearanceItemCaption);
            }
            if(iic != null) {
                iic.AppearanceItemCaption.ParentAppearance.Assign(container.AppearanceItemCaption);
                iic.AppearanceGroup.ParentAppearance.Assign(container.AppearanceGroup);
            }
        }
    }
}
