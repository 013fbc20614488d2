/*
 * Receives remote requests for the DodObject interface and turns each into a call on one of its
 * virtual methods. _invoke looks up the operation name in a static table built on first use and
 * reads the arguments from the request stream in wire order. It then calls the matching method and
 * writes either the reply or, for a valdelin.Error, an exception reply. The methods here do
 * nothing or return null, so a concrete servant derives from this class and overrides them.
 * _all_interfaces and _this give the ORB the repository id and a typed reference for the servant.
 */
namespace ixlevik.netmanager {
	/// <summary>
	/// Methods that transfer data to ports
	/// </summary>
	using Middsol.CORBA;
	using Middsol.CORBA.portable;
	using System.Collections;

	using Middsol;
	using Middsol.CORBA;
	using Middsol.CORBA.portable;
	using Middsol.PortableServer;

	public abstract class DodObjectPOA : Servant, DodObjectOperations, InvokeHandler {
		/// <summary>
		/// Maps each operation name to its case number in _invoke's switch; it is shared by all
		/// instances and filled on the first call.
		/// </summary>
		private static Hashtable __ops;

		public OutputStream _invoke(string method, InputStream _in, ResponseHandler reply) {
			// The table is filled in a local and only then assigned, so __ops is read either as
			// null or fully filled.
			if(__ops == null) {
				// A capacity of 20 with a load factor of 0.5 holds the nine entries without
				// growing.
				Hashtable _tempOps = new Hashtable(20, 0.5f);
				_tempOps.Add ("GenericFileUpload", 0);
				_tempOps.Add ("BeginUpload", 1);
				_tempOps.Add ("UpLoad", 2);
				_tempOps.Add ("EndUpload", 3);
				_tempOps.Add ("DownLoadPackagesToPorts", 4);
				_tempOps.Add ("DeletePackagesFromPorts", 5);
				_tempOps.Add ("DeletePackagesFromPorts_V2", 6);
				_tempOps.Add ("DownLoadPackagesToPortsWithStatusCheck", 7);
				_tempOps.Add ("Destroy", 8);
				__ops = _tempOps;
			}

			OutputStream __out = null;
			// A null or unknown name gives -1 and falls to default; for example "UpLoad" maps to 2
			// and reaches the segment read.
			switch((method != null && __ops[method] != null) ? (int)__ops[method] : -1) {
				case 0: {
					try {
					// Arguments must be read in the order the caller wrote them; swapping these
					// two reads would swap the path and the file name.
					string a_chassisPath = _in.read_string();
					string a_fileNameWithExt = _in.read_string();
						GenericFileUpload(a_chassisPath, a_fileNameWithExt);
						__out = reply.createReply();
					} catch(valdelin.Error __ex) {
						__out = reply.createExceptionReply();
						valdelin.ErrorHelper.write(__out,__ex);
					}
				}
				break;
				
				case 1: {
					try {
						string a_packageName = _in.read_string();
						BeginUpload(a_packageName);
						__out = reply.createReply();
					} catch(valdelin.Error __ex) {
						__out = reply.createExceptionReply();
						valdelin.ErrorHelper.write(__out,__ex);
					}
				}
				break;
				
				case 2: {
					try {
						byte[] a_segment = FileSegmentHelper.read(_in);
						UpLoad(a_segment);
						__out = reply.createReply();
					} catch(valdelin.Error __ex) {
						__out = reply.createExceptionReply();
						valdelin.ErrorHelper.write(__out,__ex);
					}
				}
				break;
				
				case 3: {
					try {
						EndUpload();
						__out = reply.createReply();
					} catch(valdelin.Error __ex) {
						__out = reply.createExceptionReply();
						valdelin.ErrorHelper.write(__out,__ex);
					}
				}
				break;
				
				case 4: {
					try {
						string[] a_packages = stringListHelper.read(_in);
						stPortAddress[] a_ports = seqPortAddressVectorHelper.read(_in);
						// read_long reads a 32-bit CORBA long, which matches the int parameter.
						int a_timeOut = _in.read_long();
						ixlevik.netmanager.SyncObject _th_result =
							DownLoadPackagesToPorts(a_packages, a_ports, a_timeOut);
						__out = reply.createReply();
						// The result is written only after createReply, so it follows the normal
						// reply header.
						ixlevik.netmanager.SyncObjectHelper.write(__out, _th_result);
					} catch(valdelin.Error __ex) {
						__out = reply.createExceptionReply();
						valdelin.ErrorHelper.write(__out,__ex);
					}
				}
				break;
				
				case 5: {
					try {
						string[] a_packages = stringListHelper.read(_in);
						ixlevik.netmanager.SyncObject _th_result =
							DeletePackagesFromPorts(a_packages);
						__out = reply.createReply();
						ixlevik.netmanager.SyncObjectHelper.write(__out, _th_result);
					} catch(valdelin.Error __ex) {
						__out = reply.createExceptionReply();
						valdelin.ErrorHelper.write(__out,__ex);
					}
				}
				break;
				
				case 6: {
					try {
						string[] a_packages = stringListHelper.read(_in);
						stPortAddress[] a_ports = seqPortAddressVectorHelper.read(_in);
						ixlevik.netmanager.SyncObject _th_result =
							DeletePackagesFromPorts_V2(a_packages, a_ports);
						__out = reply.createReply();
						ixlevik.netmanager.SyncObjectHelper.write(__out, _th_result);
					} catch(valdelin.Error __ex) {
						__out = reply.createExceptionReply();
						valdelin.ErrorHelper.write(__out,__ex);
					}
				}
				break;
				
				case 7: {
					try {
						string[] a_packages = stringListHelper.read(_in);
						stPortAddress[] a_ports = seqPortAddressVectorHelper.read(_in);
						int a_timeOut = _in.read_long();
						ixlevik.netmanager.SyncObject _th_result =
							DownLoadPackagesToPortsWithStatusCheck(a_packages, a_ports, a_timeOut);
						__out = reply.createReply();
						ixlevik.netmanager.SyncObjectHelper.write(__out, _th_result);
					} catch(valdelin.Error __ex) {
						__out = reply.createExceptionReply();
						valdelin.ErrorHelper.write(__out,__ex);
					}
				}
				break;
				
				case 8: {
					// Unlike the other cases, this one has no catch, so a valdelin.Error from
					// Destroy is not sent back as a declared exception.
					Destroy();
					__out = reply.createReply();
				}
				break;
				
				default:
					// Thrown for any operation name missing from __ops, including null.
					throw new Middsol.CORBA.BAD_OPERATION();
			}
				return __out;
		} // _invoke
		
		public override string[] _all_interfaces(Middsol.PortableServer.POA poa, byte[] objectId) {
			// Returns the single repository id held in __ids, whatever the POA or object id.
			return __ids;
		}
		
		public DodObject _this() {
			// Narrows the servant's object reference to the DodObject interface.
			return DodObjectHelper.narrow(_this_object());
		}
		
		public DodObject _this(ORB orb) {
			return DodObjectHelper.narrow(_this_object(orb));
		}

		public virtual void GenericFileUpload(string a_chassisPath, string a_fileNameWithExt) {
		} // GenericFileUpload

		public virtual void BeginUpload(string a_packageName) {
		} // BeginUpload

		public virtual void UpLoad(byte[] a_segment) {
		} // UpLoad

		public virtual void EndUpload() {
		} // EndUpload

		/// <summary>
		/// The base version returns null; a concrete servant overrides it to return the object the
		/// caller waits on.
		/// </summary>
		public virtual SyncObject DownLoadPackagesToPorts(string[] a_packages, stPortAddress[] a_ports, int a_timeOut) {
			return null;
		} // DownLoadPackagesToPorts

		public virtual SyncObject DeletePackagesFromPorts(string[] a_packages) {
			return null;
		} // DeletePackagesFromPorts

		public virtual SyncObject DeletePackagesFromPorts_V2(string[] a_packages, stPortAddress[] a_ports) {
			return null;
		} // DeletePackagesFromPorts_V2

		public virtual SyncObject DownLoadPackagesToPortsWithStatusCheck(string[] a_packages, stPortAddress[] a_ports, int a_timeOut) {
			return null;
		} // DownLoadPackagesToPortsWithStatusCheck

		public virtual void Destroy() {
		} // Destroy

		/// <summary>
		/// This is the repository id that _all_interfaces reports for every object id.
		/// </summary>
		private static string[] __ids = {"IDL:ixlevik/netmanager/DodObject:1.0"};

	} // DodObjectPOA
}
