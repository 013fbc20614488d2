/*
 * Exercises a running test server through the client proxies. Setup has ServerProcess run the
 * server, opens a transaction context to its port on localhost and fetches the TestServer object
 * with id 1; TearDown closes that context after each test. The helpers build on one another:
 * openSession gives a session, createTest a GenericTestModel in it, and addPortGroup an Ethernet
 * and IP stack on a new port group. findTest looks a test up by name. The saving test takes a
 * GUID-based name so runs do not collide, and it deletes each record it stored.
 */
using System;

using NUnit.Framework;

namespace valdelin.clcs.ut {
/// <summary>
/// A session on the test server that ServerProcess starts: opening it, keeping a test in the
/// DataStore, validating, importing an It.ITS file.
/// </summary>
[TestFixture]
public class TestFixture_Session {
    private ITransactionContext m_context = null;
    private TestServer m_testServer = null;

    [SetUp]
    public void Setup() {
        // Called before every test; the context connects to whatever Port the shared server
        // reports.
        ServerProcess.Run();
        m_context = TransactionFactory.Factory.CreateTransactionContext();
        m_context.Init("localhost", ServerProcess.Port);
        // The object is fetched as TestServerPrivate and used through its TestServer base.
        m_testServer = (TestServer)m_context.CreateOrGetObject(typeof(TestServerPrivate), 1);
    }

    [TearDown]
    public void TearDown() {
        m_context.Close();
    }

    /// <summary>
    /// A session of the application Test.Save stores its tests under.
    /// </summary>
    private Session openSession() {
        Session session = null;
        // The session comes back through the ref argument; it stays null if the server gives none.
        m_testServer.OpenSession("ZalraRix", "testuser", "session test", 0, ref session);
        return session;
    }

    private GenericTestModel createTest(Session i_session) {
        Test test = null;
        // The cast throws InvalidCastException if the server creates another kind of Test.
        i_session.CreateTest(ref test);
        return (GenericTestModel)test;
    }

    /// <summary>
    /// A port group with an Ethernet stack element and an IP element on it.
    /// </summary>
    private EthernetPlugin addPortGroup(GenericTestModel i_model, string i_name) {
        PortGroup portGroup = PortGroup._Create(m_context);
        i_model.portGroupList.Add(portGroup);
        portGroup.name = i_name;
        EthernetPlugin ethernet = (EthernetPlugin)m_context.CreateNewObject(typeof(EthernetPlugin));
        portGroup.stack = ethernet;
        IpV4V6Plugin ip = (IpV4V6Plugin)m_context.CreateNewObject(typeof(IpV4V6Plugin));
        ethernet.childrenList.Add(ip);
        IpV4V6Range range = (IpV4V6Range)m_context.CreateNewObject(typeof(IpV4V6Range));
        ip.rangeList.Add(range);
        range.ipAddress = "10.0.0.2";
        return ethernet;
    }

    /// <summary>
    /// The id of the test of that name in the session's list, 0 when it is not listed.
    /// </summary>
    private static int findTest(Session i_session, string i_name) {
        Session.TestInfoList list = null;
        // The time window runs from 0 to DateTime.MaxValue.Ticks, so no date filters anything out.
        // Each returned entry is still compared by exact name before its id is taken.
        i_session.GetTestList(i_name, "testuser", 0, DateTime.MaxValue.Ticks, ref list);
        foreach (Session.TestInfo info in list) {
            if (info.testName == i_name) {
                return info.id;
            }
        }
        // Returning 0 works as "not found" because the tests expect stored ids to be greater than
        // 0.
        return 0;
    }

    [Test]
    public void ServerAnswersAndOpensASession() {
        m_testServer.Ping();
        string version = null;
        m_testServer.GetVersion(ref version);
        StringAssert.IsMatch(@"^\d+\.\d+\.\d+\.\d+$", version);

        Session session = openSession();
        Assert.IsNotNull(session);
        session.Ping();
    }

    [Test]
    public void TestIsSavedListedOpenedRenamedAndDeleted() {
        Session session = openSession();
        GenericTestModel model = createTest(session);
        string name = "ut-" + Guid.NewGuid().ToString("N");
        model.name = name;
        model.userName = "testuser";
        addPortGroup(model, "group1");
        // The string passed here is what GetAppXml returns for the stored id.
        model.Save("<app>saved</app>");

        int id = findTest(session, name);
        Assert.Greater(id, 0);
        string appXml = null;
        model.GetAppXml(id, ref appXml);
        Assert.AreEqual("<app>saved</app>", appXml);

        // SaveAs stores the test under its own name as well, and answers the copy's id.
        int copyId = 0;
        model.SaveAs(name + "-copy", "", ref copyId);
        Assert.AreEqual(copyId, findTest(session, name + "-copy"));

        Test opened = null;
        session.OpenTest(id, ref opened);
        // addPortGroup added a single group, so it sits at index 0.
        PortGroup group = ((GenericTestModel)opened).portGroupList[0];
        Assert.AreEqual("group1", group.name);
        // The casts follow the shape addPortGroup built: Ethernet stack, IP child, first range.
        IpV4V6Plugin ip = (IpV4V6Plugin)((EthernetPlugin)group.stack).childrenList[0];
        Assert.AreEqual("10.0.0.2", ip.rangeList[0].ipAddress);

        Test copy = null;
        session.OpenTestByName(name + "-copy", ref copy);
        Assert.AreEqual("group1", ((GenericTestModel)copy).portGroupList[0].name);

        // Renaming keeps the id, so the new name must find the same id.
        session.RenameTest(id, name + "-renamed");
        Assert.AreEqual(id, findTest(session, name + "-renamed"));

        session.DeleteTest(id);
        Assert.AreEqual(0, findTest(session, name + "-renamed"));
        session.DeleteTest(copyId);
        // The last lookup finds the record SaveAs left under the original name, which the renamed
        // id no longer carries.
        session.DeleteTest(findTest(session, name));
    }

    [Test]
    public void OpenTestOfAnUnknownIdGivesNoTest() {
        Test opened = null;
        // An unknown id leaves the ref argument null rather than throwing.
        openSession().OpenTest(-1, ref opened);
        Assert.IsNull(opened);
    }

    [Test]
    public void ValidateAnswersForAGoodAndABadMac() {
        GenericTestModel model = createTest(openSession());
        EthernetPlugin ethernet = addPortGroup(model, "group1");
        MacRange macRange = (MacRange)m_context.CreateNewObject(typeof(MacRange));
        ethernet.macRangeList.Add(macRange);

        macRange.mac = "00:00:0a:00:00:02";
        // A six-octet address passes without an exception.
        macRange._Validate(XProtocolObject.eValidateMode.kDefaultValidation);

        // Only five octets, so the server's validation must refuse it.
        macRange.mac = "00:00:0a:00:00";
        // The RemoteException that is caught is held as a ClientException, so RemoteException
        // derives from it; its message must quote the bad value.
        ClientException error = Assert.Throws<RemoteException>(delegate {
            macRange._Validate(XProtocolObject.eValidateMode.kDefaultValidation);
        });
        StringAssert.Contains("00:00:0a:00:00", error.Message);
    }

    [Test]
    public void ImportedItsFileGivesItsPortGroupsAndStacks() {
        GenericTestModel model = createTest(openSession());
        string its =
            " port/1.1.1/if,1.ipAddress\t10.0.0.2\r\n" +
            " port/1.1.1/if,1.mask\t255.255.255.0\r\n" +
            " port/1.1.1/if,1.macAddress\t{00 00 0a 00 00 02}\r\n" +
            " port/1.1.2/if,1.ipAddress\t10.0.1.2\r\n" +
            " port/1.1.2/if,1.mask\t255.255.0.0\r\n" +
            " port/1.1.2/if,1.macAddress\t{00 00 0a 00 01 02}\r\n" +
            " chassistree.selecteditems\t{127.0.0.1 {}}\r\n";
        GenericTestModel.StringVector warnings = null;
        // The warnings the import returns are not checked.
        model.ImportItsConfig(its, ref warnings);

        Assert.AreEqual(2, model.portGroupList.Count);
        string[] addresses = { "10.0.0.2", "10.0.1.2" };
        long[] prefixes = { 24, 16 };
        for (int i = 0; i < 2; i++) {
            PortGroup group = model.portGroupList[i];
            Assert.AreEqual("127.0.0.1:1." + (i + 1), group.name);
            EthernetPlugin ethernet = (EthernetPlugin)group.stack;
            IpV4V6Range range = ((IpV4V6Plugin)ethernet.childrenList[0]).rangeList[0];
            Assert.AreEqual(addresses[i], range.ipAddress);
            Assert.AreEqual(prefixes[i], range.prefix);
        }
    }
}
}
