/*
 * Feature license check; XPChannel treats a registered ISession object as its session.
 */
namespace valdelin.ct
{
	public interface ISession
	{
		bool IsLicensed(string i_featureId);
	}
}
