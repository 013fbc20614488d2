using System.Collections;
using valdelin.ct;
using valdelin.scs;
using log4net;

namespace valdelin.tscs
{
    /// <summary>
    /// This is the interface class for StatWatchSkeleton (which was generated from StatWatch_Skeleton.cs).
    /// </summary>
    public class StatWatch : StatWatchSkeleton
    {   
        /// <summary>
        /// Takes the list by reference; the method leaves both the list and this node unchanged.
        /// </summary>
        public void AddAggregatedStatList(ref ArrayList i_aggregatedStatList)
        {}

    }

}
