/*
 * NUnit fixture that exercises the shared database controller: it checks that Instance returns the
 * same object, that a connection string is loaded, that a connection can be opened, that id
 * reservation hands out consecutive blocks, that connection strings survive a split and join round
 * trip, and that EncDec decrypts what it encrypts. Every test except EncDec does nothing unless
 * DataStore.UseDB is set, so the suite still passes with no database. The tests share
 * m_controller1, which is fetched once in the fixture setup and disposed in teardown.
 */
using System;
using System.Data;
using System.Collections;
using NUnit.Framework;

namespace valdelin.ds.ut
{
	[TestFixture]
	public class Test_Controller
	{
		private DbController m_controller1 = null;
		/// <summary>
		/// Set only by TestSingleton, so it stays null, and teardown skips it, unless that test has
		/// run.
		/// </summary>
		private DbController m_controller2 = null;

		#region Test fixture constructors and destructors

		[TestFixtureSetUp]
		public void Init()
		{
			if (DataStore.UseDB)
			{
				Console.WriteLine("[TestFixtureSetup]");
				m_controller1 = DbController.Instance();
			}
		}
		[TestFixtureTearDown]
		public void Dispose()
		{
			if (DataStore.UseDB)
			{
				Console.WriteLine("[TestFixtureTearDown]");
				if (m_controller1 != null)
				{
					m_controller1.Dispose();
				}
				if (m_controller2 != null)
				{
					m_controller2.Dispose();
				}
			}
		}
		#endregion Test fixture constructors and destructors

		#region Test Method
		[Test]
		public void TestSingleton()
		{
			if (DataStore.UseDB)
			{
				m_controller2 = DbController.Instance();
				// Passes only if both calls to Instance return the very same object, not merely
				// equal ones.
				Assert.AreSame(m_controller1, m_controller2, "Controller must be a Singleton");
			}
		}

		[Test]
		public void TestCfgLoading()
		{
			if (DataStore.UseDB)
			{
				// Only checks that some connection string was loaded, not that it is valid.
				Assert.IsTrue(m_controller1.ConnectionString.Length > 0);
			}
		}
		[Test]
		public void TestConnect()
		{
			if (DataStore.UseDB)
			{
				IDbConnection m_connection = m_controller1.GetConnection(true);
				using (m_connection)
				{
					// The connection is opened only if it comes back closed, and the using block
					// disposes it either way, so the test passes when no exception is thrown.
					if (m_connection.State == ConnectionState.Closed)
					{
						m_connection.Open();
					}
				}
			}
		}

		[Test]
		public void GenerateMultipleIds()
		{
			if (DataStore.UseDB)
			{
				DSTimer timer = new DSTimer();
				timer.Start();
				// 20 batches of 333 calls make 6660 ids in all, with one timing line printed per
				// batch from a timer started once before the loops.
				for ( int k = 0; k < 20; k++)
				{
					for (int i = 0; i < 333; i++)
					{
						m_controller1.GetUniqueId();
					}
					Console.WriteLine("Fetched {0} Unique Ids in {1} seconds", 333, timer.ElapsedTime);
				}
			}
		}

		[Test]	
		public void TestGetNextId()
		{
			Console.WriteLine("DataStore.UseDB {0}",DataStore.UseDB);
			if (DataStore.UseDB)
			{
				int firstValue;
				int lastValue;
				int range = 1;
				m_controller1.GetNextIdBlock(range, out firstValue, out lastValue);
				Console.WriteLine("firstValue:lastValue {0}:{1}", firstValue, lastValue);

				Assert.AreEqual(firstValue + range - 1, lastValue, @"Invalid Ids 1");

				range = 10;
				int nextFirstValue;
				int nextLastValue;
				m_controller1.GetNextIdBlock(range, out nextFirstValue, out nextLastValue);

				Console.WriteLine("nextFirstValue:nextLastValue {0}:{1}", nextFirstValue, nextLastValue);

				Assert.AreEqual(nextFirstValue + range - 1, nextLastValue, @"Invalid Ids 2");
				// Checks that the two blocks are back to back: with firstValue = 100 the first
				// block is 100..100, the next is 101..110, and 100 + 10 = 110.
				Assert.AreEqual(firstValue + range, nextLastValue, @"Invalid Ids 3");
			}
		}

		[Test]
		public void TestGetNextIdBlockThenUniqueId()
		{
			if (DataStore.UseDB)
			{
				// A unique id handed out after a block is reserved must lie outside that block.
				int firstValue;
				int lastValue;
				m_controller1.GetNextIdBlock(10, out firstValue, out lastValue);
				int uniqueId = m_controller1.GetUniqueId();
				Assert.IsFalse(uniqueId >= firstValue && uniqueId <= lastValue, @"Unique id in reserved block");
			}
		}

		[Test]
		public void SplitJoinConnectionString()
		{
			if (DataStore.UseDB)
			{
				string connString = @"a=1;b=2;c=3;";
				Hashtable myConnProperties = m_controller1.SplitConnectionString(connString);

				Assert.AreEqual(3, myConnProperties.Count);
				Assert.IsTrue(myConnProperties.ContainsKey("a"));
				Assert.IsTrue(myConnProperties.ContainsKey("b"));
				Assert.IsTrue(myConnProperties.ContainsKey("c"));

				Assert.AreEqual("1", myConnProperties["a"]);
				Assert.AreEqual("2", myConnProperties["b"]);
				Assert.AreEqual("3", myConnProperties["c"]);

				string myNewConnString = m_controller1.JoinConnectionInfo(myConnProperties);
				// The joined string must match the input exactly, including key order and the
				// trailing semicolon.
				Assert.AreEqual(connString, myNewConnString);

				myConnProperties["b"] = "22";
				myNewConnString = m_controller1.JoinConnectionInfo(myConnProperties);
				Hashtable retSplitValue = m_controller1.SplitConnectionString(myNewConnString);
				Assert.AreEqual("22", retSplitValue["b"]);
			}	
		}

		[Test]
		public void EncDec()
		{
			// Runs whether or not DataStore.UseDB is set, since it needs no database; it passes
			// only if decrypting with the same key gives back the original phrase.
			string key    = @"abcdefghijklmnopqrstuvwxyz";
			string phrase = @"SqlServerPassword";
			string enc    = string.Empty;
			string dec    = string.Empty;

			enc = valdelin.ds.EncDec.Encrypt(phrase, key);
			Console.WriteLine(@"encryptedPassword = {0}", enc);

			dec = valdelin.ds.EncDec.Decrypt(enc, key);
			Console.WriteLine(@"decryptedPassword = {0}", dec);

			Assert.AreEqual(phrase, dec);
		}

		#endregion Test Method
	}
}
