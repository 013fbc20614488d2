using valdelin.tscs;


namespace valdelin.tscs
{
	/// <summary>
	/// Topmost stat consumer class
	/// </summary>
	public class StatConsumer: StatConsumerSkeleton
	{
		/// <summary>
		/// All behaviour comes from StatConsumerSkeleton.
		/// </summary>
		public StatConsumer()
		{
		}
	}
}
