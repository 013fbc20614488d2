namespace ixlevik.netmanager
{
    /// <summary>
    /// The translator module object of a chassis, as a remote object returned by CreateTMObject.
    /// </summary>
    public interface TMObject : TMObjectOperations, Middsol.CORBA.Object, Middsol.CORBA.portable.IDLEntity
    {
    }
}
