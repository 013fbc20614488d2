/*
 * Turns text, or a pair of 64-bit halves plus a type name, into IPv4 or IPv6 address objects, and
 * text into network objects. ConvertAddress chains the two forms: it parses the text, then
 * rebuilds the address from its High and AsUlong halves under another type name.
 */
using System.Text.RegularExpressions;

namespace valdelin.scs
{
	public class AddressFactory
	{
		public static INetAddress CreateAddress (string humanAddress)
		{
			Regex ip4addr = new Regex ("^[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}$");
			// The dotted shape is tested first because a dot is outside the IPv6 character class.
			// Octet values above 255 are rejected later by the AddressIp4 constructor.
			if (ip4addr.IsMatch(humanAddress))
			{
				return new AddressIp4 (humanAddress);
			}

			Regex ip6addr = new Regex ("^[:0-9A-Fa-f]+[:0-9A-Fa-f]{1}$");
			if (ip6addr.IsMatch(humanAddress))
			{
				return new AddressIp6 (humanAddress);
			}

			throw new System.Exception (string.Format ("Invalid Ip Address Format:{0}",humanAddress));
		}

		public static INetAddress CreateAddress (ulong high, ulong low, string addressType)
		{
			if ("IPv4" == addressType)
			{
				return new AddressIp4 ((uint)low);
			}

			if ("IPv6" == addressType)
			{
				return new AddressIp6 (high,low);
			}

			throw new System.Exception (string.Format ("Invalid Ip Address Type:{0}",addressType));
		}

		public static string ConvertAddress (string addressString, string newType)
		{
			INetAddress address1 = CreateAddress (addressString);
			return CreateAddress(address1.High(),address1.AsUlong(),newType).AsString();
		}

		public static INetNetwork CreateNetwork (string humanAddress)
		{
			return new IPV4V6Network (humanAddress);
		}
	}
}
