/*
 * Kinds of stat catalog values: counter, string or pair.
 */
using valdelin.ct;

namespace valdelin.IStatCatalogStatPackage
{
    #pragma warning disable 108
	public enum eValueType
	{
		kCounter,
		kString,
		kPair,
	}
    #pragma warning restore 108
}
