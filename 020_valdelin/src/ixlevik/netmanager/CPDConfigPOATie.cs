/*
 * Exposes a CPDConfigOperations implementation as a CORBA servant. It inherits the CPDConfigPOA
 * skeleton and forwards every overridden operation, with its arguments unchanged, to the object
 * held in _impl. Apart from that delegate and an optional POA, the tie holds no state, and each
 * call reads _impl at the moment it runs. Results, out parameters and exceptions from the delegate
 * reach the skeleton untouched, because no method here catches or transforms anything.
 */
namespace ixlevik.netmanager {
using Middsol.CORBA;
using Middsol.PortableServer;

  public class CPDConfigPOATie : CPDConfigPOA
  {
    /// <summary>
    /// Every forwarded call goes through this field. If a null impl was passed to the constructor
    /// or assigned through _delegate, each operation throws NullReferenceException.
    /// </summary>
    private CPDConfigOperations _impl = null;
    private POA _poa_tie = null;

    public CPDConfigPOATie(CPDConfigOperations impl) {
      _impl = impl;
    }
    public CPDConfigPOATie(CPDConfigOperations impl, POA poa) {
      _impl = impl;
      _poa_tie = poa;
    }
    public CPDConfigOperations _delegate {
      get {
        return _impl;
      }
      set {
        _impl = value;
      }
    }
    /// <summary>
    /// Returns the POA given to the two-argument constructor. When none was given, or null was
    /// passed, it falls back to whatever the base skeleton reports.
    /// </summary>
    public override POA _default_POA() {
      if (_poa_tie != null)
        return _poa_tie;
      else
        return base._default_POA();
    }

    public override string GetVersion(string a_client) {
      string _ret = _impl.GetVersion(a_client);
      return _ret;
    }

    public override void GetManagementNicVector(string a_client, out int[] a_nics) {

         _impl.GetManagementNicVector(a_client, out a_nics);
         return;
    }

    public override void SetHostname(string a_client, string a_hostname) {
         _impl.SetHostname(a_client, a_hostname);
         return;
    }

    public override void GetHostname(string a_client, out string a_hostname) {

         _impl.GetHostname(a_client, out a_hostname);
         return;
    }

    public override void SetDnsServer(string a_client, int a_dnsServer) {
         _impl.SetDnsServer(a_client, a_dnsServer);
         return;
    }

    public override void GetDnsServer(string a_client, out int a_dnsServer) {

         _impl.GetDnsServer(a_client, out a_dnsServer);
         return;
    }

    public override void SetDhcp(string a_client, int a_nicid) {
         _impl.SetDhcp(a_client, a_nicid);
         return;
    }

    public override void SetStaticIp(string a_client, int a_nicid, int a_ip, int a_netmask, int a_gateway) {
         _impl.SetStaticIp(a_client, a_nicid, a_ip, a_netmask, a_gateway);
         return;
    }

    public override void GetIpSettings(string a_client, int a_nicid, out bool a_dhcp, out int a_ip, out int a_netmask, out int a_gateway) {

         _impl.GetIpSettings(a_client, a_nicid, out a_dhcp, out a_ip, out a_netmask, out a_gateway);
         return;
    }

    public override void GetKernelCrashDump(string a_client, out string a_crashDump) {

         _impl.GetKernelCrashDump(a_client, out a_crashDump);
         return;
    }

    /// <summary>
    /// Here the client string comes first and the xml last, unlike
    /// ConfigChassisPOATie.ConfigurePhysical. The arguments are passed to the delegate in this same
    /// order.
    /// </summary>
    public override void ConfigurePhysical(string a_client, int[] a_nics, string a_xml) {
         _impl.ConfigurePhysical(a_client, a_nics, a_xml);
         return;
    }

    public override void Destroy() {
         _impl.Destroy();
         return;

    }

  } // public class CPDConfigPOATie
} // namespace ixlevik.netmanager
