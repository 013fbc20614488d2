using System;
using System.Text;
using System.Collections;

namespace valdelin.gt
{
	/// <summary>
	/// Miscellaneous conversion and string helpers.
	/// </summary>
	public class MiscUtil
	{
		/// <summary>
		/// Return the larger of two values.
		/// </summary>
		public static uint MAX(uint v1, uint v2)
		{
			return v1>v2 ? v1 :v2;
		}

		/// <summary>
		/// Return the smaller of two values.
		/// </summary>
		public static uint MIN(uint v1, uint v2)
		{
			return v1<v2 ? v1 :v2;
		}
		
		/// <summary>
		/// Convert the object from an int value to bool.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		static public bool IntToBool(int value)
		{
			return (value == 0 ? false : true);
		}

		/// <summary>
		/// Convert the object from a bool to an int.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		static public int BoolToInt(bool value)
		{
			return (value == true ? 1 : 0);
		}

		/// <summary>
		/// Convert the object from a hex string to a 16bit word.
		/// </summary>
		/// <param name="hexstring"></param>
		/// <returns></returns>
		static public bool HexStringToWord(string hexstring, ref UInt16 result)
		{
			// The result is always cleared first, so a false return leaves 0 in it.
			result = 0;
			
			// Don't attempt to convert a string with no length.
			if (hexstring.Length == 0)
			{
				// An empty string counts as success with a value of 0.
				return true;
			}
			
			// Make sure some validation is done before we use Convert - that faults.
			if (hexstring.Length > 4 || IsHexDigits(hexstring) == false)
			{
				return false;
			}
			
			result = Convert.ToUInt16(hexstring, 16);
			
			return true;
		}

		// Check if the specified character is a valid hex digit
		static public bool IsHexDigit(char value)
		{
			if ((value >= '0' && value <= '9') ||
				(value >= 'A' && value <= 'F') ||
				(value >= 'a' && value <= 'f'))
			{
				return true;
			}
			return false;
		}

		// Check if the specified string is all hex digits
		static public bool IsHexDigits(string value)
		{
			foreach (char c in value)
			{
				if (!IsHexDigit(c))
					return false;
			}
			return true;
		}

		// Check if the specified string is all decimal digits
		static public bool IsDigits(string value)
		{
			foreach (char c in value)
			{
				if (!Char.IsDigit(c))
					return false;
			}
			return true;
		}

		static public ArrayList GetByteArray(string HexString, int NumberOfBytes)
		{
			if (HexString == null)
			{
				return null;
			}

			ArrayList tmpArray = new ArrayList();
			StringBuilder tmpBuilder = new StringBuilder(2);

			foreach (char c in HexString)
			{
				// Non-hex characters are skipped, so "0A:1B" gives 0x0A, 0x1B.
				if (IsHexDigit(c))
				{
					tmpBuilder.Append(c);
				}

				// Every two hex digits make one byte; "ABC" gives 0xAB, then a last byte 0xC0 from
				// the leftover nibble padded on the right.
				if (tmpBuilder.Length >= 2)
				{
					byte retByte = Convert.ToByte(tmpBuilder.ToString(), 16);
					tmpArray.Add(retByte);
					tmpBuilder.Length = 0;

					// A positive count caps the output; a value of 0 or less means no limit.
					if (NumberOfBytes > 0 && tmpArray.Count >= NumberOfBytes)
					{
						// We've now reached the number of byte we should have in
						// the array - exit.
						break;
					}
				}
			}

			// We know we have an odd value hex string - typical hex/4 bit (nibble) rendering.
			if (tmpBuilder.Length > 0)
			{
				// Add a trailing zero
				if (tmpBuilder.Length == 1)
				{
					tmpBuilder.Append( '0' );
				}
                        
				byte remainderByte = Convert.ToByte(tmpBuilder.ToString(), 16);
				tmpArray.Add(remainderByte);
			}

			// Pad some.  If the hex string is short, we will pad on trailing zero bytes until
			// we reach the desired length.
			if (NumberOfBytes > 0)
			{
				// Pads with trailing zero bytes, so ("12", 3) gives 0x12, 0x00, 0x00.
				while (tmpArray.Count < NumberOfBytes)
				{
					tmpArray.Add((byte)0);
				}
			}

			return tmpArray;
		}

		static public ArrayList	GetByteArray(string HexString)
		{
			return GetByteArray(HexString, -1);
		}

		/// <summary>
		/// Convert the specified byte array into a hex string with a given delimiter.
		/// A zero delimiter means no delimiter.
		/// </summary>
		/// <param name="bytes"></param>
		/// <param name="delimiter"></param>
		/// <returns></returns>
		static public string GetHexString(byte[] bytes, char delimiter)
		{
			StringBuilder	result = new StringBuilder();
			StringBuilder	byteString = new StringBuilder();

			// Loop through all the bytes and concatenate the results.
			// The "X2" format gives two hex digits for every byte.
			// Add in the delimiters where we want them too.
			for(int i=0; i<bytes.Length; i++)
			{
				byteString.Length = 0;
				byteString.AppendFormat("{0:X2}", bytes[i]);
				result.AppendFormat("{0}", byteString.ToString());
				// A delimiter of (char)0 means no separator, so {0x1A,0x2B} with ':' gives "1A:2B"
				// and with 0 gives "1A2B".
				if (i<(bytes.Length-1) && delimiter != (char)0)
					result.Append(delimiter);
			} 
			// Return the result.
			return result.ToString();
		}

		/// <summary>
		/// Return the next integer value found after the first occurance of the token string.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="tokenstring"></param>
		/// <returns></returns>
		static public int GetIntValue(string source, string tokenstring)
		{
			int index = source.IndexOf(tokenstring);
			if( index < 0 )
			{
				// Throws when the token is missing.
				throw new System.ArgumentException();
			}
			int first = index + tokenstring.Length;

			// Go forward until we run out of digits.
			int last = first;
			for (; last < source.Length; last++)
			{
				if (!Char.IsDigit(source[last]))
				{
					break;
				}
			}

			string temp = source.Substring(first, last - first);
			// Throws FormatException when no digit follows the token, for example ("x=", "x=")
			// gives an empty string.
			return Convert.ToInt32(temp, 10);
		}

		/// <summary>
		/// Split a string up around a delimiter, returning the individual strings.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="delimiter"></param>
		/// <returns></returns>
		static public string[] Split(string source, string delimiter)
		{
			ArrayList result = new ArrayList();

			// Find the delimiter.
			int delimiterIndex = source.IndexOf(delimiter);
			// If we didn't find it, just return the one string we have.
			if (delimiterIndex == -1)
			{
				result.Add(source);
			}
			// We found it, so continue on.
			else
			{
				int lastIndex = 0;
				// Getting here means we have at least one delimiter, so add in everything until
				// we start running out of delimiters.
				while (delimiterIndex != - 1)
				{
					// Empty pieces between delimiters are kept: "a,,b" gives "a", "", "b".
					string tmp = source.Substring(lastIndex, delimiterIndex-lastIndex);
					result.Add(tmp);
					lastIndex = delimiterIndex+delimiter.Length;
					delimiterIndex = source.IndexOf(delimiter, lastIndex);
				}
				// Here, we've either run out of delimiters, so let's add what's left to the
				// result array.
				if (delimiterIndex == -1)
				{
					// A trailing delimiter adds no empty last piece: "a,b," gives "a", "b".
					if (lastIndex < source.Length)
					{
						string tmp = source.Substring(lastIndex, source.Length - lastIndex);
						result.Add(tmp);
					}
				}
			} 
			return (string[])result.ToArray( typeof( System.String ) );
		}
	}
}
