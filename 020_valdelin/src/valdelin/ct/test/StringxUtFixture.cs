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
            Assert.IsTrue(Stringx.RegexMatch("^Hi.*Mom.*","Hi There Mom!"));
        }
        //----------------------------------------------------------------------
        [Test]
        public void Test_False()
        {
            Assert.IsFalse(Stringx.RegexMatch("^Hi.*Mom.*","Hi There Dad!"));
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
            // Five delimiters in a row give six tokens, with empty strings at both ends, so this
            // Split keeps empty fields instead of merging runs.
            string[]  tokens = Stringx.Split(":", ":::::");
            Assert.IsTrue(tokens.Length == 6);
            Assert.IsTrue(tokens[0].Length == 0);
            Assert.IsTrue(tokens[5].Length == 0);
        }
        //----------------------------------------------------------------------
    }
    //==========================================================================
}
//==============================================================================

//==============================================================================
// IPv4 address conversions, masks and validation
//==============================================================================

namespace valdelin.ct.Address
{
    public class IpV4
    {
        //----------------------------------------------------------------------
        public static BigInteger AddressToNumber(string i_address)
        {
            return AddressToNumber(i_address, kDefaultSeparator);
        }
        public static BigInteger AddressToNumber(string i_address, string i_sep)
        {
            long    ipvalueInLong = AddressToLong(i_address, i_sep);
            return new BigInteger(ipvalueInLong);
        }

        public static long AddressToLong(string i_address)
        {
            return AddressToLong(i_address, kDefaultSeparator);
        }
        public static long AddressToLong(string i_address, string i_sep)
        {
            // Only dotted-decimal input is parsed here; a string that does not split into four
            // fields gives 0.
            long   []numbers = SplitLong(i_address);

            if (numbers == null) 
            {
                return 0;
            }

            return ((numbers[0]<<24)|(numbers[1]<<16)|(numbers[2]<<8)|(numbers[3]));
        }


        //----------------------------------------------------------------------
        public static string NumberToAddress(BigInteger i_number)
        {
            return NumberToAddress(i_number, kDefaultSeparator);
        }
        public static string NumberToAddress(BigInteger i_number, string i_sep)
        {
            // Masking to 32 bits drops any higher bits before the long is split into octets.
            BigInteger  c = i_number & kMaxValue;
            return LongToAddress(c.LongValue(), i_sep);
        }

        public static string LongToAddress(long i_long)
        {
            return LongToAddress(i_long, kDefaultSeparator);
        }
        public static string LongToAddress(long i_long, string i_sep)
        {
            string  s = "{0}{4}{1}{4}{2}{4}{3}";
            // Each octet is masked to 0-255, so values wider than 32 bits wrap around instead of
            // giving octets above 255.
            object[] a = new object[]{(i_long>>24) & 0xff, (i_long>>16) & 0xff, (i_long>>8) & 0xff, i_long & 0xff, i_sep};
            return string.Format(s, a);
        }

        //----------------------------------------------------------------------
        public static string StripSlashMask(string  i_address)
        {
            string[] tokens = Stringx.Split("/", i_address);

            return tokens[0];
        }

        public static string IncrementField(string    i_address, 
                                                    int    i_fieldNumber, 
                                                    long    i_amount)
        {
            long            addressInLong        = AddressToLong(i_address);
            // Field numbers run from 1 (leftmost) to 4, e.g. field 3 shifts by 8, so an amount of
            // 1 adds 256.
            int             shiftCount            = 8 * (4 - i_fieldNumber);        //each field section is 8bits
            long            amountToAddToAddress = i_amount << shiftCount;
            // A carry out of a field goes into the field to its left; a carry out of the first
            // field is dropped when the address is formatted.
            long            newAddressInNumber    = addressInLong + amountToAddToAddress;
       
            return LongToAddress(newAddressInNumber);
        }

        // NOTE must specify a width otherwise unpredictable
        public static string    AddressMaskFromWidth(int     i_maskWidth)
        {
            // A width of 24 gives 0xFFFFFF00, that is 255.255.255.0. The & keeps the result to 32
            // bits after widening to long.
            long            theMask = ((~((uint)0)) << (32 - i_maskWidth)) & 0xFFFFFFFF;
            string          s = LongToAddress(theMask);

            return s;
        }//addressMaskFromWidth()

        public static long  MaskToNumber(int   i_maskWidth)
        {
            return (((~((uint)0)) << (32 - i_maskWidth)) & 0xFFFFFFFF);
        }

        public static BigInteger    NetworkFromAddress( string    i_ip, 
                                                        long      i_prefix)
        {
            long network = AddressToLong(StripSlashMask(i_ip)) & MaskToNumber((int)i_prefix );

            return new BigInteger(network);
        }//NetworkFromAddress

        public static bool IsNetworkAddress(BigInteger    i_addressNumber, 
                                            int           i_maskNumber)
        {
            //Invalid mask, so always false
            if (i_maskNumber == -1) { return false; }

            BigInteger  aa = (BigInteger)i_maskNumber;
            // The mask arrives as a signed int, so a prefix of 32 (0xFFFFFFFF) becomes -1 and
            // makes both checks return false.
            return (i_addressNumber | aa) == aa;
        }

        public static bool  IsNetworkAddress(   string    i_address, 
                                                long      i_prefix)      // same thing as the prefix
        {
            BigInteger  adrsNum = AddressToNumber(StripSlashMask(i_address));
            int         maskNum = (int)MaskToNumber((int)i_prefix);

            return IsNetworkAddress(adrsNum, maskNum);
        }

        public static bool IsBroadcastAddress(BigInteger    i_addressNumber, 
                                              int           i_maskNumber)
        {
            //Invalid mask, so always false
            if (i_maskNumber == -1) { return false; }

            //Bitwise AND of inverted mask and address
            //should give all 1's if it is a braodcast address
            BigInteger aa = (BigInteger)((int)~i_maskNumber);
            // The host part is the inverse of the mask; a broadcast address has every host bit
            // set, e.g. x.x.x.255 for prefix 24.
            return (i_addressNumber & aa) == aa;
        }//isBroadcastAddress()

        public static bool IsBroadcastAddress(string  i_address, 
                                              long    i_prefix)
        {
            BigInteger aNum = AddressToNumber(StripSlashMask(i_address));
            int mNum = (int)MaskToNumber((int)i_prefix);

            return IsBroadcastAddress(aNum, mNum);
        }

        //----------------------------------------------------------------------
        public static int WidthFromAddressMask(string   i_address) //Assumes a valid address mask 
        {
            long[]         iNm = SplitLong(i_address);
            long           mask    = ((iNm[3] | (iNm[2]<<8) | (iNm[1]<<16) | (iNm[0]<<24))) ^ 0xFFFFFFFF;

            int            i;
            for (i=0; i<32; i++)
            {
                if (mask >> i == 0)
                    break;
            }
            i = 32 - i;

            return i;
        }

        public static string[] Split(string   i_address)
        {
            string[] adrs = Stringx.Split(kDefaultSeparator, i_address);

            // Anything other than exactly four dotted fields is rejected with null.
            if (adrs.Length != 4) { return null; }

            return adrs;
        }


        public static long[]    SplitLong(  string    i_address)
        {
            long[]       lres = new long[4];
            string[]     temp = Split(i_address);

            if (temp == null || (temp.Length != 4)) 
            {
                // Split already returned null for a wrong field count, so in practice a non-null
                // result always goes on to the parse loop.
                if (temp != null) { return lres; }
                return null;
            }

            for (int i=0; i<4; i++)
            {
                try
                {
                    // A field that does not parse stays 0 and does not throw.
                    lres[i] = long.Parse(temp[i]);
                }
                catch
                {
                }
            }

            return lres;
        }

        //----------------------------------------------------------------------
        public static bool IsAddressInNetwork(string    i_address, 
                                              string    i_networkAddress,
                                              string    i_networkMask
                                             )
        {
            // All three strings must be valid dotted quads; validation runs first, so the
            // per-octet loop only sees four numeric fields.
            if (IsValidAddress(i_address) != null)        return false;
            if (IsValidAddress(i_networkAddress) != null) return false;
            if (IsValidAddress(i_networkMask) != null)    return false;

            long[]  iAdrs = SplitLong(i_address);
            long[]  iAdrsNetwork = SplitLong(i_networkAddress);
            long[]  iMask = SplitLong(i_networkMask);

            for (int i=0; i<4; i++)
            {
                // The comparison is done octet by octet: the address masked with the mask must
                // equal the network address exactly.
                if ((iAdrs[i] & iMask[i]) != iAdrsNetwork[i])
                    return false;
            }
            return true;
        }


/**                                                                                                      
 * Checking whether the given string represents a valid IpV4 address                              
 * X.X.X.X. each X is a number between 0~255.                                                            
 *                                                                                                       
 * Returns null for valid, otherwise error message.                                                      
 */
        public static string IsValidAddress(string   i_address)
        {
            string[]    adrs = Stringx.Split(kDefaultSeparator, i_address);
            int         i;
            string      err = null;

            if (adrs.Length != 4)
            {
                return "address does not have 4 octets";
            }

            // j keeps the same value as i; both give the field number used in messages, counted
            // from 1.
            int j = 0;
            for (i=0; i<4; i++)
            {
                int iv = -1;

                try
                {
                    // Each field must parse as an int; a sign is allowed, but the range check
                    // below still rejects negative values.
                    iv = int.Parse(adrs[i]);
                }
                catch
                {
                    err = string.Format("field {0}: '{1}' is an invalid value", j+1, adrs[i]);
                    return err;
                }
                if (iv < 0 || iv > 0xff)
                {
                    err = string.Format("field {0}: '{1}' is not in the range 0-255", j+1, adrs[i]);
                    return err;
                }
                j++;
            }

            //if no error occurs, it's a valid ip address.
            return null;
        }//isValidAddress()


/**
 * Public static constants.
 */
        public static readonly BigInteger kMaxValue = new BigInteger("FFFFFFFF", 16);
        public static readonly BigInteger kMinValue = new BigInteger("0", 16);

/**
 * Public static constants.
 */
        public const int kRadix = 10;
        public const string kDefaultSeparator = ".";
    }
}

//==============================================================================
// MAC AddressToNumber/IsMulticast
//==============================================================================

namespace valdelin.ct.Address
{
  using M  = valdelin.ct.Address.Mac;

    public class Mac 
    {
        //----------------------------------------------------------------------
        public static BigInteger    AddressToNumber(string i_address)
        {
            return AddressToNumber(i_address, kDefaultSeparator);
        }
        public static BigInteger    AddressToNumber(string i_address, 
                                                    string i_sep)
        {
            string  b = null;

            try
            {
                // Every separator is removed and the remaining hex digits are read as one number,
                // e.g. "00:1a:2b:3c:4d:5e" becomes 0x001A2B3C4D5E.
                b = i_address.Replace(i_sep, "");
                return new BigInteger(b, M.kRadix);
            }
            catch
            {
                // Any parse failure, including a null address, becomes a validation error that
                // carries the original string.
                throw new ValidationException("Valdelin.Invalid.MacAddress", 
                                              i_address);
            }
        }

        //----------------------------------------------------------------------
        public static string        NumberToAddress(BigInteger i_number)
        {
            return NumberToAddress(i_number, kDefaultSeparator);
        }
        public static string        NumberToAddress(BigInteger i_number, 
                                                    string i_sep)
        {
            string  numSep = kDefaultSeparator;
            // Values are cut to 48 bits, then padded to 12 hex digits and grouped in pairs, always
            // using ':'.
            BigInteger  bi = i_number & M.kMaxValue;
            string  s = bi.ToHexString();

            if (s.Length < (2 * 6))
            {
                s = s.PadLeft((2 * 6), "0"[0]);    //Pad on the left with 0's
            }

            string  r = "";
            int     i;
            for (i=0; i<(6 * 2); i+=2)
            {
                if (i != 0) 
                {
                    r += numSep;
                }
                r += s.Substring(i, 2);
            }
            return r;
        }

        //----------------------------------------------------------------------
/**
 * Static methods.
 */

        public static bool IsBroadcast(BigInteger i_number)
        {
            return (i_number == (BigInteger)0xffffffffffff);
        }


        public static bool IsReserved(BigInteger i_number)
        {
            return (i_number == (BigInteger)0x000000000000);
        }


        public static bool IsMulticast(BigInteger i_number)
        {
            // The multicast flag is the lowest bit of the first octet, i.e. bit 40 of the 48-bit
            // value.
            return ((i_number & (BigInteger)0x010000000000) == (BigInteger)0x010000000000);
        }

/**
 * Public static constants.
 */

        public static readonly BigInteger kMaxValue = new BigInteger("FFFFFFFFFFFF", M.kRadix);
        public static readonly BigInteger kMinValue = new BigInteger("0", M.kRadix);

        public const int kRadix = 16;
        public const string kDefaultSeparator = ":";
    }
}

//==============================================================================
// IPv6 ExpandToSegments/ExpandAndCapitalize/NumberToAddress/        
//    IsValidAddress/GetShortForm/MaskFromNumber/
//    AddressToNumber/NetworkFromAddress/IsMixedVersionAddress
//==============================================================================

namespace valdelin.ct.Address
{
  using V6 = valdelin.ct.Address.IpV6;
    public class IpV6
    {
        //----------------------------------------------------------------------
        const int k_ipV6AddressSize  = 128;
        const int k_ipV4AddressSize  = 32;
        const int k_macAddressSize   = 48;

        const string k_addressUnspecified     = "::0";
        const string k_addressLoopback        = "::1";

        const string k_addressTest            = "03ff:e0::00";

        const string k_addressUnicastLinkLocal= "fe80::00";

        const string k_addressUnicastSiteLocal= "fec0::00";

        const string k_addressIsatap          = "00005efe";

        const string k_addressMulticast       = "ff::00";

        public const int kRadix = 16;

        //----------------------------------------------------------------------
/**
 * Valid IPv6 Address conversions.
 */

        public static BigInteger AddressToNumber(string         i_address)
        {
            // The address is expanded into 32 hex digits with no separators and read as one
            // 128-bit number.
            return new BigInteger(Expand(i_address, ""), kRadix);
        }


        public static string NumberToAddress(BigInteger       i_number)
        {
            return NumberToAddress(i_number, ":");
        }
        public static string NumberToAddress(BigInteger       i_number, 
                                             string           i_sep)
        {
            string  numSep = ":";
            // 32 hex digits hold the full 128 bits; they are written as eight groups of four
            // digits separated by ':'.
            BigInteger    bi = i_number & kMaxValue;
            string  s = bi.ToHexString();

            if (s.Length < k_ipV4AddressSize) 
            {
                s = s.PadLeft(k_ipV4AddressSize, "0"[0]);    //Pad on the left with 0's
            }

            string  r = "";
            int     i;
            for (i=0; i<k_ipV4AddressSize; i+=4) 
            {
                if (i != 0) 
                {
                    r += numSep;
                }
                r += s.Substring(i, 4);
            }
            return r;
        }


        //prefix == subnet mask
        //The shift == 128 - prefix
        public static BigInteger MaskFromNumber(long i_prefix)
        {
            // A prefix of 64 shifts the all-ones value left by 64 and cuts it back to 128 bits,
            // which leaves the top 64 bits set.
            return (kMaxValue << (k_ipV6AddressSize - (int)i_prefix)) & kMaxValue;
        }

        public static BigInteger NetworkFromAddress(string i_ip, 
                                                    long i_prefix)
        {
            BigInteger ip = V6.AddressToNumber(IpV4.StripSlashMask(i_ip));
            return ip & V6.MaskFromNumber(i_prefix);
        }

        public static bool IsMixedVersionAddress(string    i_address)
        {
            string  addr = i_address;
            string[] adrs = Stringx.Split(":", addr);

            if (adrs.Length == 0)
            {
                return false;
            }

            addr = adrs[adrs.Length - 1];
            adrs = Stringx.Split(".", addr);
            if (adrs.Length != 4) return false;
            return true;
        }

/**
 * Checking whether the given string represents a valid IpV6 address.
 */

        //----------------------------------------------------------------------
        // used only within this file
        public static string _ipv4frag(string   i_address)
        {
            string[]   parts   = Stringx.Split(":", i_address);

            string     ipv4   = parts[parts.Length - 1];
            return ipv4;
        }

        //--------------------------------------------------------------------------
        public static string _lstrfmt(string    i_lstr,
                                      string    i_fmt)
        {
            // A decimal octet is rewritten with the given format, e.g. 192 with "x2" gives "c0".
            return (long.Parse(i_lstr)).ToString(i_fmt);
        }
        //--------------------------------------------------------------------------
        // used only within this file
        public static string[] _split_on_expander_token(string      i_address)
        {
            string[]   segs = new string[]{"", ""};

            // Only the first "::" is used; a second "::" stays in the right-hand half.
            int        pos   = i_address.IndexOf("::");

            if (pos == -1) 
            {
                return null;
            }

            segs[0] = i_address.Substring(0, pos);
            // This length is everything after the "::", e.g. "fe80::1" gives "fe80" and "1".
            segs[1] = i_address.Substring(pos + 2, 
                                          i_address.Length - (segs[0].Length + 2));
            return segs;
        }


        public static string ExpandAndCapitalize(string      i_address)
        {
            return V6.Expand(i_address).ToUpper();
        }
        public static string Expand(string   i_address)
        {
            return V6.Expand(i_address, ":");
        }        


        /// <summary>
        /// expands a valid ipv6 address into standard 4 hexadecimal fields separated
        /// by i_seperator.
        /// </summary>
        /// <param name="i_address">the IPv6 address to be expanded</param>        
        /// <returns>the expanded address string in hexadecimal format</returns>
        public static string Expand(string   i_address, 
                                    string   i_seperator)
        {
              return string.Join(i_seperator, V6.ExpandToSegments(i_address));
        }

        // Expands an IPv6 address into array of 8 segments.
        // segments are zero-padded to match 4-digit length.
        public static string[]  ExpandToSegments(string    i_address)
        {
            string     addr = i_address;
            string[]   segments = null;

            if (addr.LastIndexOf("::") == -1) 
            {        
                segments = Stringx.Split(":", addr);
            }
            else 
            {
                string[]   delimited = _split_on_expander_token(addr);

                if (delimited == null || (delimited.Length != 2)) 
                {
                    return null;
                }

                string[]    seg = new string[0];
                string[]    free = new string[0];

                if (delimited[0].Length != 0) 
                {
                    seg = Stringx.Split(":", delimited[0]);
                }

                if (delimited[1].Length != 0) 
                {
                    free = Stringx.Split(":", delimited[1]);
                }

                // The number of all-zero groups that "::" stands for; an address that already has
                // eight groups around a "::" is rejected.
                int    pad = 8 - seg.Length - free.Length;

                if (pad <= 0) 
                {
                    return null;
                }

                //allocate a proper size array
                segments = new string[8];

                int    d=0;

                for (int c=0; c < seg.Length; c++) 
                {
                    segments[d++] = seg[c];
                }

                for (int e=0; e < pad; e++) 
                {
                    segments[d++] = "0000";
                }

                for (int f=0; f < free.Length; f++) 
                {
                    segments[d++] = free[f];
                }
            }

            // Every group is padded to four digits, e.g. "1" becomes "0001", so joining them gives
            // a fixed-width address.
            for (int i=0; i < segments.Length; i++) 
            {
                segments[i] = segments[i].PadLeft(4, '0');
            }

            return segments;
        }//ExpandToSegments()



        public static string    IsValidAddress(string     i_address)
        {
            string     err;
            string[]   segs = Stringx.Split(":", i_address);

            // An embedded IPv4 tail takes the place of the last two groups, so at most seven
            // ':'-separated parts are allowed.
            if (segs.Length > 0 && segs.Length <= 7 && 
                       IsMixedVersionAddress(i_address)) 
            {
                string  ipv4 = _ipv4frag(i_address);

                err = IpV4.IsValidAddress(ipv4);
                if (err != null) {
                    return "ipv4 portion of address is invalid: " + err;
                }

                string[]   lstr_f = IpV4.Split(ipv4);

                string  hextetOne   = _lstrfmt(lstr_f[0], "x2")                
                        , hextetTwo = _lstrfmt(lstr_f[1], "x2")
                        , hextetThree   = _lstrfmt(lstr_f[2], "x2")
                        , hextetFour    = _lstrfmt(lstr_f[3], "x2");

                string  s = hextetOne + hextetTwo + ":" + hextetThree + hextetFour;

                int    lc = i_address.LastIndexOf(":");
                if (lc < 0) {
                    return "Address has no ':' delimiters";
                }

                // Everything after the last ':' is replaced; that colon is kept, so the hex groups
                // follow it directly.
                i_address = i_address.Substring(0, lc);
                i_address += s;
            }

            string[]   fields = V6.ExpandToSegments(i_address);

           if (fields == null || (fields.Length != 8)) 
           {
                return "Address does not resolve into 8 fields";
           }

           int    k = 0;

           foreach (string f in fields) 
           {
                long   fv = -1;

                try 
                {
                    // A group with more than four hex digits still parses, then fails the 0-ffff
                    // range check.
                    fv = long.Parse(f, System.Globalization.NumberStyles.HexNumber);
                }
                catch 
                {
                    err = string.Format("field {0}: '{1}' is an invalid value in {2}", 
                                        k + 1, f, string.Join(":", fields));
                    return err;
                }

                if (fv < 0 || fv > 0xffff) 
                {
                    err = string.Format("field {0}: '{1}' is not in the range 0-ffff", 
                                        k + 1, f);
                    return err;
                }

                k++;
            }//foreach

            return null;
        }//IsValidAddress()


        private static string compress(String seg)
        {
            return seg.TrimStart('0');
        }

        public static string GetShortForm(string ip)
        {
            // An invalid address is returned unchanged rather than rejected.
            if (IsValidAddress(ip) != null)
                return ip;
            string[] parts = ip.Split(':');
            string result = "";
            bool flag = false;
            bool firstValInSeg = true;
            foreach (string seg in parts)
            {
                string cmpStr = compress(seg);
                // Only the first all-zero group becomes "::", and later zero groups are dropped,
                // so trimming leading zeros turns "2001:0db8:0000:0001" into "2001:db8::1".
                if (cmpStr == "")
                {
                    if (flag == false)
                    {
                        result = result + "::";
                        flag = true;
                    }
                }
                else if (result.EndsWith("::"))
                    result = result + cmpStr;
                else if (firstValInSeg == true)
                {
                    result = result + cmpStr;
                    firstValInSeg = false;
                }
                else
                    result = result + ":" + cmpStr;
            }
            return result;
        }


        //----------------------------------------------------------------------
        public enum e_AddressTypes
        {
            unicast   =  (int)100, 
            anycast   =  (int)200, 
            multicast =  (int)300
        };

        //"fixed" constants
        public enum e_fieldPositions
        {
            prefix                      =    4, 
            topLevelAggregationId       =   16, 
            nextLevelAggregationId      =   48, 
            siteLevelAggregationId      =   64, 
            subnetId                    =   64, 
            interfaceId                 =  128, 
            groupId                     =  128
        };

        //"fixed" constants
        public enum e_fieldOffsets
        {
            prefix                      =  0, 
            topLevelAggregationId       =  0, 
            nextLevelAggregationId      =  3, 
            siteLevelAggregationId      =  6, 
            subnetId                    =  6, 
            interfaceId                 =  8, 
        };

        //----------------------------------------------------------------------
/**
 * Public static constants.
 */
        public static readonly BigInteger kMaxValue = new BigInteger("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF", kRadix);
        public static readonly BigInteger kMinValue = new BigInteger("0", kRadix);

        private string[] k_addressMulticastAllNodes = { "ff:01::01", 
                                                        "ff:02::01"};

        private string[] k_addressMulticastAllRouters = { "ff:01::02", 
                                                          "ff:02::02", 
                                                          "ff:05::02"};

        private string[] k_reservedMCAddressList = { 
                                   "ff01:0000:0000:0000:0000:0000:0000:0001", 
                                   "ff01:0000:0000:0000:0000:0000:0000:0002", 
                                   "ff02:0000:0000:0000:0000:0000:0000:0001", 
                                   "ff02:0000:0000:0000:0000:0000:0000:0002", 
                                   "ff02:0000:0000:0000:0000:0000:0000:0003", 
                                   "ff02:0000:0000:0000:0000:0000:0000:0004", 
                                   "ff02:0000:0000:0000:0000:0000:0000:0005", 
                                   "ff02:0000:0000:0000:0000:0000:0000:0006", 
                                   "ff02:0000:0000:0000:0000:0000:0000:0007", 
                                   "ff02:0000:0000:0000:0000:0000:0000:0008", 
                                   "ff02:0000:0000:0000:0000:0000:0000:0009", 
                                   "ff02:0000:0000:0000:0000:0000:0000:000a", 
                                   "ff02:0000:0000:0000:0000:0000:0000:000b", 
                                   "ff02:0000:0000:0000:0000:0000:0000:000c", 
                                   "ff02:0000:0000:0000:0000:0000:0000:000d", 
                                   "ff02:0000:0000:0000:0000:0000:0000:000e", 
                                   "ff02:0000:0000:0000:0000:0000:0001:0001", 
                                   "ff02:0000:0000:0000:0000:0000:0001:0002", 
                                   "ff05:0000:0000:0000:0000:0000:0000:0002", 
                                   "ff05:0000:0000:0000:0000:0000:0001:0003", 
                                   "ff05:0000:0000:0000:0000:0000:0001:0004"};
    }//IpV6
}//NameSpace: valdelin.ct.Address


//==============================================================================
// Eui AddressToNumber
//==============================================================================

namespace valdelin.ct.Address
{
  using E = valdelin.ct.Address.Eui;

    //--------------------------------------------------------------------------
    public class Eui
    {
        //----------------------------------------------------------------------
        public static BigInteger    AddressToNumber(string i_address)
        {
            return AddressToNumber(i_address, kDefaultSeparator);
        }
        public static BigInteger    AddressToNumber(string i_address, 
                                                    string i_sep)
        {
            // The separators are removed and the digits read as hex; unlike Mac, parse errors are
            // not wrapped.
            string      b = i_address.Replace(i_sep, "");
            return new BigInteger(b, E.kRadix);
        }

        //----------------------------------------------------------------------
        public static string        NumberToAddress(BigInteger i_number)
        {
            return NumberToAddress(i_number, kDefaultSeparator);
        }
        public static string        NumberToAddress(BigInteger i_number, 
                                                    string i_sep)
        {
            string     numSep = kDefaultSeparator;
            BigInteger bi = i_number & kMaxValue;

            string     s = bi.ToHexString();

            // kRadix (16) is also used as the digit count: a 64-bit value is 16 hex digits,
            // grouped as eight pairs.
            if (s.Length < kRadix)
            {
                s = s.PadLeft(kRadix, "0"[0]);    //Pad on the left with 0's
            }

            string     r = "";
            int        i;
            for (i=0; i < kRadix; i+=2)
            {
                if (i != 0) 
                {
                    r += numSep;
                }
                r += s.Substring(i, 2);
            }
            return r;
        }
        //----------------------------------------------------------------------
        public static readonly BigInteger kMaxValue = new BigInteger("FFFFFFFFFFFFFFFFFFFFFFFF", E.kRadix);
        public static readonly BigInteger kMinValue = new BigInteger("0", E.kRadix);

        public const int                        kRadix = 16;
        public const string                     kDefaultSeparator = ":";
    }
    //--------------------------------------------------------------------------
}//NameSpace: valdelin.ct.Address
//==============================================================================



//==============================================================================
// Pad segments of IPv6
// Convert single hexadecimal value into decimal
// Perform string conversions
//==============================================================================

//------------------------------------------------------------------------------
namespace valdelin.ct
{
  using  A = valdelin.ct.AutoMacGeneration;

  //----------------------------------------------------------------------------
  // generation of Mac Addr for IPv4, IPv6 network
  //----------------------------------------------------------------------------
  public class AutoMacGeneration
  {

    //------------------------------------------------------------------------------
    // Pads a segment on the left with 0's to four characters
    public string padd_segment_ip_v6 (string segment)
    {
      string res = segment;
      if (segment.Length < 4)
      {
        res = segment.PadLeft(4, '0');
      }
      return res;
    }

    //------------------------------------------------------------------------------
    // Convert a single hexidemical character to a decimal value
    public int toNum (char hex)
    {
      switch (hex)
      {
        case '0':
          return 0;
        case '1':
          return 1;
        case '2':
          return 2;
        case '3':
          return 3;
        case '4':
          return 4;
        case '5':
          return 5;
        case '6':
          return 6;
        case '7':
          return 7;
        case '8':
          return 8;
        case '9':
          return 9;
        case 'A':
        case 'a':
          return 10;
        case 'B':
        case 'b':
          return 11;
        case 'C':
        case 'c':
          return 12;
        case 'D':
        case 'd':
          return 13;
        case 'E':
        case 'e':
          return 14;
        case 'F':
        case 'f':
          return 15;
      }
      // A character that is not a hex digit counts as 0, without an error.
      return 0;
    }


    //------------------------------------------------------------------------------
    // Convert four hexidemical characters to a string of two decimal values
    public string half_decimal_ip (string segment)
    {
      char first = segment[0];
      char sec = segment[1];
      char third = segment[2];
      char fourth = segment[3];
      // Each pair of hex digits becomes one decimal octet, e.g. "c0a8" gives "192.168".
      int num1 = toNum(sec) + 16 * toNum(first);
      int num2 = toNum(fourth) + 16 * toNum(third);
      string st1a = num1.ToString();
      string st1b = num2.ToString();
      return st1a + "." + st1b;
    }

    //------------------------------------------------------------------------------
    // Transform an IP address on the ffff::ipv4 form to a decimal ipv4 address
    public string transform_from_ipv4_to_ipv6 (string ip_v6, int pos)
    {
      // pos counts groups from 0; it reads group pos and the one after it, so 6 is the last start
      // that leaves a following group.
      if ((pos < 0) || (pos > 6))
      {
        Console.WriteLine("pos not between 0 and 6! Error!\n");
        return "";
      }
      string t1;
      string t2;
      int div = 0;
      t1 = ip_v6;
      int start;
      int end;
      int next;
      int start2 = 0;

      // Walks forward until pos colons have been passed, so start lands on the first character of
      // group pos.
      for (start2 = 0; start2 < ip_v6.Length; start2++)
      {
        if (div == pos)
        {
          break;
        }
        if (ip_v6[start2] == ':')
        {
          div++;
        }
      }
      start = start2;
      for (start2 = start; start2 < ip_v6.Length; start2++)
      {
        if (ip_v6[start2] == ':')
        {
          break;
        }
      }

      end = start2;
      // The second group ends at the next ':' or at the end of the string.
      for (start2 = end + 1; start2 < ip_v6.Length; start2++)
      {
        if (ip_v6[start2] == ':')
        {
          break;
        }
      }

      next = start2;
      t1 = ip_v6.Substring(start, end - start);

      t2 = ip_v6.Substring(end + 1, next - end - 1);
      // Short groups are padded to four digits first so that half_decimal_ip can always read four
      // characters.
      string c1 = padd_segment_ip_v6(t1);
      string c2 = padd_segment_ip_v6(t2);
      string s1 = half_decimal_ip(c1);
      string s2 = half_decimal_ip(c2);
      return s1 + "." + s2;

    } // transform_from_ipv4_to_ipv6


    //------------------------------------------------------------------------------
    // Find the field of an ipv6 address to increment
    public int find_increment (string ipIncrement)
    {
      int length = ipIncrement.Length;
      int found7 = 0;
      int lasti = 0;
      // Scans from the right over trailing '0' and ':' characters and counts the colons passed,
      // stopping at the first nonzero digit.
      for (lasti = length - 1; lasti >= 0; lasti--)
      {
        if (ipIncrement[lasti] == ':')
        {
          found7++;
        }
        else if (ipIncrement[lasti] != '0')
          break;
      }

      // With seven colons passed the whole address is zeros, so field 0 is chosen.
      if (found7 == 7)
        return 0;
      else
        return 7 - found7 - 1;
    } // find_increment


    //------------------------------------------------------------------------------
    // Move the first octet of a MAC address to its end
    public string firstOctetToEnd(string i_mac)
    {
      string t = i_mac;
      // Expects "xx:" at the start, e.g. "aa:bb:cc:dd:ee:ff" becomes "bb:cc:dd:ee:ff:aa".
      t = t.Substring(3, i_mac.Length - 3) + ":" + t.Substring(0, 2);
      return t;
    }
  } // class
} // namespace valdelin.ct
