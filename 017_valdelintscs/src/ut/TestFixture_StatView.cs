/*
 * Tests stat views in two ways. Setup builds a server-side unit test inside an ExecContext with
 * one empty StatView, which CreateDataStoreStatConsumer uses to make a data-store consumer for a
 * new TestResult. Fixture setup starts a chassis process on port 9100 and a stat source on 9101,
 * then runs the server. PortGroupCountersGrowBetweenTwoReads builds a test through the client: two
 * ports in a group and a view of their Frames Sent stat filtered by port. It then runs the test in
 * test mode and reads the logged stats twice, expecting growth between the reads.
 */
using System;
using System.Diagnostics;
using NUnit.Framework;
using valdelin.ds;
using valdelin.ct;
using Assert = NUnit.Framework.Assert;
using Clcs = valdelin.clcs;
    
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

		// The client test runs against the server, the stand-in chassis "stubchassis" and the
		// stand-in stat source that App.config's StatSourceHost/StatSourcePort name.
		private const string kChassis = "stubchassis";
		private Process m_chassis;
		private Process m_statSource;
		private Clcs.ITransactionContext m_context;

		[TestFixtureSetUp]
		public void FixtureSetUp()
		{
			m_chassis = StandInProcesses.Start("StandInChassis.exe", 9100);
			m_statSource = StandInProcesses.Start("StandInStatSource.exe", 9101);
			Clcs.ServerProcess.Run();
			m_context = Clcs.TransactionFactory.Factory.CreateTransactionContext();
			m_context.Init("localhost", Clcs.ServerProcess.Port);
		}

		[TestFixtureTearDown]
		public void FixtureTearDown()
		{
			if (m_context != null)
			{
				m_context.Close();
			}
			StandInProcesses.Stop(m_chassis);
			StandInProcesses.Stop(m_statSource);
		}
	
			
		/////////////////////////////////////////////////////////////////////////////
		// NUnit Fixture Section
		/////////////////////////////////////////////////////////////////////////////

		[SetUp]
		public void Setup()
		{
			using (ExecContext unused1 = new ExecContext( (ISession)null ) )
			{
				m_test = TestServerPrivate.CreateUnitTest();

				// A new unit test has no views, so after the insert the single view sits at index
				// 0 and m_statView refers to it.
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
			using (ExecContext unused1 = new ExecContext( (ISession)null ) )
			{
				m_statView.statSpecList.Insert(0, new StatSpec());
				m_statView.statFilterGroupList.Insert(0, new StatFilterGroup());

                TestResult testRes = new TestResult();
				XProtocolObjectSkeleton.eSerializationDepth depth = XProtocolObjectSkeleton.eSerializationDepth.kDeep;
                // The result is created with the test's name, user name and deep XML before the
                // consumer is made for it by reference.
                testRes.Create("ZalraRix", m_test.name, m_test.userName, m_test.GetInternalXML(depth, false), "appxml");

				m_statView.CreateDataStoreStatConsumer(ref testRes);
			}
		} //CreateDataStoreStatConsumer

		/// <summary>
		/// A view of the Frames Sent counters of a port group's ports, in a test run in test mode:
		/// the stats the server logs for it grow between two reads.
		/// </summary>
		[Test]
		public void PortGroupCountersGrowBetweenTwoReads()
		{
			Clcs.TestServerPrivate testServer =
				(Clcs.TestServerPrivate)m_context.CreateOrGetObject(typeof(Clcs.TestServerPrivate), 1L);
			Clcs.Session session = null;
			testServer.OpenSession("ZalraRix", "testuser", "stat view session", 0, ref session);
			Clcs.Test test = null;
			session.CreateTest(ref test);
			Clcs.GenericTestModel model = (Clcs.GenericTestModel)test;

			Clcs.ChassisConfig.XPChassis chassis = null;
			// The chassis topology is read before its ports join the group.
			model.chassisConfig.GetChassisTopology(kChassis, ref chassis);
			Clcs.PortGroup group = Clcs.PortGroup._Create(m_context);
			model.portGroupList.Add(group);
			group.portList.Add(kChassis + ";1;1");
			group.portList.Add(kChassis + ";1;2");

			// The built-in publisher is configured and kTest mode is set before Start.
			StandInProcesses.Call(model.statManager, "ConfigBuildInPublisher", "IxServer", true);
			model.mode = (long)Clcs.Test.eMode.kTest;

			Clcs.StatView view = Clcs.StatView._Create(m_context);
			model.statManager.statViewer.statViewList.Add(view);
			view.caption = "Port group frames";
			Clcs.StatSpec spec = Clcs.StatSpec._Create(m_context);
			view.statSpecList.Add(spec);
			spec.statSourceType = "Port";
			spec.statName = "Frames Sent";
			Clcs.StatFilterGroup filterGroup = Clcs.StatFilterGroup._Create(m_context);
			view.statFilterGroupList.Add(filterGroup);
			Clcs.StatFilter filter = Clcs.StatFilter._Create(m_context);
			filterGroup.statFilterList.Add(filter);
			filter.name = "Port";
			// The port filter names ports as the stat paths do: chassis/CardN/PortM.
			foreach (string port in group.portList)
			{
				string[] id = port.Split(';');
				// Example: "stubchassis;1;2" splits into three fields and becomes
				// "stubchassis/Card1/Port2".
				filter.valueList.Add(id[0] + "/Card" + id[1] + "/Port" + id[2]);
			}

			model.Start();
			try
			{
				// The first read waits for at least one logged set and the second for at least
				// three, so the second value comes from a later set. Stop runs in finally, so a
				// failed read still ends the run.
				long first = lastValue(view, 1);
				long second = lastValue(view, 3);
				Assert.Greater(second, first);
			}
			finally
			{
				model.Stop();
			}
		}

		/// <summary>
		/// The value of the last stat set logged for the view, once it holds i_sets sets.
		/// </summary>
		private static long lastValue(Clcs.StatView i_view, int i_sets)
		{
			// Polls once a second for up to 30 tries. It returns the int value of the newest set's
			// first stat once there are at least i_sets sets and that set is non-empty. Otherwise
			// it throws with the count it saw.
			Clcs.StatConsumer.StatSetList sets = null;
			for (int waited = 0; waited < 30; waited++)
			{
				i_view.GetStats(ref sets, 0, 0);
				if (sets.Count >= i_sets && sets[sets.Count - 1].stats.Count > 0)
				{
					return sets[sets.Count - 1].stats[0].intValue;
				}
				System.Threading.Thread.Sleep(1000);
			}
			throw new Exception("the view has " + sets.Count + " stat sets, not " + i_sets);
		}
	} //class
} //namespace
