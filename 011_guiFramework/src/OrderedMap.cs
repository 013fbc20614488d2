using System.Collections;

namespace guiFramework
{
	/// <summary>
	/// Hashmap that keeps the insertion to the keys
	/// </summary>
	public class OrderedMap : Hashtable
	{
		// the arraylist that stores the keys in the correct order
		ArrayList m_list = new ArrayList();

		/// <summary>
		/// Constructor
		/// </summary>
		public OrderedMap()
		{
		}
		/// <summary>
		/// The key list records each key once, at its first insertion.
		/// </summary>
		public override object this[object key] 
		{
			get
			{
				return base[key];
			}
			set 
			{
				// Only new keys are appended, so replacing a value keeps the key's position.
				if (!base.ContainsKey(key))
					m_list.Add(key);
				base[key]=value;
			}
		}
		public override void Remove(object key)
		{
			// The key is also removed from the order list so indexes stay in step with the table.
			m_list.Remove(key);
			base.Remove(key);
		}
		public override void Clear()
		{
			m_list.Clear();
			base.Clear();
		}

		/// <summary>
		/// Return the key for a specific index
		/// </summary>
		/// <param name="index">index of key</param>
		/// <returns>the key which was inserted at the index position</returns>
		public object GetKeyAt(int index)
		{
			// Throws when index is outside 0 to Count - 1.
			return m_list[index];
		}
	}
}
