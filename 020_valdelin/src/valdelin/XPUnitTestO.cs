using valdelin.scs;

namespace valdelin
{
namespace tscs
{
    /// <summary>
    /// O type implementation.
    /// </summary>
    public class XPUnitTestO : XPUnitTestOSkeleton
    {
        /// <summary>
        /// constructor.
        /// </summary>
        public XPUnitTestO() : base()
        {
        }

        /// <summary>
        /// GetTestStringO implementation.
        /// </summary>
        protected override void GetTestStringO_impl(out string o_v)
        {
            // Returns the current property value, which is "my most excellent string" until the
            // property is set.
            o_v = stringVarO;
        }
    }
}
}
