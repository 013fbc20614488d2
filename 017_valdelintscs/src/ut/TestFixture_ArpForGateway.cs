/*
 * Configures a two-port test whose IPv4 ranges use each other's addresses as gateways, enables ARP
 * for every gateway, and checks that each resolved gateway MAC belongs to the peer port. Setup
 * builds the model afresh before each test: one port group per port, each with an Ethernet stack
 * carrying an IP plugin with two single-address ranges. The test then configures, reads the
 * learned MACs and deconfigures.
 */
namespace valdelin.tscs.ut
{
    using NUnit.Framework;
    using Assert = NUnit.Framework.Assert;
    using System;
    using valdelin.scs;
    using valdelin.ct;

    [TestFixture()]
    public class TestFixture_ArpForGateway
    {
        /// <summary>
        /// Rebuilt in Setup and dropped in TearDown, so each test starts from a fresh model.
        /// </summary>
        private GenericTestModel m_test = null;

        /// <summary>
        /// Chassis, card and port are joined with semicolons to form a port-list entry; both port
        /// groups share chassis and card and differ only in port.
        /// </summary>
        string m_chassis_a = "172.16.100.76";
        string m_card_a = "3";
        string m_port_a = "1";
        string m_chassis_b = "172.16.100.76";
        string m_card_b = "3";
        string m_port_b = "2";

        /// <summary>
        /// Base MACs of the two Ethernet stacks; the second of each pair is the base plus the
        /// one-step increment in the last byte, which the assertions expect for each group's second
        /// range.
        /// </summary>
        string m_mac11 = "aa:bb:cc:00:11:00";
        string m_mac12 = "aa:bb:cc:00:11:01";

        string m_mac21 = "aa:bb:cc:00:22:00";
        string m_mac22 = "aa:bb:cc:00:22:01";

        /// <summary>
        /// Gateways are cross-wired: each range's gateway is the address of the matching range on
        /// the other port group, so ARP from one port should be answered by the other.
        /// </summary>
        string m_ip11 = "10.1.1.1";
        string m_gateway11 = "10.2.1.1";
        string m_ip12 = "10.1.2.1";
        string m_gateway12 = "10.2.2.1";
        string m_ip21 = "10.2.1.1";
        string m_gateway21 = "10.1.1.1";
        string m_ip22 = "10.2.2.1";
        string m_gateway22 = "10.1.2.1";

        PortGroup m_portGroup1;
        PortGroup m_portGroup2;

        [SetUp()]
        public void Setup()
        {
            Console.WriteLine("Test ARP");
            // Creates the model the whole fixture configures and names it.
            m_test = TestServerPrivate.CreateUnitTest();
            m_test.name = "arp_test";

            IChassisConfigPackage.chChassis chassis;
            m_test.chassisConfig.GetChassisTopology(m_chassis_a, out chassis);
            m_test.chassisConfig.GetChassisTopology(m_chassis_b, out chassis);

            GenericTestModelSkeleton.MAIPortGroupList portGroupList = m_test.portGroupList;


            m_portGroup1 = new PortGroup();
            portGroupList.Add(m_portGroup1);
            m_portGroup1.name = m_chassis_a + "_1";

            PropertyStringList portList = m_portGroup1.portList;
            portList.Add(m_chassis_a + ";" + m_card_a + ";" + m_port_a);
            
            // The Ethernet plugin is the stack root; the IP plugin is added as its child, and the
            // ranges hang off the IP plugin.
            EthernetPlugin ethPlugin1 = new EthernetPlugin();
            m_portGroup1.stack = ethPlugin1;
            ethPlugin1.mac = m_mac11;
            // Step of one in the last byte between generated MACs.
            ethPlugin1.incrementBy = "0:0:0:0:0:1";
            IpV4V6Plugin ipPlugin1 = new IpV4V6Plugin();
            ethPlugin1.childrenList.Add(ipPlugin1);

            IpV4V6Range ipPluginRange1 = new IpV4V6Range();
            ipPlugin1.rangeList.Add(ipPluginRange1);
            ipPluginRange1.enabled = true;
            ipPluginRange1.ipAddress = m_ip11;
            // One address per range, on a /24 prefix.
            ipPluginRange1.count = 1;
            ipPluginRange1.prefix = 24;
            ipPluginRange1.gatewayAddress = m_gateway11;
            ipPluginRange1.ipType = "IPv4";

            IpV4V6Range ipPluginRange2 = new IpV4V6Range();
            ipPlugin1.rangeList.Add(ipPluginRange2);
            ipPluginRange2.enabled = true;
            ipPluginRange2.ipAddress = m_ip12;
            ipPluginRange2.count = 1;
            ipPluginRange2.prefix = 24;
            ipPluginRange2.gatewayAddress = m_gateway12;
            ipPluginRange2.ipType = "IPv4";


            // The second group mirrors the first on the other port, with addresses and gateways
            // swapped.
            m_portGroup2 = new PortGroup();
            portGroupList.Add(m_portGroup2);
            m_portGroup2.name = m_chassis_b + "_2";

            PropertyStringList portList2 = m_portGroup2.portList;
            portList2.Add(m_chassis_b + ";" + m_card_b + ";" + m_port_b);

            EthernetPlugin ethPlugin2 = new EthernetPlugin();
            m_portGroup2.stack = ethPlugin2;
            ethPlugin2.mac = m_mac21;
            ethPlugin2.incrementBy = "0:0:0:0:0:1";
            IpV4V6Plugin ipPlugin2 = new IpV4V6Plugin();
            ethPlugin2.childrenList.Add(ipPlugin2);

            IpV4V6Range ipPluginRange21 = new IpV4V6Range();
            ipPlugin2.rangeList.Add(ipPluginRange21);
            ipPluginRange21.enabled = true;
            ipPluginRange21.ipAddress = m_ip21;
            ipPluginRange21.count = 1;
            ipPluginRange21.prefix = 24;
            ipPluginRange21.gatewayAddress = m_gateway21;
            ipPluginRange21.ipType = "IPv4";

            IpV4V6Range ipPluginRange22 = new IpV4V6Range();
            ipPlugin2.rangeList.Add(ipPluginRange22);
            ipPluginRange22.enabled = true;
            ipPluginRange22.ipAddress = m_ip22;
            ipPluginRange22.count = 1;
            ipPluginRange22.prefix = 24;
            ipPluginRange22.gatewayAddress = m_gateway22;
            ipPluginRange22.ipType = "IPv4";
        }

        [TearDown()]
        public void TearDown()
        {
            m_test = null;
        }


        /// <summary>
        /// Tagged as needing test hardware and as not required at submit, so category filters can
        /// leave it out.
        /// </summary>
        [Test()]
        [Category("RequiresIxlevikHardware")]
        [Category("NotRequiredForSubmit")]
        public void testARP()
        {
            // Enabled for each of the four range addresses before TestConfigure is called.
            m_portGroup1.SetArpForGateway(m_ip11, true);
            m_portGroup1.SetArpForGateway(m_ip12, true);
            m_portGroup2.SetArpForGateway(m_ip21, true);
            m_portGroup2.SetArpForGateway(m_ip22, true);

            m_test.TestConfigure();

            // Group 1's first range has group 2's first address as gateway, so its gateway MAC
            // should be group 2's base MAC.
            string mac1 = m_portGroup1.GetGatewayMacForIp(m_ip11);
            Assert.AreEqual(mac1, m_mac21);

            // The second range expects the peer's second MAC, the base plus one.
            string mac2 = m_portGroup1.GetGatewayMacForIp(m_ip12);
            Assert.AreEqual(mac2, m_mac22);

            string mac3 = m_portGroup2.GetGatewayMacForIp(m_ip21);
            Assert.AreEqual(mac3, m_mac11);

            string mac4 = m_portGroup2.GetGatewayMacForIp(m_ip22);
            Assert.AreEqual(mac4, m_mac12);

            // Deconfigure runs only when every assertion passes, since a failed Assert throws
            // before reaching this line.
            m_test.TestDeconfigure();
        }
    }
}
