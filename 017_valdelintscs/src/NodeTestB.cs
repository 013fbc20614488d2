namespace valdelin.tscs
{
    ///
    /// Implementation of target object NodeTestB
    ///
    public class NodeTestB : NodeTestBSkeleton
    {
    }
} // namespace valdelin.tscs
