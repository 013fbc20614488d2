namespace ixlevik.netmanager
{
    /// <summary>
    /// The management NIC, host name and DNS configuration of a machine, as a remote object.
    /// </summary>
    public interface CPDConfig : CPDConfigOperations, Middsol.CORBA.Object, Middsol.CORBA.portable.IDLEntity
    {
    }
}
