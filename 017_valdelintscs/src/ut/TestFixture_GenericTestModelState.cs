using NUnit.Framework;
using valdelin.ct;
using valdelin.tscs;

namespace valdelin.tscs.ut
{
	/////////////////////////////////////////////////////////////////////////////
	// NUnit Fixture Section
	/////////////////////////////////////////////////////////////////////////////

	[TestFixture]
	public class TestFixture_GenericTestModelState
	{
		// Called before tests are run.
		[TestFixtureSetUp]
		public void Fixture_Setup()
		{
			// Called before the tests are run
		}

		// Called after all tests are run.
        [TestFixtureTearDown]
		public void Fixture_TearDown()
		{
		    // Called after the tests are run
		}
		
		/////////////////////////////////////////////////////////////////////////////
		// NUnit Test Section... these are each ran individually
		/////////////////////////////////////////////////////////////////////////////

		[Test]
		public void Test_Create()
		{
		}
	} //class
}//namespace
