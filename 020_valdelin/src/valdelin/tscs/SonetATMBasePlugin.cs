using valdelin.ct;
using valdelin.tscs.commands;
using valdelin.ssl;
using valdelin.scs;

namespace valdelin.tscs
{
    /// <summary>
    /// Concrete plugin that adds nothing to the generated skeleton.
    /// </summary>
    public class SonetATMBasePlugin : SonetATMBasePluginSkeleton
    {
        public SonetATMBasePlugin()
            : base()
        {
        }
    }
}
