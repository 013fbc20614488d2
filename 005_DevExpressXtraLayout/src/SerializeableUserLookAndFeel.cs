/*
 * Look-and-feel settings for a control. The four properties are overridden only to add
 * XtraSerializableProperty, so the skin name, style and both flags are saved and restored by
 * DevExpress layout serialization. Every getter and setter passes straight through to the base.
 */
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.LookAndFeel.Helpers;
using DevExpress.Utils.Serializing;
namespace DevExpress.XtraLayout {
    public class SerializeableUserLookAndFeel : ControlUserLookAndFeel {
		public SerializeableUserLookAndFeel(Control owner) : base(owner) { }
        [XtraSerializableProperty]
        public override string SkinName {
            get { return base.SkinName; }
            set { base.SkinName = value; }
        }
		[XtraSerializableProperty]
		public override LookAndFeelStyle Style {
			get { return base.Style; }
			set { base.Style = value; }
		}
		[XtraSerializableProperty]
		public override bool UseDefaultLookAndFeel {
			get { return base.UseDefaultLookAndFeel; }
			set { base.UseDefaultLookAndFeel = value; }
		}
		[XtraSerializableProperty]
		public override bool UseWindowsXPTheme {
			get { return base.UseWindowsXPTheme; }
			set { base.UseWindowsXPTheme = value; }
		}
    }
}
