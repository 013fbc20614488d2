/*
 * Drives a test through configure, start, stop and deconfigure via the client library. It runs
 * against the server and two helper processes, a chassis program on port 9100 and an interface
 * manager on port 1080. Fixture setup starts both helpers before the server, and fixture teardown
 * kills them after closing the context. Each test gets its own session whose system events are
 * collected in m_events, and TearDown deconfigures after every test. Tests build a test with
 * openSavedTest, call a session action and block in waitForEvent until the expected state arrives,
 * then check the states collected along the way.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using NUnit.Framework;
using Clcs = valdelin.clcs;

namespace valdelin.tscs.ut
{
    /// <summary>
    /// A test run through the client library: a saved test with one port group on two ports of
    /// the stand-in chassis (stubs/chassis), an Ethernet and an IPv4 element on them, configured
    /// over the stand-in Interface Managers of the ports (stubs/interfacemanager), started,
    /// stopped and deconfigured.
    /// </summary>
    [TestFixture]
    public class TestFixture_TestRun
    {
        /// <summary>
        /// Upper limit for each waitForEvent call.
        /// </summary>
        private const int kTimeoutMs = 60000;
        /// <summary>
        /// These two port names go into the port group and into every link, owner and ownership
        /// query.
        /// </summary>
        private static readonly string[] kPorts = { "stubchassis;1;1", "stubchassis;1;2" };
        private Process m_chassis;
        private Process m_interfaceManager;
        private Clcs.ITransactionContext m_context;
        private Clcs.TestServerPrivate m_testServer;
        private Clcs.Session m_session;
        private ArrayList m_events;

        [TestFixtureSetUp]
        public void FixtureSetUp()
        {
            // StandInProcesses.Start returns only once the port accepts connections, so both
            // helpers are listening before the server starts.
            m_chassis = StandInProcesses.Start("StandInChassis.exe", 9100);
            m_interfaceManager = StandInProcesses.Start("StandInInterfaceManager.exe", 1080);
            Clcs.ServerProcess.Run();
            m_context = Clcs.TransactionFactory.Factory.CreateTransactionContext();
            m_context.Init("localhost", Clcs.ServerProcess.Port);
            // The test server object is fetched once and reused to open a new session in each
            // SetUp.
            m_testServer = (Clcs.TestServerPrivate)m_context.CreateOrGetObject(typeof(Clcs.TestServerPrivate), 1L);
        }

        [TestFixtureTearDown]
        public void FixtureTearDown()
        {
            if (m_context != null)
            {
                m_context.Close();
            }
            StandInProcesses.Stop(m_chassis);
            StandInProcesses.Stop(m_interfaceManager);
        }

        /// <summary>
        /// A session of its own for each test, whose state events are kept in m_events.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            m_session = null;
            m_testServer.OpenSession("ZalraRix", "testuser", "run session", 0, ref m_session);
            // A synchronized list is used because the event callback may run on a thread other
            // than the test's.
            m_events = ArrayList.Synchronized(new ArrayList());
            m_session.RegisterSystemEvent(delegate(Clcs.Session.EventData i_data, Clcs.ClientException i_exception)
            {
                // Adds the event under SyncRoot and pulses, so a waitForEvent blocked in
                // Monitor.Wait wakes up and checks again.
                lock (m_events.SyncRoot)
                {
                    m_events.Add(i_data.eventType);
                    Monitor.PulseAll(m_events.SyncRoot);
                }
            });
        }

        [TearDown]
        public void TearDown()
        {
            // Runs after every test, including failed ones, so the next test starts from an
            // unconfigured session.
            m_session.DeconfigureTest();
        }

        /// <summary>
        /// Saves a test whose port group "group1" holds the two ports, an Ethernet element and an
        /// IPv4 element with two ranges, 10.0.0.1 and 10.0.0.2 (one on each port), each with the
        /// other as the gateway to ARP for, and the global element if one is given; opens it
        /// again and gives the opened test.
        /// </summary>
        private Clcs.GenericTestModel openSavedTest(Clcs.StackElementPlugin i_globalElement)
        {
            Clcs.Test test = null;
            m_session.CreateTest(ref test);
            Clcs.GenericTestModel model = (Clcs.GenericTestModel)test;
            // The GUID name lets GetTestList below find exactly this test, so list[0] is the test
            // just saved.
            model.name = "run-" + Guid.NewGuid().ToString("N");
            model.userName = "testuser";
            Clcs.PortGroup portGroup = Clcs.PortGroup._Create(m_context);
            model.portGroupList.Add(portGroup);
            portGroup.name = "group1";
            foreach (string port in kPorts)
            {
                portGroup.portList.Add(port);
            }
            Clcs.EthernetPlugin ethernet = (Clcs.EthernetPlugin)m_context.CreateNewObject(typeof(Clcs.EthernetPlugin));
            portGroup.stack = ethernet;
            Clcs.IpV4V6Plugin ip = (Clcs.IpV4V6Plugin)m_context.CreateNewObject(typeof(Clcs.IpV4V6Plugin));
            ethernet.childrenList.Add(ip);
            for (int i = 1; i <= 2; i++)
            {
                Clcs.IpV4V6Range range = (Clcs.IpV4V6Range)m_context.CreateNewObject(typeof(Clcs.IpV4V6Range));
                ip.rangeList.Add(range);
                range.ipAddress = "10.0.0." + i;
                range.prefix = 24;
                range.gatewayAddress = "10.0.0." + (3 - i);
            }
            if (i_globalElement != null)
            {
                portGroup.globalPluginList.Add(i_globalElement);
            }
            // Because the test is saved and reopened, the tests run the version the server stored,
            // not the objects built here.
            model.Save("");

            Clcs.Session.TestInfoList list = null;
            m_session.GetTestList(model.name, "testuser", 0, DateTime.MaxValue.Ticks, ref list);
            Clcs.Test opened = null;
            m_session.OpenTest(list[0].id, ref opened);
            Clcs.PortGroup openedGroup = ((Clcs.GenericTestModel)opened).portGroupList[0];
            // ARP for the gateway is switched on for both addresses on the reopened group, not on
            // the group built above.
            openedGroup.SetArpForGateway("10.0.0.1", true);
            openedGroup.SetArpForGateway("10.0.0.2", true);
            return (Clcs.GenericTestModel)opened;
        }

        /// <summary>
        /// Waits until the session reported the state, and gives the states reported until then.
        /// </summary>
        private ArrayList waitForEvent(Clcs.Session.eEventType i_eventType)
        {
            lock (m_events.SyncRoot)
            {
                // The deadline is fixed once, so the total wait is at most about kTimeoutMs plus
                // one 1-second Wait slice.
                DateTime end = DateTime.Now.AddMilliseconds(kTimeoutMs);
                while (!m_events.Contains(i_eventType) && DateTime.Now < end)
                {
                    // Monitor.Wait releases the lock so the callback can add events; the 1000 ms
                    // limit makes the loop check the deadline even when no pulse arrives.
                    Monitor.Wait(m_events.SyncRoot, 1000);
                }
                // On timeout the loop ends without the event, and this assert fails the test.
                Assert.Contains(i_eventType, m_events);
                // The events are copied and cleared under the lock, so the caller can inspect the
                // intermediate states and the next wait sees only events that arrive after this
                // one.
                ArrayList events = new ArrayList(m_events);
                m_events.Clear();
                return events;
            }
        }

        /// <summary>
        /// Asks the model's chassis config for a single port and returns its entry, which the tests
        /// use for link state and owner.
        /// </summary>
        private Clcs.ChassisConfig.Port portInfo(Clcs.GenericTestModel i_model, string i_port)
        {
            Clcs.ChassisConfig.StringVector ports = new Clcs.ChassisConfig.StringVector();
            ports.Add(i_port);
            Clcs.ChassisConfig.PortVector info = null;
            i_model.chassisConfig.GetPortInformation(ports, ref info);
            return info[0];
        }

        [Test]
        public void ConfigureBringsTheLinksUpAndResolvesTheGateways()
        {
            Clcs.GenericTestModel model = openSavedTest(null);
            m_session.ConfigureTest();

            // waitForEvent returns every state reported since SetUp, so the configure sub-states
            // can be checked after kConfigured.
            ArrayList events = waitForEvent(Clcs.Session.eEventType.kConfigured);
            Assert.Contains(Clcs.Session.eEventType.kFsmEnteredStateConfigStack, events);
            Assert.Contains(Clcs.Session.eEventType.kFsmEnteredStateConfigured, events);
            foreach (string port in kPorts)
            {
                // After kConfigured, both links must be up.
                Assert.AreEqual(Clcs.ChassisConfig.eLinkState.kLinkUp, portInfo(model, port).linkSt);
            }
            // Each port's gateway is the other port's interface; Ethernet's first MAC is
            // aa:bb:cc:00:00:00, one more for each interface.
            m_session._Invalidate();
            // runningTest is read after the invalidate above, and its first port group answers the
            // gateway MAC queries.
            Clcs.PortGroup running = ((Clcs.GenericTestModel)m_session.runningTest).portGroupList[0];
            string mac = null;
            running.GetGatewayMacForIp("10.0.0.1", ref mac);
            Assert.AreEqual("aa:bb:cc:00:00:01", mac);
            // The same mac variable is passed by ref to both calls, and each call overwrites it.
            running.GetGatewayMacForIp("10.0.0.2", ref mac);
            Assert.AreEqual("aa:bb:cc:00:00:00", mac);
        }

        [Test]
        public void StartAndStopRunTheConfiguredTest()
        {
            openSavedTest(null);
            m_session.ConfigureTest();
            waitForEvent(Clcs.Session.eEventType.kConfigured);

            m_session.StartTest();
            ArrayList events = waitForEvent(Clcs.Session.eEventType.kRunning);
            // These run states come from the events collected after the kConfigured wait and
            // before kRunning.
            Assert.Contains(Clcs.Session.eEventType.kFsmEnteredRunStateWaitLinkUp, events);
            Assert.Contains(Clcs.Session.eEventType.kFsmEnteredRunStateGratArp, events);
            Assert.Contains(Clcs.Session.eEventType.kFsmEnteredRunStateConfigured, events);

            m_session.StopTest();
            // Stopping brings the session back to kConfigured, not to the unconfigured state.
            waitForEvent(Clcs.Session.eEventType.kConfigured);
        }

        [Test]
        public void DeconfigureReleasesThePorts()
        {
            Clcs.GenericTestModel model = openSavedTest(null);
            m_session.ConfigureTest();
            waitForEvent(Clcs.Session.eEventType.kConfigured);
            foreach (string port in kPorts)
            {
                // While the test is configured, each port's owner ends with "/testuser", the user
                // that opened the session.
                StringAssert.EndsWith("/testuser", portInfo(model, port).owner);
            }

            m_session.DeconfigureTest();
            ArrayList events = waitForEvent(Clcs.Session.eEventType.kUnconfigured);
            Assert.Contains(Clcs.Session.eEventType.kFsmEnteredStateReleaseOwnership, events);
            foreach (string port in kPorts)
            {
                // Once ownership is released, the owner is an empty string.
                Assert.AreEqual("", portInfo(model, port).owner);
            }
        }

        /// <summary>
        /// With take ownership set to never, the test neither takes nor releases the ports; the
        /// user took them himself.
        /// </summary>
        [Test]
        public void DeconfigureKeepsThePortsOwnershipNeverTook()
        {
            Clcs.GenericTestModel model = openSavedTest(null);
            // The eAction value is cast to eActionBehavior because SetActionBehavior takes that
            // type for its first argument.
            model.SetActionBehavior((Clcs.GenericTestModel.eActionBehavior)Clcs.GenericTestModel.eAction.kActionTakeOwnership,
                                    Clcs.GenericTestModel.eActionBehavior.kActionBehaviorNever);
            Clcs.ChassisConfig.StringVector ports = new Clcs.ChassisConfig.StringVector();
            foreach (string port in kPorts)
            {
                ports.Add(port);
            }
            // The test takes the ports itself before configuring, so the ports already have an
            // owner that the test run did not set.
            model.chassisConfig.TakeOwnership(ports, false);
            try
            {
                m_session.ConfigureTest();
                waitForEvent(Clcs.Session.eEventType.kConfigured);
                m_session.DeconfigureTest();
                waitForEvent(Clcs.Session.eEventType.kUnconfigured);
                foreach (string port in kPorts)
                {
                    StringAssert.EndsWith("/testuser", portInfo(model, port).owner);
                }
            }
            finally
            {
                // The ownership the test took is cleared even if an assert fails, so later tests
                // find the ports free.
                model.chassisConfig.ClearOwnership(ports, false);
            }
        }

        /// <summary>
        /// The port CPUs of the stand-in have no DNS protocol (stubs/interfacemanager's settings).
        /// </summary>
        [Test]
        public void StackElementTheInterfaceManagerRefusesFailsTheConfigure()
        {
            // The DNS element becomes the global element of the port group.
            openSavedTest((Clcs.StackElementPlugin)m_context.CreateNewObject(typeof(Clcs.DnsPlugin)));
            // ConfigureTest itself throws a RemoteException carrying the interface manager's
            // refusal; it is held as a ClientException to read its Message.
            Clcs.ClientException error = Assert.Throws<Clcs.RemoteException>(delegate { m_session.ConfigureTest(); });
            StringAssert.Contains("protocol DNS is not available", error.Message);

            // Even after the failure, the session reports that it entered the config-stack state
            // and then returned to unconfigured without ever reaching kConfigured.
            ArrayList events = waitForEvent(Clcs.Session.eEventType.kFsmEnteredStateUnconfigured);
            Assert.Contains(Clcs.Session.eEventType.kFsmEnteredStateConfigStack, events);
            Assert.IsFalse(events.Contains(Clcs.Session.eEventType.kConfigured));
        }
    }
}
