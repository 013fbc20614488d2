/*
 * Forwards each SyncObject operation to a SyncObjectOperations delegate and returns its results
 * unchanged. An optional POA given at construction replaces the base default POA.
 */
namespace ixlevik.netmanager
{
  /* Interface ixlevik::netmanager::SyncObject */
  public class SyncObjectPOATie : SyncObjectPOA {
    /// <summary>
    /// It can be swapped at runtime through _delegate, and later calls then go to the new object.
    /// </summary>
    private  SyncObjectOperations _impl     = null;
    private  Middsol.PortableServer.POA _poa_tie = null;

    /* Constructors */
    public SyncObjectPOATie(SyncObjectOperations impl)
    {
      _impl = impl;     
    }

    public SyncObjectPOATie(SyncObjectOperations impl, Middsol.PortableServer.POA poa)
    {
      _impl = impl;     
      _poa_tie = poa;
    }

    public SyncObjectOperations _delegate 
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

    public override void SetClientId(string a_id)
    {
      _impl.SetClientId(a_id);
    }

    public override void Destroy()
    {
      _impl.Destroy();
    }

    /// <summary>
    /// The out array is filled directly by the delegate's own out parameter.
    /// </summary>
    public override void getPortList(out stPortAddress[] a_ports_out)
    {
      _impl.getPortList(out a_ports_out);
    }

    /// <summary>
    /// The timeout is in milliseconds, judging by its name. The status the delegate returns is
    /// passed back as is.
    /// </summary>
    public override ixlevik.netmanager.SyncObjectPackage.SyncStatus Wait(int a_timeoutms)
    {
      return _impl.Wait(a_timeoutms);
    }

    public override bool WaitNoThrow(int a_timeoutms)
    {
      return _impl.WaitNoThrow(a_timeoutms);
    }

    public override void Abort()
    {
      _impl.Abort();
    }

    public override string GetId()
    {
      return _impl.GetId();
    }

  }

}
