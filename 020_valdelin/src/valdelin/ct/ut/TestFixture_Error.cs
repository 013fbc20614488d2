/*
 * Tests for Assert.Verify: false is expected to throw Assert.AssertException, and true to return
 * without throwing. The unqualified Assert resolves to valdelin.ct.Assert, because that enclosing
 * namespace is searched before the using directives. That is why NUnit's Assert is always written
 * out in full.
 */
using NUnit.Framework;

using valdelin.ct;

namespace valdelin.ct.ut
{
	[NUnit.Framework.TestFixture]
	public class TestFixture_Error_Verify_Basic
	{
    [NUnit.Framework.Test()]
    public void Test_Failure() {
			NUnit.Framework.Assert.Throws<Assert.AssertException>(() => Assert.Verify(false));
    }
    /// <summary>
    /// Expects the failure as a ServerException whose incident matches Valdelin.VerificationError
    /// (the dot escaped to match literally) and whose text contains the elaboration.
    /// </summary>
    public void Test_Failure_With_Elaboration() {
      try {
        LUnit.SetDataPath();
        Assert.Verify (false, "My error elaboration");
      } catch (ServerException excpt) {
        LUnit.AssertExpectedValdelinError (excpt, @"Valdelin\.VerificationError", ".*My error elaboration.*");
      }
    }
    [NUnit.Framework.Test()]
    public void Test_OK() {
			Assert.Verify(true);
    }
  }
	[NUnit.Framework.TestFixture]
	public class TestFixture_Error_Assert_Basic
	{
    [NUnit.Framework.Test()]
    public void Test_Failure() {
			NUnit.Framework.Assert.Throws<Assert.AssertException>(() => Assert.Verify(false));
    }
    [NUnit.Framework.Test()]
    public void Test_OK() {
			Assert.Verify(true);
    }
  }
	[NUnit.Framework.TestFixture]
	public class TestFixture_Error_Assert_CheckData
	{
  }

	[NUnit.Framework.TestFixture]
	public class TestFixture_Error_Nested_Errors
	{
    /// <summary>
    /// A second ServerException thrown from inside the catch block replaces the first one seen by
    /// the caller.
    /// </summary>
    public void method_that_catches_and_rethrows()
    {
      try {
        throw new ServerException("My.CaughtUnittestError");
      } catch (ServerException) {
        throw new ServerException("My.RethrownUnittestError");
      }
    }
  }

}
