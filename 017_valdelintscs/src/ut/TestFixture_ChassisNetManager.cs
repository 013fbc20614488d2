/*
 * NUnit fixture that drives ChassisConfig through the client library against a server run locally
 * and a chassis process started with StandInChassis.exe on port 9100. FixtureSetUp starts both,
 * opens one session and one test, and keeps that test's chassisConfig in a field that every test
 * calls, so port ownership, link state and uploaded files left by one test stay on the server for
 * the next. Port identifiers are strings of chassis name, card and port joined by semicolons.
 * FixtureTearDown closes the transaction context and stops the chassis process.
 */
using System;
using System.Diagnostics;
using System.Threading;
using NUnit.Framework;
using Clcs = valdelin.clcs;

namespace valdelin.tscs.ut
{
    /// <summary>
    /// ChassisConfig through the client library, against the test server and the stand-in chassis
    /// (stubs/chassis) that data/netmanagers.ini names "stubchassis".
    /// </summary>
    [TestFixture]
    public class TestFixture_ChassisNetManager
    {
        /// <summary>
        /// Host name passed to GetChassisTopology and compared with the chassis of the watched
        /// port; every port string below starts with it.
        /// </summary>
        private const string kChassis = "stubchassis";
        private const int kChassisPort = 9100;
        /// <summary>
        /// How long PortWatchGetsTheLinkStateChange waits for the link-up callback before the test
        /// fails.
        /// </summary>
        private const int kTimeoutMs = 20000;
        /// <summary>
        /// Handle of the started chassis process, kept so FixtureTearDown can stop it.
        /// </summary>
        private Process m_chassis;
        private Clcs.ITransactionContext m_context;
        private Clcs.GenericTestModel m_model;
        /// <summary>
        /// One instance shared by all tests, taken once from the created test's model.
        /// </summary>
        private Clcs.ChassisConfig m_chassisConfig;

        [TestFixtureSetUp]
        public void FixtureSetUp()
        {
            // The chassis process is started before the server and before any call that reaches
            // the chassis.
            m_chassis = StandInProcesses.Start("StandInChassis.exe", kChassisPort);

            Clcs.ServerProcess.Run();
            m_context = Clcs.TransactionFactory.Factory.CreateTransactionContext();
            // Connects to localhost on whatever port the server reports after Run.
            m_context.Init("localhost", Clcs.ServerProcess.Port);
            // The test server object is looked up under id 1; it opens the session whose
            // CreateTest yields the model.
            Clcs.TestServerPrivate testServer =
                (Clcs.TestServerPrivate)m_context.CreateOrGetObject(typeof(Clcs.TestServerPrivate), 1L);
            Clcs.Session session = null;
            testServer.OpenSession("Chariot", "testuser", "chassis session", 0, ref session);
            Clcs.Test test = null;
            session.CreateTest(ref test);
            // The created test is used as a GenericTestModel so its chassisConfig and
            // CreatePortWatch are reachable.
            m_model = (Clcs.GenericTestModel)test;
            m_chassisConfig = m_model.chassisConfig;
        }

        [TestFixtureTearDown]
        public void FixtureTearDown()
        {
            // Null when setup failed before the context was created; the chassis process is
            // stopped either way.
            if (m_context != null)
            {
                m_context.Close();
            }
            StandInProcesses.Stop(m_chassis);
        }

        /// <summary>
        /// Builds the StringVector the ChassisConfig calls take, keeping the given order; no ids
        /// give an empty vector.
        /// </summary>
        private static Clcs.ChassisConfig.StringVector ports(params string[] i_ids)
        {
            Clcs.ChassisConfig.StringVector result = new Clcs.ChassisConfig.StringVector();
            foreach (string id in i_ids)
            {
                result.Add(id);
            }
            return result;
        }

        /// <summary>
        /// Queries one port and returns the first entry of the reply, read by the tests for owner
        /// and link state.
        /// </summary>
        private Clcs.ChassisConfig.Port portInfo(string i_id)
        {
            Clcs.ChassisConfig.PortVector info = null;
            m_chassisConfig.GetPortInformation(ports(i_id), ref info);
            return info[0];
        }

        [Test]
        public void TopologyListsCardsPortsAndLinkState()
        {
            Clcs.ChassisConfig.XPChassis chassis = null;
            m_chassisConfig.GetChassisTopology(kChassis, ref chassis);

            Assert.AreEqual(2, chassis.cardVector.Count);
            Assert.AreEqual("10/100 TXS4", chassis.cardVector[0].typeName);
            Assert.AreEqual(4, chassis.cardVector[0].portVector.Count);
            Assert.AreEqual(2, chassis.cardVector[1].portVector.Count);
            // uniquePortNo is chassis;card;port with 1-based numbers, so card index 1, port index
            // 1 gives "stubchassis;2;2".
            Clcs.ChassisConfig.Port port = chassis.cardVector[1].portVector[1];
            Assert.AreEqual("stubchassis;2;2", port.uniquePortNo);
            Assert.AreEqual(Clcs.ChassisConfig.eLinkState.kLinkDown, port.linkSt);
            Assert.AreEqual("Ethernet", port.layer1Class);
        }

        [Test]
        public void TakesAndClearsOwnershipOfTwoPorts()
        {
            // Both ports are taken in one call, then checked one at a time through portInfo.
            m_chassisConfig.TakeOwnership(ports("stubchassis;1;1", "stubchassis;1;2"), false);
            // The server names the owner by application, session and user.
            StringAssert.EndsWith("/testuser", portInfo("stubchassis;1;1").owner);
            StringAssert.EndsWith("/testuser", portInfo("stubchassis;1;2").owner);

            // After ClearOwnership the owner reads back as an empty string, not null.
            m_chassisConfig.ClearOwnership(ports("stubchassis;1;1", "stubchassis;1;2"), false);
            Assert.AreEqual("", portInfo("stubchassis;1;1").owner);
            Assert.AreEqual("", portInfo("stubchassis;1;2").owner);
        }

        [Test]
        public void ResetTakesTheLinkOfThePortsDown()
        {
            Clcs.ChassisConfig.StringVector resetPorts = ports("stubchassis;2;1", "stubchassis;1;4");
            // ConfigurePhysical brings the link up first, so the down state read after
            // ResetPortCpu shows the reset's effect rather than the port's starting state.
            m_chassisConfig.ConfigurePhysical(resetPorts, "<Layer1/>");
            Assert.AreEqual(Clcs.ChassisConfig.eLinkState.kLinkUp, portInfo("stubchassis;2;1").linkSt);

            m_chassisConfig.ResetPortCpu(resetPorts);
            Assert.AreEqual(Clcs.ChassisConfig.eLinkState.kLinkDown, portInfo("stubchassis;2;1").linkSt);
            Assert.AreEqual(Clcs.ChassisConfig.eLinkState.kLinkDown, portInfo("stubchassis;1;4").linkSt);
        }

        [Test]
        public void PortWatchGetsTheLinkStateChange()
        {
            Clcs.PortWatch watch = null;
            m_model.CreatePortWatch(ref watch);
            // Only port 1;3 is watched, and SetEvents limits reports to kLink.
            watch.portList.Add("stubchassis;1;3");
            Clcs.PortWatch.EventList events = new Clcs.PortWatch.EventList();
            events.Add(Clcs.PortWatch.eEventType.kLink);
            watch.SetEvents(events);

            // The watch first gets the port's current link state (down, "0"); the event waited for
            // is the change to up, "1".
            ManualResetEvent changed = new ManualResetEvent(false);
            Clcs.PortGroup.Port eventPort = null;
            Clcs.PortWatch.eEventType eventType = 0;
            // The handler can run on another thread; the values it stores are read only after
            // WaitOne returns true.
            watch.RegisterStateChanged(delegate(Clcs.PortGroup.Port i_port, Clcs.PortWatch.eEventType i_eventType,
                                                string i_oldValue, string i_currentValue, Clcs.ClientException i_exception)
            {
                if (i_currentValue == "1")
                {
                    eventPort = i_port;
                    eventType = i_eventType;
                    changed.Set();
                }
            });
            // The handler is registered before Apply, and the link change is triggered only after
            // Apply, so the watch is active when the port goes up.
            watch.Apply();

            m_chassisConfig.ConfigurePhysical(ports("stubchassis;1;3"), "<Layer1/>");

            // WaitOne returns false after kTimeoutMs with no event, which fails here before
            // eventPort is read.
            Assert.IsTrue(changed.WaitOne(kTimeoutMs));
            Assert.AreEqual(kChassis, eventPort.chassis);
            Assert.AreEqual(1, eventPort.card);
            Assert.AreEqual(3, eventPort.port);
            Assert.AreEqual(Clcs.PortWatch.eEventType.kLink, eventType);
            // Not reached when an assert above fails.
            watch.Destroy();
        }

        [Test]
        public void UnknownChassisCannotBeConnected()
        {
            Clcs.ChassisConfig.XPChassis chassis = null;
            Clcs.ClientException e = Assert.Catch<Clcs.ClientException>(
                delegate { m_chassisConfig.GetChassisTopology("nosuchchassis", ref chassis); });
            // Matches the id ChassisConfig raises when getNetManager finds nothing for the chassis
            // name.
            Assert.AreEqual("Valdelin.NetManagerProxy.CannotConnect", e.ExceptionId);
        }

        [Test]
        public void ImportedPortFileIsClosedAfterwards()
        {
            int session = 0;
            // Begin, segment and end must run in this order on one session before ImportPrtFile
            // reads the upload.
            m_chassisConfig.FileBeginDownLoad("ports.prt", ref session);
            m_chassisConfig.FileUploadSegment(session, new byte[] { 1, 2, 3 });
            m_chassisConfig.FileEndDownLoad(session);
            bool imported = false;
            m_chassisConfig.ImportPrtFile(ports("stubchassis;1;1"), session, ref imported);
            Assert.IsTrue(imported);

            // The server keeps the upload in its current folder, which is this one, as
            // <name>_<session>; no process may still hold it open.
            string upload = "ports.prt_" + session;
            // Lists every /proc/<pid>/fd link whose target ends in the upload name; empty output
            // means no process has the file open. Needs bash and a Linux /proc.
            ProcessStartInfo info = new ProcessStartInfo("bash", "-c \"find /proc/[0-9]*/fd -lname '*/" + upload + "' 2>/dev/null\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process find = Process.Start(info))
            {
                string holders = find.StandardOutput.ReadToEnd();
                // Deleted before the assert, so the file is removed even when the check fails.
                System.IO.File.Delete(upload);
                Assert.AreEqual("", holders);
            }
        }
    }
}
