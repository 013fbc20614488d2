// Part of the stand-in for a chassis netmanager: the state of one port (owner, link, transmit,
// capture, latency, installed packages), as the netmanager calls set it, the address of its
// port CPU and its NICs.
using System.Collections;
using ixlevik.netmanager;

namespace stubs.chassis
{
    public class ChassisPort
    {
        // Link states as the netmanager reports them: 0 down, 1 up.
        public const int kLinkDown = 0;
        public const int kLinkUp = 1;

        public int cardId;
        public int portId;
        public string cardType;
        public Layer1Type physicalType;
        public string owner = "";
        public int linkState = kLinkDown;
        public bool transmitting = false;
        public bool capturing = false;
        public bool latency = false;
        public string layer1Xml = "";
        public ArrayList packages = new ArrayList();
        public ArrayList nics = new ArrayList();
        public string managementIp;

        public ChassisPort(int i_cardId, int i_portId, string i_cardType, Layer1Type i_physicalType, string i_managementIp)
        {
            managementIp = i_managementIp;
            cardId = i_cardId;
            portId = i_portId;
            cardType = i_cardType;
            physicalType = i_physicalType;
        }

        public int speed
        {
            get { return (physicalType == Layer1Type.GigabitEthernetGenericType) ? 1000 : 100; }
        }

        public stPort ToStPort()
        {
            return new stPort(portId, cardType, owner, linkState, speed, 1, managementIp, physicalType);
        }
    }
}
