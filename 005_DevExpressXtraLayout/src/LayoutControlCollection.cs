/*
 * Child-control collection whose Clear removes every child past the first three, taking index 3
 * each time until only three remain.
 */
using DevExpress.XtraLayout.Utils;
namespace DevExpress.XtraLayout {
	internal class LayoutControlCollection : System.Windows.Forms.Control.ControlCollection {
		public LayoutControlCollection(System.Windows.Forms.Control owner) : base (owner) {
		}
		public override void Clear() {
			if(Count == 3) return;
			for(int i = Count, c = 3; i > c; i--) {
				Remove(this[3]);
			}
		}
	}
}
