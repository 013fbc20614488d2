using valdelin.scs;

namespace valdelin
{
namespace tscs
{
    /// <summary>
    /// D type implementation.
    /// </summary>
    public class XPUnitTestD : XPUnitTestDSkeleton
    {
        /// <summary>
        /// constructor.
        /// </summary>
        public XPUnitTestD() : base()
        {
        }
    }
}
}
