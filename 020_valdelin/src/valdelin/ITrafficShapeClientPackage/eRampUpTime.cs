/*
 * Traffic-shape client ramp-up modes: linear or adaptive.
 */
namespace valdelin.ITrafficShapeClientPackage
{
    #pragma warning disable 108
	public enum eRampUpTime
	{
		kRampUpLinear,
		kRampUpAdaptive,
	}
    #pragma warning restore 108
}
