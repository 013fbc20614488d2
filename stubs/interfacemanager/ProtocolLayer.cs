// Part of the stand-in for an Interface Manager: a protocol instance loaded on the port CPU.
namespace stubs.interfacemanager
{
    public class ProtocolLayer
    {
        public string id;
        public string protocol;

        public ProtocolLayer(string i_id, string i_protocol)
        {
            id = i_id;
            protocol = i_protocol;
        }
    }
}
