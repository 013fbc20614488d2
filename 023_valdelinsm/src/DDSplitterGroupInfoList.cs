using System;
using System.Collections;

namespace valdelin.sm
{
	/// <summary>
	/// Typed list of the groups of a DDSplitterViewCtrl.
	/// </summary>
	public class DDSplitterGroupInfoList : CollectionBase
	{
		public DDSplitterGroupInfoList()
		{
		}

		public DDSplitterGroupInfo this[int index]
		{
			get { return (DDSplitterGroupInfo) List[index]; }
			set { List[index] = value; }
		}

		public int Add(DDSplitterGroupInfo i_info)
		{
			return List.Add(i_info);
		}
	}
}
