/*
 * A list stub for data binding: the mutating members ignore their input, the indexer returns the
 * index as text, and the private list is never filled.
 */
using System;
using System.Collections;

namespace valdelin.sm
{
	public class tmpDataSource : IList
	{

		#region IList Members
		public bool IsReadOnly
		{
			get { return false; }
		}

		public object this[int index]
		{
			get { return index.ToString(); }
			set {}
		}

		public void RemoveAt(int index)
		{
		}

		public void Insert(int index, object value)
		{
		}

		public void Remove(object value)
		{
		}

		public bool Contains(object value)
		{
			return false;
		}

		public void Clear()
		{
		}

		public int IndexOf(object value)
		{
			return 0;
		}

		public int Add(object value)
		{
			return 0;
		}

		public bool IsFixedSize
		{
			get { return false; }
		}

		#endregion

		#region ICollection Members

		public bool IsSynchronized
		{
			get { return false; }
		}

		public int Count
		{
			// Nothing adds to list, so this is always 10. The indexer answers index 3 with "3",
			// while GetEnumerator over the empty list yields nothing.
			get { return 10 + list.Count; }
		}

		public void CopyTo(Array array, int index)
		{
		}

		public object SyncRoot
		{
			get { return null; }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		#endregion

		private ArrayList	list	=	new ArrayList();
	}
}
