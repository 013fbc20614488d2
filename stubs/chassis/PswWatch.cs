// Part of the stand-in for a chassis netmanager: a registered port state watch client, the state
// mask it asked for (bit 1 << PSWState) and the ports it watches.
using System.Collections;
using ixlevik.netmanager;

namespace stubs.chassis
{
    public class PswWatch
    {
        public PSWClient client;
        public string clientId;
        public bool needInitialValues;
        public int stateMask = 0;
        public ArrayList ports = new ArrayList();

        public PswWatch(PSWClient i_client, string i_clientId, bool i_needInitialValues)
        {
            client = i_client;
            clientId = i_clientId;
            needInitialValues = i_needInitialValues;
        }

        public bool Watches(stPortAddress i_port, PSWState i_state)
        {
            if ((stateMask & (1 << (int)i_state)) == 0)
                return false;
            foreach (stPortAddress port in ports)
            {
                if (port.cardId == i_port.cardId && port.portId == i_port.portId)
                    return true;
            }
            return false;
        }
    }
}
