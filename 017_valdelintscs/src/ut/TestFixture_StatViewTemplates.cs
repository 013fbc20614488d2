using System.Diagnostics;
using NUnit.Framework;
using valdelin.ct;
using Assert = NUnit.Framework.Assert;
using Clcs = valdelin.clcs;

namespace valdelin.tscs.ut
{
	/// <summary>
	/// View templates through the client, against the server, the stand-in chassis and the
	/// stand-in stat source.
	/// </summary>
	[TestFixture]
	public class TestFixture_StatViewTemplates
	{
		private const string kChassis = "stubchassis";
		private const string kTemplate = "Port frames template";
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
		} //FixtureSetUp

		[TestFixtureTearDown]
		public void FixtureTearDown()
		{
			if (m_context != null)
			{
				m_context.Close();
			}
			StandInProcesses.Stop(m_chassis);
			StandInProcesses.Stop(m_statSource);
		} //FixtureTearDown

		/// <summary>
		/// A view saved as a template in one test is added to another test by CommitCatalog once
		/// the catalog of that test has the view's stat source type.
		/// </summary>
		[Test]
		public void SavedTemplateIsReappliedByCommitCatalog()
		{
			Clcs.TestServerPrivate testServer =
				(Clcs.TestServerPrivate)m_context.CreateOrGetObject(typeof(Clcs.TestServerPrivate), 1L);
			Clcs.Session session = null;
			testServer.OpenSession("ZalraRix", "testuser", "view template session", 0, ref session);
			Clcs.StatViewTemplate templates = Clcs.StatViewTemplate._Create(m_context);
			session.serviceExtensionList.Add(templates);
			bool exists = false;
			templates.Exists(ref exists, kTemplate);
			if (exists)
			{
				templates.Delete(kTemplate);
			}

			Clcs.Test test = null;
			session.CreateTest(ref test);
			Clcs.StatView view = Clcs.StatView._Create(m_context);
			test.statManager.statViewer.statViewList.Add(view);
			view.caption = "Port frames";
			Clcs.StatSpec spec = Clcs.StatSpec._Create(m_context);
			view.statSpecList.Add(spec);
			spec.statSourceType = "Port";
			spec.statName = "Frames Sent";
			view.SaveAsTemplate(kTemplate);

			Clcs.Test other = null;
			session.CreateTest(ref other);
			Clcs.GenericTestModel model = (Clcs.GenericTestModel)other;
			Clcs.ChassisConfig.XPChassis chassis = null;
			model.chassisConfig.GetChassisTopology(kChassis, ref chassis);
			StandInProcesses.Call(model.statManager, "ConfigBuildInPublisher", "IxServer", true);
			model.Start();
			try
			{
				// The run fills the catalog from the chassis' stat catalog.
				for (int waited = 0; model.statManager.statCatalog.Count == 0 && waited < 30; waited++)
				{
					System.Threading.Thread.Sleep(1000);
				}
				StandInProcesses.Call(model.statManager, "CommitCatalog");

				Clcs.StatView reapplied = null;
				foreach (Clcs.StatView v in model.statManager.statViewer.statViewList)
				{
					if (v.caption == kTemplate)
					{
						reapplied = v;
					}
				}
				Assert.IsNotNull(reapplied);
				Assert.AreEqual("Frames Sent", reapplied.statSpecList[0].statName);
			}
			finally
			{
				model.Stop();
			}
		} //SavedTemplateIsReappliedByCommitCatalog
	} //class
} //namespace
