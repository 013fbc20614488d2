/*
 * Visitor that collects the non-null Control of every visited LayoutControlItem into the public
 * list; other item kinds are ignored.
 */
using System.Collections;
using DevExpress.XtraLayout.Utils;
namespace DevExpress.XtraLayout {
	internal class GetControlsHelper : BaseVisitor {
		public ArrayList list;
		public GetControlsHelper() {
			list = new ArrayList();
		}
		public override void Visit(BaseLayoutItem item) {
			LayoutControlItem layoutItem = item as LayoutControlItem;
			if(layoutItem != null) {
				if(layoutItem.Control != null) {
					list.Add(layoutItem.Control);
				}
			}
		}
	}
}
