using System;
using System.Collections;
using System.Drawing;

namespace valdelin.gt
{
	/// <summary>
	/// Height state of one stacked panel: preferred (expanded) height, collapsed height, the height
	/// currently assigned, and a floor for that assigned height.
	/// </summary>
	public class SizeLocationItem
	{
		private bool m_collapsed;

		private int m_expandedHeight;	// expanded height
		private int m_collapsedHeight;	// height when collapsed
		private int m_calculatedHeight;	// calculated actual
		private int m_minHeight;		// minimum height

		public SizeLocationItem(int Height)
		{
			m_expandedHeight = Height;
			m_collapsedHeight = 10;		// seems a 'nice' invisble height to me 
			m_calculatedHeight = Height;
			m_minHeight = 30;			// left/right keycap grips::should adjust for fonts n such 
			m_collapsed = false;
		}

		// collapsed
		public bool IsCollapsed()
		{
			return m_collapsed;
		}

		public void SetCollapsed(bool collapsed)
		{
			m_collapsed = collapsed;
		}

		// collapsed height
		public void SetCollapsedHeight(int height)
		{
			m_collapsedHeight = height;
			// Collapsed height raises the minimum, so an expanded item can never be shorter than
			// its collapsed form.
			if (m_collapsedHeight > m_minHeight)
				m_minHeight = m_collapsedHeight;
		}

		/// Calcs
		// actual calculated height
		public int GetCalcHeight()
		{
			if (m_collapsed) 
				return m_collapsedHeight;

			return m_calculatedHeight;
		}

		public void SetCalcHeight(int Height)
		{
			// do not allow Calc to change
			if (IsCollapsed())
				return;

			// Heights at or below m_minHeight are ignored rather than clamped, so the previous
			// value stays.
			if (Height > m_minHeight)
			{
				m_calculatedHeight = Height;
			}
		}

		/// Expanded Height
		// expanded height
		public int GetExpandedHeight()
		{
			if (m_collapsed) 
				return m_collapsedHeight;

			return m_expandedHeight;
		}
		
		public int GetCollapsedHeight()
		{
			return m_collapsedHeight;
		}

		public void SetExpandedHeight(int Height)
		{
			// do not allow negative heights - too ugly, can't right click
			if (Height > m_collapsedHeight)
				m_expandedHeight = Height;
		}

		// is item stretched?
		public bool IsStretched()
		{
			// Stretched means assigned more than the preferred height. Collapsed items compare
			// collapsed with collapsed and are never stretched.
			return (GetCalcHeight() > GetExpandedHeight());
		}

		// how many pixels is it stretched?
		public int GetStretchedAmount()
		{
			if (IsStretched())
				return GetCalcHeight() - GetExpandedHeight();

			return 0;
		}

		// can item shrink?
		public bool CanShrink()
		{
			if (IsCollapsed())
				return false;

			if (GetCalcHeight() <= GetExpandedHeight() &&
				GetCalcHeight() > m_collapsedHeight)
				return true;

			return false;
		}

		// can item stretch?
		public bool CanStretch()
		{
			if (IsCollapsed())
				return false;

			return true;
		}
	} // CLASS SizeLocationItem

	public class SizeLocationArray
	{
		private ArrayList m_Items;
		private int m_Height;

		// access
		public ArrayList Items
		{
			get
			{
				return m_Items;
			}
		}

		// ctor
		public SizeLocationArray()
		{
			m_Items = new ArrayList();
		}

		// functions
		public void SetHeight(int Height)
		{
			// Order matters: first give back extra space from stretched items, then shrink the
			// rest, and only stretch when space is left.
			m_Height = Height;
			int needed = CalcNeededHeight();

			if (needed > m_Height)
			{
				ShrinkStretchedItems();
				needed = CalcNeededHeight();
			}

			if (needed > m_Height)
			{
				ShrinkShrinkableItems();
				needed = CalcNeededHeight();
			}

			// attempt stretch of non-bounded items...
			if (needed < m_Height)
			{
				SizeLocationItem StretchyItem = null;

				int StretchableItemCount = GetStretchableItemCount();
				if (StretchableItemCount > 0)
				{
					StretchyItem = null;

					// stretch all the elems relative to stretched percentage
					int stretchAmt = (needed - m_Height) / StretchableItemCount;
					int sumheights = m_Height;

					foreach (SizeLocationItem Item in m_Items)
					{
						if (Item.IsCollapsed())
						{
							sumheights -= Item.GetCollapsedHeight();
						}
						else if (Item.CanStretch())
						{
							// stretch it!!! can't exceed expanded height
							int newHeight = Item.GetCalcHeight() - stretchAmt;
							// Growth stops at the preferred height.
							if (newHeight > Item.GetExpandedHeight())
								newHeight = Item.GetExpandedHeight();
							Item.SetCalcHeight (newHeight);

							// After the loop, sumheights holds the leftover pixels. They all go to
							// the last stretchable item so the total matches the window height.
							sumheights -= Item.GetCalcHeight();

							StretchyItem = Item;
						}
					}

					// whack stretchy for remainder to fill out window
					if (StretchyItem != null)
					{
						StretchyItem.SetCalcHeight (StretchyItem.GetCalcHeight() + sumheights);
					}
				}
			} // can strech
		} // CALCS()

		public int AddItem(int Height)
		{
			m_Items.Add(new SizeLocationItem(Height));

			return m_Items.Count - 1;
		}

		// set collapsed height
		public void SetCollapsedHeight(int index, int height)
		{
			if (index >= 0 && index < m_Items.Count)
			{
				((SizeLocationItem)m_Items[index]).SetCollapsedHeight(height);
			}
		}

		// dump status
		public void Dump()
		{
			int total = 0;

			System.Console.WriteLine("--- height {0}", m_Height);
			foreach (SizeLocationItem Item in m_Items)
			{
				total += Item.GetCalcHeight();
				System.Console.WriteLine("fixed = {0}, calc = {1}, total = {2}", Item.GetExpandedHeight(), Item.GetCalcHeight(), total);
			}
		}

		public Rectangle GetRectangle(int index, int width)
		{
			int top = 0;

			for (int ii = 0; ii <= index; ii++)
			{
				SizeLocationItem Item = (SizeLocationItem) m_Items[ii];
				if (ii == index)
				{
					Rectangle rect = new Rectangle(0, top, width, Item.GetCalcHeight()); 
					return rect;
				}
				else
				{
					top += Item.GetCalcHeight();
				}
			}

			return Rectangle.Empty;
		}

		// set collapsed/expanded
		public void SetCollapsed(int index, bool collapsed)
		{
			if (index >= 0 && index < m_Items.Count)
			{
				((SizeLocationItem)m_Items[index]).SetCollapsed(collapsed);
			}
		}

		// set top of item
		// - kludge to handle sizing issues in MC display...
		public void SetTop (int index, int top)
		{
			// Index 0 has no item above it, so its top cannot move.
			if (index <= 0 || index >= m_Items.Count)
				return;

			// get previous elem...
			SizeLocationItem ItemPrev = null;
			for (int ii = index - 1; ii >= 0; ii--)
			{
				ItemPrev = (SizeLocationItem) m_Items[ii];
				if (! ItemPrev.IsCollapsed())
					break;

				ItemPrev = null;
			}

			// no non-collapsed elements => can't resize...
			if (ItemPrev == null)
				return;

			// get our item data
			SizeLocationItem Item = (SizeLocationItem) m_Items[index];
			int itemTop = this.GetTop(index);
			// Positive moves the boundary up, e.g. current top 200 and requested 180 give 20. The
			// nearest expanded item above loses 20 and this item gains 20.
			int amount = itemTop - top;

			// resize the current and previous items
			ItemPrev.SetExpandedHeight(ItemPrev.GetCalcHeight() - amount);
			Item.SetExpandedHeight(Item.GetCalcHeight() + amount);

			// The new preferred heights also become the assigned heights. Each setter drops values
			// at or below its limit, so the sum can change.
			ItemPrev.SetCalcHeight(ItemPrev.GetExpandedHeight());
			Item.SetCalcHeight(Item.GetExpandedHeight());
		}

		private int GetTop (int index)
		{
			if (index < 0 || index >= m_Items.Count)
				return -1;

			int top = 0;
			int ii = 0;
			// Sum of assigned heights of all earlier items, collapsed ones included.
			while (index > 0)
			{
				top += ((SizeLocationItem) m_Items[ii++]).GetCalcHeight();
				index--;
			}

			return top;
		}


		// functional guts
		private void ShrinkStretchedItems() 
		{
			// all for the stretchy!
			int needed = CalcNeededHeight();
			int cStretched = GetStretchedItemCount();

			if (needed > m_Height && cStretched > 0)
			{
				int minusHeight = needed - m_Height;
				int stretch;

				foreach (SizeLocationItem Item in m_Items)
				{
					if (Item.GetStretchedAmount() > 0)
					{
						// Removes stretch item by item in list order until the overflow is
						// covered.
						stretch = Item.GetStretchedAmount();
						if (stretch > minusHeight)
							stretch = minusHeight;

						Item.SetCalcHeight(Item.GetCalcHeight() - stretch);
						minusHeight -= stretch;
					}
				}
			}

			return;
		}

		// all for the ShrinkAble!
		private void ShrinkShrinkableItems() 
		{
			int needed = CalcNeededHeight();
			int cShrinkable = GetShrinkableItemCount();

			if (needed > m_Height && cShrinkable > 0)
			{
				SizeLocationItem ShrinkyItem = null;

				// shrink all the elems relative to shrinkid
				int shrinkAmt = (needed - m_Height) / cShrinkable;
				int sumheights = m_Height;

				foreach (SizeLocationItem Item in m_Items)
				{
					// Reset on every pass, so the remainder only goes to the last item when that
					// item is shrinkable.
					ShrinkyItem = null;

					if (! Item.CanShrink())
					{
						sumheights -= Item.GetCalcHeight();
					}
					else
					{

						// shrink it!!!
						Item.SetCalcHeight (Item.GetCalcHeight() - shrinkAmt);

						sumheights -= Item.GetCalcHeight();

						ShrinkyItem = Item;
					}
				} // LOOP ARRAY

				// whack shrinky for remainder to fill out window
				if (ShrinkyItem != null)
				{
					ShrinkyItem.SetCalcHeight (ShrinkyItem.GetCalcHeight() + sumheights);
				}
			}

			return;
		}

		private int CalcNeededHeight()
		{
			int needed = 0;

			foreach (SizeLocationItem Item in m_Items)
			{
				needed += Item.GetCalcHeight();
			}

			return needed;
		}

		private int GetShrinkableItemCount() 
		{
			int cItems = 0;

			foreach (SizeLocationItem Item in m_Items)
			{
				if (Item.CanShrink())
					cItems++;
			}

			return cItems;

		}

		private int GetStretchedItemCount() 
		{
			int cItems = 0;

			foreach (SizeLocationItem Item in m_Items)
			{
				if (Item.IsStretched())
					cItems++;
			}

			return cItems;
		}

		private int GetStretchableItemCount() 
		{
			int cItems = 0;

			foreach (SizeLocationItem Item in m_Items)
			{
				if (Item.CanStretch())
					cItems++;
			}

			return cItems;
		}
	} // CLASS SizeLocationArray
} // NS gt
