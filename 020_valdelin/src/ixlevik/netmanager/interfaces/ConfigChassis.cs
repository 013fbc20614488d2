namespace ixlevik.netmanager
{
    /// <summary>
    /// The netmanager of a local chassis, as a remote object: ConfigChassisHelper narrows to it and
    /// _ConfigChassisStub implements it.
    /// </summary>
    public interface ConfigChassis : ConfigChassisOperations, Middsol.CORBA.Object, Middsol.CORBA.portable.IDLEntity
    {
    }
}
