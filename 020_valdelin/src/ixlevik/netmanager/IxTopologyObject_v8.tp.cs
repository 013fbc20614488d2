/*
 * Declares chassis-chain topology operations. These cover adding and removing chassis by IP,
 * reading the topology graph, loading and unloading packages, managing port groups and ownership,
 * and adding, reading or deleting port interfaces. A single port is addressed by the chassis IP,
 * card id and port id passed together, and results come back through out parameters.
 */
using System.Runtime.CompilerServices;

namespace ixlevik.netmanager
{
	public interface IxTopologyOperations
	{
		void addChassis(string a_chassisIp);
		void delChassis(string a_chassisIp);
		void delAllChassis();
		void getChassisTopology(string a_chassisIp, out stChassis a_chassis);
		void setBaseAddress(string a_chassisIp, string a_baseIpAddress);
		void resetPortCpu(string a_chassisIp, int a_cardId, int a_portId);
		void setPortCpuFactoryDefault(string a_chassisIp, int a_cardId, int a_portId);
		void loadPackage(stPackage a_package);
		void clearPcpuGrpTimeStamp();
		void unloadPackage(stPackage a_package);
		/// <summary>
		/// Unlike loadPackage and unloadPackage, which take a whole stPackage, this call takes a
		/// port address and returns that port's packages as an array.
		/// </summary>
		void getInstalledPackages(string a_chassisIp, int a_cardId, int a_portId, out stPackage[] a_packageVector);
		void portGroupAdd(string a_chassisIp, int a_cardId, int a_portId);
		void portGroupDel(string a_chassisIp, int a_cardId, int a_portId);
		void portGroupDestroy();
		void writeChangesToPort(string a_chassisIp, int a_cardId, int a_portId);
		void executePcpuCommand(string a_pcpuCommand);
		void enableArp(string a_chassisIp, int a_cardId, int a_portId);
		/// <summary>
		/// These two calls, like clearPcpuGrpTimeStamp, portGroupDestroy and delAllChassis, take no
		/// chassis or port address.
		/// </summary>
		void takeOwnership(string a_userId);
		void clearOwnership();
		void addInterfaces(string a_chassisIp, int a_cardId, int a_portId, bool a_enableIPv6, bool a_enableVlan, int[] a_vlanIdList, stInterfaces a_interfaces, stInterfaceIncrement a_interfaceIncrement);
		void getInterfaces(string a_chassisIp, int a_cardId, int a_portId, out stInterfaces[] a_interfaceVector);
		void delInterfaces(string a_chassisIp, int a_cardId, int a_portId);
	}
}
