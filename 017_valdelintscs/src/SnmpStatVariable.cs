namespace valdelin.tscs
{
    ///
    /// Implementation of target object SnmpStatVariable
    ///
    public class SnmpStatVariable : SnmpStatVariableSkeleton
    {
    }
} // namespace valdelin.tscs
