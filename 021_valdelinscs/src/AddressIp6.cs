/*
 * Represents a 128-bit IPv6 address as a 16-byte explicit-layout struct read through pointers. It
 * is read byte by byte for text output and as two 64-bit halves for arithmetic. Every 64-bit read
 * and write passes through reverseLong. Mask, block-size and next-block arithmetic work on the low
 * half only, while the high half is read and passed on as it is. AsString prints all sixteen bytes
 * and then shortens the text with a chain of regex replacements.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace valdelin.scs
{
	public partial class AddressIp6 : INetAddress
	{
		[StructLayout (LayoutKind.Explicit, Size = 16, Pack = 1)]
		public struct LONGSWAPPER
		{
			[FieldOffset(0)]
			public byte Byte;    
			[FieldOffset(0)]
			public ulong Long;
		}

		[StructLayout (LayoutKind.Explicit, Size = 8, Pack = 1)]
		public struct INTSWAPPER
		{
			[FieldOffset(0)]
			public byte Byte;    
			[FieldOffset(0)]
			public uint Int;
		}

		[StructLayout (LayoutKind.Explicit, Size = 16, Pack = 1)]
		private struct IPV6RAW
		{
			[FieldOffset(0)]
			public byte Byte;    
			[FieldOffset(0)]
			public ulong Long;

			/// <summary>
			/// Both fields must be assigned before SetByte can be called on this struct. The loop
			/// then zeroes all 16 bytes, so the argument values do not survive.
			/// </summary>
			public IPV6RAW (byte aByte, ulong aUlong)
			{
				Byte = aByte;
				Long = aUlong;        
				for(int i=0;i<16;i++)
				{
					SetByte(i,0);
				}
			}

			/// <summary>
			/// The bounds check matters because the pointer walks past the declared fields into the
			/// rest of the 16-byte Size.
			/// </summary>
			public unsafe byte GetByte(int which)
			{
				if (0 > which || 15 < which)
				{
					throw new Exception("unsafe pointer access out of bounds");
				}

				fixed (byte *pByte = &Byte)
				{
					return pByte[which];
				}
			}

			public unsafe byte SetByte(int which, byte val)
			{
				if (0 > which || 15 < which)
				{
					throw new Exception("unsafe pointer access out of bounds");
				}
				fixed (byte *pByte = &Byte)
				{
					return pByte[which] = val;
				}
			}
			public unsafe ulong GetLong(int which)
			{
				if (0 > which || 1 < which)
				{
					throw new Exception("unsafe pointer access out of bounds");
				}
		
				fixed (ulong *pLong = &Long)
				{
					return pLong[which];
				}
			}
		
			public unsafe ulong SetLong(int which, ulong val)
			{
				if (0 > which || 1 < which)
				{
					throw new Exception("unsafe pointer access out of bounds");
				}
		
				fixed (ulong *pLong = &Long)
				{
					return pLong[which] = val;
				}
			}
		}

		private static Regex SoloZeros = new Regex (":0+");
		private static Regex LeadingZeros = new Regex ("(?<1>(^|:))0+(?<2>[1-9A-Fa-f]+)");
		private static Regex Scrunchable  = new Regex (":[0:]+:");
		private static Regex Scrunchable2  = new Regex ("^0::");
		private static Regex InitialZeros  = new Regex ("^0+:");
		private IPV6RAW RawAddress;

		public string AsString ()
		{
			string result, format = "{0:x2}{1:x2}:{2:x2}{3:x2}:{4:x2}{5:x2}:{6:x2}{7:x2}:{8:x2}{9:x2}:{10:x2}{11:x2}:{12:x2}{13:x2}:{14:x2}{15:x2}";
			
			result = string.Format (format,
									RawAddress.GetByte (0),
									RawAddress.GetByte (1),
									RawAddress.GetByte (2),
									RawAddress.GetByte (3),
									RawAddress.GetByte (4),
									RawAddress.GetByte (5),
									RawAddress.GetByte (6),
									RawAddress.GetByte (7),
									RawAddress.GetByte (8),
									RawAddress.GetByte (9),
									RawAddress.GetByte (10),
									RawAddress.GetByte (11),
									RawAddress.GetByte (12),
									RawAddress.GetByte (13),
									RawAddress.GetByte (14),
									RawAddress.GetByte (15));

			// The x2 formats print lowercase hex. For example, an address whose last byte is 1 and
			// all others zero prints as seven 0000 groups then 0001. These steps turn that into
			// 0000:0:0:0:0:0:0:1, then 0000::1 from the first zero run, then 0::1, then ::1.
			result = SoloZeros.Replace (result, ":0");
			result = LeadingZeros.Replace (result, "$1$2");
			result = Scrunchable.Replace (result, "::", 1);
			result = InitialZeros.Replace (result, "0:");
			result = Scrunchable2.Replace (result, "::");

			return result;
		}

		public static explicit operator string (AddressIp6 item)
		{
			return item.AsString ();
		}

		public ulong HostCountInMask (ulong slashMask)
		{
			// Clamping to at least 65 keeps the shift in MaskFromSlashMask below 64 bits. For /112
			// the mask's low 16 bits are clear, and 0 minus the mask wraps to 65536.
			if (65 > slashMask)
			{
				slashMask = 65;
			}
			return (0-MaskFromSlashMask (slashMask));
		}

		public ulong MaskFromSlashMask (ulong slashMask)
		{
			ulong one = 1;     
			ulong hostCount = ((one << (int)(128-slashMask)) - 1);
			ulong mask = (ulong.MaxValue - hostCount);
			
			return mask;
		}

		public INetAddress NextBaseAddress (ulong slashMask)
		{
			ulong nextBase = (reverseLong (RawAddress.GetLong (1))&MaskFromSlashMask (slashMask));
			nextBase = nextBase + HostCountInMask (slashMask);

			return new AddressIp6 (reverseLong (RawAddress.GetLong(0)),nextBase);
		}

		public ulong MinSlashMask ()
		{
			return 96;
		}

		public ulong MaxSlashMask ()
		{
			return 126;
		}

		public ulong DefaultSlashMask ()
		{
			return 112;
		}

		public string TypeString ()
		{
			return "IPv6";
		}

		public ulong AsUlong ()
		{
			return (reverseLong (RawAddress.GetLong(1)));
		}

		public ulong High ()
		{
			return (reverseLong (RawAddress.GetLong(0)));
		}

		public INetAddress DefaultGateway (ulong slashMask)
		{
			return new AddressIp6 (0,0);
		}	

	
		public INetAddress Add (int count)
		{
			// Adds to the low half only and mutates this instance. A negative count wraps through
			// ulong, so -1 subtracts one.
			ulong first = (reverseLong(RawAddress.GetLong(1))) + (ulong)count;
			RawAddress.SetLong (1,reverseLong(first));
			return this;
		}
	}
}
