/*
 * Client proxy for a remote SyncObject, the handle returned by the DodObject download and delete
 * calls. A caller can label it with SetClientId, block on it with Wait or WaitNoThrow, cancel it
 * with Abort, read its id and port list, and release it with Destroy. Each method is one blocking
 * request and reply, and RemarshalException resends it. Only Wait decodes the valdelin Error id;
 * every other method turns each user exception into MARSHAL.
 */
using System;

namespace ixlevik.netmanager
{
    public class _SyncObjectStub : Middsol.CORBA.portable.ObjectImpl, SyncObject
    {
        public override string[] _ids()
        {
            return ids;
        }

		/// <summary>
		/// Sends the client id string to the remote object; nothing is returned.
		/// </summary>
		public void SetClientId(string a_id)
		{
			while (true)
			{
				Middsol.CORBA.portable.InputStream in_Renamed = null;
				try
				{
					Middsol.CORBA.portable.OutputStream out_Renamed = _request("SetClientId", true);
					out_Renamed.write_string(a_id);
					in_Renamed = _invoke(out_Renamed);
					return;
				}
				catch (Middsol.CORBA.portable.RemarshalException )
				{
					continue;
				}
				catch (Middsol.CORBA.portable.ApplicationException ax)
				{
					String _id = ax.getId();
					throw new Middsol.CORBA.MARSHAL(_id);
				}
				finally
				{
					this._releaseReply(in_Renamed);
				}
			}
		} // SetClientId

        /// <summary>
        /// Blocks until the server replies, so the local call lasts about as long as the remote
        /// wait for the given timeout.
        /// </summary>
        public SyncObjectPackage.SyncStatus Wait(int a_timeoutms)
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("Wait", true);
                    // The timeout goes out as a 32-bit IDL long, so it matches the int parameter
                    // exactly.
                    out_Renamed.write_long(a_timeoutms);
                    in_Renamed = _invoke(out_Renamed);
                    // SyncStatusHelper decodes the SyncStatus enum from the reply, and this value
                    // is the whole outcome of the wait.
                    SyncObjectPackage.SyncStatus __result = SyncObjectPackage.SyncStatusHelper.read(in_Renamed);
                    return __result;
                }
                catch (Middsol.CORBA.portable.RemarshalException )
                {
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    String _id = ax.getId();
                    // Only the valdelin Error id is decoded into a typed exception; any other id
                    // becomes a MARSHAL exception.
                    if (_id.Equals("IDL:valdelin/Error:1.0"))
                        throw valdelin.ErrorHelper.read(ax.getInputStream());
                    else
                        throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    this._releaseReply(in_Renamed);
                }
            }
        } // wait

		/// <summary>
		/// Unlike Wait, remote failures are not mapped to valdelin Error here; the outcome comes
		/// back as a boolean and any application exception becomes MARSHAL.
		/// </summary>
		public bool WaitNoThrow(int a_timeoutms)
		{
			// Same request shape as Wait, with a single timeout argument under a different
			// operation name.
			while (true)
			{
				Middsol.CORBA.portable.InputStream in_Renamed = null;
				try
				{
					Middsol.CORBA.portable.OutputStream out_Renamed = _request("WaitNoThrow", true);
					out_Renamed.write_long(a_timeoutms);
					in_Renamed = _invoke(out_Renamed);
					// read_boolean decodes the single result value, and the reply is released
					// afterwards in finally.
					bool __result = in_Renamed.read_boolean();
					return __result;
				}
				catch (Middsol.CORBA.portable.RemarshalException)
				{
					continue;
				}
				catch (Middsol.CORBA.portable.ApplicationException ax)
				{
					String _id = ax.getId();
					throw new Middsol.CORBA.MARSHAL(_id);
				}
                finally
                {
                    this._releaseReply(in_Renamed);
                }
            }
		} // WaitNoThrow
    

        /// <summary>
        /// Carries no arguments; after it succeeds, the outcome seen by later Wait calls is up to
        /// the server.
        /// </summary>
        public void Abort()
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("Abort", true);
                    in_Renamed = _invoke(out_Renamed);
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException _exception)
                {
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    String _id = ax.getId();
                    throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    this._releaseReply(in_Renamed);
                }
            }
        }

        public string GetId()
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("GetId", true);
                    in_Renamed = _invoke(out_Renamed);
                    // read_string decodes the id before the reply is released.
                    string __result = in_Renamed.read_string();
		            return __result;
                }
                catch (Middsol.CORBA.portable.RemarshalException _exception)
                {
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    String _id = ax.getId();
                    throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    this._releaseReply(in_Renamed);
                }
            }
        }

        public void Destroy()
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("Destroy", true);
                    in_Renamed = _invoke(out_Renamed);
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException _exception)
                {
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    String _id = ax.getId();
                    throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    this._releaseReply(in_Renamed);
                }
            }
		}
		
		/// <summary>
		/// a_ports_out is assigned from the reply on the success path; when the call throws, the
		/// method exits without a value.
		/// </summary>
		public void getPortList(out stPortAddress[] a_ports_out)
		{
			while (true)
			{
				Middsol.CORBA.portable.InputStream in_Renamed = null;
				try
				{
					Middsol.CORBA.portable.OutputStream out_Renamed = _request("getPortList", true);
					in_Renamed = _invoke(out_Renamed);
					// seqPortAddressVectorHelper decodes the whole port sequence in one read.
					a_ports_out = seqPortAddressVectorHelper.read(in_Renamed);
					return;
				}
				catch (Middsol.CORBA.portable.RemarshalException)
				{
					continue;
				}
				catch (Middsol.CORBA.portable.ApplicationException ax)
				{
					String _id = ax.getId();
					throw new Middsol.CORBA.MARSHAL(_id);
				}
				finally
				{
					this._releaseReply(in_Renamed);
				}
			}
		} // getPortList 
		
        /// <summary>
        /// The single repository id this proxy reports through _ids.
        /// </summary>
        private string[] ids = new string[] { "IDL:ixlevik/netmanager/SyncObject:1.0" };
    } // SyncObjectStub
}
