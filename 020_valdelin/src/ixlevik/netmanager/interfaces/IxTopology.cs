namespace ixlevik.netmanager
{
    /// <summary>
    /// The IxServer topology object, as a remote object.
    /// </summary>
    public interface IxTopology : IxTopologyOperations, Middsol.CORBA.Object, Middsol.CORBA.portable.IDLEntity
    {
    }
}
