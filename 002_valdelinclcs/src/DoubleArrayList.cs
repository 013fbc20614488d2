/*
 * Keeps doubles in the untyped list that CollectionBase owns. It boxes them on the way in and
 * casts them on the way out, so callers get typed add, get, insert, range and copy methods that
 * all work on one InnerList.
 */
using System;
using System.Collections;


namespace valdelin.clcs
{
  /// <summary>
  /// Summary description for DoubleArrayList.
  /// </summary>
  public class DoubleArrayList : CollectionBase
  {
    public DoubleArrayList()
    {
    }

    /// <summary>
    /// Gets or sets the element at i_index
    /// </summary>
    public Double this[int i_index]
    {
      get
      {
        // This unboxes the stored object. An element added as another type through the untyped
        // IList interface, such as an int, makes this cast throw InvalidCastException.
        return (Double)InnerList[i_index];
      }
      set
      {
        InnerList[i_index] = value;
      }
    }

    public int Add(Double i_value)
    {
      return InnerList.Add(i_value);
    }

    public void Insert(int i_index, Double i_value)
    {
      InnerList.Insert(i_index, i_value);
    }

    public Double Get(int i_index)
    {
      return (Double)InnerList[i_index];
    }

    public Double[] ToArray()
    {
      // ToArray(Type) builds a real double[] from the boxed elements, which is why the cast holds.
      // An empty list gives an empty array, not null.
      return (Double[])InnerList.ToArray(typeof(Double));
    }

    public void CopyTo(Double[] i_array)
    {
      InnerList.CopyTo(i_array);
    }

    public void CopyTo(Double[] i_array, int i_start)
    {
      InnerList.CopyTo(i_array, i_start);
    }

    public void CopyTo(int i_from, Double[] i_array, int i_start, int i_count)
    {
      InnerList.CopyTo(i_from, i_array, i_start, i_count);
    }

    public void AddRange(Double[] i_array)
    {
      InnerList.AddRange(i_array);
    }

    public void AddRange(DoubleArrayList i_list)
    {
      InnerList.AddRange(i_list.InnerList);
    }

    public void InsertRange(int i_index, Double[] i_array)
    {
      InnerList.InsertRange(i_index, i_array);
    }

    public void InsertRange(int i_index, DoubleArrayList i_list)
    {
      InnerList.InsertRange(i_index, i_list.InnerList);
    }
  }
}
