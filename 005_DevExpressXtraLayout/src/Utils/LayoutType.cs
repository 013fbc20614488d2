/*
 * Enums for orientation, insert side and order, and inside/outside moves, plus an item-event
 * delegate.
 */
namespace DevExpress.XtraLayout.Utils {
	public enum LayoutType{
		Horizontal,
		Vertical
	}
	public enum InsertLocation {
		After,
		Before
	}
	public enum InsertType {
		Left,
		Right,
		Top,
		Bottom
	}
	public enum MoveType {
	 	Inside,
		Outside
	}
	
	/// <summary>
	/// Follows the standard sender-plus-arguments event handler shape.
	/// </summary>
	public delegate void LayoutItemEventHandler(object sender, LayoutItemEventArgs e);	
}
