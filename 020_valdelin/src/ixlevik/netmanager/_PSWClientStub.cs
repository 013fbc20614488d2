/*
 * Client proxy for invoking the remote PSWClient callback interface: StateChange reports a port's
 * state transition with its old and new values, and AckTestCallback sends an IP string. Both
 * methods wait for a reply, resend on RemarshalException, and turn every user exception into
 * MARSHAL carrying its repository id.
 */
using System;

namespace ixlevik.netmanager
{
    public class _PSWClientStub : Middsol.CORBA.portable.ObjectImpl, PSWClient
    {
        public override string[] _ids()
        {
            return ids;
        }

        /// <summary>
        /// Nothing is read back, so the caller learns only that the receiver accepted the
        /// notification.
        /// </summary>
        public void StateChange(stPortAddress a_port, PSWState a_state, string a_oldValue, string a_newValue)
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("StateChange", true);
                    // The wire order is port, state, old value, new value, and the receiver reads
                    // them by position.
                    stPortAddressHelper.write(out_Renamed, a_port);
                    ixlevik.netmanager.PSWStateHelper.write(out_Renamed, a_state);
                    out_Renamed.write_string(a_oldValue);
                    out_Renamed.write_string(a_newValue);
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
                    // No user exception is decoded here, so an error raised by the receiver
                    // arrives as MARSHAL.
                    throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    this._releaseReply(in_Renamed);
                }
            }
        } // StateChange

        public void AckTestCallback(string a_ip)
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("AckTestCallback", true);
                    // The IP is sent as a plain string, with no format check on this side.
                    out_Renamed.write_string(a_ip);
                    in_Renamed = _invoke(out_Renamed);
                    return ;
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
        }

        /// <summary>
        /// The single repository id this proxy reports through _ids.
        /// </summary>
        private string[] ids = new string[] { "IDL:ixlevik/netmanager/PSWClient:1.0" };
    } // PSWClientStub
}
