using valdelin.ct;

namespace valdelin.tscs
{
    /// <summary>
		/// The TrafficShape is a container that encapsulates a traffic pattern with standby, sustain and offline 
    /// durations. This container is intended to automate offline/online scenarios for failover tests.
    /// </summary>
    public class TrafficShape:TrafficShapeSkeleton
  {
    /// <exclude/>
    public TrafficShape()
    {
    }
	}
}
