// Part of the stand-in for a chassis' CPDConfig object: the settings of one management NIC of
// the machine (DHCP or a static address, netmask and gateway, and its layer 1 configuration), as
// the CPDConfig calls set them.
namespace stubs.chassis
{
    public class ManagementNic
    {
        public int nicId;
        public bool dhcp = true;
        public int ip = 0;
        public int netmask = 0;
        public int gateway = 0;
        public string layer1Xml = "";

        public ManagementNic(int i_nicId)
        {
            nicId = i_nicId;
        }
    }
}
