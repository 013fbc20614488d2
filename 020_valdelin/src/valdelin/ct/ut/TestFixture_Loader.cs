/*
 * Both tests have empty bodies, so they pass without running any loader code.
 */
using NUnit.Framework;

using valdelin.ct;

namespace valdelin.ct.ut
{
	[NUnit.Framework.TestFixture]
	public class TestFixture_Loader
	{
    [NUnit.Framework.Test()]
    public void Test_Basic()
    {
    }
    [NUnit.Framework.Test()]
    public void Test_BasicOK()
    {
    }
  }
}
