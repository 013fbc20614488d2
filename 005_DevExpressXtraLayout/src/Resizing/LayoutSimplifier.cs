/*
 * Compares the edges of two layout items to tell whether one directly adjoins the other along a
 * full shared side. Both Simplify overloads return false without looking at their arguments.
 */
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Resizing
{
	public class LayoutSimplifier
	{
		/// <summary>
		/// Checks in order: item1 starts at item2's right edge with equal height (Left), item1 ends
		/// at item2's top with equal width (Top), then the mirror cases Right and Bottom; else
		/// None. Only the touching edge and one size are compared. The result is returned boxed as
		/// object.
		/// </summary>
		protected object GetNeightbourType(BaseLayoutItem item1, BaseLayoutItem item2)
		{
			
			if ((item1.X == item2.Bounds.Right) && (item1.Height == item2.Height))
			{
				return LayoutSimplifier.NeightbourType.Left;
			}
			else if ((item1.Bounds.Bottom == item2.Y) && (item1.Width == item2.Width))
			{
				return LayoutSimplifier.NeightbourType.Top;
			}
			else if ((item1.Bounds.Right == item2.Bounds.X) && (item1.Height == item2.Height))
			{
				return LayoutSimplifier.NeightbourType.Right;
			}
			else if ((item1.Bounds.Y == item2.Bounds.Bottom) && (item1.Width == item2.Width))
			{
				return LayoutSimplifier.NeightbourType.Bottom;
			}
			else
			{
				return LayoutSimplifier.NeightbourType.None;
			}
		}

		protected bool  Simplify(BaseLayoutItem item1, BaseLayoutItem item2, LayoutType layoutType)
		{
			return false;
		}
		
		protected bool Simplify(LayoutType layoutType)
		{
			return false;
		}

		protected enum NeightbourType
		{
			Left,
			Top,
			Right,
			Bottom,
			None
		}
		public LayoutSimplifier()
		{
		}
	}
}
