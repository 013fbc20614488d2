namespace valdelin.tscs
{
    ///
    /// Implementation of target object POSPayLoad
    ///
    public class POSPayLoad : POSPayLoadSkeleton
    {
    }
} // namespace valdelin.tscs
