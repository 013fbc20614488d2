/*
 * Names the side where a neighbour lies, with None for no side.
 */
namespace DevExpress.XtraLayout.Resizing {
	public enum NeightbourType {
		Left,
		Right,
		Top,
		Bottom,
		None
	}
}
