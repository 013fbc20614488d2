namespace valdelin.tscs
{
    ///
    /// Implementation of target object SnmpStatSource
    ///
    public class SnmpStatSource : SnmpStatSourceSkeleton
    {
    }
} // namespace valdelin.tscs
