using System;
using System.Net;
using System.Net.Sockets;

namespace valdelin.scs
{
	public partial class AddressIp6
	{
		/// <summary>
		/// Parses the colon form, "::" included; malformed text throws.
		/// </summary>
		public AddressIp6 (string humanAddress)
		{
			IPAddress parsed;
			if (!IPAddress.TryParse (humanAddress, out parsed) ||
				AddressFamily.InterNetworkV6 != parsed.AddressFamily)
			{
				throw new Exception (string.Format ("IP6 Address {0} invalid",humanAddress));
			}

			RawAddress = new IPV6RAW (0,0);
			byte[] bytes = parsed.GetAddressBytes ();
			for (int i = 0; i < 16; i++)
			{
				RawAddress.SetByte (i,bytes[i]);
			}
		}

		/// <summary>
		/// Takes the high and low halves as numbers and stores them in network order.
		/// </summary>
		public AddressIp6 (ulong high, ulong low)
		{
			RawAddress = new IPV6RAW (0,0);
			RawAddress.SetLong (0,reverseLong (high));
			RawAddress.SetLong (1,reverseLong (low));
		}

		/// <summary>
		/// Reverses the byte order of a 64-bit value.
		/// </summary>
		private static ulong reverseLong (ulong value)
		{
			ulong result = 0;
			for (int i = 0; i < 8; i++)
			{
				result = (result << 8) | (value & 0xFF);
				value >>= 8;
			}
			return result;
		}
	}
}
