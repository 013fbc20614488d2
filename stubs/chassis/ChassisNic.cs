// Part of the stand-in for a chassis netmanager: the state of one NIC of a port on a multi-NIC
// chassis (its layer 1 configuration and link), as the MultiNic calls set it.
using ixlevik.netmanager.MultiNicPackage;

namespace stubs.chassis
{
    public class ChassisNic
    {
        public int nicId;
        public int linkState = ChassisPort.kLinkDown;
        public string layer1Xml = "";

        public ChassisNic(int i_nicId)
        {
            nicId = i_nicId;
        }

        public stNic ToStNic(ChassisPort i_port)
        {
            return new stNic(nicId, i_port.cardType, linkState, i_port.speed, 1, i_port.physicalType);
        }
    }
}
