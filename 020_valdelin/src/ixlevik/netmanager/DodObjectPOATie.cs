/*
 * Lets a DodObjectOperations implementation serve requests without deriving from the POA base
 * class. Each override hands its arguments straight to the _impl delegate and returns its result
 * unchanged, so all behaviour and errors come from that delegate. A POA given at construction
 * replaces the inherited default POA. Otherwise the base class decides.
 */
namespace ixlevik.netmanager
{
  /* Interface ixlevik::netmanager::DodObject */
  public class DodObjectPOATie : DodObjectPOA {
    /// <summary>
    /// No override checks this for null, so a delegate must be set before any request arrives.
    /// </summary>
    private  DodObjectOperations _impl     = null;
    private  Middsol.PortableServer.POA _poa_tie = null;

    /* Constructors */
    public DodObjectPOATie(DodObjectOperations impl)
    {
      _impl = impl;     
    }
    
    public DodObjectPOATie(DodObjectOperations impl, Middsol.PortableServer.POA poa)
    {
      _impl = impl;     
      _poa_tie = poa;
    }
    
    /// <summary>
    /// Replacing the delegate sends later calls to the new object, and the tie's POA stays the
    /// same.
    /// </summary>
    public DodObjectOperations _delegate 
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

    /// <summary>
    /// Uses the POA passed to the two-argument constructor if there was one. Otherwise it falls
    /// back to the Servant's own default.
    /// </summary>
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

    public override void GenericFileUpload(string a_chassisPath,
                                           string a_fileNameWithExt)
    {
      _impl.GenericFileUpload(a_chassisPath, a_fileNameWithExt);
    }

    public override void BeginUpload(string a_packageName)
    {
      _impl.BeginUpload(a_packageName);
    }

    public override void UpLoad(byte[] a_segment)
    {
      _impl.UpLoad(a_segment);
    }

    public override void EndUpload()
    {
      _impl.EndUpload();
    }

    /// <summary>
    /// The SyncObject the delegate returns goes back to the caller as is.
    /// </summary>
    public override SyncObject DownLoadPackagesToPorts(string[] a_packages, 
                                                       stPortAddress[] a_ports,
                                                       int a_timeOut)
    {
      return _impl.DownLoadPackagesToPorts(a_packages, a_ports, a_timeOut);
    }

    public override SyncObject DeletePackagesFromPorts(string[] a_packages)
    {
      return _impl.DeletePackagesFromPorts(a_packages);
    }

    /// <summary>
    /// Unlike DeletePackagesFromPorts, this one also passes the target ports to the delegate.
    /// </summary>
    public override SyncObject DeletePackagesFromPorts_V2(string[] a_packages, stPortAddress[] a_ports)
    {
      return _impl.DeletePackagesFromPorts_V2(a_packages, a_ports);
    }

    public override SyncObject DownLoadPackagesToPortsWithStatusCheck(string[] a_packages, 
                                                                      stPortAddress[] a_ports,
                                                                      int a_timeOut)
    {
      return _impl.DownLoadPackagesToPortsWithStatusCheck(a_packages, a_ports, a_timeOut);
    }

    public override void Destroy()
    {
      _impl.Destroy();
    }

  }
}
