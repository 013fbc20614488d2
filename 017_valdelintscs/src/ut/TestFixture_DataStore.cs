/*
 * Starts the server and connects a client transaction context to it. The single test opens a
 * session and runs a test in test mode so that a result is stored. It then sets and reads back the
 * archive settings of the DataStore object and compares the reporter connection string with the
 * server's config file. Finally it archives the stored result and queries the database directly to
 * see where the archive went. The outer finally closes the context, and the inner finally disposes
 * the database controller.
 */
using System;
using System.Data;
using System.Xml;
using NUnit.Framework;
using valdelin.ds;
using Clcs = valdelin.clcs;

namespace valdelin.tscs.ut
{
    /// <summary>
    /// The client's DataStore object against the server: archive settings, the reporter
    /// connection and archiving the result a test run stored in the datastore (PostgreSQL).
    /// </summary>
    [TestFixture]
    public class TestFixture_DataStore
    {
        [Test]
        public void ArchiveSettingsAndArchivingAStoredResult()
        {
            Clcs.ServerProcess.Run();
            Clcs.ITransactionContext context = Clcs.TransactionFactory.Factory.CreateTransactionContext();
            context.Init("localhost", Clcs.ServerProcess.Port);
            try
            {
                // A run in test mode stores its result.
                Clcs.TestServerPrivate testServer = (Clcs.TestServerPrivate)context.CreateOrGetObject(typeof(Clcs.TestServerPrivate), 1L);
                Clcs.Session session = null;
                // OpenSession fills the session through its ref argument; the test server itself
                // is the object with id 1.
                testServer.OpenSession("ZalraRix", "testuser", "datastore session", 0, ref session);
                Clcs.Test test = null;
                session.CreateTest(ref test);
                Clcs.GenericTestModel model = (Clcs.GenericTestModel)test;
                // A GUID in the name makes the result list below match only this run, so
                // results[0] is this run's result.
                model.name = "archive-" + Guid.NewGuid().ToString("N");
                model.mode = (long)Clcs.Test.eMode.kTest;
                model.Start();
                model.Stop();
                Clcs.Session.TestInfoList results = null;
                // A time window from 0 to DateTime.MaxValue.Ticks accepts results stored at any
                // time.
                session.GetTestResultList(model.name, "", 0, DateTime.MaxValue.Ticks, ref results);
                int resultId = results[0].id;

                Clcs.DataStore dataStore = Clcs.DataStore._Create(context);
                Clcs.DataStore.ArchiveTimeOfDay time = new Clcs.DataStore.ArchiveTimeOfDay();
                time.hour = 13;
                time.minute = 45;
                // Each setter is followed by its getter so the test checks the value the server
                // kept: 13:45 for the archive time and 2048 for the maximum size.
                dataStore.SetArchiveTimeOfDay(time);
                Clcs.DataStore.ArchiveTimeOfDay setTime = null;
                dataStore.GetArchiveTimeOfDay(ref setTime);
                Assert.AreEqual(13, setTime.hour);
                Assert.AreEqual(45, setTime.minute);
                dataStore.SetMaxSize(2048);
                int maxSize = 0;
                dataStore.GetMaxSize(ref maxSize);
                Assert.AreEqual(2048, maxSize);

                // The connection string comes back with its keys in another order.
                XmlDocument config = new XmlDocument();
                config.Load(System.IO.Path.Combine(Clcs.ServerProcess.ServerPath, "IxValdelinTestServer.exe.config"));
                // The expected connection string is taken from the xDb_Reporter entry of the
                // config file in the server's folder.
                string reporter = config.SelectSingleNode("//DbSettings/add[@key='xDb_Reporter']/@value").Value;
                string dsn = null;
                dataStore.GetReporterDSN(ref dsn);
                // AreEquivalent compares the parts as multisets, so each key=value part must occur
                // equally often in both strings.
                CollectionAssert.AreEquivalent(reporter.Split(';'), dsn.Split(';'));

                // Archived where its data is: the server and database of the datastore.
                dataStore.ArchiveTestResult(resultId);
                // The check reads the database directly through DbController instead of through
                // the server, so it sees what archiving actually wrote.
                DbController controller = DbController.Instance();
                try
                {
                    IDbCommand cmd = controller.GetDbCommand();
                    // The join returns a row only if the result is marked as archived, has an
                    // ArchivedOn time and has a matching Archives row; the ? is a positional
                    // parameter bound to resultId below.
                    cmd.CommandText = "SELECT a.ServerName, a.CatalogName FROM TestResult t INNER JOIN Archives a ON t.ArchiveId = a.ArchiveId"
                        + " WHERE t.IsArchived = 1 AND t.ArchivedOn IS NOT NULL AND t.TestResultId = ?";
                    IDbDataParameter param = cmd.CreateParameter();
                    param.Value = resultId;
                    cmd.Parameters.Add(param);
                    using (IDbConnection conn = controller.GetConnection(true))
                    {
                        cmd.Connection = conn;
                        conn.Open();
                        using (IDataReader reader = cmd.ExecuteReader())
                        {
                            Assert.IsTrue(reader.Read());
                            Assert.AreEqual("127.0.0.1", reader.GetString(0));
                            Assert.AreEqual("valdelin", reader.GetString(1));
                        }
                    }
                }
                finally
                {
                    // The controller is disposed even when an assert inside the block fails.
                    controller.Dispose();
                }
            }
            finally
            {
                context.Close();
            }
        }
    }
}
