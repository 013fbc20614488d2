/*
 * Serves an HCObjectOperations delegate through the HCObjectPOA skeleton, passing each upload,
 * download and teardown call straight through.
 */
namespace ixlevik.netmanager {
using Middsol.CORBA;
using Middsol.PortableServer;

  public class HCObjectPOATie : HCObjectPOA
  {
    private HCObjectOperations _impl = null;
    private POA _poa_tie = null;

    public HCObjectPOATie(HCObjectOperations impl) {
      _impl = impl;
    }
    public HCObjectPOATie(HCObjectOperations impl, POA poa) {
      _impl = impl;
      _poa_tie = poa;
    }
    public HCObjectOperations _delegate {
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
    /// The tie holds no buffer or phase flag. Any required order among the input upload calls, or
    /// among the output download calls, is enforced only by the delegate, if at all.
    /// </summary>
    public override void BeginInputUpload() {
         _impl.BeginInputUpload();
         return;
    }

    public override void InputUpload(byte[] a_segment) {
         _impl.InputUpload(a_segment);
         return;
    }

    public override void EndInputUploadAndInvokeHCFunc() {
         _impl.EndInputUploadAndInvokeHCFunc();
         return;
    }

    /// <summary>
    /// The int from the delegate is returned as is, and the tie attaches no meaning to it.
    /// </summary>
    public override int BeginOutputDownload() {
      int _ret = _impl.BeginOutputDownload();
      return _ret;
    }

    public override void OutputDownload(out byte[] a_segment) {

         _impl.OutputDownload(out a_segment);
         return;
    }

    public override void EndOutputDownload() {
         _impl.EndOutputDownload();
         return;
    }

    public override void Destroy() {
         _impl.Destroy();
         return;

    }

  } // public class HCObjectPOATie
} // namespace ixlevik.netmanager
