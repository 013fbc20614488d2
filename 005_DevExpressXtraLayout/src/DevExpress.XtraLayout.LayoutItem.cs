/*
 * Defines a layout item whose only added behaviour is cloning, which builds a new item under the
 * given parent, copies the shared properties and then copies text size and text location.
 */
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout.Utils;
using System.Runtime.InteropServices;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors;
namespace DevExpress.XtraLayout {
    [
    ToolboxItem(false),
    ComVisible(false)
    ]
    public class LayoutItem : BaseLayoutItem {
        /// <summary>
        /// Internal, so items of this type are created only from inside this assembly and are
        /// attached to the given parent group.
        /// </summary>
        internal LayoutItem(LayoutGroup parent)
            : base(parent) {
        }
        protected override BaseLayoutItem Clone(LayoutGroup parent, ILayoutControl owner)
        {
            LayoutItem item = new LayoutItem(parent);
            CloneCommonProperties(parent, owner, item);
            item.TextSize = TextSize;
            item.TextLocation = TextLocation;
            return item;
        }
    }
}
