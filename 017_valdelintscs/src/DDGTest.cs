using valdelin.ds;
using valdelin.ct;

namespace valdelin.tscs
{
	/// <summary>
	/// This class implements the ddg test engine plugin API.
	/// </summary>
    public class DDGTest : DDGTestSkeleton
	{
        /// <summary>
        /// Adds no behaviour of its own beyond DDGTestSkeleton.
        /// </summary>
        public DDGTest() { }
	}
}
