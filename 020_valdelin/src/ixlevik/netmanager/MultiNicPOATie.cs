/*
 * Connects a MultiNicOperations delegate to the MultiNicPOA skeleton and forwards its four
 * operations unchanged.
 */
namespace ixlevik.netmanager {
using Middsol.CORBA;
using Middsol.PortableServer;

  public class MultiNicPOATie : MultiNicPOA
  {
    private MultiNicOperations _impl = null;
    private POA _poa_tie = null;

    public MultiNicPOATie(MultiNicOperations impl) {
      _impl = impl;
    }
    public MultiNicPOATie(MultiNicOperations impl, POA poa) {
      _impl = impl;
      _poa_tie = poa;
    }
    public MultiNicOperations _delegate {
      get {
        return _impl;
      }
      set {
        _impl = value;
      }
    }
    public override POA _default_POA() {
      if (_poa_tie != null)
        return _poa_tie;
      else
        return base._default_POA();
    }

    /// <summary>
    /// The nic array is produced entirely by the delegate and written straight into the caller's
    /// out variable.
    /// </summary>
    public override void GetNicVector(stPortAddress a_port, out ixlevik.netmanager.MultiNicPackage.stNic[] a_nics) {

         _impl.GetNicVector(a_port, out a_nics);
         return;
    }

    public override SyncObject SetFactoryDefaults(ixlevik.netmanager.MultiNicPackage.stNicAddress[] a_nics, string a_client) {
      SyncObject _ret = _impl.SetFactoryDefaults(a_nics, a_client);
      return _ret;
    }

    /// <summary>
    /// The address type is MultiNicPackage.stNicAddress, not stPortAddress, though the
    /// xml-then-client order matches ConfigChassis.ConfigurePhysical. Both trailing arguments are
    /// strings, so their order must match the delegate.
    /// </summary>
    public override void ConfigurePhysical(ixlevik.netmanager.MultiNicPackage.stNicAddress[] a_ports, string a_xml, string a_client) {
         _impl.ConfigurePhysical(a_ports, a_xml, a_client);
         return;
    }

    public override void Destroy() {
         _impl.Destroy();
         return;

    }

  } // public class MultiNicPOATie
} // namespace ixlevik.netmanager
