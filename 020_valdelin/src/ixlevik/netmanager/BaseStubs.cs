/*
 * Client-side CORBA proxies for three remote interfaces. Each method writes its arguments into a
 * request named after the operation, sends it through the ObjectImpl base, and reads the reply
 * into a return value or out parameters. Every call runs in an endless loop that rebuilds and
 * resends the request when the ORB raises RemarshalException, and it leaves only by returning or
 * throwing. A user exception from the server arrives as ApplicationException: methods that declare
 * valdelin Error decode it from the exception's stream, and the rest turn any id into MARSHAL.
 * Arguments are written and reply fields are read in the exact order the remote operation defines,
 * so any change has to match the server side.
 */
using System;
using valdelin;

namespace ixlevik.netmanager
{
    /// <summary>
    /// Proxy for the ConfigOffChassis interface. Its one operation sends a chassis IP string and
    /// returns the ConfigChassis object reference read from the reply.
    /// </summary>
    public class _ConfigOffChassisStub : Middsol.CORBA.portable.ObjectImpl, ConfigOffChassis
    {
        /// <summary>
        /// Supplies the repository ids that the portable ObjectImpl machinery matches when this
        /// proxy is checked against or narrowed to a type. Here that is only the ConfigOffChassis
        /// id.
        /// </summary>
        public override string[] _ids()
        {
            return ids;
        }
        public ConfigChassis GetRemoteConfigChassis(string a_chassisIp)
        {
            // The loop only repeats after RemarshalException. That catch is empty, so control
            // passes through finally and the whole request is rebuilt and sent again. Every other
            // outcome returns or throws.
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    // Passing true marks the request as expecting a reply, so _invoke waits for
                    // the server's answer and returns the reply stream.
                    Middsol.CORBA.portable.OutputStream _out = base._request("GetRemoteConfigChassis", true);
                    _out.write_string(a_chassisIp);
                    _in = base._invoke(_out);
                    // The reply body is a single object reference, decoded by its helper into a
                    // ConfigChassis proxy.
                    ConfigChassis __result = ConfigChassisHelper.read(_in);
                    return __result;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    // This operation declares no user exceptions, so whatever id the server
                    // reports is wrapped in MARSHAL carrying that id rather than decoded.
                    String _id = _ax.getId();
                    throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    // Runs on return, on throw and on the remarshal retry alike, so each attempt's
                    // reply is handed back before the loop starts again. _in is still null here if
                    // _invoke threw before returning a stream.
                    base._releaseReply(_in);
                }
            }
        }
        /// <summary>
        /// The single repository id this proxy reports through _ids.
        /// </summary>
        private String[] ids = new String[] {"IDL:ixlevik/netmanager/ConfigOffChassis:1.0"};
    }
    /// <summary>
    /// Proxy for MultiNic. Its operations read the NIC list for a port, reset NICs to factory
    /// defaults, push physical XML configuration to NICs, and destroy the remote object.
    /// </summary>
    public class _MultiNicStub : Middsol.CORBA.portable.ObjectImpl, MultiNic
    {
        public override String[] _ids()
        {
            return ids;
        }
        /// <summary>
        /// a_nics is assigned only after a normal reply. If any exception escapes, the method does
        /// not complete, and the caller never reads a value.
        /// </summary>
        public void GetNicVector(stPortAddress a_port, out MultiNicPackage.stNic[] a_nics)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("GetNicVector", true);
                    // The port struct is written field by field through its helper before the
                    // request is sent.
                    stPortAddressHelper.write(_out, a_port);
                    _in = base._invoke(_out);
                    // The whole reply body is one length-prefixed IDL sequence, decoded into a
                    // stNic array.
                    a_nics = MultiNicPackage.seqNicVectorHelper.read(_in);
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    // Only the declared valdelin Error is decoded from the reply stream and
                    // rethrown as a typed exception. Any other user exception id becomes MARSHAL
                    // with that id.
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        // The error is decoded from the exception's own stream, not from _in. _in
                        // was never assigned, because _invoke threw instead of returning.
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        /// <summary>
        /// Sends the NIC address sequence followed by the client string, and returns the SyncObject
        /// reference that the server places in the reply.
        /// </summary>
        public SyncObject SetFactoryDefaults(MultiNicPackage.stNicAddress[] a_nics, String a_client)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("SetFactoryDefaults", true);
                    // The sequence is written before a_client. Reversing the two writes would
                    // misalign every field the server reads.
                    MultiNicPackage.seqNicAddressVectorHelper.write(_out, a_nics);
                    _out.write_string(a_client);
                    _in = base._invoke(_out);
                    SyncObject __result = SyncObjectHelper.read(_in);
                    return __result;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        /// <summary>
        /// The same operation name exists on CPDConfig with different argument types and order.
        /// Each proxy keeps the layout of its own interface.
        /// </summary>
        public void ConfigurePhysical(MultiNicPackage.stNicAddress[] a_ports, String a_xml, String a_client)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    // Argument order here is ports, xml, client. CPDConfig.ConfigurePhysical sends
                    // client first, so the two cannot share marshalling code.
                    Middsol.CORBA.portable.OutputStream _out = base._request("ConfigurePhysical", true);
                    MultiNicPackage.seqNicAddressVectorHelper.write(_out, a_ports);
                    _out.write_string(a_xml);
                    _out.write_string(a_client);
                    _in = base._invoke(_out);
                    // There is no reply body. A normal reply just ends the call, and only an
                    // exception carries information back.
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        /// <summary>
        /// Sends an empty request and waits for the reply.
        /// </summary>
        public void Destroy()
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("Destroy", true);
                    _in = base._invoke(_out);
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    // Destroy declares no user exceptions, so even a valdelin Error id ends up as
                    // MARSHAL here, unlike the other MultiNic calls.
                    String _id = _ax.getId();
                    throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        /// <summary>
        /// The single repository id this proxy reports through _ids.
        /// </summary>
        private String[] ids = new String[] {"IDL:ixlevik/netmanager/MultiNic:1.0"};
    }
    /// <summary>
    /// Proxy for CPDConfig, covering version, management NIC list, hostname, DNS server, per-NIC
    /// DHCP or static IP settings, kernel crash dump, physical XML configuration and Destroy. Every
    /// operation except Destroy sends the a_client string as its first argument.
    /// </summary>
    public class _CPDConfigStub : Middsol.CORBA.portable.ObjectImpl, CPDConfig
    {
        public override String[] _ids()
        {
            return ids;
        }
        public String GetVersion(String a_client)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("GetVersion", true);
                    _out.write_string(a_client);
                    _in = base._invoke(_out);
                    // The reply holds one string, which is the version text returned to the
                    // caller.
                    String __result = _in.read_string();
                    return __result;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        /// <summary>
        /// Returns its list through an out array rather than a return value. The array is only set
        /// once the reply has been read.
        /// </summary>
        public void GetManagementNicVector(String a_client, out int[] a_nics)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("GetManagementNicVector", true);
                    _out.write_string(a_client);
                    _in = base._invoke(_out);
                    // longListHelper decodes a sequence of 32-bit IDL longs into int[].
                    // ConfigurePhysical below uses the same helper to write its NIC list.
                    a_nics = longListHelper.read(_in);
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        public void SetHostname(String a_client, String a_hostname)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("SetHostname", true);
                    _out.write_string(a_client);
                    // Client comes before hostname. Both are strings, so swapping them would still
                    // marshal without error but would deliver each value to the wrong parameter.
                    _out.write_string(a_hostname);
                    _in = base._invoke(_out);
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        public void GetHostname(String a_client, out String a_hostname)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("GetHostname", true);
                    _out.write_string(a_client);
                    _in = base._invoke(_out);
                    // The hostname comes back as the only reply field.
                    a_hostname = _in.read_string();
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        public void SetDnsServer(String a_client, int a_dnsServer)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("SetDnsServer", true);
                    _out.write_string(a_client);
                    // write_long sends all 32 bits of the int, because IDL long and C# int have
                    // the same width, so no value is cut short.
                    _out.write_long(a_dnsServer);
                    _in = base._invoke(_out);
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        public void GetDnsServer(String a_client, out int a_dnsServer)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("GetDnsServer", true);
                    _out.write_string(a_client);
                    _in = base._invoke(_out);
                    // The reply is a single long read straight into the out parameter.
                    a_dnsServer = _in.read_long();
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        public void SetDhcp(String a_client, int a_nicid)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("SetDhcp", true);
                    _out.write_string(a_client);
                    // Only the NIC id follows the client string. No address fields are sent for
                    // DHCP.
                    _out.write_long(a_nicid);
                    _in = base._invoke(_out);
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        /// <summary>
        /// The IP, netmask and gateway travel as plain ints. This stub does not check or convert
        /// them.
        /// </summary>
        public void SetStaticIp(String a_client, int a_nicid, int a_ip, int a_netmask, int a_gateway)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("SetStaticIp", true);
                    // Five values are written in fixed order: client, NIC id, IP, netmask,
                    // gateway. Because the encoding is positional, swapping any two int writes
                    // would marshal cleanly but hand values to the wrong parameters.
                    _out.write_string(a_client);
                    _out.write_long(a_nicid);
                    _out.write_long(a_ip);
                    _out.write_long(a_netmask);
                    _out.write_long(a_gateway);
                    _in = base._invoke(_out);
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        /// <summary>
        /// Takes a NIC id and fills four out parameters from one reply.
        /// </summary>
        public void GetIpSettings(String a_client, int a_nicid, out bool a_dhcp, out int a_ip, out int a_netmask, out int a_gateway)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("GetIpSettings", true);
                    _out.write_string(a_client);
                    _out.write_long(a_nicid);
                    _in = base._invoke(_out);
                    // Reply fields are read positionally, a boolean flag followed by three longs,
                    // in the same order as the out parameters. All four are read whatever the
                    // flag's value, so the address fields are filled even when the flag is true.
                    a_dhcp = _in.read_boolean();
                    a_ip = _in.read_long();
                    a_netmask = _in.read_long();
                    a_gateway = _in.read_long();
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        public void GetKernelCrashDump(String a_client, out String a_crashDump)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("GetKernelCrashDump", true);
                    _out.write_string(a_client);
                    _in = base._invoke(_out);
                    // The crash dump comes back as one string, read whole from the reply.
                    a_crashDump = _in.read_string();
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        /// <summary>
        /// Sends client, the NIC id list, then the XML text, the reverse of MultiNic's layout,
        /// where the XML precedes the client.
        /// </summary>
        public void ConfigurePhysical(String a_client, int[] a_nics, String a_xml)
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("ConfigurePhysical", true);
                    _out.write_string(a_client);
                    // The NIC id array is written as a length-prefixed sequence of longs by the
                    // same helper that GetManagementNicVector reads with.
                    longListHelper.write(_out, a_nics);
                    _out.write_string(a_xml);
                    _in = base._invoke(_out);
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    String _id = _ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0")) {
                        throw valdelin.ErrorHelper.read(_ax.getInputStream());
                    } else throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        /// <summary>
        /// Sends an empty request and waits for the reply.
        /// </summary>
        public void Destroy()
        {
            for (;;) {
                Middsol.CORBA.portable.InputStream _in = null;
                try {
                    Middsol.CORBA.portable.OutputStream _out = base._request("Destroy", true);
                    _in = base._invoke(_out);
                    return;
                } catch (Middsol.CORBA.portable.RemarshalException _rx) {
                } catch (Middsol.CORBA.portable.ApplicationException _ax) {
                    // Any user exception id becomes MARSHAL here, including the valdelin Error
                    // that the other CPDConfig operations decode.
                    String _id = _ax.getId();
                    throw new Middsol.CORBA.MARSHAL(_id);
                } finally {
                    base._releaseReply(_in);
                }
            }
        }
        /// <summary>
        /// The single repository id this proxy reports through _ids.
        /// </summary>
        private String[] ids = new String[] {"IDL:ixlevik/netmanager/CPDConfig:1.0"};
    }
}
