using System.Runtime.CompilerServices;
using valdelin;
using valdelin.ct;
using valdelin.scs;

#pragma warning disable 109
namespace valdelin.tscs
{
	/// <summary>
    /// Name, value pair written at the top of a generated csv file.
	/// </summary>
	public class CsvHeaderField : CsvHeaderFieldSkeleton
	{
	} // end class CsvHeaderField
} // end namespace
#pragma warning restore 109
