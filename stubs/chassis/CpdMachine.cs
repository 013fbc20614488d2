// Stand-in for the CPDConfig object of a chassis' management machine: its version, the
// management NICs its settings count, the host name, DNS server and each NIC's DHCP or static
// address and layer 1 configuration as they are set (each change printed), and the kernel crash
// dump text it keeps.
using System;
using System.Collections;
using ixlevik.netmanager;

namespace stubs.chassis
{
    public class CpdMachine : CPDConfigPOA
    {
        private string m_version;
        private string m_hostname;
        private int m_dnsServer = 0;
        private string m_crashDump;
        private ArrayList m_nics = new ArrayList();

        public CpdMachine(string i_version, string i_hostname, int i_nicCount, string i_crashDump)
        {
            m_version = i_version;
            m_hostname = i_hostname;
            m_crashDump = i_crashDump;
            for (int nic = 0; nic < i_nicCount; nic++)
                m_nics.Add(new ManagementNic(nic));
        }

        private ManagementNic nic(int i_nicId)
        {
            foreach (ManagementNic n in m_nics)
            {
                if (n.nicId == i_nicId)
                    return n;
            }
            throw ChassisNetManager.error("Valdelin.NetManagerProxy.InvalidPorts",
                                          string.Format("{0};{1}", m_hostname, i_nicId));
        }

        public override string GetVersion(string a_client)
        {
            return m_version;
        }

        public override void GetManagementNicVector(string a_client, out int[] a_nics)
        {
            lock (this)
            {
                a_nics = new int[m_nics.Count];
                for (int i = 0; i < a_nics.Length; i++)
                    a_nics[i] = ((ManagementNic)m_nics[i]).nicId;
            }
        }

        public override void SetHostname(string a_client, string a_hostname)
        {
            lock (this)
            {
                m_hostname = a_hostname;
            }
            Console.WriteLine("Host name {0}", a_hostname);
        }

        public override void SetDnsServer(string a_client, int a_dnsServer)
        {
            lock (this)
            {
                m_dnsServer = a_dnsServer;
            }
            Console.WriteLine("{0}: DNS server {1}", m_hostname, a_dnsServer);
        }

        public override void SetDhcp(string a_client, int a_nicid)
        {
            lock (this)
            {
                ManagementNic n = nic(a_nicid);
                n.dhcp = true;
                n.ip = n.netmask = n.gateway = 0;
            }
            Console.WriteLine("{0}: NIC {1} DHCP", m_hostname, a_nicid);
        }

        public override void SetStaticIp(string a_client, int a_nicid, int a_ip, int a_netmask, int a_gateway)
        {
            lock (this)
            {
                ManagementNic n = nic(a_nicid);
                n.dhcp = false;
                n.ip = a_ip;
                n.netmask = a_netmask;
                n.gateway = a_gateway;
            }
            Console.WriteLine("{0}: NIC {1} static address {2}, netmask {3}, gateway {4}",
                              m_hostname, a_nicid, a_ip, a_netmask, a_gateway);
        }

        public override void GetKernelCrashDump(string a_client, out string a_crashDump)
        {
            a_crashDump = m_crashDump;
        }

        /// <summary>
        /// Every NIC must be one of the machine's, or nothing is done.
        /// </summary>
        public override void ConfigurePhysical(string a_client, int[] a_nics, string a_xml)
        {
            lock (this)
            {
                foreach (int id in a_nics)
                    nic(id);
                foreach (int id in a_nics)
                    nic(id).layer1Xml = a_xml;
            }
            Console.WriteLine("{0}: NICs {1} layer 1 configured", m_hostname, string.Join(",", Array.ConvertAll(a_nics, Convert.ToString)));
        }
    }
}
