using System;
using System.Collections;

namespace valdelin.ds
{
	/// <summary>
	/// The changes of one delivery, in the order they were announced.
	/// </summary>
	internal class DeliveryChangeInfoList : IEnumerable
	{
		private ArrayList m_list = new ArrayList();

		public DeliveryChangeInfo this[int i_index]
		{
			get { return (DeliveryChangeInfo)m_list[i_index]; }
		}

		public void Add(DeliveryChangeInfo i_changeInfo)
		{
			m_list.Add(i_changeInfo);
		}

		public int Count()
		{
			return m_list.Count;
		}

		public IEnumerator GetEnumerator()
		{
			return m_list.GetEnumerator();
		}
	}
}
