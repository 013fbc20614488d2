namespace ixlevik.netmanager {
	/// <summary>
	/// object to wait on
	/// </summary>
	using Middsol.CORBA;
	using Middsol.CORBA.portable;
	using System;

	using Middsol;
	using Middsol.CORBA;
	using Middsol.CORBA.portable;
	using Middsol.PortableServer;
	
	/// <summary>
	/// Skeleton for SyncObject: _invoke decodes each request and calls the matching virtual method,
	/// which a subclass overrides to do the real work.
	/// </summary>
	public abstract class SyncObjectPOA : Middsol.PortableServer.Servant, SyncObjectOperations, Middsol.CORBA.portable.InvokeHandler {		

		public override string[] _all_interfaces(Middsol.PortableServer.POA poa, byte[] objectId) {
			return __ids;
		}

		public SyncObject _this() {
			return SyncObjectHelper.narrow(_this_object());
		}

		public SyncObject _this(ORB orb) {
			return SyncObjectHelper.narrow(_this_object(orb));
		}

		/// <summary>
		/// sets client Id - an alternate way to set it is specify a server option
		/// command line. This command line allows the actual operations to be
		/// performed.
		/// </summary>
		/// <param name="a_id"> a unique id denoting the client. Used in conjunction
		/// with chassis ip addresses to obtain port ownerships.
		/// </param>
		public virtual void SetClientId(string a_id) {
		} // SetClientId

	
		/// <summary>
		/// Waits for completion of asynch operations (pcpu async operations,
		/// stats reads, transfers, etc).
		/// </summary>
		/// <param name="a_timeoutms"> time to wait in ms</param>
		/// <returns> SyncStatus - of the result-done, still waiting, error. </returns>
		/// <exception cref="valdelin.Error"> thrown with appropriate error message if failure</exception>
		public virtual SyncObjectPackage.SyncStatus Wait(int a_timeoutms) {

			// The base class has no result; a servant that does not override Wait replies with
			// status 0, S_COMPLETED_NO_ERROR.
			return default(SyncObjectPackage.SyncStatus);
	    } // Wait

		
		/// <summary>
		/// Waits for completion of asynch operations (pcpu async operations,
		/// stats reads, transfers, etc).
		/// </summary>
		/// <param name="a_timeoutms"> time to wait in ms</param>
		/// <returns> true if done, false if not</returns>
		public virtual bool WaitNoThrow(int a_timeoutms) {

			// Without an override the call always reports the wait as not finished.
			return false;
		} // WaitNoThrow


		/// <summary>
		/// aborts an operation. It is typically used when Wait operation times out
		/// </summary>
		public virtual void Abort() {
		} // Abort

		
		/// <summary>
		/// returns the id of the operation that can be used in SentryLog to track
		/// a particular operation
		/// returns: System.String
		/// </summary>
		public virtual string GetId() {

			// Without an override a null id is written into the reply.
			return null; 
		} // GetId


		/// <summary>
		/// destroy this sync object
		/// </summary>
		public virtual void Destroy() {
			
		} // Destroy


		/// <summary>
		/// get the port list associated with thie sync object
		/// </summary>
		/// <param name="a_ports_out">port list</param>
		public virtual void getPortList(out stPortAddress[] a_ports_out) {
			// The base class leaves the list null; subclasses assign the ports before the reply is
			// written.
			a_ports_out = null;
		} // getPortList	


		/// <summary>
		/// Request arguments are read in the order the client wrote them; adding or reordering
		/// reads breaks compatibility with existing clients.
		/// </summary>
		public OutputStream _invoke(string method, InputStream ins, ResponseHandler resh) {
			OutputStream os = null;
			
			switch(method) {
				
			case "SetClientId": {
				string a_id = ins.read_string();
				SetClientId(a_id);
				os = resh.createReply();
			}
				break;

			case "Wait": {
				// Only valdelin.Error becomes a user exception reply; other exceptions leave this
				// method and are handled by the ORB.
				try {
					int a_timeoutms = ins.read_long();
					ixlevik.netmanager.SyncObjectPackage.SyncStatus _result = Wait(a_timeoutms);
					os = resh.createReply();
					ixlevik.netmanager.SyncObjectPackage.SyncStatusHelper.write(os, _result);
				} catch(valdelin.Error _e) {
					os = resh.createExceptionReply();
					valdelin.ErrorHelper.write(os, _e);
				}
			}
				break;
			
			// Has no catch, so an valdelin.Error thrown here is not sent back as a declared
			// exception.
			case "WaitNoThrow": {
				int a_timeoutms = ins.read_long();
				bool _result = WaitNoThrow(a_timeoutms);
				os = resh.createReply();
				os.write_boolean(_result);
			}
				break;
			
			case "Abort": {
				Abort();
				os = resh.createReply();
			}
				break;
			
			case "GetId": {
				string _result = GetId();
				os = resh.createReply();
				os.write_string(_result);
			}
				break;

			case "Destroy": {
				Destroy();
				os = resh.createReply();
			}
				break;
			
			case "getPortList": {
				stPortAddress[] a_ports_out;
				getPortList(out a_ports_out);

				os = resh.createReply();
				seqPortAddressVectorHelper.write(os, a_ports_out);
			}
				break;

			default:
				// Any operation name not listed here is rejected with BAD_OPERATION.
				throw new Middsol.CORBA.BAD_OPERATION();
			}

			return os;
		}

		private string[] __ids = new string[] {"IDL:ixlevik/netmanager/SyncObject:1.0"};

	} // SyncObjectPOA
}
