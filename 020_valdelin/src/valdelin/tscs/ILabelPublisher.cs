/*
 * Stat publisher that also fills label stat sets per request id and deregisters those requests.
 */
namespace valdelin.tscs
{
	public interface ILabelPublisher : IStatPublisher
	{
		void PublishLabels(ref StatConsumerSkeleton.StatSet io_statSet, int i_requestId);
		void DeregisterLabelRequest(int i_requestId);
	}
}
