namespace ixlevik.netmanager {
	using Middsol.CORBA;
	using Middsol.CORBA.portable;

	using Middsol;
	using Middsol.CORBA;
	using Middsol.CORBA.portable;
	using Middsol.PortableServer;
	
	/// <summary>
	/// Skeleton for the client-side callback object; the server calls it when a port state changes.
	/// </summary>
	public abstract class PSWClientPOA : Middsol.PortableServer.Servant, PSWClientOperations, Middsol.CORBA.portable.InvokeHandler {		

		public override string[] _all_interfaces(Middsol.PortableServer.POA poa, byte[] objectId) {
			return __ids;
		}

		public PSWClient _this() {
			return PSWClientHelper.narrow(_this_object());
		}

		public PSWClient _this(ORB orb) {
			return PSWClientHelper.narrow(_this_object(orb));
		}

		/// <summary>
		/// a call back to handle state transition events.
		/// </summary>
		/// <param name="a_port"> port struct (chassis, card, port)</param>
		/// <param name="a_state"> state it transitioned to.</param>
		/// <param name="a_oldValue"> the value of the state before this callback.</param>
		/// <param name="a_newValue"> the value around which swp variation happened.</param>
		public virtual void StateChange(stPortAddress a_port, PSWState a_state, string a_oldValue, string a_newValue) {
		} // StateChange


		/// <summary>
		/// a call back to acknowledge a test event.
		/// </summary>
		/// <param name="a_ip"> .ip address of the chassis. If it is 5.5.5.5, it is done by
		/// the server object. Else, it should be the chassis ip address.</param>
		public virtual void AckTestCallback(string a_ip) {

		} // AckTestCallback


		/// <summary>
		/// Reads the port, the state and then the old and new values, the order in which they are
		/// written by the caller.
		/// </summary>
		public OutputStream _invoke(string method, InputStream ins, ResponseHandler resh) {
			OutputStream os = null;
			
			switch(method) {
				
			case "StateChange": {
				stPortAddress a_port = stPortAddressHelper.read(ins);
				ixlevik.netmanager.PSWState a_state = PSWStateHelper.read(ins);
				string a_oldValue = ins.read_string();
				string a_newValue = ins.read_string();
				StateChange(a_port, a_state, a_oldValue, a_newValue);
				os = resh.createReply();
			}
				break;

			case "AckTestCallback": {
				string a_ip = ins.read_string();
				AckTestCallback(a_ip);
				os = resh.createReply();
			}
				break;

			default:
				// Any other operation name is rejected with BAD_OPERATION.
				throw new Middsol.CORBA.BAD_OPERATION();
			}

			return os;
		}

		private string[] __ids = new string[] {"IDL:ixlevik/netmanager/PSWClient:1.0"};

	} // PSWClientPOA
}
