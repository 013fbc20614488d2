/*
 * Static validators that return null for a valid string and an error message otherwise, so callers
 * test the result for null.
 */
using System;

namespace valdelin.ct.ValidateUtils
{
	public class Check : Object
	{
		public static string MacAddress(string i_value)
		{
			string regex = @"^[0-9a-fA-F]{2}:[0-9a-fA-F]{2}:[0-9a-fA-F]{2}:[0-9a-fA-F]{2}:[0-9a-fA-F]{2}:[0-9a-fA-F]{2}$";
			if (!Stringx.RegexMatch(regex, i_value))
				return "address must be of the form 'xx:xx:xx:xx:xx:xx'";

			if (i_value == "00:00:00:00:00:00")
				return "address cannot be 00:00:00:00:00:00";
			// Only all-upper or all-lower broadcast is caught here; a mixed form such as
			// Ff:ff:ff:ff:ff:ff passes on and is rejected below, because 0xFF has its low bit set.
			if (i_value == "FF:FF:FF:FF:FF:FF" || i_value == "ff:ff:ff:ff:ff:ff")
				return "address cannot be FF:FF:FF:FF:FF:FF or 'ff:ff:ff:ff:ff:ff'";

			string[] split = i_value.Split(':');
			string MostSignificantByte = split[0];
			byte Byte = Convert.ToByte(MostSignificantByte, 16);
			// Reads the first pair as hex and rejects an odd value: 01:00:5E:00:00:01 gives 0x01
			// and fails, while 02:00:00:00:00:01 gives 0x02 and passes.
			if((Byte & 0x01) == 0x01)
                return "address cannot have the least significant bit of the most significant byte as 1";
            return null;
		}

        public static string IpV4V6Address(string i_value)
        {
            string error = null;
            error = valdelin.ct.Address.IpV4.IsValidAddress(i_value);
            if (error == null)
                return null;

             // When both checks fail, only the IPv6 message is returned.
             error = valdelin.ct.Address.IpV6.IsValidAddress(i_value);
             if (error == null)
                 return null;

             return error;
        }

        public static string IpV4Address(string i_value)
        {
            string error = valdelin.ct.Address.IpV4.IsValidAddress(i_value);
            return error;
        }

        public static string IpV6Address(string i_value)
        {
            string error = valdelin.ct.Address.IpV6.IsValidAddress(i_value);
            return error;
        }
	}
}
