/*
 * Exercises stat views that log into the DataStore. Each view is inserted into a unit test's stat
 * view list, given CSV options and header fields, and registered as a stat consumer against one
 * shared TestResult. CreateTestResult builds that TestResult and the unit test object lazily, and
 * each view builder calls it first when no TestResult exists yet. SimpleView_RunTest builds five
 * samples of three stats, logs them, fetches them back by time range and exports the view to a CSV
 * file whose shape it checks. Teardown disposes the views, stops and deletes the TestResult, and
 * disposes the Application; database work runs only when DataStore.UseDB is true.
 */
using System;
using System.IO;
using log4net;
using log4net.Config;
using NUnit.Framework;

namespace valdelin.ds.ut
{
	/// <summary>
	/// Tests the DataStore stat consumers created for stat views and the CSV export of their logged stats.
	/// </summary>
	[TestFixture] public class Test_StatConsumer
	{
		#region  Public Interfaces

		/// <summary>
		/// Samples built by SimpleView_RunTest, one every two seconds, so their timestamps run 0,
		/// 2000, 4000, 6000 and 8000 ms.
		/// </summary>
		const long NUMBER_OF_SAMPLES = 5;
		/// <summary>
		/// The number of stats SimpleView_RunTest logs per sample (its numberOfStats); the fetched
		/// sets are checked against this value.
		/// </summary>
		const int NUMBER_OF_STATS = 3;

		#endregion

		#region  Private Data

		/// <summary>
		/// Shared across tests: the Application supplies the CsvGenerator, and every view's stat
		/// consumer is created against this one TestResult.
		/// </summary>
		private Application m_App = null;
		private TestResult m_TestResult = null;

		/* TestServer::Test object */
		private valdelin.tscs.Test m_test = null;

		/* TestServer::StatView objects */
		private valdelin.tscs.StatView m_simpleStatView = null;
		private valdelin.tscs.StatView m_simpleStatView_AddOneStat = null;
		private valdelin.tscs.StatView m_csvView = null;
		private valdelin.tscs.StatView m_statView = null;

		/// <summary>
		/// Copy of DataStore.UseDB taken in Init, checked before any database work in this fixture.
		/// </summary>
		private bool	m_useDB = false;
		#endregion

		#region  Standard NUnit Initialization and Destruction ...
		/// <summary>
		/// Set up called before execution of each fixture.
		/// </summary>
		[TestFixtureSetUp] 
		public void Init()
		{
			m_useDB = DataStore.UseDB;
            if (m_useDB)
            {
                m_App = new Application();
            }
		}

		/// <summary>
		/// Set TestFixtureTearDown to clean up extra space created during Setup of fixture.
		/// Delete all objects from the database. 
		/// Tear down is called after all tests in a fixture have completed.
		/// </summary>
		[TestFixtureTearDown] 
		public void Dispose()
		{
            if (m_useDB)
            {
                Console.WriteLine("Disposing() Test_ds_StatConsumer");
                
                // Views are disposed before the TestResult they were registered against is stopped
                // and deleted, and the Application goes last. Each step is skipped while its field
                // is still null, as it is for a view no test built.
                if (m_csvView != null)
                    m_csvView.Dispose();
                Console.WriteLine("m_csvView.Dispose() done");
                
                if (m_simpleStatView_AddOneStat != null)
                    m_simpleStatView_AddOneStat.Dispose();
                Console.WriteLine("m_simpleStatView_AddOneStat.Dispose() done");
                
                if (m_simpleStatView != null)
                    m_simpleStatView.Dispose();
                Console.WriteLine("m_simpleStatView.Dispose() done");
                
                if (m_statView != null)
                    m_statView.Dispose();
                Console.WriteLine("m_statView.Dispose() done");

                if (m_TestResult != null)
                {
                    m_TestResult.Stop();
                    m_TestResult.Delete();
                }
                Console.WriteLine("m_TestResult.Delete() done");

                if (m_App != null)
                {
                    m_App.Dispose();
                    Console.WriteLine("m_App.Dispose() done");
                }
            }
		}
		#endregion

		public void CreateTestResult()
		{
            if (m_useDB)
            {
                // Both objects are created once and reused, so every view in the fixture logs
                // against the same TestResult and the same unit test's stat manager.
                if (m_TestResult == null)
                {
                    m_TestResult = new TestResult();
                    m_TestResult.Create("ZalraRix", "Testxxx", "ut_ds_TestResult", "Xml", "appXml");
                }

                if (m_test == null)
                {
                    m_test = valdelin.tscs.TestServerPrivate.CreateUnitTest();
                    // The unit test gets mode 1 and database logging turned on in its stat
                    // manager, whose stat view list the view builders below insert into.
                    m_test.mode = 1L;
                    m_test.statManager.dbLogging = true;
                }
            }
		}

		public void CreateSimpleView()
		{
            if (m_useDB)
            {
                // CreateTestResult sets m_test together with m_TestResult, so m_test is non-null
                // for the list access below once this check passes.
                if (m_TestResult == null)
                {
                    CreateTestResult();
                }

                if (m_simpleStatView == null)
                {
                    int svCount = m_test.statManager.statViewer.statViewList.Count;
                    // The new view is inserted at index 0 and read back from index 0, so the field
                    // gets the just-inserted instance even when other views are already in the
                    // list. The count check confirms that exactly one entry was added.
                    m_test.statManager.statViewer.statViewList.Insert(0, new valdelin.tscs.StatView());
                    Assert.AreEqual(svCount + 1, m_test.statManager.statViewer.statViewList.Count);
                    m_simpleStatView = m_test.statManager.statViewer.statViewList[0];
                    m_simpleStatView.caption = "SimpleView";
                    // The view is tied to the unit test's stat manager before its stat consumer is
                    // created.
                    m_simpleStatView.StatManager = m_test.statManager;

                    // StatView add csvHeaderField
                    m_simpleStatView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                    // The header field is configured through the list element after the Add, so
                    // the settings land on the object the list holds.
                    valdelin.tscs.CsvHeaderField csvHeaderField = m_simpleStatView.csvHeaderFieldList[0];
                    csvHeaderField.fieldName = "CSVFormatID";
                    csvHeaderField.fieldValue = "ZalraRix-1001";

                    // StatView turn on csvRequestOptions
                    m_simpleStatView.csvRequestOptions.outputCsv = true;
                    m_simpleStatView.csvRequestOptions.outputColumnHeader = true;
                    m_simpleStatView.csvRequestOptions.outputFileHeader = true;
                    m_simpleStatView.csvRequestOptions.outputFunctionHeader = true;
                    m_simpleStatView.csvRequestOptions.outputLabelHeader = true;

                    // create a statConsumer
                    m_simpleStatView.CreateDataStoreStatConsumer(ref m_TestResult);
                }
            }
		}

		[Test]
		public void CreateCsvView()
		{
            // The ExecContext is built with a null session and disposed when the using block ends,
            // even if an assertion throws.
            using (new valdelin.ct.ExecContext((valdelin.ct.ISession)null))
            {
                if (m_useDB)
                {
                    if (m_TestResult == null)
                    {
                        CreateTestResult();
                    }

                    // The view is built only once per fixture; a second run of this test keeps the
                    // existing m_csvView.
                    if (m_csvView == null)
                    {
                        int svCount = m_test.statManager.statViewer.statViewList.Count;
                        m_test.statManager.statViewer.statViewList.Insert(0, new valdelin.tscs.StatView());
                        Assert.AreEqual(svCount + 1, m_test.statManager.statViewer.statViewList.Count);
                        m_csvView = m_test.statManager.statViewer.statViewList[0];
                        m_csvView.caption = "CsvView";

                        // StatView turn on csvRequestOptions....
                        m_csvView.csvRequestOptions.outputCsv = true;
                        m_csvView.csvRequestOptions.outputColumnHeader = true;
                        m_csvView.csvRequestOptions.outputFileHeader = true;
                        m_csvView.csvRequestOptions.outputFunctionHeader = true;
                        m_csvView.csvRequestOptions.outputLabelHeader = true;

                        // StatView add csvHeaderField....
                        m_csvView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                        valdelin.tscs.CsvHeaderField csvHeaderField = m_csvView.csvHeaderFieldList[0];
                        csvHeaderField.fieldName = "CSVFormatID";
                        csvHeaderField.fieldValue = "ZalraRix-1001";
                        m_csvView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                        csvHeaderField = m_csvView.csvHeaderFieldList[1];
                        csvHeaderField.fieldName = "DoReports";
                        csvHeaderField.fieldValue = "1";
                        m_csvView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                        csvHeaderField = m_csvView.csvHeaderFieldList[2];
                        csvHeaderField.fieldName = "App";
                        csvHeaderField.fieldValue = "ZalraRix";
                        m_csvView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                        csvHeaderField = m_csvView.csvHeaderFieldList[3];
                        csvHeaderField.fieldName = "AppVersion";
                        csvHeaderField.fieldValue = "2.0.0.291";
                        m_csvView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                        csvHeaderField = m_csvView.csvHeaderFieldList[4];
                        csvHeaderField.fieldName = "RecordedOn";
                        csvHeaderField.fieldValue = "05/18/2005 10:21";
                        m_csvView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                        csvHeaderField = m_csvView.csvHeaderFieldList[5];
                        csvHeaderField.fieldName = "AgentName";
                        csvHeaderField.fieldValue = "Protocol_HTTP";
                        m_csvView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                        csvHeaderField = m_csvView.csvHeaderFieldList[6];
                        csvHeaderField.fieldName = "AgentType";
                        csvHeaderField.fieldValue = "Client";
                        m_csvView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                        csvHeaderField = m_csvView.csvHeaderFieldList[7];
                        csvHeaderField.fieldName = "AgentInstanceName";
                        csvHeaderField.fieldValue = "N/A";
                        m_csvView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                        csvHeaderField = m_csvView.csvHeaderFieldList[8];
                        csvHeaderField.fieldName = "Community";
                        csvHeaderField.fieldValue = "N/A";

                        // StatSpec #1
                        valdelin.tscs.StatSpec statSpec = new valdelin.tscs.StatSpec();
                        m_csvView.statSpecList.Add(statSpec);
                        statSpec.statSourceType = "HTTP Client";
                        statSpec.statName = "HTTP Simulated Users";
                        statSpec.csvStatLabel = ":User Count";
                        statSpec.csvFunctionLabel = "Raw";
                        // StatFilterGroup #1
                        valdelin.tscs.StatFilterGroup statFilterGroup = new valdelin.tscs.StatFilterGroup();
                        m_csvView.statFilterGroupList.Add(statFilterGroup);
                        statFilterGroup.caption = "HTTPClient";

                        // StatSpec #2
                        statSpec = new valdelin.tscs.StatSpec();
                        m_csvView.statSpecList.Add(statSpec);
                        statSpec.statSourceType = "HTTP Client";
                        statSpec.statName = "HTTP Concurrent Connections";
                        statSpec.csvStatLabel = ":http concurrent connections";
                        statSpec.csvFunctionLabel = "Interpolated";
                        // StatFilterGroup #2
                        statFilterGroup = new valdelin.tscs.StatFilterGroup();
                        m_csvView.statFilterGroupList.Add(statFilterGroup);
                        statFilterGroup.caption = "HTTPClient";

                        // StatSpec #3
                        statSpec = new valdelin.tscs.StatSpec();
                        m_csvView.statSpecList.Add(statSpec);
                        statSpec.statSourceType = "HTTP Client";
                        statSpec.statName = "HTTP Connections";
                        statSpec.csvStatLabel = ":http total connections established";
                        statSpec.csvFunctionLabel = "Interpolated";
                        // StatFilterGroup #3
                        statFilterGroup = new valdelin.tscs.StatFilterGroup();
                        m_csvView.statFilterGroupList.Add(statFilterGroup);
                        statFilterGroup.caption = "HTTPClient";

                        // StatConsume csvView
                        m_csvView.CreateDataStoreStatConsumer(ref m_TestResult);
                    }
                }
            }
		}

		/// <summary>
		/// Builds a further view with the same nine header fields as the CSV view but no stat specs
		/// or filter groups, and registers it as a stat consumer against the shared TestResult.
		/// </summary>
		public void CreateZalraRixStatConsumer()
		{
            if (m_useDB)
            {
                if (m_TestResult == null)
                {
                    CreateTestResult();
                }

                if (m_statView == null)
                {
                    // As in CreateSimpleView, inserting at index 0 and reading index 0 picks up
                    // the new view.
                    int svCount = m_test.statManager.statViewer.statViewList.Count;
                    m_test.statManager.statViewer.statViewList.Insert(0, new valdelin.tscs.StatView());
                    Assert.AreEqual(svCount + 1, m_test.statManager.statViewer.statViewList.Count);
                    m_statView = m_test.statManager.statViewer.statViewList[0];
                    m_statView.caption = "HttpClient.LoggedLive";

                    // StatView turn on csvRequestOptions....
                    m_statView.csvRequestOptions.outputCsv = true;
                    m_statView.csvRequestOptions.outputColumnHeader = true;
                    m_statView.csvRequestOptions.outputFileHeader = true;
                    m_statView.csvRequestOptions.outputFunctionHeader = true;
                    m_statView.csvRequestOptions.outputLabelHeader = true;

                    // StatView add csvHeaderField....
                    m_statView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                    valdelin.tscs.CsvHeaderField csvHeaderField = m_statView.csvHeaderFieldList[0];
                    csvHeaderField.fieldName = "CSVFormatID";
                    csvHeaderField.fieldValue = "ZalraRix-1001";
                    m_statView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                    csvHeaderField = m_statView.csvHeaderFieldList[1];
                    csvHeaderField.fieldName = "DoReports";
                    csvHeaderField.fieldValue = "1";
                    m_statView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                    csvHeaderField = m_statView.csvHeaderFieldList[2];
                    csvHeaderField.fieldName = "App";
                    csvHeaderField.fieldValue = "ZalraRix";
                    m_statView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                    csvHeaderField = m_statView.csvHeaderFieldList[3];
                    csvHeaderField.fieldName = "AppVersion";
                    csvHeaderField.fieldValue = "2.0.0.291";
                    m_statView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                    csvHeaderField = m_statView.csvHeaderFieldList[4];
                    csvHeaderField.fieldName = "RecordedOn";
                    csvHeaderField.fieldValue = "05/18/2005 10:21";
                    m_statView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                    csvHeaderField = m_statView.csvHeaderFieldList[5];
                    csvHeaderField.fieldName = "AgentName";
                    csvHeaderField.fieldValue = "Protocol_HTTP";
                    m_statView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                    csvHeaderField = m_statView.csvHeaderFieldList[6];
                    csvHeaderField.fieldName = "AgentType";
                    csvHeaderField.fieldValue = "Client";
                    m_statView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                    csvHeaderField = m_statView.csvHeaderFieldList[7];
                    csvHeaderField.fieldName = "AgentInstanceName";
                    csvHeaderField.fieldValue = "N/A";
                    m_statView.csvHeaderFieldList.Add(new valdelin.tscs.CsvHeaderField());
                    csvHeaderField = m_statView.csvHeaderFieldList[8];
                    csvHeaderField.fieldName = "Community";
                    csvHeaderField.fieldValue = "N/A";

                    m_statView.CreateDataStoreStatConsumer(ref m_TestResult);
                }
            }
		}

		#region  Public Interfaces Tests

		/// <summary>
		/// Logs stat samples to a simple view, reads them back and writes them to a CSV file.
		/// </summary>
		[Test]
		public void SimpleView_RunTest()
		{
            using (new valdelin.ct.ExecContext((valdelin.ct.ISession)null))
            {
                if (m_useDB)
                {
                    if (m_simpleStatView == null)
                    {
                        CreateSimpleView();
                    }

                    // Subtracting a time from itself gives a zero TimeSpan, so timestamps start at
                    // 0 instead of the wall-clock time. firstTime keeps that start for the range
                    // query below.
                    DateTime currentTime = DateTime.Now;
                    TimeSpan startTime = currentTime - currentTime;
                    TimeSpan firstTime = startTime;
                    // 20,000,000 ticks of 100 ns each make 2 seconds, so the timestamps in
                    // milliseconds are 0, 2000, 4000, 6000 and 8000.
                    TimeSpan gap = new TimeSpan(20000000);	// I want to log every 2 secs

                    //
                    // Test 1: add 3 stats, the StatView is empty, so the one of added stats is defined as a StatChange
                    //
                    valdelin.tscs.StatConsumerSkeleton.StatSetList statSetList = new valdelin.tscs.StatConsumerSkeleton.StatSetList();
                    int numberOfStats = NUMBER_OF_STATS;
                    Console.WriteLine("numberOfStats = {0}", numberOfStats);
                    // The value window moves up 25 per sample, and Random.Next excludes its upper
                    // bound. Sample 0 draws from 0 to 24, sample 1 from 25 to 49, and so on up to
                    // 100 to 124 for sample 4.
                    int min, max; min = 0;	max = 25;
                    for (int i = 0; i < NUMBER_OF_SAMPLES; i++)
                    {
                        valdelin.tscs.StatConsumerSkeleton.StatSet statSet = new valdelin.tscs.StatConsumerSkeleton.StatSet();
                        // The timestamp is taken before startTime advances, so the first sample is
                        // stamped 0.
                        statSet.timestamp = startTime.Ticks / TimeSpan.TicksPerMillisecond;
                        startTime = startTime.Add(gap);	// next loop, next 2 sec
                        statSet.stats = new valdelin.tscs.StatConsumerSkeleton.StatValueList();
                        statSet.changes = new valdelin.tscs.StatConsumerSkeleton.StatChangeList();
                        for (int j = 0; j < numberOfStats; j++)
                        {

                            Random randomNumber = new Random();

                            // Only the first sample carries StatChange entries, one per stat:
                            // Stat0 to Stat2 with new and stat spec indices 0 to 2 and result
                            // indices 200 to 202. Later samples carry values only.
                            if (j == 0 && i == 0)
                            {
                                for (int k = 0; k < numberOfStats; k++)
                                {
                                    valdelin.tscs.StatConsumerSkeleton.StatChange oneChange = new valdelin.tscs.StatConsumerSkeleton.StatChange();
                                    oneChange.filterGroupCaption = "Filter*";
                                    oneChange.resultIndex = 200 + k;
                                    oneChange.newIndex = k;
                                    oneChange.statName = "Stat" + k.ToString();
                                    oneChange.statSourceType = "StatSourceType1";
                                    oneChange.statSpecCaption = "Stat" + k.ToString();
                                    oneChange.filterGroupToolTip = "Stat" + k.ToString();
                                    oneChange.statSpecIndex = k;
                                    oneChange.csvFunctionLabel = "FuncLabel" + k.ToString();
                                    oneChange.csvStatLabel = "StatLabel" + k.ToString();

                                    statSet.changes.Add(oneChange);
                                }
                            }

                            valdelin.tscs.StatConsumerSkeleton.StatValue oneStat = new valdelin.tscs.StatConsumerSkeleton.StatValue();
                            oneStat.intValue = randomNumber.Next(min, max);
                            statSet.stats.Add(oneStat);
                        }
                        Assert.AreEqual(numberOfStats, statSet.stats.Count, "log all stats; numberOfStats");
                        statSetList.Add(statSet);

                        min += 25;
                        max += 25;
                    }

                    Assert.AreEqual(NUMBER_OF_SAMPLES, statSetList.Count, "log all samples; NUMBER_OF_SAMPLES");

                    // log this statSetesList to Result
                    m_TestResult.LogStats(statSetList);

                    // also log this statSetesList to StatSource
                    m_simpleStatView.LogStats(statSetList);

                    // get back all logged data
                    valdelin.tscs.StatConsumerSkeleton.StatSetList fetchStatSetList = null;
                    // Arguments (0, 0) are expected to return every logged sample, with each
                    // returned set holding all three stat values.
                    fetchStatSetList = m_simpleStatView.GetStats(0, 0);
                    Assert.AreEqual(NUMBER_OF_SAMPLES, fetchStatSetList.Count, "return all samples; NUMBER_OF_SAMPLES");
                    valdelin.tscs.StatConsumerSkeleton.StatSet fetchStatSet = fetchStatSetList[0];
                    Assert.AreEqual(NUMBER_OF_STATS, fetchStatSet.stats.Count, "return all samples; NUMBER_OF_STATS");

                    // get back some part logged data
                    fetchStatSetList = m_simpleStatView.GetStats(-1, -1);
                    Assert.AreEqual(0, fetchStatSetList.Count, "return 0 samples");

                    // The range runs from 0 to (0 + 2 gaps) / 10,000 = 4000 ms. That covers the
                    // samples stamped 0, 2000 and 4000, and the expected count of 3 means both
                    // ends are included.
                    fetchStatSetList = m_simpleStatView.GetStats(firstTime.Ticks / TimeSpan.TicksPerMillisecond, (firstTime.Ticks + gap.Ticks + gap.Ticks) / TimeSpan.TicksPerMillisecond);
                    Assert.AreEqual(3, fetchStatSetList.Count, "return 3 samples");
                    fetchStatSet = fetchStatSetList[0];
                    Assert.AreEqual(NUMBER_OF_STATS, fetchStatSet.stats.Count, "return 3 samples; NUMBER_OF_STATS");

                    //
                    // Write statView to CSV Flat file
                    //

                    // create a CsvGenerator Object to write out Flat File
                    CsvGenerator csvGen = m_App.GetCsvGenerator();
                    csvGen.OutputColumnHeader = true;
                    csvGen.OutputCsvHeader = false;
                    csvGen.OutputFunctionHeader = false;
                    csvGen.OutputLabelHeader = false;

                    Console.WriteLine("m_TestResult.Id = {0}", m_TestResult.Id);
                    // The export is found by TestResult id and view caption, and the relative name
                    // puts SimpleView.ExtractedFromDb.csv in the working directory. csvFile
                    // repeats that name for the checks.
                    csvGen.WriteCsv(m_TestResult.Id, m_simpleStatView.caption, m_simpleStatView.caption + ".ExtractedFromDb.csv", false);

                    string csvFile = m_simpleStatView.caption + ".ExtractedFromDb.csv";
                    // test that the file exists ...
                    Assert.IsTrue(File.Exists(csvFile));

                    // Open the stream and read it back.
                    StreamReader rdr = null;
                    rdr = File.OpenText(csvFile);
                    string contents = rdr.ReadToEnd();
                    Assert.IsTrue(contents.Length > 0);

                    // parse the string
                    char[] colDelimiters = { '\n' };
                    char[] fieldDelimiters = { ',' };
                    // Splitting on '\n' leaves any '\r' at line ends in place, and Trim below
                    // removes it before the emptiness check. Every element must hold four
                    // non-empty fields, so a line break after the last row would add an empty
                    // element and fail.
                    string[] cols = contents.Split(colDelimiters);
                    Assert.AreEqual(6, cols.Length);
                    foreach (string col in cols)
                    {
                        string[] fields = col.Split(fieldDelimiters);
                        // Four fields per line: a timestamp column plus one column per stat.
                        Assert.AreEqual(4, fields.Length);
                        foreach (string field in fields)
                            Assert.IsTrue(field.Trim().Length > 0);
                    }
                }
            }
		}
		#endregion Public Interfaces Tests
	} // end of public class Test_StatConsumer
}
