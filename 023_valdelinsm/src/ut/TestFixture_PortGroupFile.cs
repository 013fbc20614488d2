using System;
using System.IO;

using NUnit.Framework;

using valdelin.clcs;

namespace valdelin.sm.ut
{
	/// <summary>
	/// A port group written to an .ixn file and read back into another group, as Export and
	/// Import / Append of the Stack Manager do, on the test server that ServerProcess starts.
	/// </summary>
	[TestFixture]
	public class TestFixture_PortGroupFile
	{
		private ITransactionContext m_context = null;
		private GenericTestModel m_test = null;
		private string m_file = null;

		/// <summary>
		/// One connection for the fixture: the server started with --auto-exit ends when its last
		/// client goes.
		/// </summary>
		[OneTimeSetUp]
		public void Connect()
		{
			ServerProcess.Run();
			m_context = TransactionFactory.Factory.CreateTransactionContext();
			m_context.Init("localhost", ServerProcess.Port);
			TestServer testServer = (TestServer)m_context.CreateOrGetObject(typeof(TestServerPrivate), 1);
			Session session = null;
			testServer.OpenSession("StackManager", "smtest", "port group file", 0, ref session);
			Test test = null;
			session.CreateTest(ref test);
			m_test = (GenericTestModel)test;
		}

		[OneTimeTearDown]
		public void Disconnect()
		{
			m_context.Close();
		}

		[SetUp]
		public void Setup()
		{
			m_file = Path.GetTempFileName();
		}

		[TearDown]
		public void TearDown()
		{
			File.Delete(m_file);
		}

		private PortGroup addGroup(string i_name)
		{
			PortGroup group = PortGroup._Create(m_context);
			m_test.portGroupList.Add(group);
			group.name = i_name;
			group.stack = EthernetPlugin._Create(m_context);
			m_context.SyncAll();
			return group;
		}

		[Test]
		public void ExportedGroupImportsIntoAnotherGroup()
		{
			PortGroup group = addGroup("exported");
			IpV4V6Plugin ip = (IpV4V6Plugin)m_context.CreateNewObject(typeof(IpV4V6Plugin));
			group.stack.childrenList.Add(ip);
			IpV4V6Range range = (IpV4V6Range)m_context.CreateNewObject(typeof(IpV4V6Range));
			ip.rangeList.Add(range);
			range.ipAddress = "10.1.2.3";
			m_context.SyncAll();

			TestServerUtil.ExportToXml(group, m_file, true);
			PortGroup copy = addGroup("imported");
			TestServerUtil.ImportFromXml(copy, m_file);

			IpV4V6Plugin copyIp = (IpV4V6Plugin)copy.stack.childrenList[0];
			Assert.AreEqual("10.1.2.3", copyIp.rangeList[0].ipAddress);
		}

		/// <summary>
		/// A file exported from another kind of node names that kind in the refusal.
		/// </summary>
		[Test]
		public void ImportRefusesAFileOfAnotherType()
		{
			PortGroup group = addGroup("exported");
			TestServerUtil.ExportToXml(group.stack, m_file, true);

			FileLoadException refusal = Assert.Throws<FileLoadException>(
				delegate { TestServerUtil.ImportFromXml(addGroup("target"), m_file); });
			StringAssert.Contains("Unable to apply EthernetPlugin configuration to the PortGroup", refusal.Message);
		}
	}
}
