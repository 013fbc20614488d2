using System;

namespace valdelin.ds
{
	/// <summary>
	/// One IID row to be saved by TestResultStatSetTable.SaveIIDs. When changeInfo is set, its
	/// position replaces position.
	/// </summary>
	internal class iidContainer
	{
		public int					testResultId;
		public int					filterGroupId;
		public int					position;
		public int					statId;
		public DeliveryChangeInfo	changeInfo;
	}
}
