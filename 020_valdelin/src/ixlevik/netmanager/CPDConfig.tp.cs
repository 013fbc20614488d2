/*
 * Declares a per-client contract for reading and changing network settings: hostname, DNS server,
 * and DHCP or static addressing per NIC. It also covers fetching a kernel crash dump and applying
 * XML physical configuration to a set of NICs. Every call except Destroy takes the client string
 * first, and results come back through out parameters.
 */
using System.Runtime.CompilerServices;

namespace ixlevik.netmanager
{
	public interface CPDConfigOperations
	{
		string GetVersion(string a_client);
		
		void GetManagementNicVector(string a_client, out int[] a_nics);
		
		void SetHostname(string a_client, string a_hostname);
		void GetHostname(string a_client, out string a_hostname);
		void SetDnsServer(string a_client, int a_dnsServer);
		void GetDnsServer(string a_client, out int a_dnsServer);

		void SetDhcp(string a_client, int a_nicid);
		void SetStaticIp(string a_client, int a_nicid, int a_ip, int a_netmask, int a_gateway);
		void GetIpSettings(string a_client, int a_nicid,
			out bool a_dhcp, out int a_ip, out int a_netmask, out int a_gateway);

		void GetKernelCrashDump(string a_client, out string a_crashDump);
		void ConfigurePhysical(string a_client, int[] a_nics, string a_xml);

		void Destroy();
	}
}
