/*
 * Keeps a growable sequence of bytes by storing each one boxed in the ArrayList that
 * CollectionBase provides, and wraps indexing, insertion, range and copy operations in byte-typed
 * signatures. Equality and hashing both walk the bytes in order, so two lists compare equal
 * exactly when they hold the same bytes in the same order. Clone builds a new list from the same
 * bytes.
 */
using System;
using System.Collections;

namespace valdelin.clcs
{
	public class ByteArrayList: CollectionBase, ICloneable
	{
		public ByteArrayList() 
        {
		}
		
		public byte this[int i_index]
		{
			get
			{
				// The unboxing cast needs the stored item to be a byte, and the typed methods of
				// this class store only bytes.
				return (byte)this.InnerList[i_index];
			}
			set
			{
				this.InnerList[i_index] = value;
			}
		}
		
		public int Add(byte i_value)
		{
			return this.InnerList.Add(i_value);
		}

		public void Insert(int i_index, byte i_value)
        {
            this.InnerList.Insert(i_index, i_value);
		}

		public byte Get(int i_index)
		{
			return (byte)this.InnerList[i_index];
		}

		public byte[] ToArray()
        {
			// Returns a new byte[] with Count elements, so an empty list gives an empty array.
			return (byte[])this.InnerList.ToArray(typeof(Byte));
		}

		public void CopyTo(byte[] i_array)
        {
			this.InnerList.CopyTo(i_array);
		}

		public void CopyTo(byte[] i_array, int i_start)
        {
			this.InnerList.CopyTo(i_array, i_start);
		}

		public void CopyTo(int i_from, byte[] i_array, int i_start, int i_count)
        {
			this.InnerList.CopyTo(i_from, i_array, i_start, i_count);
		}

		public void AddRange(byte[] i_array)
        {
			this.InnerList.AddRange(i_array);
		}

		public void AddRange(ByteArrayList i_list)
        {
			this.InnerList.AddRange(i_list.InnerList);
		}

		public void InsertRange(int i_index, byte[] i_array)
        {
			this.InnerList.InsertRange(i_index, i_array);
		}

		public void InsertRange(int i_index, ByteArrayList i_list)
        {
			this.InnerList.InsertRange(i_index, i_list.InnerList);
		}

		public override bool Equals(object i_other)
        {
			bool result = false;

			if (i_other is ByteArrayList)
            {
				ByteArrayList otherArray = (ByteArrayList)i_other;

				// Lists of different lengths are unequal without looking at their contents, and
				// two empty lists are equal.
				if (otherArray.Count == this.Count)
                {
					result = true;
					for (int index = 0; index < this.Count; index++)
                    {
						if (otherArray[index] != this[index])
                        {
							result = false;
							break;
						}
					}
				}	
			}
			
			return result;
		}
		
		public override int GetHashCode()
		{
            // The hash is computed from the bytes in order, so equal lists have equal hashes.
            int hash = 17;
            for (int index = 0; index < this.Count; index++)
            {
                // For the bytes 1, 2 the hash is 17*31+1 = 528, then 528*31+2 = 16370. unchecked
                // lets longer lists wrap around instead of throwing under checked arithmetic.
                hash = unchecked(hash * 31 + this[index]);
            }
            return hash;
		}

		public object Clone()
        {
			ByteArrayList clone = new ByteArrayList();
			// Bytes are values, so later changes to either list do not affect the other.
			clone.AddRange(this);

			return clone;
		}
	}
}
