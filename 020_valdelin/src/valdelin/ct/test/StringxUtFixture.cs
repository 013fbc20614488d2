/*
 * Unit tests for the Stringx helpers. One fixture checks that RegexMatch reports both a match and
 * a mismatch. The other checks that Split keeps the empty fields between adjacent delimiters.
 */
using System;

using log4net;
using log4net.Config;
using log4net.Appender;

using NUnit.Framework;
//==============================================================================
namespace valdelin.ct.test
{
    using ut = valdelin.ct.ut;

    //==========================================================================
    [TestFixture]
    public class Stringx_BasicRegexMatch
    {
        //----------------------------------------------------------------------
        [Test]
        public void Test_True()
        {
            // The pattern needs only a leading Hi followed somewhere by Mom, and the final .*
            // absorbs the trailing exclamation mark.
            NUnit.Framework.Assert.IsTrue(Stringx.RegexMatch("^Hi.*Mom.*","Hi There Mom!"));
        }
        //----------------------------------------------------------------------
        [Test]
        public void Test_False()
        {
            // This uses the same pattern, but with Dad in place of Mom there is nothing for Mom to
            // match, so the call must return false.
            NUnit.Framework.Assert.IsFalse(Stringx.RegexMatch("^Hi.*Mom.*","Hi There Dad!"));
        }
        //----------------------------------------------------------------------
    }
    // --------------------------------------------------------------------------
    [TestFixture]
    public class Stringx_BasicSplit
    {
        //----------------------------------------------------------------------
        [Test]
        public void Test_RunOfDelimiters()
        {
            // The delimiter is the first argument and the text is the second. Five colons bound
            // six fields, all of them empty, so runs of delimiters are not merged.
            string[]  tokens = Stringx.Split(":", ":::::");
            NUnit.Framework.Assert.IsTrue(tokens.Length == 6);
            NUnit.Framework.Assert.IsTrue(tokens[0].Length == 0);
            // Checking both ends shows that leading and trailing empty fields are kept, not
            // trimmed.
            NUnit.Framework.Assert.IsTrue(tokens[5].Length == 0);
        }
        //----------------------------------------------------------------------
    }
    //==========================================================================
}
//==============================================================================
