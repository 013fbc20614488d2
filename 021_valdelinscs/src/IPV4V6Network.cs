/*
 * Parses "address/prefix" text into a base address, built by AddressFactory, and a prefix length.
 * It then checks the prefix against a per-type range: 1 to 31 for IPv4 and 1 to 127 otherwise.
 * Construction either sets both values or throws.
 */
using System;
using System.Text.RegularExpressions;

namespace valdelin.scs
{
	public class IPV4V6Network : INetNetwork
	{
		private INetAddress baseAddress;
		private ulong slashMask;

		public IPV4V6Network (string humanAddress)
		{
			string pattern = "^\\s*([0-9a-fA-F\\.\\:]+)/(\\d+)\\s*$";
			Match inputMatch = Regex.Match(humanAddress,pattern);
			if (!inputMatch.Success)
			{
				throw new Exception ("Invalid network address.");
			}
			string addressString = inputMatch.Groups[1].Value;
			string lengthString = inputMatch.Groups[2].Value;

			baseAddress = AddressFactory.CreateAddress (addressString);

			try
			{
				slashMask = ulong.Parse (lengthString);
			}
			catch (Exception e)
			{
				string error = string.Format ("Invalid prefix value. {0}", e.Message);
				throw new Exception (error);
			}

			ulong max;
			// The type is decided by TypeString, which AddressIp4 reports as "IPv4".
			if ("IPv4" == baseAddress.TypeString())
			{
				max = 31;
			}
			else
			{
				max = 127;
			}

			if (max < slashMask)
			{
				string error = string.Format ("Maximum value for slash mask for this address type is {0}.",max);
				throw new Exception (error);
			}

			ulong min = 1;

			if (min > slashMask)
			{
				string error = string.Format ("Minimum value for slash mask for this address type is {0}.",min);
				throw new Exception (error);
			}
		}

		public INetAddress GetBaseAddress ()
		{
			return baseAddress;
		}

		public ulong GetSlashMask ()
		{
			return slashMask;
		}
	}
}
