/*
 * Empty abstract base type that specific range request classes derive from.
 */
using valdelin.ct;
using valdelin.IChassisConfigPackage;

namespace valdelin.ct
{
    public abstract class RangeRequest
    {
        protected RangeRequest()
        {
        }
    }
}
