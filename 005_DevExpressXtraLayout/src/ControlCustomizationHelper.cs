/*
 * Disables a set of controls while layout customization is on and later restores each one's saved
 * Enabled value; both scroll bar types are skipped.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout.Customization;
namespace DevExpress.XtraLayout {
	public class ControlCustomizationHelper {
		Hashtable hash;
		public ControlCustomizationHelper() {
			hash = new Hashtable();
		}
		public void UpdateControls(bool isInCustomization, ICollection collection) {
			foreach(Control c in collection) {
				if(isInCustomization) {
					if(c is DevExpress.XtraLayout.Scrolling.VTLScrollBar) continue;
					if(c is DevExpress.XtraLayout.Scrolling.HTLScrollBar) continue;
					// Hashtable.Add throws if the control is already stored, so each call with
					// true must be followed by a call with false before the next one.
					hash.Add(c, c.Enabled);
					c.Enabled = false;
				}else {
					if(hash.Contains(c)) {
						c.Enabled = (bool)hash[c];
						hash.Remove(c);
					}
				}
			}
		}
	}
}
