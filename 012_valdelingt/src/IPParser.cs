/*
 * Parses text into an IPv4 or IPv6 address with an optional "/mask", and accepts partial input
 * such as text still being typed. ParseIP splits off and checks the mask, then ParseIPOnly chooses
 * the family (or detects it) and runs ParseIPv4 or ParseIPv6 into a temporary IPAddress. Only a
 * non-invalid result is copied into ParsedIP and ParsedIPString. A result is kValid with
 * kComplete, or kValid with kIncomplete when missing parts are left as zero bytes; otherwise it is
 * kInvalid and ErrorResult usually holds a message. IPv6 text is split at "::" into a leading and
 * a trailing list of 16-bit words, and a dotted IPv4 tail becomes two more words.
 */
using System;

namespace valdelin.gt
{
	public class IPParser
	{
		public enum eParsingResult
		{
			kValid		= 1 << 0,
			kInvalid	= 1 << 1,
			kComplete	= 1 << 2,
			kIncomplete = 1 << 3,
			// Masks a result is tested with: the error bits, and the bits of a result whose parsed
			// text differs from the input (partial input is completed in ParsedIPString).
			kError		= kInvalid,
			kErrMask	= kInvalid,
			kFormat		= kIncomplete,
			kParsedChanged = kIncomplete
		}

		public enum eIPType
		{
			kAutoDetect		= 0 << 0,
			kIPv4			= 1 << 0,
			kIPv6			= 1 << 1
		}
		
		/// <summary>
		/// The reference address: ValidateMask checks against its type, and empty IPv6 input
		/// reports its bytes.
		/// </summary>
		private IPAddress m_ip;

		/// <summary>
		/// Updated only after a parse that did not fail, so it keeps the last good address.
		/// </summary>
		private IPAddress m_parsedIP;

		private string m_parsedIPString;

		private int m_parsedMask;
		
		public string ErrorResult 
		{
			get
			{
				return m_errorResult;
			}
		}

		private string m_errorResult;

		private bool m_includeMask;
		
		
		public IPParser()
		{
			m_errorResult = String.Empty;
			m_parsedMask = 0;
			m_ip = new IPAddress();
			m_parsedIP = new IPAddress();
			m_includeMask = true;
			m_parsedIPString = String.Empty;
		}

		public void IncludeMask(bool includemask)
		{
			m_includeMask = includemask;
		}

		public IPAddress ParsedIP
		{
			get{
				return m_parsedIP;
			}
		}

		public string ParsedIPString
		{
			get {
				return m_parsedIPString;
			}
		}

		public Int32 ParsedMask
		{
			get {
				return m_parsedMask;
			}
		}

		public IPAddress IP
		{
			get
			{
				return m_ip;
			}
			set 
			{
				// Copies into the owned instance, so later changes to the caller's object do not
				// affect it.
				m_ip.Copy(value);
			}
		}

		public IPParser.eParsingResult ParseIPOnly(String ipstring, IPParser.eIPType iptype)
		{
			IPParser.eParsingResult result = eParsingResult.kInvalid;
			m_errorResult = "unable to parse ip string";

			// A ':' means IPv6, and a '.' without any ':' means IPv4. Text with neither (including
			// empty text) leaves kAutoDetect, so neither branch below runs and kInvalid is
			// returned with the "unable to parse" message.
			if (iptype == eIPType.kAutoDetect)
			{
				if (IsIPv4Only(ipstring))
				{
					iptype = eIPType.kIPv4;
				}
				if (IsIPv6(ipstring))
				{
					iptype = eIPType.kIPv6;
				}
			}

			IPAddress tempip = null;

			

			if (iptype == eIPType.kIPv4)
			{
				m_errorResult = "";
				
				if (ipstring.Trim().Length == 0) 
				{
					ipstring = "0.0.0.0";
				}

				tempip = new IPAddress();
				result = ParseIPv4(ipstring, ref tempip);
			}

			if (iptype == eIPType.kIPv6)
			{
				m_errorResult = "";
				
				// Empty IPv6 input is reported as valid but incomplete and shows the reference
				// address from m_ip.
				if (ipstring.Length == 0) 
				{
					m_parsedIP.Address = m_ip.Address;
					m_parsedIPString = m_ip.GetAddressString();
					return eParsingResult.kValid | eParsingResult.kIncomplete;
				}

				tempip = new IPAddress();
				result = ParseIPv6(ipstring, ref tempip);
			}

			// The parsers return kInvalid alone on every error, so an exact comparison is enough
			// to catch failure.
			if (result == eParsingResult.kInvalid)
			{
				return result;
			}

			if ((result & eParsingResult.kIncomplete) != 0)
			{
				m_parsedIPString = tempip.GetAddressString();
			}

			if ((result & eParsingResult.kComplete) != 0)
			{
				m_parsedIPString = ipstring;
			}

			m_parsedIP.IPType = tempip.IPType;
			m_parsedIP.Address = tempip.Address;
			
			return result;
		}

		public IPParser.eParsingResult ParseIP(string full_ipstring, eIPType iptype) 
		{
			// -1 marks "no mask given"; ParseMask overwrites it only with a value of 1 or more.
			m_parsedMask = -1;
			eParsingResult result = eParsingResult.kInvalid;

			string[] ipmask = full_ipstring.Split('/');

			// More than one '/' counts as a mask error.
			if (ipmask.Length > 2)
			{
				return ReturnInvalidMask();
			}

			string strMask = String.Empty;

			// After IncludeMask(false), any text after '/' is ignored, but the address part is
			// still parsed.
			if (ipmask.Length == 2 && m_includeMask)
			{
				strMask = ipmask[1];
			}

			if (ParseMask(strMask) == eParsingResult.kInvalid)
			{
				return ReturnInvalidMask();
			}

			string ipstring = ipmask[0];
			result = ParseIPOnly(ipstring, iptype);

			if (m_parsedMask != -1)
			{
				if (!m_parsedIP.IsValidMask(m_parsedMask))
				{
					return ReturnInvalidMask();
				}
				else 
				{
					m_parsedIP.Mask = m_parsedMask;
					return result;
				}
			}
			return result;
		}

		public eParsingResult ValidateMask(int mask)
		{
			// This checks the mask against m_ip's type, not against the most recently parsed
			// address.
			if (!m_ip.IsValidMask(mask))
			{
				return ReturnInvalidMask();
			}
			return eParsingResult.kValid;
		}


		private eParsingResult ReturnInvalidMask()
		{
			m_errorResult = "Error in mask";
			return eParsingResult.kInvalid;
		}

		private eParsingResult ParseMask(string maskstring) 
		{
			int mask;

			if (maskstring.Length == 0)
			{
				return eParsingResult.kValid;
			}
			try 
			{
				// Non-numeric or overflowing text throws and is reported as invalid; zero and
				// negative values are rejected below.
				mask = Convert.ToInt32(maskstring);
				if (mask < 1)
				{
					return eParsingResult.kInvalid;
				}
				else 
				{
					m_parsedMask = mask;
				}
			} 
			catch 
			{
				return eParsingResult.kInvalid;
			}
			return eParsingResult.kValid;
		}

		private bool ContainsIPv4(string ipstring)
		{
			// The '.' must come after the first character, so a leading '.' does not count here,
			// unlike in IsIPv4Only.
			return (ipstring.IndexOf('.') > 0);
		}

		private bool IsIPv4Only(string ipstring)
		{
			int pos1 = ipstring.IndexOf('.');
			int pos2 = ipstring.IndexOf(':');

			if (pos1 >= 0 && pos2 == -1) 
			{
				return true;
			}
			return false;
		}

		private bool IsIPv6(string ipstring)
		{
			int pos1 = ipstring.IndexOf(':');

			if (pos1 >= 0) 
			{
				return true;
			}
			return false;
		}



		private eParsingResult ParseIPv4(string ipstring, ref IPAddress resultAddress)
		{
			resultAddress.IPType = IPAddress.eType.kIPv4;

			string[] ipNumbers = ipstring.Split('.');

			if (ipNumbers.Length > 4) 
			{
				m_errorResult = "Error in IPv4 address";
				return eParsingResult.kInvalid;
			}

			eParsingResult result;
			
			if (ipNumbers.Length != (int) IPAddress.eConstants.kIPv4Length)
			{
				result = eParsingResult.kIncomplete | eParsingResult.kValid;
			} 
			else 
			{
				result = eParsingResult.kComplete | eParsingResult.kValid;
			}

			if (ipNumbers.Length >= 1 && ipNumbers.Length <= (int) IPAddress.eConstants.kIPv4Length)
			{
				for(int i=0; i<ipNumbers.Length; i++)
				{
					int val = 0;
					try 
					{
						if (!MiscUtil.IsDigits(ipNumbers[i]))
						{
							m_errorResult = "Error in IPv4 address";
							return eParsingResult.kInvalid;
						}

						if (ipNumbers[i].Length > 0)
						{
							val = Convert.ToInt32(ipNumbers[i]);
						} 
						else 
						{
							result = eParsingResult.kIncomplete | eParsingResult.kValid;
						}
					} 
					catch 
					{
						m_errorResult = "Error in IPv4 address";
						return eParsingResult.kInvalid;
					}

					if (resultAddress.SetValue(i, val) == false)
					{
						m_errorResult = "Error in IPv4 address";
						return eParsingResult.kInvalid;
					}
				}
			} 
			return result;
		}


		private System.Collections.ArrayList ConvertIPv6StringToWordArray(string ipstring)
		{

			System.Collections.ArrayList res = new System.Collections.ArrayList();
			if (ipstring.Length == 0)
			{
				return res;
			}

			uint ipv4address = 0;
			bool foundIPv4 = false;

			if (ContainsIPv4(ipstring))
			{
				if (ExtractIPv4(ref ipstring, ref ipv4address) != eParsingResult.kComplete)
				{
					return null;
				}
				foundIPv4 = true;
			}

			string[] hexValues = ipstring.Split(':');
			foreach (string hexstring in hexValues)
			{
				UInt16 value = 0;
				if (!MiscUtil.HexStringToWord(hexstring, ref value))
				{
					return null;
				}
				res.Add(value);
			}
			
			// append ipv4 bytes at the end
			if (foundIPv4)
			{
				res.Add((UInt16) ( (ipv4address & 0xffff0000) >> 16));
				res.Add((UInt16) ( ipv4address & 0xffff ));
			}

			return res;

		}

		private void FillWordArrayToIP(System.Collections.ArrayList wordarray, int startindex, ref IPAddress resultAddress) 
		{
			
			// Each word fills two bytes, high byte first, starting at startindex. ParseIPv6 limits
			// the word count beforehand, so the indices stay within 16.
			foreach (UInt16 hexval in wordarray)
			{
				int high = (hexval & 0xff00) >> 8;
				int low = hexval & 0xff;
				resultAddress.SetValue(startindex, high);
				resultAddress.SetValue(startindex+1, low);
				startindex = startindex + 2;
			}
		}

		private eParsingResult ExtractIPv4(ref string sourcestring, ref uint ipv4address)
		{
			
			if (ContainsIPv4(sourcestring))
			{
				// parse the ipv4 address at the end of the string
				int index = sourcestring.IndexOf('.') - 1;
				while (index > 0 && MiscUtil.IsHexDigit(sourcestring[index - 1]))
				{
					index--;
				}

				string ipV4String = sourcestring.Substring(index, sourcestring.Length - index);
				
				if (index == 0) 
				{
					sourcestring = String.Empty;
				} 
				else 
				{
					sourcestring = sourcestring.Substring(0, index-1);
				}
				
				IPAddress tempip = new IPAddress();
				eParsingResult R = ParseIPv4(ipV4String, ref tempip);

				// An embedded IPv4 address must have all four octets.
				if ((R & eParsingResult.kComplete) == 0)
				{
					m_errorResult = "Error in IPv6 address. IPv4 is not valid";
					return eParsingResult.kInvalid;
				}

				ipv4address = 0;
				ipv4address |= ((uint) tempip.Address[0]) << 24;
				ipv4address |= ((uint) tempip.Address[1]) << 16;
				ipv4address |= ((uint) tempip.Address[2]) << 8;
				ipv4address |= tempip.Address[3];
			}

			return eParsingResult.kComplete;
		}

		private eParsingResult ParseIPv6(string ipstring, ref IPAddress resultAddress)
		{
			eParsingResult result = eParsingResult.kInvalid;
			resultAddress.IPType = IPAddress.eType.kIPv6;
			
			// Three colons in a row are rejected outright.
			if (ipstring.IndexOf(":::") >= 0) 
			{
				m_errorResult = "Error in IPv6 address";
				return eParsingResult.kInvalid;
			}

			string[] doubleBlocks = MiscUtil.Split(ipstring, "::");

			string block1 = doubleBlocks[0];
			string block2 = "";
			if (doubleBlocks.Length == 2)
			{
				block2 = doubleBlocks[1];
			}
			
			// More than one "::", or a bare "::" with nothing around it, is an error.
			if (doubleBlocks.Length > 2 || (block1 == "" && block2 == ""))
			{
				m_errorResult = "Error in IPv6 address";
				return eParsingResult.kInvalid;
			}

			string temp = doubleBlocks[0];
			string temp2 = String.Empty;
			if (doubleBlocks.Length == 2) 
			{
				temp2 = doubleBlocks[1];
			}

			// An IPv4 tail is allowed only in the last block, so a dotted part before "::"
			// followed by more words is rejected.
			if (ContainsIPv4(temp) && temp2.Length > 0)
			{
				m_errorResult = "Error in IPv6 address, IPv4 address has to be at the end";
				return eParsingResult.kInvalid;
			}

			System.Collections.ArrayList hexes1 = ConvertIPv6StringToWordArray(temp);
			System.Collections.ArrayList hexes2 = ConvertIPv6StringToWordArray(temp2);

			if (hexes1 == null || hexes2 == null)
			{
				m_errorResult = "Error in IPv6 address";
				return eParsingResult.kInvalid;
			}

			// Without "::", a dotted tail must complete all eight words, for example six groups
			// plus the IPv4 address.
			if (ContainsIPv4(temp) && (hexes1.Count * 2) != (int) IPAddress.eConstants.kIPv6Length)
			{
				m_errorResult = "Error in IPv6 address. Address is not complete";
				return eParsingResult.kInvalid;
			}


			// This is 8, the number of 16-bit words in an IPv6 address.
			int maxbytes = ((int) IPAddress.eConstants.kIPv6Length >> 1);
			int totalcount = hexes1.Count + hexes2.Count;

			if (totalcount > maxbytes)
			{
				m_errorResult = "Error in IPv6 address, too many bytes";
				return eParsingResult.kInvalid;
			}

			FillWordArrayToIP(hexes1, 0, ref resultAddress);
			
			// The block after "::" is right-aligned: with 2 words it fills bytes 12 to 15, and the
			// gap stays zero.
			int offset = (int) IPAddress.eConstants.kIPv6Length - (hexes2.Count * 2);
			FillWordArrayToIP(hexes2, offset, ref resultAddress);

			// determine, incomplete/ complete
			int count1 = hexes1.Count;
			int count2 = hexes2.Count;

			// Traced: "1:2" (2,0) and "::1" (0,1) are incomplete, while "1::2" (1,1) and eight
			// words without "::" are complete. If neither flag is set, the result stays kInvalid.
			bool bIncomplete = false;
			bIncomplete |= (count1 > 0) && (count1 < maxbytes) && (count2 == 0);
			bIncomplete |= (count1 == 0) && (count2 > 0) && (count2 < maxbytes);

			bool bComplete = false;
			bComplete |= ((count1 > 0) && (count2 > 0));
			bComplete |= ((count1 == maxbytes) && (count2 == 0));

			if (bIncomplete)
			{
				result = eParsingResult.kIncomplete | eParsingResult.kValid;
			}

			if (bComplete) 
			{
				result = eParsingResult.kComplete | eParsingResult.kValid;
			} 

			return result;
		}

		/// <summary>
		/// Character sets for input filtering; the IPv6 set also allows '.' and '/' for an IPv4
		/// tail and a mask.
		/// </summary>
		public static string IPv4Filter = "01234567890./";
		public static string IPv6Filter = "01234567890ABCDEFabcdef:./";

		public static string IPv6Value	= "ipv6"; 
	}
}
