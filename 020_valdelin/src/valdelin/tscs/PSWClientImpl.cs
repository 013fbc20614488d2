using System;
using ixlevik.netmanager;
using valdelin.ct;

namespace valdelin.tscs
{
    /// <summary>
    /// The server's port state callback for one PortWatch on one chassis: the chassis' netmanager
    /// calls StateChange for the ports the watch registered, and the watch raises its
    /// StateChanged event.
    /// </summary>
    public class PSWClientImpl : PSWClientPOA
    {
        private PortWatch m_portWatch;

        public PSWClientImpl(PortWatch i_portWatch)
        {
            m_portWatch = i_portWatch;
        }

        public override void StateChange(stPortAddress a_port, PSWState a_state, string a_oldValue, string a_newValue)
        {
            m_portWatch.OnStateChange(a_port, a_state, a_oldValue, a_newValue);
        }

        /// <summary>
        /// Answer to PswTestCallback: the chassis reached this server.
        /// </summary>
        public override void AckTestCallback(string a_ip)
        {
            Services.Log.Write(Log.eLevel.kTrace, "PSW: Test callback acknowledged for {0}", a_ip);
        }
    }
}
