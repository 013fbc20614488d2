/*
 * Declares three plain value structs despite their interface-style names: a port located by
 * chassis, card, port and management IP; one interface's IP, prefix, MAC, connection flag and VLAN
 * settings; and an IP range given by type, start, increment and count. Each constructor only
 * copies its arguments, and addresses stay as unchecked strings.
 */
namespace valdelin.IPortGroupPackage
{
    public struct IPort
    {
        public string chassis;
        public int card;
        public int port;
        public string managementIp;

        public IPort(string chassis, int card, int port, string managementIp)
        {
            this.chassis = chassis;
            this.card = card;
            this.port = port;
            this.managementIp = managementIp;
        }
    }

    public struct IInterfaceInfo
    {
        public string ipAddress;
        public string prefix;
        public string macAddress;
        public bool isConnectedInterface;
        /// <summary>
        /// VLAN id and priority are long, and no range is enforced on either here.
        /// </summary>
        public long vlanId;
        public long vlanPriority;

        public IInterfaceInfo(string ipAddress, string prefix, string macAddress, bool isConnectedInterface, long vlanId, long vlanPriority)
        {
            this.ipAddress = ipAddress;
            this.prefix = prefix;
            this.macAddress = macAddress;
            this.isConnectedInterface = isConnectedInterface;
            this.vlanId = vlanId;
            this.vlanPriority = vlanPriority;
        }
    }

    public struct IIpV4V6RangeInfo
    {
        public string ipType;
        public string startingIp;
        public string incrementBy;
        public int count;

        public IIpV4V6RangeInfo(string ipType, string startingIp, string incrementBy, int count)
        {
            this.ipType = ipType;
            this.startingIp = startingIp;
            this.incrementBy = incrementBy;
            this.count = count;
        }
    }
}
