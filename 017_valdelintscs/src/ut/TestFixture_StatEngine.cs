/*
 * Tests the stat engine proxy against a stat source process that fixture setup starts on port
 * 9102. Setup builds a new proxy for each test and resets the flags, the sample array and its
 * counter. The monotonic tests register statReceiveCallback and connect to the "matrix" source.
 * They then create, register and start a request for one stat, and poll once a second until three
 * timestamped samples arrive. The callbacks write shared fields under m_lock, the test thread
 * reads them afterwards, and TearDown stops and deregisters the request under the same lock.
 */
using System;
using System.Diagnostics;
using NUnit.Framework;
using System.Collections;
using valdelin.ct;
using sep = valdelin.sep;
using Assert = NUnit.Framework.Assert;
	
namespace valdelin.tscs.ut
{
	/////////////////////////////////////////////////////////////////////////////
	// NUnit Fixture Section
	/////////////////////////////////////////////////////////////////////////////
	
	[TestFixture]
	public class TestFixture_StatEngine
	{
		/// <summary>
		/// Set by statCallback; only the Callback test reads it.
		/// </summary>
		private bool m_receivedCallback = false;
        /// <summary>
        /// Set by statReceiveCallback whenever any stat list arrives, including one for another
        /// request.
        /// </summary>
        private bool m_statReceivedCallback = false;
		/// <summary>
		/// Guards m_request, the flags, m_dataArray and m_count between the test thread and the
		/// callback thread.
		/// </summary>
		private readonly LockableBase m_lock = new LockableBase();

		private sep.StatEngineProxy m_statEngineProxy = null;
        private sep.StatRequestProxy m_request = null;
        /// <summary>
        /// The first three sample values, in arrival order. Setup seeds index 0 with -111, so an
        /// unfilled first slot prints as -111 and not 0.
        /// </summary>
        private long[] m_dataArray;
        /// <summary>
        /// Number of samples stored, from 0 to 3. The callback stops storing at 3, so the array
        /// index stays within 0..2.
        /// </summary>
        private int m_count;

        // The stand-in stat source (stubs/statsource) serves the "matrix" source on port 9102.
        private const int kSourcePort = 9102;
        /// <summary>
        /// Upper bound in seconds for each wait loop, so a silent source makes the test fail after
        /// about 20 s.
        /// </summary>
        private const int kTimeoutSeconds = 20;
        private Process m_statSource;

        [TestFixtureSetUp]
        public void FixtureSetUp()
        {
            m_statSource = StandInProcesses.Start("StandInStatSource.exe", kSourcePort);
        }

        [TestFixtureTearDown]
        public void FixtureTearDown()
        {
            StandInProcesses.Stop(m_statSource);
        }

		/////////////////////////////////////////////////////////////////////////////
		// NUnit Fixture Section
		/////////////////////////////////////////////////////////////////////////////

		[SetUp]
		public void Setup()
		{
			m_receivedCallback = false;
			m_statReceivedCallback = false;
			m_statEngineProxy = new sep.StatEngineProxy("StatEngine");
			m_request = null;
            m_dataArray = new long[3];
            m_dataArray[0] = -111;
            m_count = 0;
		} 

		[TearDown]
		public void TearDown()
		{
            // Holding the lock keeps a callback from reading m_request while it is stopped,
            // deregistered and cleared.
            using (new Lock(m_lock))
            {
                if (m_request != null)
                {
                    m_request.Stop();
                    m_request.Deregister();
                    m_request = null;
                }
                Console.WriteLine("TearDown");
            }

		    m_statEngineProxy = null;
		}


		/////////////////////////////////////////////////////////////////////////////
		// NUnit Test Section... these are each ran individually
		/////////////////////////////////////////////////////////////////////////////

		[Test]
		public void RegisterCallback()
		{
			//Register test callback with the proxy
			sep.StatEngineProxy.CallbackDelegate callback = new sep.StatEngineProxy.CallbackDelegate(statCallback);
			m_statEngineProxy.RegisterCallbackDelegate(callback);
		}

		[Test]
		public void Callback()
		{
			RegisterCallback();
			// The assertions in statCallback define what this call must deliver: five
			// StatResponseProxy entries with request ids 1050, 1045, 1040, 1035 and 1030, in that
			// order.
			m_statEngineProxy.UnittestCallbackDelegate();
			Assert.IsTrue(m_receivedCallback);
		}

        [Test]
        public void TestMonotonicIncreaseFunc()
        {
            m_count = 0;
            // The socket library is initialised before CreateStats opens the connection to the
            // source.
            sep.StatEngineProxy.InitializeSocketLib();
            ArrayList stats = new ArrayList();  
            stats.Add("matrix/coolStats:monotonicallyIncreasing");
            CreateStats(stats);
            // The test waits up to kTimeoutSeconds for three timestamped samples.
            for (int waited = 0; m_count < 3 && waited < kTimeoutSeconds; waited++)
                System.Threading.Thread.Sleep(1000);

            // Fails if no callback arrived within the wait, before any array value is examined.
            Assert.IsTrue(m_statReceivedCallback);

            long val1 = m_dataArray[0];
            long val2 = m_dataArray[1];
            long val3 = m_dataArray[2];
            Console.WriteLine("\tarr[0]= " + val1 + " arr[1]=" + val2 + " arr[2]=" + val3);  

            // m_count > 2 means all three slots hold real samples. The values must not decrease:
            // 5, 5, 7 passes and 5, 7, 6 fails.
            Assert.IsTrue((m_count > 2 && val1 <= val2 && val2 <=val3));          
        }

        [Test]
        public void TestMonotonicDecreaseFunc()
        {
            m_count = 0;
            sep.StatEngineProxy.InitializeSocketLib();
            ArrayList stats = new ArrayList();  
            stats.Add("matrix/coolStats:monotonicallyDecreasing");
            CreateStats(stats);
            for (int waited = 0; m_count < 3 && waited < kTimeoutSeconds; waited++)
                System.Threading.Thread.Sleep(1000);

            Assert.IsTrue(m_statReceivedCallback);

            long val1 = m_dataArray[0];
            long val2 = m_dataArray[1];
            long val3 = m_dataArray[2];
            Console.WriteLine("\tarr[0]= " + val1 + " arr[1]=" + val2 + " arr[2]=" + val3); 

            // The opposite of the increasing case: the values must not increase, so 9, 9, 4 passes
            // and 9, 4, 6 fails.
            Assert.IsTrue((m_count > 2 && val1 >= val2 && val2 >=val3));
        }

        /// <summary>
        /// Registers the callback, connects to the source, waits one second, then creates the
        /// request, adds one reference per name, registers it and starts it. Any false result fails
        /// the test. The request is kept in m_request so the callback can match responses by id and
        /// TearDown can stop it.
        /// </summary>
        public void CreateStats(ArrayList i_statNameList)
        {
            //Register stat callback
            sep.StatEngineProxy.CallbackDelegate statCallback = new sep.StatEngineProxy.CallbackDelegate(statReceiveCallback);
            m_statEngineProxy.RegisterCallbackDelegate(statCallback);

            bool rc;

            using (new Lock(m_lock))
            {
                // Connects to the local stat source named "matrix" on kSourcePort.
                m_statEngineProxy.ConnectToSource("127.0.0.1", kSourcePort, "matrix");
            }

            using (new Lock(m_lock))
            {
                System.Threading.Thread.Sleep(1000);

                m_request = m_statEngineProxy.CreateStatRequest();
                rc = !m_request.Equals(null);
                
                Assert.IsTrue(rc);
                Console.WriteLine("Create StatRequest  " + rc.ToString());

                foreach (string i_statName in i_statNameList)
                {
                    sep.StatReferenceProxy rp = new sep.StatReferenceProxy(i_statName);
                    m_request.AddReference(rp);
                }
                // A request without references fails here, so an empty name list fails the test.
                rc = (m_request.GetReferencesCount() != 0);
                Assert.IsTrue(rc);
                rc = m_request.Register();
                Assert.IsTrue(rc);
                rc = m_request.Start();
                Assert.IsTrue(rc);
            }
        }

		public void statCallback(ArrayList i_statList)
		{
			using (new Lock(m_lock))
			{
				m_receivedCallback = true;

				for (int i = 0; i < i_statList.Count; i++)
				{
					Assert.AreEqual("valdelin.sep.StatEngineProxy+StatResponseProxy", i_statList[i].GetType().ToString());
				}

				Assert.AreEqual(5, i_statList.Count);
				Assert.AreEqual(1050, ((sep.StatEngineProxy.StatResponseProxy)i_statList[0]).m_requestId);
				Assert.AreEqual(1045, ((sep.StatEngineProxy.StatResponseProxy)i_statList[1]).m_requestId);
				Assert.AreEqual(1040, ((sep.StatEngineProxy.StatResponseProxy)i_statList[2]).m_requestId);
				Assert.AreEqual(1035, ((sep.StatEngineProxy.StatResponseProxy)i_statList[3]).m_requestId);
				Assert.AreEqual(1030, ((sep.StatEngineProxy.StatResponseProxy)i_statList[4]).m_requestId);
			}
		}

        public void statReceiveCallback(ArrayList i_statList)
        {
            using (new Lock(m_lock))
            {
                m_statReceivedCallback = true;
                Console.WriteLine("------------------------------------------------------------");
                foreach (sep.StatEngineProxy.StatResponseProxy statResponse in i_statList)
                {
                    int id = statResponse.m_requestId;                   
                    Console.WriteLine("StatResponse id = " + id);
                    // Responses for other request ids are only printed; only this fixture's
                    // request feeds m_dataArray.
                    if (id == m_request.GetId())
                    {

                        foreach (sep.StatEngineProxy.StatResponseProxy.Stat stat in statResponse.m_stats)
                        {
                            Console.WriteLine("\tStat:TimeStamp = " + stat.m_timestamp);
                            Console.WriteLine("\tStat:Type = " + stat.m_statType);
                            Console.WriteLine("\tStat:StringValue = " + stat.m_stringValue);
                            Console.WriteLine("\tStat:IntValue = " + stat.m_intValue);
                            // Stats whose timestamp is zero or less are not stored. After three
                            // samples, later stats are printed and not stored.
                            if ((stat.m_timestamp > 0) && m_count < 3)
                            {
                                m_dataArray[m_count++] = stat.m_intValue;
                            }
                        }
                    }
                }
            }
        }
	} //class
}//namespace
