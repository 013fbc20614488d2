/*
 * NUnit fixture for ApplicationTable, which runs against the database only when DataStore.UseDB is
 * set. It checks that installing an application twice gives the same positive id, that GetId and
 * GetName agree with what was installed, and that a TestResult row inserted by hand can be read
 * back through GetTestResultInfo. The controller it uses is fetched in setup and disposed in
 * teardown.
 */
using System;
using NUnit.Framework;
using valdelin.ISessionPackage;

namespace valdelin.ds.ut
{
	#region Test_tbl_ApplicationTable
	[TestFixture]
	public class Test_tbl_ApplicationTable
	{
		private DbController m_dbController = null;
		private ApplicationTable m_applicationTable = null;

		#region Test fixture constructors and destructors
		[TestFixtureSetUp]
		public void Init()
		{
			if (DataStore.UseDB)
			{
				m_dbController = DbController.Instance();
				m_applicationTable = new ApplicationTable();
			}
		}
		[TestFixtureTearDown]
		public void Dispose()
		{
			if (DataStore.UseDB && m_dbController != null)
			{
				m_dbController.Dispose();
			}
		}
		#endregion Test fixture constructors and destructors
	
		#region Test Method
		[Test]
		public void InstallApp()
		{
			if (DataStore.UseDB)
			{
				int expected = m_applicationTable.Install(@"MyApp");
				Assert.IsTrue(expected > 0);
				int actual = m_applicationTable.Install(@"MyApp");
				// Installing a name that is already present must return the existing id rather
				// than a new one.
				Assert.AreEqual(expected, actual);
			}
		}
		[Test]
		public void GetId_forRegisteredApp()
		{
			if (DataStore.UseDB)
			{
				int expectedId = m_applicationTable.Install(@"MyApp");
				int actualId = m_applicationTable.GetId(@"MyApp");
				Assert.IsTrue(actualId >0,"Registered Application id must be > 0");
				Assert.AreEqual(actualId,expectedId);
			}
		}
		[Test]
		public void GetName_forUnRegisteredApp()
		{
			if (DataStore.UseDB)
			{
				string appName = @"";
				try
				{
					appName = m_applicationTable.GetName(0);
					Assert.IsTrue(appName.Length == 0);
				}
				catch(UnknownApplicationException eApp)
				{
					Console.WriteLine("Received Expected UnknownApplicationException"+eApp.Message);
				}
				catch (Exception e)
				{
					throw e;
				}
			}
		}
		[Test]
		public void GetName_forRegisteredApp()
		{
			if (DataStore.UseDB)
			{
				string appName = @"";
				// Assumes an application with id 1 already exists in the database.
				appName = m_applicationTable.GetName(1);
				Assert.IsTrue(appName.Length > 0);
			}
		}
		[Test]
		public void GetTestResultInfo()
		{
			if (DataStore.UseDB)
			{
				int m_id;
				int m_lastValue;
				// Reserves a one-id block so the inserted row gets an id that later GetUniqueId or
				// block calls will not hand out again.
				m_dbController.GetNextIdBlock(1, out m_id, out m_lastValue);

				string sql = @"INSERT INTO TestResult (TestResultId,Name,UserName,AppId) Values 
                                ( " + m_id + @", 'UnitTesting_GetTestResultInfo', 'UnitTester',1)";
				m_dbController.ExecuteSQL(sql);

				TestInfo m_retTestInfo = new TestInfo();
				
				m_retTestInfo = m_applicationTable.GetTestResultInfo(m_id);
				Assert.AreEqual(m_id, m_retTestInfo.id);
				// dateTime is not set by the INSERT, yet the row read back must carry a positive
				// value.
				Assert.IsTrue(m_retTestInfo.dateTime > 0);
				Assert.AreEqual("UnitTesting_GetTestResultInfo", m_retTestInfo.testName);
				Assert.AreEqual("UnitTester", m_retTestInfo.userName);
			}
		}
		#endregion Test Method
	}
	#endregion Test_tbl_ApplicationTable
}
