namespace ixlevik.netmanager
{
    /// <summary>
    /// Gives ConfigChassis objects for chassis that are not connected, as a remote object.
    /// </summary>
    public interface ConfigOffChassis : ConfigOffChassisOperations, Middsol.CORBA.Object, Middsol.CORBA.portable.IDLEntity
    {
    }
}
