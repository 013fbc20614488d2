namespace ixlevik.netmanager
{
    /// <summary>
    /// The port state watch callback, as a remote object the server registers with a chassis.
    /// </summary>
    public interface PSWClient : PSWClientOperations, Middsol.CORBA.Object, Middsol.CORBA.portable.IDLEntity
    {
    }
}
