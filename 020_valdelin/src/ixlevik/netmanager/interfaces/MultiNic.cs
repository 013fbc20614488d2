namespace ixlevik.netmanager
{
    /// <summary>
    /// The NIC-level configuration of a multi-NIC chassis, as a remote object.
    /// </summary>
    public interface MultiNic : MultiNicOperations, Middsol.CORBA.Object, Middsol.CORBA.portable.IDLEntity
    {
    }
}
