/*
 * Converts dotted IPv4 addresses between text and 32-bit values held in long and BigInteger, and
 * derives masks, networks and network or broadcast tests from prefix widths. SplitLong splits the
 * text into four fields, AddressToLong packs each field into its byte, and LongToAddress unpacks
 * them again; the BigInteger forms wrap these. IsValidAddress is the only routine that checks
 * field ranges, so IsAddressInNetwork calls it before any arithmetic.
 */
using System;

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
            long   []numbers = SplitLong(i_address);

            // SplitLong returns null when the text does not have exactly four dot-separated
            // fields. Fields that fail to parse arrive here as 0.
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
            // Masking to the low 32 bits first keeps LongValue in range and drops everything above
            // the first octet.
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
            // Fields are numbered 1 to 4 from the left: field 4 shifts by 0 and field 1 shifts by
            // 24.
            int             shiftCount            = 8 * (4 - i_fieldNumber);        //each field section is 8bits
            long            amountToAddToAddress = i_amount << shiftCount;
            long            newAddressInNumber    = addressInLong + amountToAddToAddress;
       
            return LongToAddress(newAddressInNumber);
        }

        // NOTE must specify a width otherwise unpredictable
        public static string    AddressMaskFromWidth(int     i_maskWidth)
        {
            long            theMask = ((~((uint)0)) << (32 - i_maskWidth)) & 0xFFFFFFFF;
            string          s = LongToAddress(theMask);

            return s;
        }//addressMaskFromWidth()

        public static long  MaskToNumber(int   i_maskWidth)
        {
            // Returns the same mask as a number, e.g. width 24 gives 4294967040; the value is
            // always non-negative as a long.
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
            return (i_addressNumber | aa) == aa;
        }

        public static bool  IsNetworkAddress(   string    i_address, 
                                                long      i_prefix)      // same thing as the prefix
        {
            BigInteger  adrsNum = AddressToNumber(StripSlashMask(i_address));
            // The unsigned mask is narrowed to int, so masks with the top bit set become negative:
            // /24 gives -256 and /32 gives -1.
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
            BigInteger aa = (BigInteger)(~i_maskNumber);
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
            // Width is whatever the host part does not use, e.g. 32 - 8 = 24. A non-contiguous
            // mask is measured by its highest host bit.
            i = 32 - i;

            return i;
        }

        public static string[] Split(string   i_address)
        {
            string[] adrs = Stringx.Split(kDefaultSeparator, i_address);

            // Any count other than four fields returns null, so callers can tell malformed text
            // apart from a parsed result.
            if (adrs.Length != 4) { return null; }

            return adrs;
        }


        public static long[]    SplitLong(  string    i_address)
        {
            long[]       lres = new long[4];
            string[]     temp = Split(i_address);

            if (temp == null || (temp.Length != 4)) 
            {
                if (temp != null) { return lres; }
                return null;
            }

            for (int i=0; i<4; i++)
            {
                try
                {
                    // A field that fails to parse stays 0 and no range check is made, so
                    // "10.x.0.1" yields {10, 0, 0, 1}.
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
            // IsValidAddress returns null on success, so any non-null message rejects that
            // argument.
            if (IsValidAddress(i_address) != null)        return false;
            if (IsValidAddress(i_networkAddress) != null) return false;
            if (IsValidAddress(i_networkMask) != null)    return false;

            long[]  iAdrs = SplitLong(i_address);
            long[]  iAdrsNetwork = SplitLong(i_networkAddress);
            long[]  iMask = SplitLong(i_networkMask);

            for (int i=0; i<4; i++)
            {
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

            // Wrong field counts, such as "10.0.0" or "10.0.0.1.2", are rejected before any
            // parsing.
            if (adrs.Length != 4)
            {
                return "address does not have 4 octets";
            }

            int j = 0;
            for (i=0; i<4; i++)
            {
                int iv = -1;

                try
                {
                    // int.Parse sends empty or non-numeric fields to the catch below. It accepts
                    // surrounding whitespace and a leading sign, and the range check then judges
                    // the value.
                    iv = int.Parse(adrs[i]);
                }
                catch
                {
                    // Field numbers in messages are 1-based; j always equals i here.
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
