/*
 * Traffic-shape server match modes: kMatchNone or kMatchLongestClient.
 */
namespace valdelin.ITrafficShapeServerPackage
{
    #pragma warning disable 108
	public enum eMatchMode
	{
		kMatchNone,
		kMatchLongestClient,
	}
    #pragma warning restore 108
}
