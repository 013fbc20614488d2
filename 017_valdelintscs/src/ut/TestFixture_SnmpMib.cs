/*
 * Starts the server once for the whole fixture and shares one client transaction context across
 * its tests, closing it in the fixture teardown. The test opens a session, creates a test, adds a
 * new SnmpPlugin to the test's stat sources, and resolves a MIB name to an OID and back through
 * that plugin.
 */
using NUnit.Framework;
using Assert = NUnit.Framework.Assert;
using Clcs = valdelin.clcs;

namespace valdelin.tscs.ut
{
	/// <summary>
	/// The SNMP plugin of a test, through the client: it loads the MIB files of data/mibs.
	/// </summary>
	[TestFixture]
	public class TestFixture_SnmpMib
	{
		private Clcs.ITransactionContext m_context;

		[TestFixtureSetUp]
		public void FixtureSetUp()
		{
			Clcs.ServerProcess.Run();
			m_context = Clcs.TransactionFactory.Factory.CreateTransactionContext();
			m_context.Init("localhost", Clcs.ServerProcess.Port);
		}

		[TestFixtureTearDown]
		public void FixtureTearDown()
		{
			// If setup failed before the context was created, teardown has nothing to close.
			if (m_context != null)
			{
				m_context.Close();
			}
		}

		/// <summary>
		/// netSnmp of data/mibs/NET-SNMP-MIB.txt resolves to its OID and back.
		/// </summary>
		[Test]
		public void MibNameResolvesToItsOidAndBack()
		{
			Clcs.TestServerPrivate testServer =
				(Clcs.TestServerPrivate)m_context.CreateOrGetObject(typeof(Clcs.TestServerPrivate), 1L);
			Clcs.Session session = null;
			testServer.OpenSession("ZalraRix", "testuser", "snmp session", 0, ref session);
			Clcs.Test test = null;
			session.CreateTest(ref test);
			Clcs.SnmpPlugin snmp = (Clcs.SnmpPlugin)m_context.CreateNewObject(typeof(Clcs.SnmpPlugin));
			((Clcs.GenericTestModel)test).statSourcesList.Add(snmp);

			string oid = null;
			snmp.MibResolveToOID("iso.org.dod.internet.private.enterprises.netSnmp", ref oid);
			// The round trip must give back exactly the dotted name that was resolved.
			Assert.AreEqual("1.3.6.1.4.1.8072", oid);
			string name = null;
			snmp.MibResolveToName(oid, ref name);
			Assert.AreEqual("iso.org.dod.internet.private.enterprises.netSnmp", name);
		}
	}
}
