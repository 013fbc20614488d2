/*
 * Subclass of TrafficShapeServerSkeleton that adds only an empty parameterless constructor.
 */
namespace valdelin.tscs
{
    public class TrafficShapeServer : TrafficShapeServerSkeleton
    {
        public TrafficShapeServer()
        {
        }
    }
}
