using System;
using System.Collections;

namespace valdelin.gt
{
	/// <summary>
	/// Class to store a map with integer type keys.
	/// </summary>
	public class IndexMap : DictionaryBase
	{
		// Define the default indexer for the class.
		public object this[int key]
		{
			get 
			{
				// Reading a missing key returns null, not an exception.
				return Dictionary[key];
			}
			set 
			{
				// Setting adds or replaces; Add instead throws on a duplicate key.
				Dictionary[key] = value;
			}
		}

		// Return the collection of keys in this collection.
		public ICollection Keys
		{
			get 
			{
				return Dictionary.Keys;
			}
		}

		/// <summary>
		/// Add simple method to add an integer index and a
		/// value to the collection.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		public void Add(int key, object value)
		{
			Dictionary.Add(key, value);
		}

		/// <summary>
		/// Method to determine if an index is part of the collection.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public bool Contains(int key)
		{
			return Dictionary.Contains(key);
		}

		/// <summary>
		/// Method to remove an index from the collection.
		/// </summary>
		/// <param name="key"></param>
		public void Remove(int key)
		{
			Dictionary.Remove(key);
		}
	}
}
