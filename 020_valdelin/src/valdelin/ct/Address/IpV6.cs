/*
 * Converts IPv6 addresses between text and 128-bit numbers, checks that they are valid, and writes
 * them in expanded or shortened form. Text goes through ExpandToSegments, which turns a form with
 * or without '::' into eight four-digit hex fields. Expand joins those fields, and AddressToNumber
 * parses the joined digits. IsValidAddress first rewrites a trailing dotted IPv4 part as hex and
 * then checks each field. NumberToAddress goes the other way, and MaskFromNumber with
 * NetworkFromAddress applies a prefix length to an address. The methods are static and keep no
 * state between calls.
 */
using System;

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

        /// <summary>
        /// Hex radix handed to the BigInteger constructor when address text and the limit constants
        /// are parsed.
        /// </summary>
        public const int kRadix = 16;

        //----------------------------------------------------------------------
/**
 * Valid IPv6 Address conversions.
 */

        public static BigInteger AddressToNumber(string         i_address)
        {
            // Joining the expanded fields with no separator gives 32 hex digits, so "fe80::1"
            // becomes "fe80" followed by 27 zeros and a 1, which is parsed as one 128-bit number.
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
            // Masking with kMaxValue keeps only the low 128 bits, so a larger input wraps instead
            // of producing more than eight fields.
            BigInteger    bi = i_number & kMaxValue;
            string  s = bi.ToHexString();

            // ToHexString drops leading zeros, so the text is padded to 32 digits to bring them
            // back; the loop below can then cut fixed four-digit groups.
            if (s.Length < k_ipV4AddressSize) 
            {
                s = s.PadLeft(k_ipV4AddressSize, "0"[0]);    //Pad on the left with 0's
            }

            string  r = "";
            int     i;
            // Cuts the 32 digits into eight groups of four. For example, 1 gives
            // 0000:0000:0000:0000:0000:0000:0000:0001. The result is always fully expanded and
            // never shortened.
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
            // Shifting the all-ones value left by 128 minus the prefix, then masking back to 128
            // bits, leaves that many leading one bits. Prefix 64 gives
            // ffff:ffff:ffff:ffff:0000:0000:0000:0000, prefix 0 shifts every bit out and gives
            // zero, and prefix 128 gives kMaxValue.
            return (kMaxValue << (k_ipV6AddressSize - (int)i_prefix)) & kMaxValue;
        }

        public static BigInteger NetworkFromAddress(string i_ip, 
                                                    long i_prefix)
        {
            BigInteger ip = V6.AddressToNumber(IpV4.StripSlashMask(i_ip));
            // ANDing with the prefix mask clears the host bits, so fe80::1 with prefix 64 yields
            // the number of fe80::.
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

            // The last colon-separated part is taken as the dotted IPv4 text; here it is called
            // only from IsValidAddress, after IsMixedVersionAddress has succeeded.
            string     ipv4   = parts[parts.Length - 1];
            return ipv4;
        }

        //--------------------------------------------------------------------------
        public static string _lstrfmt(string    i_lstr,
                                      string    i_fmt)
        {
            // Parses the text as a decimal number and reprints it in the given format. With "x2",
            // 192 becomes "c0" and 1 becomes "01", so each octet up to 255 yields exactly two hex
            // digits.
            return (long.Parse(i_lstr)).ToString(i_fmt);
        }
        //--------------------------------------------------------------------------
        // used only within this file
        public static string[] _split_on_expander_token(string      i_address)
        {
            string[]   segs = new string[]{"", ""};

            // Only the first "::" counts. segs[0] is the text before it and segs[1] everything
            // after it, so "fe80::1" gives "fe80" and "1", and "::1" gives "" and "1".
            int        pos   = i_address.IndexOf("::");

            if (pos == -1) 
            {
                return null;
            }

            segs[0] = i_address.Substring(0, pos);
            // pos equals segs[0].Length, so this length covers exactly the rest of the string
            // after the two colons.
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
              // If ExpandToSegments returns null, string.Join throws ArgumentNullException, so
              // Expand, ExpandAndCapitalize and AddressToNumber all fail on such input.
              return string.Join(i_seperator, V6.ExpandToSegments(i_address));
        }

        // Expands an IPv6 address into array of 8 segments.
        // segments are zero-padded to match 4-digit length.
        public static string[]  ExpandToSegments(string    i_address)
        {
            string     addr = i_address;
            string[]   segments = null;

            // Without '::' the address is split as written, and the field count is not checked
            // here, so a caller must verify that eight fields came back.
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

                // This is the number of zero fields that '::' stands for: "fe80::1" has one field
                // on each side, so pad is 6. With eight or more fields around '::', pad is zero or
                // less and null is returned, because '::' must replace at least one field.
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

            // Every field is left-padded to four digits, so "1" becomes "0001"; longer fields are
            // kept as they are and left to IsValidAddress to reject.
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

            // The IPv4 rewrite is tried only when there are at most seven colon-separated parts
            // and the last one is a dotted quad, because the quad fills two fields.
            if (segs.Length > 0 && segs.Length <= 7 && 
                       IsMixedVersionAddress(i_address)) 
            {
                string  ipv4 = _ipv4frag(i_address);

                // A null return from IpV4.IsValidAddress means the fragment is valid, the same
                // convention this method uses for its own result.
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

                // The text from the last ':' onward is replaced by the hex form, so the checks
                // below see only hex fields.
                i_address = i_address.Substring(0, lc);
                i_address += s;
            }

            // From here on, plain and rewritten addresses take the same path: ExpandToSegments
            // must yield exactly eight fields.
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
                    // Each field is read as hex. Text such as "zz" throws, and the error reports
                    // its 1-based field number and the whole expanded address.
                    fv = long.Parse(f, System.Globalization.NumberStyles.HexNumber);
                }
                catch 
                {
                    err = string.Format("field {0}: '{1}' is an invalid value in {2}", 
                                        k + 1, f, string.Join(":", fields));
                    return err;
                }

                // A field longer than four digits parses but fails here: "12345" is 0x12345.
                // Sixteen f digits parse to -1 in a long, which the lower bound catches.
                if (fv < 0 || fv > 0xffff) 
                {
                    err = string.Format("field {0}: '{1}' is not in the range 0-ffff", 
                                        k + 1, f);
                    return err;
                }

                k++;
            }//foreach

            // null signals a valid address; any other return value is the error text.
            return null;
        }//IsValidAddress()


        private static string compress(String seg)
        {
            // Strips only leading zeros, so "0000" becomes "" and "0db8" becomes "db8"; an empty
            // result marks an all-zero field.
            return seg.TrimStart('0');
        }

        public static string GetShortForm(string ip)
        {
            // Invalid input comes back unchanged rather than as an error, and fields are taken as
            // written rather than expanded first.
            if (IsValidAddress(ip) != null)
                return ip;
            string[] parts = ip.Split(':');
            string result = "";
            bool flag = false;
            bool firstValInSeg = true;
            foreach (string seg in parts)
            {
                string cmpStr = compress(seg);
                // flag lets only one "::" into the result. For example,
                // "fe80:0000:0000:0000:0000:0000:0000:0001" gives "fe80", then "fe80::" at the
                // first zero field; the following zero fields add nothing, and "0001" is appended
                // as "1", giving "fe80::1".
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
            unicast   =  100, 
            anycast   =  200, 
            multicast =  300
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
        /// <summary>
        /// kMaxValue, 32 f digits, is the all-ones 128-bit value used for masking above; kMinValue
        /// is zero.
        /// </summary>
        public static readonly BigInteger kMinValue = new BigInteger("0", kRadix);

        private string[] k_addressMulticastAllNodes = { "ff:01::01", 
                                                        "ff:02::01"};

        private string[] k_addressMulticastAllRouters = { "ff:01::02", 
                                                          "ff:02::02", 
                                                          "ff:05::02"};

        /// <summary>
        /// Reserved multicast addresses, each written as eight four-digit lowercase fields, the
        /// same layout Expand produces for lowercase input.
        /// </summary>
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
