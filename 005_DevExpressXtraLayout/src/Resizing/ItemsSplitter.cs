/*
 * Finds a straight split through a set of layout items, working in the axes chosen by layoutType.
 * Starting at the items' top-left corner, GetSplit grows a full-height strip to the right edge of
 * the item at its top-right corner. It repeats this until no item is cut partway by the strip,
 * then sorts the items into col1 (inside the strip) and col2 (the rest). ImprovedSplitterHelper
 * repeats that search from each found split's right edge, keeps every candidate, and picks one
 * whose sides contain a single item.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Resizing
{
	public class BaseSplitterHelper
	{
		/// <summary>
		/// Results of the last split: col1 holds the items inside the split rectangle and col2
		/// holds all the others.
		/// </summary>
		public BaseItemCollection col1;
		public BaseItemCollection col2;
		protected BaseItemCollection items;
		protected LayoutType layoutType;

		public BaseSplitterHelper(BaseItemCollection items, LayoutType layoutType)
		{
			col1=new BaseItemCollection();
			col2=new BaseItemCollection();
			this.layoutType=layoutType;
			this.items=items;
		}

		/// <summary>
		/// An item fully inside rect goes to col1, except one whose left edge lies on rect's right
		/// edge (a zero-width item on that border), which goes to col2 unless rect itself has zero
		/// width.
		/// </summary>
		protected void PopulateCollections(Rectangle rect)
		{
			foreach (BaseLayoutItem item in items)
			{
				Rectangle actualRect=item.Bounds;
				actualRect.Intersect(rect);
				if(actualRect==item.Bounds)
				{
					if(new LayoutRectangle(item.Bounds,layoutType).Left != new LayoutRectangle(rect,layoutType).Right 
						|| 
						new LayoutRectangle(item.Bounds,layoutType).Right == new LayoutRectangle(rect,layoutType).Left)
						col1.Add(item);
					else
						col2.Add(item);
				}
				else
					col2.Add(item);
			}
		}

		/// <summary>
		/// Takes the union bounds of all items and keeps the last nonzero-width item located at p;
		/// a zero-width item at p wins at once, but only if it spans the full bounds height.
		/// Returns the bounds with Right cut to that item's right edge, e.g. bounds x 0–200 and an
		/// 80-wide item at p give the strip x 0–80, or Empty if no item sits at p.
		/// </summary>
		protected virtual Rectangle GetNextRect(Point p, BaseItemCollection items, LayoutType layoutType)
		{
			BaseLayoutItem topright=null;
			LayoutRectangle fouled=items.GetLayoutItemsBounds(layoutType);
		// find the top right item
			foreach(BaseLayoutItem item in items)
			{
				if(item.Location == p) // we're in the right row
				{
					LayoutSize layoutSize=new LayoutSize(item.Bounds.Size, layoutType);
					if(layoutSize.Width==0)
					{
						if(layoutSize.Height == fouled.Height)
						{
							topright=item;
							break;
						}
						else continue;
					}
					else
					{
						topright=item;
					}
				}
			}

			// if no items in topRow
			if(topright==null) return Rectangle.Empty;

			fouled.Right = topright.GetLayoutBounds(layoutType).Right;
			return fouled.Rectangle;
		}

		/// <summary>
		/// True when some item overlaps rect only partly with a nonzero-width overlap; items that
		/// lie fully inside, lie outside, or only touch an edge do not count.
		/// </summary>
		protected virtual bool HasSplits(Rectangle rect, BaseItemCollection items, LayoutType layoutType)
		{
			foreach (BaseLayoutItem item in items)
			{
				Rectangle actualRect=item.Bounds;
				actualRect.Intersect(rect);
				if(actualRect != Rectangle.Empty)
					if(actualRect == item.Bounds)
						continue;
					else
						if(new LayoutSize(actualRect.Size,layoutType).Width==0) 
							continue;
						else
							return true;
			}
			return false;
		}

		public virtual Rectangle GetSplit() 
		{
			return GetSplit(items.ItemsBounds.Location) ;
		}

		protected virtual Rectangle GetSplit(Point location) 
		{
			// Starts as a zero-size rectangle, so the first step looks for the item at the
			// location itself.
			LayoutRectangle currentSplitterRect=new LayoutRectangle(new Rectangle(location, Size.Empty), layoutType);

		// find nearest split
			LayoutPoint rightTop;
			int counter=0;
			// Example: with A at x 0–80 on top and B at x 0–120 below, the strip x 0–80 cuts B, so
			// the walk continues from x 80. The counter caps the loop at 1000 steps and throws
			// after that.
			do{
				counter++;
				if(counter > 1000) throw new Exception("while failed in baseSplitterHelper!!");
				rightTop=currentSplitterRect.LayoutLocation;
				rightTop.X=currentSplitterRect.Right;
				currentSplitterRect=new LayoutRectangle(GetNextRect(rightTop.Point, items, layoutType),layoutType);
			} while(HasSplits(currentSplitterRect.Rectangle,items,layoutType));
		// populate collections according to split rect
			this.PopulateCollections(currentSplitterRect.Rectangle);

			return currentSplitterRect.Rectangle;
		}
	}

	public class ImprovedSplitterHelper : BaseSplitterHelper
	{
		/// <summary>
		/// Parallel lists, one entry per candidate split at the same index: the inside items, the
		/// other items and the split rectangle.
		/// </summary>
		private ArrayList SplitColumnsCollectionsContains;
		private ArrayList SplitColumnsCollectionsOthers;
		private ArrayList SplitColumnsRects;

		public ImprovedSplitterHelper(BaseItemCollection items, LayoutType layoutType) : base(items, layoutType)
		{
			SplitColumnsCollectionsContains=new ArrayList();
			SplitColumnsCollectionsOthers=new ArrayList();
			SplitColumnsRects=new ArrayList();
		}

		protected void restoreCol1Col2(int index)
		{
			col1=(BaseItemCollection) SplitColumnsCollectionsContains[index];
			col2=(BaseItemCollection) SplitColumnsCollectionsOthers[index];
		}

		/// <summary>
		/// Picks the first candidate where either side holds exactly one item, otherwise the first
		/// one, and sets col1 and col2 from that candidate.
		/// </summary>
		protected Rectangle FindBestSplitRectangle()
		{
			for(int i=0; i<SplitColumnsRects.Count; i++)
			{
				if( ((BaseItemCollection)SplitColumnsCollectionsContains[i]).Count==1 ||
					((BaseItemCollection)SplitColumnsCollectionsOthers[i]).Count==1)
				{
					restoreCol1Col2(i);
					return (Rectangle)SplitColumnsRects[i];
				}
			}

			restoreCol1Col2(0);
			return (Rectangle)SplitColumnsRects[0];
		}

		public override Rectangle GetSplit()
		{
			LayoutRectangle originalRect=new LayoutRectangle(items.ItemsBounds, layoutType);
			LayoutRectangle currentSplitter;

			LayoutPoint movingPoint=new LayoutPoint(originalRect.Location, layoutType);

			int counter=0;
			// Each pass clears the result collections, runs the base search from movingPoint,
			// records the outcome, then moves to the split's right edge. It stops when that x
			// equals the bounds width or is zero, and throws after 1000 passes.
			do{
				col1.Clear();
				col2.Clear();
				currentSplitter=new LayoutRectangle(GetSplit(movingPoint.Point),layoutType);
				SplitColumnsRects.Add(currentSplitter.Rectangle);
				SplitColumnsCollectionsContains.Add(new BaseItemCollection(col1, null));
				SplitColumnsCollectionsOthers.Add(new BaseItemCollection(col2, null));
				movingPoint=currentSplitter.LayoutLocation;
				movingPoint.X=currentSplitter.Right; //set the layoutpooint not the Point
				counter++;
				if(counter > 1000) throw new Exception("while failed in ImprovedHelper!!");
			}while((originalRect.Width!=movingPoint.X) && (movingPoint.X!=0));

			return FindBestSplitRectangle();
		}
	}
}
