/*
 * Three layout paint styles, each naming itself and supplying a group painter together with an
 * embedded look-and-feel. Office2003 and WindowsXP build a fresh EmbeddedLookAndFeel set to a
 * fixed style. The skin style wraps the owner's LookAndFeel instead. WindowsXP reports itself
 * valid only while XP themes are enabled.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;
using DevExpress.XtraLayout;
using DevExpress.Skins;
using DevExpress.Utils.WXPaint;
using DevExpress.LookAndFeel.Helpers;
using DevExpress.Utils.Controls;


namespace DevExpress.XtraLayout.Registrator {
	public class LayoutOffice2003PaintStyle : LayoutPaintStyle {
		public LayoutOffice2003PaintStyle(ISupportLookAndFeel owner) : base(owner) { }
		public override string PaintStyleName { get { return "Office2003"; } }
		public override GroupObjectPainter CreateGroupPainter(IPanelControlOwner owner) {
			return new GroupObjectPainter(owner);
		}
		protected override UserLookAndFeel CreateLookAndFeel() {
			UserLookAndFeel res = new EmbeddedLookAndFeel();
			res.SetOffice2003Style();
			return res;
		}
	}

	public class LayoutSkinPaintStyle : LayoutPaintStyle {
		public LayoutSkinPaintStyle(ISupportLookAndFeel owner) : base(owner) { }
		public override string PaintStyleName { get { return "Skin"; } }
		public override GroupObjectPainter CreateGroupPainter(IPanelControlOwner owner) {
			return new SkinGroupObjectPainter(owner, LookAndFeel);
		}
		protected override UserLookAndFeel CreateLookAndFeel() {
			// Built over the owner's LookAndFeel, so the skin used here is taken from the owner
			// rather than fixed.
			UserLookAndFeel res = new SkinEmbeddedLookAndFeel(Owner.LookAndFeel);
			return res;
		}
	}

	public class LayoutWindowsXPPaintStyle : LayoutPaintStyle {
		public LayoutWindowsXPPaintStyle(ISupportLookAndFeel owner) : base(owner) { }
		/// <summary>
		/// Validity follows the themes flag of the shared XP painter, so this style is unusable
		/// when themes are off.
		/// </summary>
		public override bool IsValid { get { return WXPPainter.Default.ThemesEnabled; } }
		public override string PaintStyleName { get { return "WindowsXP"; } }
		public override GroupObjectPainter CreateGroupPainter(IPanelControlOwner owner) {
			return new WindowsXPGroupObjectPainter(owner);
		}
		protected override UserLookAndFeel CreateLookAndFeel() {
			UserLookAndFeel res = new EmbeddedLookAndFeel();
			res.SetWindowsXPStyle();
			return res;
		}
	}

}
