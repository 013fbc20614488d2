/*
 * Tests chassis configuration in two ways. Fixture setup starts a chassis process on port 9103 for
 * "multinicchassis", runs the server, opens a session through a transaction context and keeps the
 * chassisConfig of one new test. The two client tests use that object for NIC and
 * management-machine calls, then check the state they read back and the exception ids. Per-test
 * setup builds a server-side ChassisConfig inside an ExecContext for the hardware-category tests,
 * which talk to masterIP and slaveIP and only print what they get.
 */
using valdelin.ct;
using System;
using System.Diagnostics;
using NUnit.Framework;
using Assert = NUnit.Framework.Assert;
using Clcs = valdelin.clcs;

namespace valdelin.tscs.ut
{
    /// <summary>
    /// Exercises chassis port handling against live hardware at the two addresses set in Setup,
    /// and the NIC and management machine calls through the client library against the stand-in
    /// multi-NIC chassis (stubs/chassis, "multinicchassis" in data/netmanagers.ini).
    /// </summary>
    [TestFixtureAttribute]
    public class TestFixture_ConfigChassis
    {
        /// <summary>
        /// Name the chassis process serves. It is the first field of each "chassis;card;port" id
        /// and the machine name for the management calls.
        /// </summary>
        private const string kMultiNicChassis = "multinicchassis";
        private Process m_multiNicChassis;
        private Clcs.ITransactionContext m_context;
        private Clcs.ChassisConfig m_chassisConfig;

        /// <summary>
        /// Server-side object that Setup rebuilds and TearDown drops for every test; only the
        /// hardware tests use it.
        /// </summary>
        private ChassisConfig configchassis;
        //Master and slave ip addresses
        private string masterIP;
        private string slaveIP;
        [SetUpAttribute]
        public void Setup()
        {
            // A server object is created inside an ExecContext.
            using (ExecContext unused1 = new ExecContext((ISession)null))
            {
                configchassis = new ChassisConfig();
            }
            slaveIP = "192.168.4.205";
            masterIP = "192.168.5.117";
        }

        [TearDown]
        public void TearDown()
        {
            configchassis = null;
        }

        [TestFixtureSetUp]
        public void FixtureSetUp()
        {
            // The chassis process has to be listening before the server runs and the session and
            // test are created. The test's chassisConfig is fetched here and shared by both client
            // tests.
            m_multiNicChassis = StandInProcesses.Start("StandInChassis.exe", 9103, kMultiNicChassis);
            Clcs.ServerProcess.Run();
            m_context = Clcs.TransactionFactory.Factory.CreateTransactionContext();
            m_context.Init("localhost", Clcs.ServerProcess.Port);
            Clcs.TestServerPrivate testServer =
                (Clcs.TestServerPrivate)m_context.CreateOrGetObject(typeof(Clcs.TestServerPrivate), 1L);
            Clcs.Session session = null;
            testServer.OpenSession("Chariot", "testuser", "multi-NIC session", 0, ref session);
            Clcs.Test test = null;
            session.CreateTest(ref test);
            // The cast requires the session to create a GenericTestModel; its chassisConfig is
            // kept for the whole fixture.
            m_chassisConfig = ((Clcs.GenericTestModel)test).chassisConfig;
        }

        [TestFixtureTearDown]
        public void FixtureTearDown()
        {
            // Guards against a FixtureSetUp that failed before the context existed; the chassis
            // process is stopped in either case.
            if (m_context != null)
            {
                m_context.Close();
            }
            StandInProcesses.Stop(m_multiNicChassis);
        }

        /// <summary>
        /// Fetches the port's NIC list again on every call, which is why each assertion after a
        /// configuration step calls nics again instead of reusing portNics.
        /// </summary>
        private Clcs.ChassisConfig.SeqNicVector nics(string i_portId)
        {
            Clcs.ChassisConfig.SeqNicVector result = null;
            m_chassisConfig.GetNicVector(i_portId, ref result);
            return result;
        }

        [Test]
        public void MultiNicChassisConfiguresAndDefaultsTheNicsOfAPort()
        {
            bool multiNic = false;
            m_chassisConfig.DoesChassisSupportMultiNic(kMultiNicChassis, ref multiNic);
            Assert.IsTrue(multiNic);
            // The stand-in's config gives each port two NICs.
            Clcs.ChassisConfig.SeqNicVector portNics = nics("multinicchassis;1;2");
            Assert.AreEqual(2, portNics.Count);
            // The second entry carries nicId 1, and only that NIC's address goes into the vector
            // passed to the NIC calls below.
            Assert.AreEqual(1, portNics[1].nicAddress.nicId);
            Clcs.ChassisConfig.SeqNicAddressVector second = new Clcs.ChassisConfig.SeqNicAddressVector();
            second.Add(portNics[1].nicAddress);

            // Link states: 0 down, 1 up.
            m_chassisConfig.ConfigurePhysicalForNics(second, "<Layer1/>");
            // Configuring layer 1 for NIC 1 alone leaves NIC 0 down at 0 while NIC 1 reads 1.
            // Factory defaults then return NIC 1 to 0.
            Assert.AreEqual(0, nics("multinicchassis;1;2")[0].linkState);
            Assert.AreEqual(1, nics("multinicchassis;1;2")[1].linkState);
            m_chassisConfig.SetFactoryDefaultsForNics(second);
            Assert.AreEqual(0, nics("multinicchassis;1;2")[1].linkState);
        }

        [Test]
        public void ManagementMachineGivesItsVersionAndNicsAndTakesTheirSettings()
        {
            string version = null;
            m_chassisConfig.GetVersion(kMultiNicChassis, ref version);
            Assert.AreEqual("6.0.100.5", version);
            Clcs.ChassisConfig.CPDNicAddressVector machineNics = null;
            m_chassisConfig.GetManagementNicVector(kMultiNicChassis, ref machineNics);
            Assert.AreEqual(2, machineNics.Count);

            m_chassisConfig.SetHostname(kMultiNicChassis, "renamed");
            // The addresses are passed as ints. The mask 0xFF000000 is 4278190080, which is above
            // int.MaxValue, so it needs unchecked to wrap to a negative int.
            m_chassisConfig.SetStaticIp(machineNics[1], 0x7F000002, unchecked((int)0xFF000000), 0x7F000001);
            m_chassisConfig.SetDhcp(machineNics[0]);
            // The machine reports only two management NICs, and nicId 2 is not one it reports, so
            // SetDhcp must fail with the InvalidPorts id.
            Clcs.ChassisConfig.CPDNicAddress missing = new Clcs.ChassisConfig.CPDNicAddress();
            missing.machineIp = kMultiNicChassis;
            missing.nicId = 2;
            Clcs.ClientException e = Assert.Catch<Clcs.ClientException>(delegate { m_chassisConfig.SetDhcp(missing); });
            Assert.AreEqual("Valdelin.NetManagerProxy.InvalidPorts", e.ExceptionId);
            // An unknown machine name fails with a connection exception id, which differs from the
            // bad-NIC case above.
            e = Assert.Catch<Clcs.ClientException>(delegate { m_chassisConfig.GetVersion("nosuchmachine", ref version); });
            Assert.AreEqual("Valdelin.NetManagerProxy.CannotConnect", e.ExceptionId);
        }

        [Test]
        [Category("NotRequiredForSubmit")]
        [Category("RequiresIxlevikHardware")]
        public void testPortEnumeration()
        {
            // Needs a chassis reachable at masterIP. The connection is made before the version and
            // topology queries.
            configchassis.EstablishConnection(masterIP);
            string apiVersion = configchassis.GetIxOSVersion(masterIP);
            Console.WriteLine("API Version :" + apiVersion);
            // Get All ports in chassis connected to master IP
            valdelin.IChassisConfigPackage.chCard[] card_port = new valdelin.IChassisConfigPackage.chCard[1];
            // GetChassisTopology fills chassis1 through an out parameter, so these initial fields
            // are replaced before printChassisInfo reads them.
            valdelin.IChassisConfigPackage.chChassis chassis1 = new valdelin.IChassisConfigPackage.chChassis(
                        0,
                        "",
                        "",
                        "",
                        1,
                        card_port,
                        false);
            // Only exceptions of type Error are caught and printed, so the test fails only if some
            // other exception type escapes.
            try
            {
                configchassis.GetChassisTopology(masterIP, out chassis1);
                printChassisInfo(chassis1);
                string[] ip = { masterIP };
                ip[0] += "10.0.4.3";

                // Take ownership, write changes, reset cpu and restore factory default settings and 
                // clear ownership are method exposed for o=modifying the components
                // But DUT must take into account how to modify. Infra exposes, but does not interpret 
                // Whereas writechanges method writes all configuration changes to ix-card and ix-port
                // Take ownership
                configchassis.TakeOwnership(ip, false);
                Console.WriteLine("Ownership taken for :" + ip[0]);
                // Restart CPU
                configchassis.ResetPortCpu(ip);
                Console.WriteLine("Port rebooted");

                // Release ownership
                configchassis.ClearOwnership(ip, false);

                // Revert back factory settings
                configchassis.SetFactoryDefaults(ip);

                // You can write changes to specific ports, like only writing changes to taken ports
                configchassis.WriteChangesToPort(ip);
            }
            catch (Error err)
            {
                Console.WriteLine("Exception: " + err.ToString());
            }
        }

        [Test]
        [Category("NotRequiredForSubmit")]
        [Category("RequiresIxlevikHardware")]
        public void testSlaveChain()
        {
            // A two-element chain. Index 0 is the master with cable length 0, and index 1 is the
            // slave with cable length 3; both are marked as physically chained.
            Chassis[] basechassis = new Chassis[2];

            // Chassis definition with master.
            basechassis[0] = new Chassis();
            basechassis[0].cableLength = 0;
            basechassis[0].dns = masterIP;
            basechassis[0].physicalChain = true;

            // Chassis definition with slave 1.
            basechassis[1] = new Chassis();
            basechassis[1].cableLength = 3;
            basechassis[1].dns = slaveIP;
            basechassis[1].physicalChain = true;

            // Pass chassis details into testchassischain
            configchassis.createChassisChainForUnitTest(basechassis);

            // These card and port fields only form the initial argument; the out parameter of
            // GetChassisTopology replaces chassis1 below.
            valdelin.IChassisConfigPackage.chCard[] card_port = new valdelin.IChassisConfigPackage.chCard[1];
            card_port[0].cardId = 0;
            card_port[0].cardVersion = 0;
            card_port[0].fpgaVersion = 0;
            card_port[0].typeName = "";
            card_port[0].chportVector = new valdelin.IChassisConfigPackage.chPort[1];
            card_port[0].chportVector[0].duplex = 0;
            card_port[0].chportVector[0].linkSt = 0;
            card_port[0].chportVector[0].owner = "";
            card_port[0].chportVector[0].portAddr.chassisHostName = "";
            card_port[0].chportVector[0].portAddr.cardId = 0;
            card_port[0].chportVector[0].portAddr.portId = 0;
            card_port[0].chportVector[0].speed = 0;
            card_port[0].chportVector[0].typeName = "";

            valdelin.IChassisConfigPackage.chChassis chassis1 = new valdelin.IChassisConfigPackage.chChassis(
                        0,
                        "",
                        "",
                        "",
                        1,
                        card_port,
                        false);

            try
            {
                // The slave's topology is read after the chain has been created.
                configchassis.GetChassisTopology(slaveIP, out chassis1);
                printChassisInfo(chassis1);
            }
            catch (Error err)
            {
                Console.WriteLine("Exception: " + err.ToString());
            }
        }

        /// <summary>
        /// Prints the chassis fields, then each card's fields, then each port's fields on that
        /// card. A card with an empty port vector prints only its header lines.
        /// </summary>
        private void printChassisInfo(valdelin.IChassisConfigPackage.chChassis chassis)
        {
            Console.WriteLine("ChassisID    = " + chassis.chassisId);
            Console.WriteLine("ChassisName  = " + chassis.chassisName);
            Console.WriteLine("ChassisType  = " + chassis.typeName);
            Console.WriteLine("managementIp = " + chassis.managementIp);
            Console.WriteLine("SequenceNum  = " + chassis.sequenceNumber);

            Console.WriteLine("CARD DETAILS *********************");
            foreach (valdelin.IChassisConfigPackage.chCard ptr in chassis.chcardVector)
            {
                Console.WriteLine("  CARD ID          :   = " + ptr.cardId);
                Console.WriteLine("  CARD card version:   = " + ptr.cardVersion);
                Console.WriteLine("  CARD fpga version:   = " + ptr.fpgaVersion);
                Console.WriteLine("  CARD type        :   = " + ptr.typeName);
                Console.WriteLine("  PORT DETAILS --------------------------");
                foreach (valdelin.IChassisConfigPackage.chPort ptr2 in ptr.chportVector)
                {
                    Console.WriteLine("\t\tPort Duplex    :   = " + ptr2.duplex);
                    Console.WriteLine("\t\tPort linkstate :   = " + ptr2.linkSt);
                    Console.WriteLine("\t\tPort owner     :   = " + ptr2.owner);
                    Console.WriteLine("\t\tPort portid    :   = " + ptr2.portAddr.portId);
                    Console.WriteLine("\t\tPort speed     :   = " + ptr2.speed);
                    Console.WriteLine("\t\tPort type      :   = " + ptr2.typeName);
                    Console.WriteLine("-----------------------------------------------------");
                    Console.WriteLine("\t\tPort type      :   = " + ptr2.uniquePortNo);
                }
            }
        }
    }
}
