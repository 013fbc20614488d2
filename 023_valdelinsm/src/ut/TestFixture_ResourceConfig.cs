using NUnit.Framework;

namespace valdelin.sm.ut
{
	/// <summary>
	/// The messages the Stack Manager shows after Validate and Port Assignment come from its
	/// string table.
	/// </summary>
	[TestFixture]
	public class TestFixture_ResourceConfig
	{
		[Test]
		public void ValidationMessagesComeFromTheStringTable()
		{
			Assert.AreNotEqual("res.ConfigValidateOK", ResourceConfig.String("res.ConfigValidateOK"));
			string error = ResourceConfig.Format("res.PortAssignError", "chassis;1;1", "Ethernet", "group", "POS");
			StringAssert.Contains("chassis;1;1", error);
			StringAssert.Contains("POS", error);
		}
	}
}
