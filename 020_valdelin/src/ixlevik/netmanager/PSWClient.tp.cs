using System.Runtime.CompilerServices;

namespace ixlevik.netmanager
{
    ///<summary>Callback functions.</summary>
    ///<remarks>
    ///  These methods are used for interlogging from the server to clients when 
    ///  state of the ports have been changed for exampe link has been up.
    ///  StateChange takes the changed port states.
    ///</remarks>
    public interface PSWClientOperations 
	{
        /// <summary>
        /// Old and new values are strings; their format depends on a_state, as described at
        /// RegisterPswClient.
        /// </summary>
        void StateChange(stPortAddress a_port, PSWState a_state, string a_oldValue, string a_newValue);
		/// <summary>
		/// Callback used by PswTestCallback to confirm that the server can reach the client.
		/// </summary>
		void AckTestCallback(string a_ip);		
	}
}
