/*
 * Declares an abstract component base that subclasses extend by implementing Accept, so a
 * BaseVisitor can process them.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using DevExpress.Utils.Serializing;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout.Accessibility;
namespace DevExpress.XtraLayout {
    [ComVisible(false)]
    public abstract class SupportVisitor : Component {
        /// <summary>
        /// Each subclass defines how the given visitor is applied to it.
        /// </summary>
        public abstract void Accept(BaseVisitor visitor);
    }
}
