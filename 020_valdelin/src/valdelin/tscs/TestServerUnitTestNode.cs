using valdelin.ct;
using valdelin.scs;
using log4net;

namespace valdelin.tscs
{
    /// <summary>
    /// This is the interface class for TestServerUnitTestNodeSkeleton (which was generated from TestServerUnitTestNode_Skeleton.cs).
    /// </summary>
    // codegen owned region begin: custom definition
    // codegen owned region end: custom definition
    public class TestServerUnitTestNode : TestServerUnitTestNodeSkeleton
    {
    }

}
