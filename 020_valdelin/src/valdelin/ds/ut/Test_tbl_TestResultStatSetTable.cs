/*
 * Exercises TestResultStatSetTable against a live database, and every test body is skipped unless
 * DataStore.UseDB reads the switch as on. Init fetches the DbController singleton and the table
 * object once, and all tests share them until teardown disposes the controller. Each test first
 * deletes the IID rows for its test result id, 1001 or 1004, so that SaveIID starts from a known
 * state. It then deletes the TestResultStats rows under the IID that SaveIID returned. The
 * deleteRows helper runs a parameterized delete on its own connection, and its affected-row count
 * serves as an assertion.
 */
using System;
using System.Data;
using NUnit.Framework;


namespace valdelin.ds.ut
{
	[TestFixture] 
	public class Test_tbl_TestResultStatSetTable
	{
		/// <summary>
		/// Null while UseDB is off; Init sets it once and every test in the fixture shares it.
		/// </summary>
		DbController m_controller1 = null;
		private TestResultStatSetTable m_tblTestResultStatSet = null;


		[TestFixtureSetUp]
		public void Init()
		{
			if(DataStore.UseDB)
			{
				m_controller1 = DbController.Instance();
				m_tblTestResultStatSet = new TestResultStatSetTable();
			}
		}

		[TestFixtureTearDown]
		public void Dispose()
		{
			// UseDB rereads the config file on each access, so the null check covers a setup that
			// ran while the switch was off.
			if(DataStore.UseDB && m_controller1 != null)
			{
				m_controller1.Dispose();
			}
		}
        
		[Test]
		public void TestSaveIID()
		{
			if(DataStore.UseDB)
			{
				// Deleting before and after SaveIID keeps result 1001 free of leftover IID rows
				// across runs; the test passes as long as no call throws.
				string sql = "DELETE FROM IID WHERE TestResultId=" + 1001;
				m_controller1.ExecuteSQL(sql);
				m_tblTestResultStatSet.SaveIID(1001, 88, 1, 25001);
				m_controller1.ExecuteSQL(sql);
			}
		}

		public void LoadIID()
		{
			if(DataStore.UseDB)
			{
				string sql = "DELETE FROM IID WHERE TestResultId=" + 1001;
				m_controller1.ExecuteSQL(sql);
				m_tblTestResultStatSet.SaveIID(1001, 88, 1, 25001);
				System.Data.DataTable dt = m_tblTestResultStatSet.GetIIDList(1001, 88);
				// The cleanup runs before the asserts, so a failing assert still leaves no row
				// behind.
				m_controller1.ExecuteSQL(sql);	
				Assert.IsNotNull(dt);
				Assert.IsTrue(dt.Rows.Count > 0);
				// A DBNull value in StatSourceType also converts to an empty string through
				// ToString, so this accepts either.
				Assert.AreEqual("", dt.Rows[0]["StatSourceType"].ToString());
			}
		}

		[Test]
		public void TestLogStat()
		{
			if(DataStore.UseDB)
			{
				string sql = "DELETE FROM IID WHERE TestResultId=" + 1001;
				m_controller1.ExecuteSQL(sql);
				long iid = m_tblTestResultStatSet.SaveIID(1001, 88, 1, 25001);
				// The IID returned by SaveIID scopes the stats delete to rows for this one IID.
				sql = "DELETE FROM TestResultStats WHERE IID=" + iid;
				m_controller1.ExecuteSQL(sql);	
				m_tblTestResultStatSet.LogStat(iid, 5555555, 123456789);
				sql = "DELETE FROM TestResultStats WHERE IID=" + iid;
				m_controller1.ExecuteSQL(sql);	
			}
		}

		[Test]
		public void TestQueueStatFlush()
		{
			if(DataStore.UseDB)
			{
				// The "?" placeholder is bound by position to the single unnamed parameter that
				// deleteRows adds.
				deleteRows("DELETE FROM IID WHERE TestResultId = ?", 1001);
				long iid = m_tblTestResultStatSet.SaveIID(1001, 88, 1, 25001);
				// Every queued stat is stored once FlushStatsQueue returns.
				for(int i = 0; i < 100; i++)
				{
					m_tblTestResultStatSet.QueueStat(iid, i, 123456789, true);
				}
				// The flush goes through the controller rather than the table, and the delete that
				// follows does both cleanup and the check, because it must remove exactly 100
				// rows.
				m_controller1.FlushStatsQueue();
				Assert.AreEqual(100, deleteRows("DELETE FROM TestResultStats WHERE IID = ?", iid));
			}
		}

		/// <summary>
		/// Runs a DELETE whose one parameter is i_value and returns the count of rows deleted.
		/// </summary>
		private int deleteRows(string i_sql, long i_value)
		{
			// The command comes from the controller, but the connection comes separately from
			// GetConnection(true); the using block disposes it once ExecuteNonQuery has returned
			// the count.
			IDbCommand cmd = m_controller1.GetDbCommand();
			cmd.CommandText = i_sql;
			IDbDataParameter param = cmd.CreateParameter();
			param.Value = i_value;
			cmd.Parameters.Add(param);
			using(IDbConnection conn = m_controller1.GetConnection(true))
			{
				cmd.Connection = conn;
				conn.Open();
				return cmd.ExecuteNonQuery();
			}
		}

		public void TestQueueStat()
		{
			if(DataStore.UseDB)
			{
				TestResult tr = new TestResult();
				string sql = "DELETE FROM IID WHERE TestResultId=" + 1001;
				m_controller1.ExecuteSQL(sql);
				long iid = m_tblTestResultStatSet.SaveIID(1001, 88, 1, 25001);
				sql = "DELETE FROM TestResultStats WHERE IID=" + iid;
				m_controller1.ExecuteSQL(sql);	
				m_tblTestResultStatSet.QueueStat(iid, 5555555, 123456789, true);
				// A fresh TestResult is closed after queueing, before the stat rows are deleted.
				tr.Close();
				sql = "DELETE FROM TestResultStats WHERE IID=" + iid;
				m_controller1.ExecuteSQL(sql);	
			}
		}

		public void LoadStat()
		{
			if(DataStore.UseDB)
			{
				long ctr = 0;
				string sql = "DELETE FROM IID WHERE TestResultId=" + 1004;
				m_controller1.ExecuteSQL(sql);
				// Result 1004 keeps this data apart from the 1001 rows that the other tests use.
				long iid = m_tblTestResultStatSet.SaveIID(1004, 88, 1, 25001);
				sql = "DELETE FROM TestResultStats WHERE IID=" + iid;
				m_controller1.ExecuteSQL(sql);	
				// Four stats with consecutive ids, 6666666 to 6666669, give the range query below
				// rows both inside and outside its bounds.
				m_tblTestResultStatSet.LogStat(iid, 6666666, 123456789);
				m_tblTestResultStatSet.LogStat(iid, 6666667, 123456789);
				m_tblTestResultStatSet.LogStat(iid, 6666668, 123456789);
				m_tblTestResultStatSet.LogStat(iid, 6666669, 123456789);


				// test GetStats
				{
					int numRows = 0;
					System.Data.IDataReader reader = m_tblTestResultStatSet.GetStats(
						1004,
						out numRows); 
					ctr = 0;
					while(reader.Read())
					{
						ctr += 1;
					}
					// Each reader is closed and disposed before the next GetStats call opens
					// another.
					reader.Close();
					reader.Dispose();
					Console.WriteLine("dataReader1 counter={0}", ctr);
				}


				{
					int numRows = 0;
					// This overload takes a stat id range, 6666666 to 6666668, and at least one
					// row must fall within it.
					System.Data.IDataReader reader = m_tblTestResultStatSet.GetStats(
						1004, 
						6666666,
						6666668,
						out numRows);
					ctr = 0;
					while(reader.Read())
					{
						ctr += 1;
					}
					reader.Close(); 
					reader.Dispose();
					Console.WriteLine("dataReader2 counter={0}", ctr);
					Assert.IsTrue(ctr > 0); 
				}


				{
					int numRows = 0;
					System.Data.IDataReader reader = m_tblTestResultStatSet.GetStats(
						1004,
						88,
						out numRows); 
					ctr = 0;

					while(reader.Read())
					{ 
						ctr += 1;
					}
					reader.Close(); 
					reader.Dispose();
					Console.WriteLine("dataReader3 counter={0}", ctr);
					Assert.IsTrue(ctr > 0);
				}


				// clean up
				sql = "DELETE FROM TestResultStats WHERE IID=" + iid;
				m_controller1.ExecuteSQL(sql);
			}
		}
	}
}
