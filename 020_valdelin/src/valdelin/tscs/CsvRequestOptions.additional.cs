using System.Runtime.CompilerServices;
using valdelin;
using valdelin.ct;
using valdelin.scs;

#pragma warning disable 109
namespace valdelin.tscs
{
	/// <summary>
    /// Csv generation options of a statview.
	/// </summary>
	public class CsvRequestOptions : CsvRequestOptionsSkeleton
	{
	} // end class CsvRequestOptions
} // end namespace
#pragma warning restore 109
