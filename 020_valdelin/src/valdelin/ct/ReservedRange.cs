using System.Collections;

namespace valdelin.ct
{
	/// <summary>
	/// Base class for the datatypes that define the range to be reserved.
	/// </summary>
	public abstract class ReservedRange
	{
		/// <summary>
		/// Number of elements that are reserved.
		/// </summary>
		public int count = 0;

		/// <summary>
		/// Creates a new ReservedRange.
		/// </summary>
		public ReservedRange()
		{
		}
		
		/// <summary>
		/// Creates a new ReservedRange with a specified size.
		/// </summary>
		/// <param name="i_count">Number of elements that are reserved.</param>
		public ReservedRange(int i_count)
		{
			// No check is made here, so a zero or negative count is stored as given.
			count = i_count;
		}

		/// <summary>
		/// Expands the range into a list of ranges. The base implementation returns null.
		/// </summary>
		/// <returns>An ArrayList of new ranges, or null.</returns>
		public virtual ArrayList Expand()
		{
			// Null is the signal that this range does not expand into parts, so callers must check
			// for null before iterating rather than expect an empty list. Subclasses that can
			// split override this.
			return null;
		}
		
		/// <summary>
		/// Creates a copy of a sub-range.
		/// </summary>
		/// <param name="i_startIndex">The zero-based start index.</param>
		/// <param name="i_count">The number of elements in the range.</param>
		/// <returns>A new range.</returns>
		public abstract ReservedRange CreateSubRange(int i_startIndex, int i_count);
		

		/// <summary>
		/// Creates a copy of a range.
		/// </summary>
		/// <returns>A new range.</returns>
		public abstract ReservedRange CreateCopy();
	}
}
