using System.Collections;

namespace valdelin.ct.ut
{
	/// <summary>
	/// Interface firstInterfaceId + i of a reserved MAC range has the MAC firstMac + i * increment,
	/// in the whole range and in any part of it.
	/// </summary>
	[NUnit.Framework.TestFixture]
	public class TestFixture_ReservedMacRange
	{
		[NUnit.Framework.Test()]
		public void Test_SubRangeExpand()
		{
			ReservedMacRange range = new ReservedMacRange(10, "00:00:00:00:00:FE", "00:00:00:00:00:01", 4, 1500);
			ReservedMacRange sub = (ReservedMacRange)range.CreateSubRange(1, 2);

			ArrayList resources = sub.Expand();

			NUnit.Framework.Assert.AreEqual(2, resources.Count);
			NUnit.Framework.Assert.AreEqual(11, ((ReservedResource)resources[0]).interfaceId);
			NUnit.Framework.Assert.AreEqual("00:00:00:00:00:FF", ((ReservedResource)resources[0]).mac);
			NUnit.Framework.Assert.AreEqual(12, ((ReservedResource)resources[1]).interfaceId);
			NUnit.Framework.Assert.AreEqual("00:00:00:00:01:00", ((ReservedResource)resources[1]).mac);
		}
	}
}
