using NUnit.Framework;
using valdelin.ct;

namespace valdelin.tscs.ut
{
	/// <summary>
	/// This class has no TestFixture attribute.
	/// </summary>
	public class TestFixture_StatViewTemplates
	{
		Test m_test = null;

		[SetUp]
		public void Setup()
		{
			// A new unit test model is created before each test.
			m_test = TestServerPrivate.CreateUnitTest();
		} //Setup

		[TearDown]
		public void TearDown()
		{
		} //TearDown

		[Test]
		public void TemplateInfo()
		{
		}
	} //class
} //namespace
