using System;
using System.Collections;

namespace valdelin.sm
{
	/// <summary>
	/// Typed list of the tab pages of a DDTabControl.
	/// </summary>
	public class DDTabPageInfoList : CollectionBase
	{
		public DDTabPageInfoList()
		{
		}

		public DDTabPageInfo this[int index]
		{
			get { return (DDTabPageInfo) List[index]; }
			set { List[index] = value; }
		}

		public int Add(DDTabPageInfo i_info)
		{
			return List.Add(i_info);
		}
	}
}
