/*
 * Unit tests for the address helpers in valdelin.ct. They cover the IPv6 parsing steps: finding a
 * dotted IPv4 tail, splitting on the '::' expander, expanding to eight four-digit segments, and
 * converting to a BigInteger. They also cover IPv4 and MAC conversions and the messages returned
 * by IPv6 validation. The range tests go through helper methods that convert a base and an
 * increment to BigInteger, add the increment repeatedly and format each value back. That makes
 * them round-trip checks of AddressToNumber against NumberToAddress. Validation is checked by
 * matching regexes against the message string that IsValidAddress returns.
 */
using System;
using System.Collections;

using valdelin.ct;

namespace valdelin.ct.ut {
[NUnit.Framework.TestFixture()]
public class TestFixture_Address {
    [NUnit.Framework.Test()]
    public void Test_IsMixedVersionAddress ( )
    {
        // An empty string and a text whose dotted part is followed by ':' are expected to be
        // false. Text ending in a dotted quad is expected to be true, whether it is bare or has
        // one colon, '::' or full groups before it.
        NUnit.Framework.Assert.AreEqual( false, Address.IpV6.IsMixedVersionAddress(""));
        NUnit.Framework.Assert.AreEqual( false, Address.IpV6.IsMixedVersionAddress("1.2.3.4:"));
        NUnit.Framework.Assert.AreEqual( true,  Address.IpV6.IsMixedVersionAddress("1.2.3.4"));
        NUnit.Framework.Assert.AreEqual( true,  Address.IpV6.IsMixedVersionAddress(":1.2.3.4"));
        NUnit.Framework.Assert.AreEqual( true,  Address.IpV6.IsMixedVersionAddress("::1.2.3.4"));
        NUnit.Framework.Assert.AreEqual( true,  Address.IpV6.IsMixedVersionAddress("fffe:0000:0a3d:0001:0dce:1234:192.168.10.1"));
        NUnit.Framework.Assert.AreEqual( true,  Address.IpV6.IsMixedVersionAddress("ff:01::192.168.10.1"));
    }
    /// <summary>
    /// Runs the same two steps the IPv6 code uses for a mixed address. _ipv4frag pulls out the
    /// dotted tail, then IpV4.Split breaks that fragment into its parts.
    /// </summary>
    public string[] _mysplit( string s ) {
        string frag = Address.IpV6._ipv4frag(s);
        return Address.IpV4.Split( frag );
    }
    [NUnit.Framework.Test()]
    public void Test_ipv4split ( ) {
        // Expected null cases: no text, three dotted parts and six dotted parts. Only four parts
        // yield an array in the cases below.
        NUnit.Framework.Assert.AreEqual( null, _mysplit( ""        ));
        NUnit.Framework.Assert.AreEqual( null, _mysplit( "1.2.3"   ));
        NUnit.Framework.Assert.AreEqual( null, _mysplit( "1.2.3.5.6.7"   ));
        {
            // Bare dotted quad: the fragment is the whole string, and the four parts come back in
            // order as decimal text, not as numbers.
            string [] ipv4segments = _mysplit( "10.20.30.40" );
            int i = 0;
            NUnit.Framework.Assert.AreEqual( ipv4segments[i++], "10" );
            NUnit.Framework.Assert.AreEqual( ipv4segments[i++], "20" );
            NUnit.Framework.Assert.AreEqual( ipv4segments[i++], "30" );
            NUnit.Framework.Assert.AreEqual( ipv4segments[i++], "40" );
        }
        {
            // With a '::' prefix, the IPv6 part is dropped and the same four parts as the bare
            // quad come back.
            string [] ipv4segments = _mysplit( "::10.20.30.40" );
            int i = 0;
            NUnit.Framework.Assert.AreEqual( ipv4segments[i++], "10" );
            NUnit.Framework.Assert.AreEqual( ipv4segments[i++], "20" );
            NUnit.Framework.Assert.AreEqual( ipv4segments[i++], "30" );
            NUnit.Framework.Assert.AreEqual( ipv4segments[i++], "40" );
        }
        {
            // Hex groups and '::' before the tail are skipped. Each part keeps its text as
            // written, e.g. "192" and "1".
            string [] ipv4segments = _mysplit( "ff:01::192.168.10.1" );
            int i = 0;
            NUnit.Framework.Assert.AreEqual( ipv4segments[i++], "192" );
            NUnit.Framework.Assert.AreEqual( ipv4segments[i++], "168" );
            NUnit.Framework.Assert.AreEqual( ipv4segments[i++], "10" );
            NUnit.Framework.Assert.AreEqual( ipv4segments[i++], "1" );
        }
    }
    [NUnit.Framework.Test()]
    public void Test_lstrfmt ( ) {
        // _lstrfmt parses the first argument as a decimal number and formats it with the given
        // numeric format string. 10 with "x2" gives "0a". The 2 is only a minimum width, so 256
        // gives "100" with three digits. "X2" versus "x2" selects upper- or lower-case hex
        // letters, and 0 is padded to "00".
        NUnit.Framework.Assert.AreEqual( "0a", Address.IpV6._lstrfmt("10", "x2") );
        NUnit.Framework.Assert.AreEqual( "100", Address.IpV6._lstrfmt("256", "x2") );
        NUnit.Framework.Assert.AreEqual( "FF", Address.IpV6._lstrfmt("255", "X2") );
        NUnit.Framework.Assert.AreEqual( "ff", Address.IpV6._lstrfmt("255", "x2") );
        NUnit.Framework.Assert.AreEqual( "00", Address.IpV6._lstrfmt("0", "x2") );
    }
    [NUnit.Framework.Test()]
    public void Test_split_on_expander_token ( ) {
        string[] splitted;
        // _split_on_expander_token returns the text before and after '::' as two strings. Either
        // side may be empty, so "::" alone gives two empty strings.
        splitted = Address.IpV6._split_on_expander_token("::" );
        {
            int index = 0;
            NUnit.Framework.Assert.AreEqual(""           , splitted[index++] );
            NUnit.Framework.Assert.AreEqual(""           , splitted[index++] );
        }
        splitted = Address.IpV6._split_on_expander_token("::ffff" );
        {
            int index = 0;
            NUnit.Framework.Assert.AreEqual(""           , splitted[index++] );
            NUnit.Framework.Assert.AreEqual("ffff"       , splitted[index++] );
        }
        splitted = Address.IpV6._split_on_expander_token( "ff::ffff" );
        {
            int index = 0;
            NUnit.Framework.Assert.AreEqual("ff"         , splitted[index++] );
            NUnit.Framework.Assert.AreEqual("ffff"       , splitted[index++] );
        }
        // The right side keeps its single ':' delimiters, so "bbbb:cccc" is still one string and
        // not yet split into groups.
        splitted = Address.IpV6._split_on_expander_token( "aa::bbbb:cccc" );
        {
            int index = 0;
            NUnit.Framework.Assert.AreEqual("aa"         , splitted[index++] );
            NUnit.Framework.Assert.AreEqual("bbbb:cccc"  , splitted[index++] );
        }
    }
    [NUnit.Framework.Test()]
    public void Test_ExpandToSegments ( ) {
        {
            string [] expanded;
            string [] expectedValues = {
                "0000","0000","0000","0000",
                "0000","0000","0000","0000",
            };
            // ExpandToSegments yields eight strings in every case here, each written as four hex
            // digits. '::' alone fills all eight with "0000".
            expanded = Address.IpV6.ExpandToSegments("::");
            for ( int x=0; x<8; x++ ) {
                NUnit.Framework.Assert.AreEqual( expectedValues[x], expanded[x] );
            }
        }
        {
            string [] expanded;
            string [] expectedValues = {
                "aaaa","bbbb","cccc","dddd",
                "eeee","ffff","0000","1111",
            };
            // A full address with no '::' passes through group by group, and the explicit "0000"
            // keeps its position.
            expanded = Address.IpV6.ExpandToSegments("aaaa:bbbb:cccc:dddd:eeee:ffff:0000:1111");
            for ( int x=0; x<8; x++ ) {
                NUnit.Framework.Assert.AreEqual( expectedValues[x], expanded[x] );
            }
        }
        {
            string [] expanded;
            string [] expectedValues = {
                "0000","0000","0000","0000",
                "0000","0000","aaaa","bbbb",
            };
            // '::' at the start: six zero groups fill the front, so the two given groups land at
            // indexes 6 and 7.
            expanded = Address.IpV6.ExpandToSegments("::aaaa:bbbb");
            for ( int x=0; x<8; x++ ) {
                NUnit.Framework.Assert.AreEqual( expectedValues[x], expanded[x] );
            }
        }
        {
            string [] expanded;
            string [] expectedValues = {
                "1234","0000","0000","0000",
                "0000","0000","aaaa","bbbb",
            };
            // '::' in the middle: "1234" stays at index 0, the two trailing groups take indexes 6
            // and 7, and the five missing groups between them become zeros (1 + 5 + 2 = 8).
            expanded = Address.IpV6.ExpandToSegments("1234::aaaa:bbbb");
            for ( int x=0; x<8; x++ ) {
                NUnit.Framework.Assert.AreEqual( expectedValues[x], expanded[x] );
            }
        }
    }

    [NUnit.Framework.Test()]
    public void Test_IpV6AddressToNumber() {
        {
            // '::' converts to zero. "::dead" equals the last group alone parsed as base 16,
            // because the seven groups before it are zero.
            BigInteger expected = new BigInteger(0);
            BigInteger actual   = Address.IpV6.AddressToNumber("::");
            NUnit.Framework.Assert.AreEqual( expected, actual );
        }
        {
            BigInteger expected = new BigInteger( "dead", 16 );
            BigInteger actual   = Address.IpV6.AddressToNumber("::dead");
            NUnit.Framework.Assert.AreEqual( expected, actual );
        }
    }
    /// <summary>
    /// Converts base and increment to numbers, then appends count addresses: base, base+incr,
    /// base+2*incr, and so on, each formatted back by NumberToAddress. With count 0 the list is
    /// empty.
    /// </summary>
    public ArrayList _mkipv4range ( string i_base, string i_incr, long count ) {
        ArrayList returnList = new ArrayList();
        BigInteger start = Address.IpV4.AddressToNumber(i_base);
        BigInteger incr  = Address.IpV4.AddressToNumber(i_incr);
        BigInteger work  = Address.IpV4.AddressToNumber(i_base );
        for ( long c=0; c<count; c++ ) {
            returnList.Add( Address.IpV4.NumberToAddress(work)) ;
            work += incr;
        }
        return returnList;
    }
    /// <summary>
    /// Same scheme for IPv6. The increment is itself written as an address, so "::1" steps by one,
    /// and a 2 in the fifth group steps by 2 * 2^48.
    /// </summary>
    public ArrayList _mkipv6range ( string i_base, string i_incr, long count ) {
        ArrayList returnList = new ArrayList();
        BigInteger start = Address.IpV6.AddressToNumber(i_base);
        BigInteger incr  = Address.IpV6.AddressToNumber(i_incr);
        BigInteger work  = Address.IpV6.AddressToNumber(i_base );
        for ( long c=0; c<count; c++ ) {
            returnList.Add( Address.IpV6.NumberToAddress(work)) ;
            work += incr;
        }
        return returnList;
    }
    /// <summary>
    /// Same scheme for MAC addresses. "00:02:00:00:00:00" as an increment is 2 * 2^32, so each step
    /// raises the second octet by two.
    /// </summary>
    public ArrayList _mkmacrange ( string i_base, string i_incr, long count ) {
        ArrayList returnList = new ArrayList();
        BigInteger start = Address.Mac.AddressToNumber(i_base);
        BigInteger incr  = Address.Mac.AddressToNumber(i_incr);
        BigInteger work  = Address.Mac.AddressToNumber(i_base );
        for ( long c=0; c<count; c++ ) {
            returnList.Add( Address.Mac.NumberToAddress(work)) ;
            work += incr;
        }
        return returnList;
    }

    [NUnit.Framework.Test()]
    public void Test_IPv4RangeLists() {
        System.Collections.ArrayList expected;
        System.Collections.ArrayList actuals;
        {
            string [] vals = {
                "0.0.0.0","0.0.0.1","0.0.0.2","0.0.0.3"
            };
            expected = new ArrayList(vals);
            actuals = _mkipv4range("0.0.0.0","0.0.0.1",4);
            LUnit.AssertArrayListsAreEqual( expected, actuals );
        }
    }
    [NUnit.Framework.Test()]
    public void Test_MacRangeLists() {
        System.Collections.ArrayList expected;
        System.Collections.ArrayList actuals;
        {
            string [] vals = {
                "00:00:00:00:00:00",
                "00:00:00:00:00:01",
                "00:00:00:00:00:02",
                "00:00:00:00:00:03",
                "00:00:00:00:00:04",
                "00:00:00:00:00:05",
                "00:00:00:00:00:06",
                "00:00:00:00:00:07",
                "00:00:00:00:00:08",
                "00:00:00:00:00:09",
                "00:00:00:00:00:0A",
                "00:00:00:00:00:0B",
                "00:00:00:00:00:0C",
                "00:00:00:00:00:0D",
                "00:00:00:00:00:0E",
                "00:00:00:00:00:0F",
            };
            // MAC NumberToAddress is expected to write six octets as two upper-case hex digits
            // joined by ':'. So the eleventh value, 10, shows as "0A".
            expected = new ArrayList(vals);
            actuals = _mkmacrange("00:00:00:00:00:00","00:00:00:00:00:01", 16);
            LUnit.AssertArrayListsAreEqual( expected, actuals );
        }
        {
            string [] vals = {
                "00:00:00:00:00:00",
                "00:02:00:00:00:00",
                "00:04:00:00:00:00",
                "00:06:00:00:00:00",
                "00:08:00:00:00:00",
                "00:0A:00:00:00:00",
                "00:0C:00:00:00:00",
                "00:0E:00:00:00:00",
                "00:10:00:00:00:00",
                "00:12:00:00:00:00",
                "00:14:00:00:00:00",
                "00:16:00:00:00:00",
                "00:18:00:00:00:00",
                "00:1A:00:00:00:00",
                "00:1C:00:00:00:00",
                "00:1E:00:00:00:00",
            };
            expected = new ArrayList(vals);
            // Sixteen steps of 2 in the second octet reach 2 * 15 = 30, written "1E", with no
            // carry into the first octet.
            actuals = _mkmacrange("00:00:00:00:00:00", "00:02:00:00:00:00", 16);
            LUnit.AssertArrayListsAreEqual( expected, actuals );
        }
    }
    [NUnit.Framework.Test()]
    public void Test_IpV6RangeLists() {
        System.Collections.ArrayList expected;
        System.Collections.ArrayList actuals;
        {
            string [] vals = {
                "0000:0000:0000:0000:0000:0000:0000:0000",
                "0000:0000:0000:0000:0000:0000:0000:0001",
                "0000:0000:0000:0000:0000:0000:0000:0002",
                "0000:0000:0000:0000:0000:0000:0000:0003",
                "0000:0000:0000:0000:0000:0000:0000:0004",
                "0000:0000:0000:0000:0000:0000:0000:0005",
                "0000:0000:0000:0000:0000:0000:0000:0006",
                "0000:0000:0000:0000:0000:0000:0000:0007",
                "0000:0000:0000:0000:0000:0000:0000:0008",
                "0000:0000:0000:0000:0000:0000:0000:0009",
                "0000:0000:0000:0000:0000:0000:0000:000A",
                "0000:0000:0000:0000:0000:0000:0000:000B",
                "0000:0000:0000:0000:0000:0000:0000:000C",
                "0000:0000:0000:0000:0000:0000:0000:000D",
                "0000:0000:0000:0000:0000:0000:0000:000E",
                "0000:0000:0000:0000:0000:0000:0000:000F",
            };
            // IPv6 NumberToAddress is expected to give the full eight-group form with four
            // upper-case digits per group, never the '::' short form. So input "::" comes back as
            // all zeros.
            expected = new ArrayList(vals);
            actuals = _mkipv6range("::","::1",16);
            LUnit.AssertArrayListsAreEqual( expected, actuals );
        }
        {
            string [] vals = {
                "0000:0000:0000:0000:0000:0000:0000:0000",
                "0000:0000:0000:0000:0002:0000:0000:0000",
                "0000:0000:0000:0000:0004:0000:0000:0000",
                "0000:0000:0000:0000:0006:0000:0000:0000",
                "0000:0000:0000:0000:0008:0000:0000:0000",
                "0000:0000:0000:0000:000A:0000:0000:0000",
            };
            expected = new ArrayList(vals);
            // Six steps of 2 in the fifth group give 0, 2, 4, 6, 8 and 10 ("000A"), and the three
            // lower groups stay zero.
            actuals = _mkipv6range( "0000:0000:0000:0000:0000:0000:0000:0000",
                                    "0000:0000:0000:0000:0002:0000:0000:0000",
                                    6);
            LUnit.AssertArrayListsAreEqual( expected, actuals );
        }
    }

    [NUnit.Framework.Test()]
    public void Test_IsValidIpv6Address ( ) {
        string actual = "";
        string expected = "";
        // IsValidAddress returns a message string rather than a bool, and each check matches a
        // fragment of it. An empty address fails the eight-field count.
        expected = "^.*Address does not resolve into 8 fields.*$";
        actual   = Address.IpV6.IsValidAddress("");
        LUnit.AssertRegex( expected, actual );

        // Only the word 'resolve' is required here, so any message containing it passes.
        expected = "^.*resolve.*$";
        actual = Address.IpV6.IsValidAddress("1.2.3");
        LUnit.AssertRegex( expected, actual );

        expected = "^.*Address has no ':' delimiters.*$";
        actual = Address.IpV6.IsValidAddress("1.2.3.4");

        // Dotted parts are checked one by one against 0-255, and the message quotes the offending
        // part, whether it is first ('3000') or third ('256').
        expected = "^.*'3000' is not in the range 0-255.*$";
        actual = Address.IpV6.IsValidAddress("3000.2.3.4");
        LUnit.AssertRegex( expected, actual );

        expected = "^.*'256' is not in the range 0-255.*$";
        actual = Address.IpV6.IsValidAddress("255.2.256.4");
        LUnit.AssertRegex( expected, actual );
    }
}
}
