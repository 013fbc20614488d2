namespace ixlevik.netmanager
{
    /// <summary>
    /// The HC object of a chassis, as a remote object returned by CreateHCObject.
    /// </summary>
    public interface HCObject : HCObjectOperations, Middsol.CORBA.Object, Middsol.CORBA.portable.IDLEntity
    {
    }
}
