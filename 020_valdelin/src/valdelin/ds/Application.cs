/*
 * Wraps the application table of the data store behind a flag read once at construction. When the
 * flag is set, lookups go to ApplicationTable, and test and test-result lists are built from rows
 * fetched by TestTable or TestResultTable. When it is clear, the lookups return fixed values and
 * the list methods generate placeholder entries for debugging. Database errors are written to the
 * console and rethrown as ServerException. Dispose releases the cached application table.
 */
using System;
using System.Data;

using System.Diagnostics;
using valdelin.ct;

using log4net;

using System.Runtime.CompilerServices;

namespace valdelin.ds
{
    public class Application : IDisposable
    {
        /// <summary>
        /// Set only in the constructor; every data method branches on it.
        /// </summary>
        private bool m_useDB;
        private bool m_disposed = false;

        /// <summary>
        /// Created only when m_useDB is true, so it stays null otherwise.
        /// </summary>
        private ApplicationTable m_tblApp;
        /// <summary>
        /// Filled on the first GetCsvGenerator call and reused after that.
        /// </summary>
        private CsvGenerator m_csvGenerator;

        private TimeSpan timeOfDayForArchivingData;

        #region Construction and Destruction
        public Application()
        {
            // Read once, so a later change to DataStore.UseDB does not affect an instance that
            // already exists.
            m_useDB = DataStore.UseDB;
            if (m_useDB)
            {
                m_tblApp = new ApplicationTable();
            }
        }

        #region Public Methods
        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize(this);
        }
        #endregion

        private void Dispose( bool disposing )
        {
            // The flag makes repeated Dispose calls harmless, so m_tblApp is disposed at most
            // once.
            if( !m_disposed )
            {
                if ( disposing )
                {
                    // Dispose all managed resources.
                    if (null != m_tblApp)
                    {
                        m_tblApp.Dispose();
                    }
                }
                }
            m_disposed = true;
            }
        #endregion

        public void Install(string i_name)
        {
            if (m_useDB)
            {
                m_tblApp.Install(i_name);
            }
        }

        public string GetName( int i_id )
        {
            // With the database off, this literal text comes back in place of a name.
            string retVal = "UseDB is false";
            if (true == m_useDB)
            {
                try
                {
                    retVal = m_tblApp.GetName(i_id);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, ex.TargetSite, ex.StackTrace);
                    // Logs message, source, target site and stack trace, then rethrows as
                    // ServerException with the stack trace, a fixed category string and the
                    // message.
                    throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException", ex.Message);
                }
            }

            return retVal;
        }

        public int GetId( string i_name )
        {
            // With the database off, the caller gets id 0.
            int retVal = 0;

            if (true == m_useDB)
            {
                try
                {
                    retVal = m_tblApp.GetId(i_name);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, ex.TargetSite, ex.StackTrace);
                    throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException", ex.Message);
                }
            }

            return retVal;
        }

        public ISessionPackage.TestInfo[] GetTestList( string i_appName, string i_testName, string i_userName, System.DateTime i_dateTimeBegin, System.DateTime i_dateTimeEnd )
        {
            ISessionPackage.TestInfo[] retVal = null;
            if (true == m_useDB)
            {
                int records = 0;
                DataTable testsTbl = null;

                try
                {
                    int appId = 0;

                    // These tables are created fresh for this call; the cached m_tblApp is not
                    // used here.
                    ApplicationTable appTable = new ApplicationTable();
                    TestTable testTable = new TestTable();

                    // The application name is turned into its id first, because the test query
                    // filters by that id.
                    appId = appTable.GetId(i_appName);

                    testsTbl = testTable.GetList(appId, i_testName, i_userName, i_dateTimeBegin, i_dateTimeEnd);

                    records = testsTbl.Rows.Count;
                    // The array length equals the row count, so an empty result gives an empty
                    // array, not null.
                    retVal = new ISessionPackage.TestInfo[records];
                    for (int i = 0; i < records; i++)
                    {
                        retVal[i].id = Convert.ToInt32(testsTbl.Rows[i]["TestId"]);
                        retVal[i].testName = Convert.ToString(testsTbl.Rows[i]["Name"]);
                        retVal[i].userName = Convert.ToString(testsTbl.Rows[i]["UserName"]);
                        // The CreatedOn value is stored as ticks: 100-nanosecond units counted
                        // from midnight of 1 January in year 1.
                        retVal[i].dateTime = Convert.ToDateTime(testsTbl.Rows[i]["CreatedOn"]).Ticks;
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, ex.TargetSite, ex.StackTrace);
                    throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException", ex.Message);
                }
                finally
                {
                    // Runs whether the mapping succeeded or threw, so the fetched DataTable is
                    // always disposed.
                    if (null != testsTbl)
                    {
                        testsTbl.Dispose();
                    }
                }
            }
            else // for developer debugging
            {
                // Always four entries. An empty filter gives "Test0".."Test3" and
                // "JoeUser0".."JoeUser3"; a test name of "Login" gives "Login0".."Login3".
                retVal = new ISessionPackage.TestInfo[4];
                for (int i = 0; i < 4; i++)
                {
                    retVal[i].id = i;
                    retVal[i].testName = (i_testName.Length > 0 ? i_testName : "Test") + i;
                    retVal[i].userName = (i_userName.Length > 0 ? i_userName : "JoeUser") + i;
                    // Each entry is stamped with the current time, so the date-range arguments are
                    // ignored in this branch.
                    retVal[i].dateTime = DateTime.Now.Ticks;
                }
            }
            return retVal;
        }

        public ISessionPackage.TestInfo[] GetTestResultList( string i_appName, string i_testName, string i_userName, System.DateTime i_dateTimeBegin, System.DateTime i_dateTimeEnd)
        {
            ISessionPackage.TestInfo[] retVal = null;
            if (true == m_useDB)
            {
                int records = 0;
                DataTable testResultTbl = null;

                try
                {
                    int appId = 0;

                    ApplicationTable appTable = new ApplicationTable();
                    TestResultTable testResultTable = new TestResultTable();

                    appId = appTable.GetId(i_appName);

                    testResultTbl = testResultTable.GetList(appId, i_testName, i_userName, i_dateTimeBegin, i_dateTimeEnd);

                    records = testResultTbl.Rows.Count;
                    retVal = new ISessionPackage.TestInfo[records];
                    for (int i = 0; i < records; i++)
                    {
                        // The id comes from the TestResultId column, unlike GetTestList, which
                        // reads TestId.
                        retVal[i].id = Convert.ToInt32(testResultTbl.Rows[i]["TestResultId"]);
                        retVal[i].testName = Convert.ToString(testResultTbl.Rows[i]["Name"]);
                        retVal[i].userName = Convert.ToString(testResultTbl.Rows[i]["UserName"]);
                        retVal[i].dateTime = Convert.ToDateTime(testResultTbl.Rows[i]["CreatedOn"]).Ticks;
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, ex.TargetSite, ex.StackTrace);
                    throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException", ex.Message);
                }
                finally
                {
                    if (null != testResultTbl)
                    {
                        testResultTbl.Dispose();
                    }
                }
            }
            else // for developer debugging
            {
                // The placeholder count comes from DataStore.TestResultCount, not a fixed four.
                // Example: with a count of 2 and empty filters, this yields "TestResult0" and
                // "TestResult1".
                retVal = new ISessionPackage.TestInfo[DataStore.TestResultCount];
                for (int i = 0; i < DataStore.TestResultCount; i++)
                {
                    retVal[i].id = i;
                    retVal[i].testName = (i_testName.Length > 0 ? i_testName : "TestResult" ) + i;
                    retVal[i].userName = (i_userName.Length > 0 ? i_userName : "JoeUser" ) + i;
                    retVal[i].dateTime = DateTime.Now.Ticks;
                }
            }

            return retVal;
        }

        public CsvGenerator GetCsvGenerator()
        {
            // The first call stores CsvGenerator.Instance(); later calls return the same object.
            if(null == m_csvGenerator)
            {
                m_csvGenerator = CsvGenerator.Instance();
            }
            return m_csvGenerator;
        }

        public ISessionPackage.TestInfo GetTestResultInfo(int i_id)
        {
            // There is no m_useDB check here, so this needs an instance built while UseDB was
            // true, since m_tblApp is null otherwise.
            return m_tblApp.GetTestResultInfo(i_id);
        }
    }
}
