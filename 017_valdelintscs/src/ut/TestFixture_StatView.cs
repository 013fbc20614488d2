using System;
using NUnit.Framework;
using valdelin.ds;
using valdelin.ct;
    
namespace valdelin.tscs.ut
{
	/////////////////////////////////////////////////////////////////////////////
	// NUnit Fixture Section
	/////////////////////////////////////////////////////////////////////////////
	[TestFixture]
    public class TestFixture_StatView
    {
		Test m_test = null;
		StatView m_statView = null;
	
			
		/////////////////////////////////////////////////////////////////////////////
		// NUnit Fixture Section
		/////////////////////////////////////////////////////////////////////////////

		[SetUp]
		public void Setup()
		{
			// Each test gets a new unit test model with exactly one empty StatView at index 0.
			using (ExecContext unused1 = new ExecContext( null ) )
			{
				m_test = TestServerPrivate.CreateUnitTest();

				// The model must start without views, so that the inserted view is the only one.
				Assert.AreEqual( 0, m_test.statManager.statViewer.statViewList.Count );

				m_test.statManager.statViewer.statViewList.Insert(0, new StatView());

				Assert.AreEqual( 1, m_test.statManager.statViewer.statViewList.Count );

				m_statView = m_test.statManager.statViewer.statViewList[0];
			}
		} //Setup

		[TearDown]
		public void TearDown()
		{

		} //TearDown


		/////////////////////////////////////////////////////////////////////////////
		// NUnit Test Section... these are each ran individually
		/////////////////////////////////////////////////////////////////////////////

		[Test] 
		public void CreateDataStoreStatConsumer()
		{
			using (ExecContext unused1 = new ExecContext( null ) )
			{
				// Adds one empty spec and one empty filter group before the consumer is created.
				m_statView.statSpecList.Insert(0, new StatSpec());
				m_statView.statFilterGroupList.Insert(0, new StatFilterGroup());

                TestResult testRes = new TestResult();
				XProtocolObjectSkeleton.eSerializationDepth depth = XProtocolObjectSkeleton.eSerializationDepth.idRecursive;
                // The result is created from the test's own recursive XML, so the consumer is
                // built against this test's data.
                testRes.Create("ZalraRix", m_test.name, m_test.userName, m_test.GetInternalXML(depth, false), "appxml");

				// The result is passed by ref, so the call may replace testRes.
				m_statView.CreateDataStoreStatConsumer(ref testRes);
			}
		} //CreateDataStoreStatConsumer
	} //class
} //namespace
