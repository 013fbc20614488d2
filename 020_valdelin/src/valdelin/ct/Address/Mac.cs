/*
 * Converts MAC addresses between separated hex text and 48-bit numbers, and tests a number for the
 * broadcast, all-zero and multicast values. AddressToNumber removes the separator and parses the
 * rest as hex. NumberToAddress masks to 48 bits and prints six two-digit groups joined by ':',
 * whatever separator argument is passed.
 */
using System;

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
                // Every separator is removed before parsing, so "01:23:45:67:89:ab" becomes
                // "0123456789ab". Any failure here, including a null address, is rethrown as a
                // ValidationException that carries the original text; the digit count is not
                // checked.
                b = i_address.Replace(i_sep, "");
                return new BigInteger(b, M.kRadix);
            }
            catch
            {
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
            // Masking keeps the low 48 bits, and since ToHexString drops leading zeros, padding to
            // twelve digits brings them back, so 1 prints as 00:00:00:00:00:01.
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
            // Broadcast is the all-ones 48-bit value, ff:ff:ff:ff:ff:ff.
            return (i_number == (BigInteger)0xffffffffffff);
        }


        public static bool IsReserved(BigInteger i_number)
        {
            return (i_number == (BigInteger)0x000000000000);
        }


        public static bool IsMulticast(BigInteger i_number)
        {
            // Tests the lowest bit of the first octet, the group bit. For example,
            // 01:00:5e:00:00:01 is multicast, and the broadcast value passes as well.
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
