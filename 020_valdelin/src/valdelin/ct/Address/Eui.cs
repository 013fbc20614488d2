/*
 * Converts EUI-style hexadecimal addresses to and from BigInteger values. AddressToNumber removes
 * the separator and parses what remains as base 16. NumberToAddress masks the value, writes it as
 * hex padded to 16 digits, and splits that into two-digit groups. kRadix serves both as the parse
 * base and as the padded digit count.
 */
using System;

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
            // Removing every separator first means "00:11:22:33:44:55" becomes "001122334455",
            // which parses to 0x1122334455. A null address throws on Replace.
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
            // The mask keeps the value within 24 hex digits before it is formatted.
            BigInteger bi = i_number & kMaxValue;

            string     s = bi.ToHexString();

            // Example: 0x1122334455 gives ten hex digits. They are padded to "0000001122334455"
            // and split into "00:00:00:11:22:33:44:55".
            if (s.Length < kRadix)
            {
                s = s.PadLeft(kRadix, "0"[0]);    //Pad on the left with 0's
            }

            string     r = "";
            int        i;
            // The loop steps two characters at a time over the first 16, giving eight groups.
            for (i=0; i < kRadix; i+=2)
            {
                // A separator goes only between groups, so the result has no leading or trailing
                // separator.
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
