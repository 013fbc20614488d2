/*
 * Event data for a layout context menu, carrying the menu, the hit information, an Allow flag and
 * a point; handlers can change every value except HitInfo.
 */
using System;
using System.Drawing;

using DevExpress.XtraLayout.HitInfo;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraLayout {
	public class LayoutMenuEventArgs : EventArgs {
		DXPopupMenu menu;
		BaseLayoutItemHitInfo hitInfo;
		Point point;
		bool allow;
		/// <summary>
		/// Allow defaults to true.
		/// </summary>
		public LayoutMenuEventArgs(DXPopupMenu menu, BaseLayoutItemHitInfo hitInfo) : this(menu, hitInfo, true) {}
		/// <summary>
		/// This overload first stores Point.Empty through the four-argument constructor and then
		/// replaces it with hitInfo.HitPoint, so hitInfo must not be null here.
		/// </summary>
		public LayoutMenuEventArgs(DXPopupMenu menu, BaseLayoutItemHitInfo hitInfo, bool allow) : this(menu, hitInfo, allow, Point.Empty) {
			point = hitInfo.HitPoint;
		}
		public LayoutMenuEventArgs(DXPopupMenu menu, BaseLayoutItemHitInfo hitInfo, bool allow, Point point) {
			this.point = point;
			this.allow = allow;
			this.menu = menu;
			this.hitInfo = hitInfo;
		}
		public BaseLayoutItemHitInfo HitInfo { get { return hitInfo; } }
		public bool Allow { get { return allow; } set { allow = value; } }
		public DXPopupMenu Menu { get { return menu; } set { menu = value; } }
		public Point Point { get { return point; } set {point = value; } }
	}
}
