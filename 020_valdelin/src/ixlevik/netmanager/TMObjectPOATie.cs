/*
 * Forwards each TMObject operation for input upload, output download and Destroy to a
 * TMObjectOperations delegate, passing values and segments straight through. Any order these calls
 * need, and any state between them, lives in the delegate, not here. A POA given at construction
 * replaces the base default POA.
 */
namespace ixlevik.netmanager
{
  /* Interface ixlevik::netmanager::TMObject */
  public class TMObjectPOATie : TMObjectPOA
  {
    /// <summary>
    /// Every forwarding method dereferences this, so it must be set before the first request.
    /// </summary>
    private  TMObjectOperations _impl     = null;
    private  Middsol.PortableServer.POA _poa_tie = null;

    /* Constructors */
    public TMObjectPOATie(TMObjectOperations impl)
    {
      _impl = impl;     
    }
    
    public TMObjectPOATie(TMObjectOperations impl, Middsol.PortableServer.POA poa)
    {
      _impl = impl;     
      _poa_tie = poa;
    }
    
    public TMObjectOperations _delegate 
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

    public override void BeginInputUpload()
    {
      _impl.BeginInputUpload();
    }

    public override void InputUpload(byte[] a_segment)
    {
      _impl.InputUpload(a_segment);
    }

    public override void EndInputUploadAndInvokeTMFunc()
    {
      _impl.EndInputUploadAndInvokeTMFunc();
    }

    /// <summary>
    /// Returns whatever int the delegate reports to start the download.
    /// </summary>
    public override int BeginOutputDownload()
    {
      return _impl.BeginOutputDownload();
    }

    /// <summary>
    /// The delegate assigns the segment through the same out parameter.
    /// </summary>
    public override void OutputDownload(out byte[] a_segment)
    {
      _impl.OutputDownload(out a_segment);
    }

    public override void EndOutputDownload()
    {
      _impl.EndOutputDownload();
    }

    public override void Destroy()
    {
      _impl.Destroy();
    }

  }
}
