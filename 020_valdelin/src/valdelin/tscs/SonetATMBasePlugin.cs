/*
 * Concrete SONET/ATM plugin; all its behavior comes from SonetATMBasePluginSkeleton.
 */
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    public class SonetATMBasePlugin : SonetATMBasePluginSkeleton
    {
        public SonetATMBasePlugin()
            : base()
        {
        }
    }
}
