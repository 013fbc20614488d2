/*
 * Holds an IPv4 or IPv6 address in one 16-byte buffer together with a prefix mask, and renders it
 * as text. The type decides how many bytes the string methods read (the first 4 for IPv4, all 16
 * for IPv6). It also decides the mask's default and upper limit, and changing the type resets the
 * mask to that default.
 */
using System;

namespace valdelin.gt
{
	public class IPAddress
	{
		public enum eType 
		{
			kIPv4 = 0,
			kIPv6 = 1
		}

		public enum eConstants
		{
			kIPv4Length			= 4,
			kIPv6Length			= 16,
			kMinMask			= 1,
			kMaxIPv4Mask		= 32,
			kDefaultIPv4Mask	= 24,
			kMaxIPv6Mask		= 128,
			kDefaultIPv6Mask	= 96
		}

		private eType m_type;

		private int m_mask;
	
		public eType IPType 
		{
			get 
			{
				return m_type;
			}
			set 
			{
				// Setting the same type again keeps the current mask; only a real change resets it
				// to 24 or 96.
				if (m_type == value)
				{
					return;
				}

				m_type = value;

				if (m_type == eType.kIPv4)
				{
					m_mask = (int) eConstants.kDefaultIPv4Mask;
				}
				if (m_type == eType.kIPv6)
				{
					m_mask = (int) eConstants.kDefaultIPv6Mask;

				}

			}
		}

		public int Mask 
		{
			get 
			{
				return m_mask;
			}
			set
			{
				// Only the upper bound is clamped (200 on IPv6 becomes 128); zero or negative
				// values are stored as given, and IsValidMask is where the lower bound is checked.
				int maxmask = (int) eConstants.kMaxIPv4Mask;
				if (m_type == eType.kIPv6)
				{
					maxmask = (int) eConstants.kMaxIPv6Mask;
				}
				if (value > maxmask)
				{
					value = maxmask;
				}
				m_mask = value;
			}
		}
		
		/// <summary>
		/// The buffer is always 16 bytes so that one buffer serves both types; IPv4 uses bytes 0 to
		/// 3.
		/// </summary>
		private byte[] m_ip = new byte [(int) eConstants.kIPv6Length];

		public byte[] Address 
		{
			get 
			{
				// The getter returns the internal array itself, so writes through it change this
				// address.
				return m_ip;
			}
			set
			{
				// Copies exactly 16 bytes of content; the caller's array is not kept.
				System.Array.Copy(value, m_ip, m_ip.Length);
			}
		}



		public IPAddress()
		{
			m_type = eType.kIPv4;
			m_mask = (int) eConstants.kDefaultIPv4Mask;
		}

		public IPAddress(IPAddress aCopy)
		{
			Copy(aCopy);
		}

		public void Copy(IPAddress aCopy)
		{
			m_type = aCopy.m_type;
			m_mask = aCopy.m_mask;
			System.Array.Copy(aCopy.m_ip, m_ip, m_ip.Length);
		}

		public bool IsValidMask(int mask)
		{
			int maxmask = (int) eConstants.kMaxIPv4Mask;
			if (m_type == eType.kIPv6)
			{
				maxmask = (int) eConstants.kMaxIPv6Mask;
			}

			// Because the comparison with kMinMask is strict, this accepts 2..32 for IPv4 and
			// 2..128 for IPv6.
			if (mask > (int) eConstants.kMinMask && mask <= maxmask)
			{
				return true;
			}
			return false;
		}

		public bool SetValue(int index, int value)
		{
			// An out-of-range value or index returns false and leaves the buffer unchanged.
			if (value >= 0 && value <= 255)
			{
				if (index >= 0 && index < m_ip.Length)
				{
					m_ip[index] = (byte) value;
					return true;
				}				
			}
			
			return false;
		}

		public string GetAddressString() 
		{
			if (m_type == eType.kIPv4)
			{
				return GetIPv4String();
			}
			if (m_type == eType.kIPv6)
			{
				return GetIPv6String();
			}
			return "";
		}

		public string GetAddressStringWithMask() 
		{
			if (m_type == eType.kIPv4)
			{
				return GetIPv4StringWithMask();
			}
			if (m_type == eType.kIPv6)
			{
				return GetIPv6StringWithMask();
			}
			return "";
		}

		protected string GetIPv4String()
		{
			return String.Format("{0}.{1}.{2}.{3}", m_ip[0], m_ip[1], m_ip[2], m_ip[3]);
		}

		protected string GetIPv4StringWithMask()
		{
			return String.Format("{0}/{1}", GetIPv4String(), m_mask);

		}
	
		protected string GetIPv6String()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			System.Text.StringBuilder sbTemp = new System.Text.StringBuilder();

			// Walks the bytes in pairs and prints each pair as one hex group without leading
			// zeros: 0x00,0x0A gives "A", 0x12,0x05 gives "1205" and 0x00,0x00 gives "0". Zero
			// runs are not compressed to "::".
			for (int i = 0; i < m_ip.Length;)
			{
				sbTemp.Length = 0;
				byte b1 = m_ip[i];
				i++;
				byte b2 = m_ip[i];
				i++;

				if (b1 == 0 && b2 == 0){
					sbTemp.Append("0");
				}
				if (b1 == 0 && b2 != 0)
				{
					sbTemp.AppendFormat("{0:X}", b2);
				}
				if (b1 != 0)
				{
					sbTemp.AppendFormat("{0:X}{1:X2}", b1, b2);
				}

				sb.AppendFormat("{0}", sbTemp.ToString());
				// After each pair, i is even, so a colon follows the first seven groups but not
				// the last one, where i is 16.
				if (i < (m_ip.Length - 1)) 
				{
					sb.AppendFormat(":");
				}
			}
			return sb.ToString();
		}

		protected string GetIPv6StringWithMask()
		{
			return String.Format("{0}/{1}", GetIPv6String(), m_mask);
		}
	}
}
