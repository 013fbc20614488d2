/*
 * Keeps long values in CollectionBase's untyped InnerList. Values are boxed when stored and cast
 * back when read, which gives typed access, insertion, range and copy operations without callers
 * casting.
 */
using System;
using System.Collections;


namespace valdelin.clcs
{
  /// <summary>
  /// Summary description for LongArrayList.
  /// </summary>
  public class LongArrayList : CollectionBase
  {
    public LongArrayList()
    {
    }

    /// <summary>
    /// Gets or sets the element at i_index
    /// </summary>
    public long this[int i_index]
    {
      get
      {
        // Unboxing must match the stored type exactly. If an int was added through the IList
        // interface, this cast throws InvalidCastException rather than widening it to long.
        return (long)InnerList[i_index];
      }
      set
      {
        InnerList[i_index] = value;
      }
    }

    public int Add(long i_value)
    {
      return InnerList.Add(i_value);
    }

    public void Insert(int i_index, long i_value)
    {
      InnerList.Insert(i_index, i_value);
    }

    public long Get(int i_index)
    {
      return (long)InnerList[i_index];
    }

    public long[] ToArray()
    {
      // The typed ToArray overload copies the boxed elements into a long[], so this cast cannot
      // fail. An empty list yields a zero-length array.
      return (long[])InnerList.ToArray(typeof(long));
    }

    public void CopyTo(long[] i_array)
    {
      InnerList.CopyTo(i_array);
    }

    public void CopyTo(long[] i_array, int i_start)
    {
      InnerList.CopyTo(i_array, i_start);
    }

    public void CopyTo(int i_from, long[] i_array, int i_start, int i_count)
    {
      InnerList.CopyTo(i_from, i_array, i_start, i_count);
    }

    public void AddRange(long[] i_array)
    {
      InnerList.AddRange(i_array);
    }

    public void AddRange(LongArrayList i_list)
    {
      InnerList.AddRange(i_list.InnerList);
    }

    public void InsertRange(int i_index, long[] i_array)
    {
      InnerList.InsertRange(i_index, i_array);
    }

    public void InsertRange(int i_index, LongArrayList i_list)
    {
      InnerList.InsertRange(i_index, i_list.InnerList);
    }
  }
}
