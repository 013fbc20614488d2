/*
 * Lists ParseIP cases for IPv4 and IPv6 and compares each result with one of three values built
 * from the parser's flags. A complete address with an allowed mask gives kValid|kComplete and
 * fills ParsedIP and ParsedIPString. Text that can still grow into an address gives
 * kValid|kIncomplete, and text that can never become one gives kInvalid.
 */
using valdelin.gt;
using NUnit.Framework;

namespace valdelin.gt.ut
{
    [TestFixture]
    public class TestFixture_IPParser
    {
        /// <summary>
        /// The results are flag combinations, so kValid is or-ed with kComplete or with kIncomplete
        /// and compared as a single value.
        /// </summary>
        const IPParser.eParsingResult kComplete = IPParser.eParsingResult.kValid | IPParser.eParsingResult.kComplete;
        const IPParser.eParsingResult kIncomplete = IPParser.eParsingResult.kValid | IPParser.eParsingResult.kIncomplete;
        const IPParser.eParsingResult kInvalid = IPParser.eParsingResult.kInvalid;

        /// <summary>
        /// What the IP edit fields accept, accept as partial typing, and refuse, for IPv4 and IPv6
        /// addresses with and without a mask.
        /// </summary>
        [Test] public void ParseIP()
        {
            IPParser parser = new IPParser();

            // The number after the slash goes to ParsedIP.Mask, while ParsedIPString holds the
            // address without the mask.
            Assert.AreEqual( kComplete, parser.ParseIP("127.0.0.1/24", IPParser.eIPType.kIPv4) );
            Assert.AreEqual( 24, parser.ParsedIP.Mask );
            Assert.AreEqual( "127.0.0.1", parser.ParsedIPString );
            Assert.AreEqual( kIncomplete, parser.ParseIP("127.0", IPParser.eIPType.kIPv4) );
            Assert.AreEqual( kInvalid, parser.ParseIP("127.0.0.256", IPParser.eIPType.kIPv4) );
            Assert.AreEqual( kInvalid, parser.ParseIP("127.0.0.1.5", IPParser.eIPType.kIPv4) );
            // An IPv4 mask is accepted only within 1..32: 33 and 0 are both refused, and so is a
            // second slash.
            Assert.AreEqual( kInvalid, parser.ParseIP("127.0.0.1/33", IPParser.eIPType.kIPv4) );
            Assert.AreEqual( kInvalid, parser.ParseIP("127.0.0.1/0", IPParser.eIPType.kIPv4) );
            Assert.AreEqual( kInvalid, parser.ParseIP("127.0.0.1/2/3", IPParser.eIPType.kIPv4) );

            // kAutoDetect recognises IPv6 from the text; Address holds 16 bytes in network order,
            // so fe80::1 starts with 0xfe at index 0 and ends with 1 at index 15.
            Assert.AreEqual( kComplete, parser.ParseIP("fe80::1/64", IPParser.eIPType.kAutoDetect) );
            Assert.AreEqual( 0xfe, parser.ParsedIP.Address[0] );
            Assert.AreEqual( 1, parser.ParsedIP.Address[15] );
            // An IPv4 tail fills the last four bytes of the address, so its first octet, 127,
            // lands at index 12.
            Assert.AreEqual( kComplete, parser.ParseIP("fe80::ffff:127.0.0.1", IPParser.eIPType.kIPv6) );
            Assert.AreEqual( 127, parser.ParsedIP.Address[12] );
            // "fe80:1" has too few groups but no error, so it counts as input still being typed.
            Assert.AreEqual( kIncomplete, parser.ParseIP("fe80:1", IPParser.eIPType.kIPv6) );
            // Three colons in a row, two "::" gaps, an IPv4 part before "::" and an IPv6 mask
            // above 128 are all refused.
            Assert.AreEqual( kInvalid, parser.ParseIP("fe80:::1", IPParser.eIPType.kIPv6) );
            Assert.AreEqual( kInvalid, parser.ParseIP("1::2::3", IPParser.eIPType.kIPv6) );
            Assert.AreEqual( kInvalid, parser.ParseIP("127.0.0.1::1", IPParser.eIPType.kIPv6) );
            Assert.AreEqual( kInvalid, parser.ParseIP("fe80::1/129", IPParser.eIPType.kIPv6) );
        }
    }
}
