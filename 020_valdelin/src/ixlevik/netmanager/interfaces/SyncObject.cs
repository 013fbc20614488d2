namespace ixlevik.netmanager
{
    /// <summary>
    /// Tracks an asynchronous chassis operation, as a remote object returned by the reset, defaults
    /// and package calls.
    /// </summary>
    public interface SyncObject : SyncObjectOperations, Middsol.CORBA.Object, Middsol.CORBA.portable.IDLEntity
    {
    }
}
