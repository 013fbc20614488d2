/*
 * Builds a small stat data set in the database once per fixture and checks the CsvGenerator
 * against it. Init installs an application, a test result, a stat consumer for "StatView1", one
 * stat source type with three stats, one result row per stat, the IID map linking positions 0 to 2
 * to those rows, and four samples per stat. CreateCsv then exports the view to StatView1.csv and
 * parses it back. Every setup, teardown and test body runs only when DataStore.UseDB is true, so
 * without a database the tests do nothing and pass.
 */
using System;
using System.IO;	//StreamReader
using System.Collections;
using log4net;
using NUnit.Framework;

namespace valdelin.ds.ut
{
	/// <summary>
	/// Tests the CsvGenerator.
	/// </summary>
	[TestFixture] public class Test_CsvGenerator
	{
		#region  Private Data
		/// <summary>
		/// Table wrappers created in Init and disposed in Dispose; they stay null when
		/// DataStore.UseDB is false, which the teardown's null checks allow for.
		/// </summary>
		private Application m_application = null;
		private StatConsumerTable m_statConsumer = null;
		private TestResultTable m_testResult = null;
		private TestResultStatSetTable m_results = null;
		private StatSourceTypeTable m_statSourceTypes = null;
		private StatTable m_stats = null;
		private CsvGenerator csvGen = null;

		private int m_appId = 0;
		private int m_testResultId = 0;
		private int m_statConsumerId = 0;
		private int m_statSourceTypeId = 0;
		/// <summary>
		/// The view name ties the consumer saved in Init to the view CreateCsv exports. The file is
		/// deleted up front so a file left by an earlier run cannot satisfy the existence check.
		/// </summary>
		private string m_statViewName = "StatView1";
		private string m_fileName = "StatView1.csv";

		#endregion

		[TestFixtureSetUp]
		public void Init()
		{
            if (DataStore.UseDB)
            {
                if (File.Exists(m_fileName))
                {
                    File.Delete(m_fileName);
                }

                // create tables
                m_application = new Application();
                m_testResult = new TestResultTable();
                m_statConsumer = new StatConsumerTable();
                m_results = new TestResultStatSetTable();
                m_statSourceTypes = new StatSourceTypeTable();
                m_stats = new StatTable();

                // create an application entry
                m_application.Install("DataStore.UnitTester");
                // The id is read back by name after Install and is the parent of the test result
                // and the stat source type below.
                m_appId = m_application.GetId("DataStore.UnitTester");

                // create a test results entry
                m_testResultId = m_testResult.Create(m_appId, "1.0", "Testing Csv Extraction", "UnitTestUser", "<xml/>", "<appXml/>");

                // create a stat consumer entry
                string csvHeaderFieldListXml = "<CsvHeaderFieldXml version='1'><Fld1>Val1</Fld1><Fld2>Val2</Fld2></CsvHeaderFieldXml>";
                // The returned consumer id links the result rows and IID maps below to this view
                // name.
                m_statConsumerId = m_statConsumer.Save(m_testResultId, m_statViewName, csvHeaderFieldListXml);

                // create statSourceType
                m_statSourceTypeId = m_statSourceTypes.Install(m_appId, "StatSource1");

                // create 3 stats
                int stat1Id = m_stats.Install(m_statSourceTypeId, "Stat1");
                int stat2Id = m_stats.Install(m_statSourceTypeId, "Stat2");
                int stat3Id = m_stats.Install(m_statSourceTypeId, "Stat3");

                // create result ids
                long resultId1 = m_results.SaveIID(m_testResultId, 0, m_statConsumerId, 101, stat1Id, ":Stat1", "Interpolated");
                long resultId2 = m_results.SaveIID(m_testResultId, 0, m_statConsumerId, 102, stat2Id, ":Stat2", "Interpolated");
                long resultId3 = m_results.SaveIID(m_testResultId, 0, m_statConsumerId, 103, stat3Id, ":Stat3", "Interpolated");

                // create the stat consumer IID map...
                Hashtable IIDMap = new Hashtable();
                // The keys are string positions "0" to "2" that map onto the result ids, matching
                // the position and resultIndex values set on dci below.
                IIDMap.Add("0", resultId1);
                IIDMap.Add("1", resultId2);
                IIDMap.Add("2", resultId3);

                // save IIDMap to database
                DeliveryChangeInfo dci = new DeliveryChangeInfo();
                dci.position = 0;
                dci.resultIndex = 0;
                dci.statSpecIndex = 0;
                dci.statName = "Stat1";
                dci.csvStatLabel = ":Stat1";
                dci.statSourceType = "StatSourceType1";
                dci.csvFunctionLabel = "Interpolated";
                dci.filterGroupToolTip = "filterGroupToolTip";
                dci.statFilterGroupCaption = "statFilterGroupCaption";
                dci.statSpecCaption = "statSpecCaption";
                // The same DeliveryChangeInfo is passed by ref and reused. Only position, indices,
                // name and label change between the three calls, so source type, function label
                // and captions carry over to Stat2 and Stat3.
                m_results.SaveIIDMap(m_statConsumerId, ref dci, ref IIDMap);

                // save another IIDmap to database
                dci.position = 1;
                dci.resultIndex = 1;
                dci.statSpecIndex = 1;
                dci.statName = "Stat2";
                dci.csvStatLabel = ":Stat2";
                m_results.SaveIIDMap(m_statConsumerId, ref dci, ref IIDMap);

                // save another IIDmap to database
                dci.position = 2;
                dci.resultIndex = 2;
                dci.statSpecIndex = 2;
                dci.statName = "Stat3";
                dci.csvStatLabel = ":Stat3";
                m_results.SaveIIDMap(m_statConsumerId, ref dci, ref IIDMap);

                // log some stats
                m_results.LogStat(resultId1, 0, 55);
                m_results.LogStat(resultId2, 0, 105);
                m_results.LogStat(resultId3, 0, 77);

                m_results.LogStat(resultId1, 2000, 85);
                m_results.LogStat(resultId2, 2000, 155);
                m_results.LogStat(resultId3, 2000, 95);

                m_results.LogStat(resultId1, 4000, 55);
                m_results.LogStat(resultId2, 4000, 92);
                m_results.LogStat(resultId3, 4000, 34);

                m_results.LogStat(resultId1, 6000, 17);
                m_results.LogStat(resultId2, 6000, 61);
                m_results.LogStat(resultId3, 6000, 20);
            }
        }

		[TestFixtureTearDown]
		public void Dispose()
		{
            // Tables are disposed in the reverse of the order Init created them. Each is checked
            // for null because Init may have stopped before creating it.
            if (DataStore.UseDB)
            {
                // get rid of all the objects
                if (m_stats != null)
                    m_stats.Dispose();
                if (m_statSourceTypes != null)
                    m_statSourceTypes.Dispose();
                if (m_results != null)
                    m_results.Dispose();
                if (m_statConsumer != null)
                    m_statConsumer.Dispose();
                if (m_testResult != null)
                    m_testResult.Dispose();
                if (m_application != null)
                    m_application.Dispose();
            }
        }

        [Test]
        public void TestSingleton()
        {
            if (DataStore.UseDB)
            {
                // check that CsvGenerator is a singleton
                CsvGenerator csvGen1 = m_application.GetCsvGenerator();
                CsvGenerator csvGen2 = m_application.GetCsvGenerator();
                // AreSame compares references, so both calls must return the same instance, not
                // two equal ones.
                Assert.AreSame(csvGen1, csvGen2, "CsvGenerator must be a Singleton");
            }
        }

        [Test]
        public void CreateCsv()
		{
            if (DataStore.UseDB)
            {
                // create csv 
                StreamReader rdr = null;
                try
                {
                    csvGen = m_application.GetCsvGenerator();
                    // With all four header options on, header lines come before the data rows, so
                    // the index 6 checked below depends on these settings.
                    csvGen.OutputColumnHeader = true;
                    csvGen.OutputCsvHeader = true;
                    csvGen.OutputLabelHeader = true;
                    csvGen.OutputFunctionHeader = true;
                    // WriteCsv returns a long row total, which is expected to be 6000 for this
                    // data set.
                    long totalRows = csvGen.WriteCsv(m_testResultId, m_statViewName, m_fileName, false);
                    Assert.AreEqual(6000, totalRows);

                    // again with outputOnlyIfChanged == true
                    csvGen.WriteCsv(m_testResultId, m_statViewName, m_fileName, true);
                    Assert.AreEqual(6000, totalRows);

                    // verify that it exists
                    Assert.IsTrue(File.Exists(m_fileName));

                    // read contents using StreamReader()
                    rdr = File.OpenText(m_fileName);
                    string contents = rdr.ReadToEnd();
                    Assert.IsTrue(contents.Length > 0);

                    // parse the contents trhough  string[]
                    char[] delimiter = { '\n' };
                    // Splitting on '\n' alone gives one element per line, plus one after the last
                    // line break, which is empty if the file ends with one. The expected 14 counts
                    // those elements for the header options above and the four samples.
                    string[] fields = contents.Split(delimiter);
                    Assert.AreEqual(14, fields.Length);
                    // The stored values of the first timestamp, one column per stat.
                    Assert.AreEqual("0,55,105,77", fields[6]);
                }
                finally
                {
                    // Closing the reader and disposing the generator in finally releases the open
                    // file even when an assertion throws.
                    if (rdr != null)
                        rdr.Close();
                    if (csvGen != null)
                    {
                        csvGen.Dispose();
                    }
                }
            }
		}
	} // end of public class Test_CsvGenerator
}
