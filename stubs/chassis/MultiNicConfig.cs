// Stand-in for the MultiNic object of a multi-NIC chassis' hardware manager: lists the NICs of
// each port of the ChassisNetManager, and sets their layer 1 configuration (which brings the
// link up) and their factory defaults (which drop it and take the link down).
using ixlevik.netmanager;
using ixlevik.netmanager.MultiNicPackage;
using ixlevik.netmanager.SyncObjectPackage;

namespace stubs.chassis
{
    public class MultiNicConfig : MultiNicPOA
    {
        private ChassisNetManager m_chassis;

        public MultiNicConfig(ChassisNetManager i_chassis)
        {
            m_chassis = i_chassis;
        }

        /// <summary>
        /// Every address must name a NIC of this chassis, or nothing is done.
        /// </summary>
        private ChassisNic[] nics(stNicAddress[] i_addresses)
        {
            ChassisNic[] result = new ChassisNic[i_addresses.Length];
            for (int i = 0; i < i_addresses.Length; i++)
            {
                stNicAddress a = i_addresses[i];
                foreach (ChassisNic nic in m_chassis.port(new stPortAddress(a.chassisIp, a.cardId, a.portId)).nics)
                {
                    if (nic.nicId == a.nicId)
                        result[i] = nic;
                }
                if (result[i] == null)
                    throw ChassisNetManager.error("Valdelin.NetManagerProxy.InvalidPorts",
                                                  string.Format("{0};{1};{2};{3}", a.chassisIp, a.cardId, a.portId, a.nicId));
            }
            return result;
        }

        public override void GetNicVector(stPortAddress a_port, out stNic[] a_nics)
        {
            lock (m_chassis)
            {
                ChassisPort port = m_chassis.port(a_port);
                a_nics = new stNic[port.nics.Count];
                for (int i = 0; i < a_nics.Length; i++)
                    a_nics[i] = ((ChassisNic)port.nics[i]).ToStNic(port);
            }
        }

        public override SyncObject SetFactoryDefaults(stNicAddress[] a_nics, string a_client)
        {
            lock (m_chassis)
            {
                foreach (ChassisNic nic in nics(a_nics))
                {
                    nic.layer1Xml = "";
                    nic.linkState = ChassisPort.kLinkDown;
                }
            }
            return new SyncOperation(SyncStatus.S_COMPLETED_NO_ERROR, new stPortAddress[0]).Activate();
        }

        public override void ConfigurePhysical(stNicAddress[] a_ports, string a_xml, string a_client)
        {
            lock (m_chassis)
            {
                foreach (ChassisNic nic in nics(a_ports))
                {
                    nic.layer1Xml = a_xml;
                    nic.linkState = ChassisPort.kLinkUp;
                }
            }
        }
    }
}
