// Part of the stand-in for an Interface Manager: an interface a range added on the port, with its
// MAC address and the IP addresses given to it.
using System.Collections;

namespace stubs.interfacemanager
{
    public class NetworkInterface
    {
        public int id;
        public string mac;
        public bool enabled;
        // The protocol layers the interface rests on: the link layer it was added to and the
        // Ranges layer that added it.
        public string linkLayerId;
        public string rangesLayerId;
        // Address to the id of the IPv4 or IPv6 layer it was given on.
        public Hashtable addresses = new Hashtable();

        public NetworkInterface(int i_id, string i_mac, bool i_enabled, string i_linkLayerId, string i_rangesLayerId)
        {
            id = i_id;
            mac = i_mac;
            enabled = i_enabled;
            linkLayerId = i_linkLayerId;
            rangesLayerId = i_rangesLayerId;
        }
    }
}
