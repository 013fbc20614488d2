/*
 * Sends each PSWClient request on to a PSWClientOperations delegate, so the implementation does
 * not have to derive from PSWClientPOA. A POA given at construction overrides the default one.
 * Otherwise the base Servant chooses.
 */
namespace ixlevik.netmanager
{
  /* Interface ixlevik::netmanager::PSWClient */
  public class PSWClientPOATie : PSWClientPOA
  {
    /// <summary>
    /// The methods call this without a null check, so a delegate has to be in place before requests
    /// arrive.
    /// </summary>
    private  PSWClientOperations _impl     = null;
    private  Middsol.PortableServer.POA _poa_tie = null;

    /* Constructors */
    public PSWClientPOATie(PSWClientOperations impl)
    {
      _impl = impl;     
    }
    public PSWClientPOATie(PSWClientOperations impl, Middsol.PortableServer.POA poa)
    {
      _impl = impl;     
      _poa_tie = poa;
    }
    public PSWClientOperations _delegate 
    {
      get 
      {
        return _impl;
      }
      set 
      {
        _impl = value;
      }
    }

    public override Middsol.PortableServer.POA _default_POA()
    {
      if (_poa_tie != null)
        {
          return _poa_tie;
        }
      else
        {
          return base._default_POA();
        }
    }

    /// <summary>
    /// The port, state and both values are passed on unchanged.
    /// </summary>
    public override void StateChange(stPortAddress a_port, PSWState a_state, 
                                     string a_oldValue, 
                                     string a_newValue)
    {
      _impl.StateChange(a_port,a_state,a_oldValue,a_newValue);
    }

    public override void AckTestCallback(string a_ip)
    {
      _impl.AckTestCallback(a_ip);
    }

  }
}
