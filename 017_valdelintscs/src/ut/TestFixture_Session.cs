/*
 * Checks that a unit test made by TestServerPrivate.CreateUnitTest inside an ExecContext exists
 * and has a session context. The empty per-test setup and teardown keep no state between tests.
 */
using NUnit.Framework;
using Assert = NUnit.Framework.Assert;
using valdelin.ct;

namespace valdelin.tscs.ut
{
	/////////////////////////////////////////////////////////////////////////////
	// NUnit Fixture Section
	/////////////////////////////////////////////////////////////////////////////
	
	[TestFixture]
	public class TestFixture_Session
	{
		[SetUp]
		public void Setup()
		{
		}

		[TearDown]
		public void TearDown()
		{
		}

		/////////////////////////////////////////////////////////////////////////////
		// NUnit Test Section... these are each ran individually
		/////////////////////////////////////////////////////////////////////////////

		[Test]
		public void Create()
		{
			using (ExecContext unused1 = new ExecContext( (ISession)null ) )
			{
				Session session = new Session();
				
				// Server objects are made inside the ExecContext, so the test is created within
				// the using block and checked there.
				Test test1 = TestServerPrivate.CreateUnitTest();
				
				Assert.IsNotNull( test1 );
				Assert.IsNotNull( test1.sessionContext );
			}
		}
	} //class
}//namespace
