/*
 * Example tests showing the two assertion styles used across these fixtures: NUnit's AreEqual with
 * a failure message, and LUnit.AssertRegex with the pattern first and the text second.
 */
using NUnit.Framework;

using valdelin.ct;

namespace valdelin.ct.ut
{
	[NUnit.Framework.TestFixture]
	public class TestFixture_Example
	{
    [NUnit.Framework.Test()]
    public void Test_ExampleForPositive() {
      LUnit.VerboseF ("{0}", "random verbosity during test");
      string expected = "a";
      string actual   = "a";
      string msg      = "error du jour";
      NUnit.Framework.Assert.AreEqual(expected, actual, msg);
    }
    [NUnit.Framework.Test()]
    public void Test_ExampleLUnitAssertRegex() {
      string pattern = "^Hi.*"; // NOTE: slightly different syntax than Perl regexes
      // The pattern is anchored only at the start, so any text beginning with "Hi" passes.
      string testData = "Hi Mom!";
      // Comparable perl code:  if ( $testData =~ /$pattern/s ) 
      LUnit.AssertRegex(pattern,testData);
    }
  }
}
