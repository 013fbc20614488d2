/*
 * Holds an IPv4 address as one 32-bit unsigned value, most significant octet first. Prefix masks,
 * block sizes, next-block addresses and gateway addresses are all derived from that value by bit
 * arithmetic. Parsing packs the dotted octets into the value and AsString unpacks them again. Add
 * changes the held value in place.
 */
using System;

namespace valdelin.scs
{
	public class AddressIp4 : INetAddress
	{
		private uint RawAddress = 0; 

		public AddressIp4 (string dotted)
		{
			string[] tokens = dotted.Split(".".ToCharArray());

			if (4 > tokens.GetLength (0))
			{
				throw new Exception (string.Format ("IP4 Address {0} invalid",dotted));
			}

			uint temp = 0;
			int shift = 24;

			for (int i = 0; i < 4; i++)
			{
				uint current = uint.Parse(tokens[i]);

				if (255 < current)
				{
					throw new Exception (string.Format ("IP4 Address {0} invalid octet: {1}",
														dotted,current));
				}
				else
				{
					current <<= shift;
					temp = temp|current;
					shift -= 8;
				}
			}

			RawAddress = temp;
		}
			
		public AddressIp4 (uint asint)
		{
			RawAddress = asint;
		}

		public AddressIp4 (int asint)
		{
			RawAddress = (uint)asint;
		}
		
		public static explicit operator ulong (AddressIp4 item)
		{
			return item.RawAddress;
		}

		public ulong AsUlong ()
		{
			return RawAddress;
		}

		public ulong High ()
		{
			return 0;
		}

		public static explicit operator int (AddressIp4 item)
		{
			return (int) item.RawAddress;
		}

		public string AsString ()
		{
			string result, format = "{0}.{1}.{2}.{3}";        
			
			result = string.Format (format,
									((RawAddress>>24) & 0xff),
									((RawAddress>>16) & 0xff),
									((RawAddress>> 8) & 0xff),
									((RawAddress>> 0) & 0xff));
			
			return result;
		}

		public static explicit operator string (AddressIp4 item)
		{
			return item.AsString ();
		}

		public ulong HostCountInMask (ulong slashMask)
		{
			// The uint subtraction wraps: for /24 the mask is 0xFFFFFF00, so 0 minus it gives 256,
			// the block size including the network and broadcast addresses.
			return (0-(uint)MaskFromSlashMask (slashMask));
		}

		public ulong MaskFromSlashMask (ulong slashMask)
		{
			ulong hostCount = ((ulong)(1 << (int)(32 - slashMask)) - 1);
			ulong mask = (4294967295 - hostCount);

			return mask;
		}

		public INetAddress NextBaseAddress (ulong slashMask)
		{
			ulong nextBase = (RawAddress&MaskFromSlashMask (slashMask));

			nextBase = nextBase + HostCountInMask (slashMask);

			return new AddressIp4 ((uint) nextBase);
		}

		public ulong MinSlashMask ()
		{
			return 1;
		}

		public ulong MaxSlashMask ()
		{
			return 30;
		}

		public ulong DefaultSlashMask ()
		{
			return 24;
		}

		public string TypeString ()
		{
			return "IPv4";
		}

		public INetAddress DefaultGateway (ulong slashMask)
		{
			ulong address = (RawAddress&MaskFromSlashMask (slashMask));
			return new AddressIp4 ((uint) address + 1);
		}	

		public INetAddress Add(int count)
		{
			// Mutates this instance and returns it, so every holder of the object sees the change.
			RawAddress += (uint)count;
			return this;
		}
		
	}
}
