/*
 * Maps a screen point to an insertion slot among a panel's tabs, using tab rectangles converted to
 * screen coordinates once at construction.
 */
namespace DevExpress.XtraBars.Docking.Helpers {
	public class TabVisualTabPanelDockZone : TabVisualDockZone {
		System.Drawing.Rectangle[] screenTabsBounds;
		public TabVisualTabPanelDockZone(IDockZonesOwner zonesOwner, DockingStyle dock) : base(zonesOwner, dock) {
			screenTabsBounds = new System.Drawing.Rectangle[NativeTabsBounds.Length];
			for(int i = 0; i < NativeTabsBounds.Length; i++)
				screenTabsBounds[i] = RectangleToScreen(NativeTabsBounds[i]);
		}
		protected override int GetZoneIndexCore(System.Drawing.Point pt) {
			// The coordinate compared is X when the converted tab position is not horizontal,
			// otherwise Y.
			bool isHorizontal = !LayoutRectangle.GetIsHorizontal(DockLayoutUtils.ConvertToDockingStyle(Owner.TabsPosition));
			int c = isHorizontal ? pt.X : pt.Y;
			for(int i = 0; i < ScreenTabsBounds.Length; i++) {
				DirectionRectangle rect = new DirectionRectangle(ScreenTabsBounds[i], isHorizontal);
				// The first tab whose far edge lies past the point wins, e.g. edges 50 and 100
				// with c = 70 give index 1.
				if(c < rect.Right)  return i;
			}
			// A point beyond every tab means the slot after the last one.
			return NativeCount;
		}
		protected System.Drawing.Rectangle[] ScreenTabsBounds {
			get { return screenTabsBounds; }
		}
		public override System.Drawing.Rectangle Bounds {
			get {
				return RectangleToScreen(Owner.TabPanelBounds);
			}
		}
	}
}
