using System.Collections;

namespace valdelin.ct
{
	/// <summary>
	/// Enumerates a list from its last item to its first, e.g. in a foreach.
	/// </summary>
	public class ReverseIEnumerable : IEnumerable
	{
		private IList m_list;

		public ReverseIEnumerable(IList i_list)
		{
			m_list = i_list;
		}

		public IEnumerator GetEnumerator()
		{
			for (int i = m_list.Count - 1; i >= 0; i--)
			{
				yield return m_list[i];
			}
		}
	}
}
