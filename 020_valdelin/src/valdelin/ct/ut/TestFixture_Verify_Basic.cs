/*
 * Tests ServerException.ThisMethodName. With no argument it returns the calling method's name.
 * With a skip count of 1 it returns the name one frame further up, so a helper can report the
 * method that called it.
 */
using NUnit.Framework;

using valdelin.ct;

namespace valdelin.ct.ut
{
	[NUnit.Framework.TestFixture]
	public class TestFixture_Verify_Basic
	{
    [NUnit.Framework.TestFixtureSetUp]
    public void Fixture_Setup() {
    }

    [NUnit.Framework.Test()]
    public void Test_ThisMethod ()
    {
      string expected = "^Test_ThisMethod$";
      string actual = ServerException.ThisMethodName();
      LUnit.AssertRegex(expected,actual);
    }
    /// <summary>
    /// Skips one frame, so the name is that of the test calling this helper, not EnterTraceStr.
    /// </summary>
    private string EnterTraceStr () {
      return "Entering "+ServerException.ThisMethodName(1);
    }
    [NUnit.Framework.Test()]
    public void Test_ThisMethodUsingSkipFrames ()
    {
      string actual = EnterTraceStr();
      string expected="^Entering Test_ThisMethodUsingSkipFrames$";

      LUnit.AssertRegex(expected,actual);
    }
  } // testFixture
  
}
