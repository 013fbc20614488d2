/*
 * Forwards the one ConfigOffChassis operation to a ConfigOffChassisOperations delegate, acting as
 * the CORBA servant through the ConfigOffChassisPOA skeleton.
 */
namespace ixlevik.netmanager {
using Middsol.CORBA;
using Middsol.PortableServer;

  public class ConfigOffChassisPOATie : ConfigOffChassisPOA
  {
    private ConfigOffChassisOperations _impl = null;
    private POA _poa_tie = null;

    public ConfigOffChassisPOATie(ConfigOffChassisOperations impl) {
      _impl = impl;
    }
    public ConfigOffChassisPOATie(ConfigOffChassisOperations impl, POA poa) {
      _impl = impl;
      _poa_tie = poa;
    }
    public ConfigOffChassisOperations _delegate {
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
    /// Hands back whatever ConfigChassis reference the delegate returns, null included. Nothing is
    /// cached per chassis address.
    /// </summary>
    public override ConfigChassis GetRemoteConfigChassis(string a_chassisIp) {
      ConfigChassis _ret = _impl.GetRemoteConfigChassis(a_chassisIp);
      return _ret;
    }

  } // public class ConfigOffChassisPOATie
} // namespace ixlevik.netmanager
