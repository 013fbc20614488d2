using valdelin.scs;

namespace valdelin
{
namespace tscs
{
    /// <summary>
    /// Implementation.
    /// </summary>
    public class ActivityConfig : ActivityConfigSkeleton
    {
        /// <summary>
        /// constructor.
        /// </summary>
        public ActivityConfig() : base()
        {
        }
    }
}
}
