// Part of the stand-in for a chassis netmanager: the SyncObject a reset, defaults or package call
// hands out. The stand-in does the work before it replies, so Wait finds it completed;
// getPortList gives the ports the operation failed on (none).
using ixlevik.netmanager;
using ixlevik.netmanager.SyncObjectPackage;

namespace stubs.chassis
{
    public class SyncOperation : SyncObjectPOA
    {
        private static int ms_nextId = 0;
        private string m_id;
        private string m_clientId = "";
        private byte[] m_objectId;
        private SyncStatus m_status;
        private stPortAddress[] m_failedPorts;

        public SyncOperation(SyncStatus i_status, stPortAddress[] i_failedPorts)
        {
            m_status = i_status;
            m_failedPorts = i_failedPorts;
            m_id = "op" + System.Threading.Interlocked.Increment(ref ms_nextId);
        }

        /// <summary>
        /// Activates the operation and gives its reference.
        /// </summary>
        public SyncObject Activate()
        {
            m_objectId = _default_POA().activate_object(this);
            return _this();
        }

        public override void SetClientId(string a_id)
        {
            m_clientId = a_id;
        }

        public override SyncStatus Wait(int a_timeoutms)
        {
            return m_status;
        }

        public override bool WaitNoThrow(int a_timeoutms)
        {
            return m_status != SyncStatus.S_RUNNING;
        }

        public override void Abort()
        {
            if (m_status == SyncStatus.S_RUNNING)
                m_status = SyncStatus.S_ABORTED;
        }

        public override string GetId()
        {
            return m_id;
        }

        public override void Destroy()
        {
            _default_POA().deactivate_object(m_objectId);
        }

        public override void getPortList(out stPortAddress[] a_ports_out)
        {
            a_ports_out = m_failedPorts;
        }
    }
}
