/*
 * Declares a parameterless, void-returning delegate type that is visible only inside this
 * assembly.
 */
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Scrolling {
	internal delegate void ScrollInfoChangedHandler();	
}
