namespace ixlevik.netmanager
{
    /// <summary>
    /// The package download object of a chassis, as a remote object returned by CreateDodObject.
    /// </summary>
    public interface DodObject : DodObjectOperations, Middsol.CORBA.Object, Middsol.CORBA.portable.IDLEntity
    {
    }
}
