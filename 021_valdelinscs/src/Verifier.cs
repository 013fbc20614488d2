/*
 * Provides static input checks that return null when the input passes and newline-prefixed error
 * text otherwise. One checks semicolon-separated choice names, integers and ranges against bounds;
 * the other checks a colon-separated MAC address.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Globalization;
using valdelin.scs;

namespace valdelin.scs
{
	public class Verifier
	{
		/// <summary>
		/// Empty or blank input returns null. Items split on ';' may be a choice name (exact
		/// match), a decimal or 0x-hex number, or a range a-b. Each range end is checked on its
		/// own, so the order of the ends is not checked. For example, with min 1 and max 10,
		/// "2;0x1F;3-12" reports 0x1F and 12.
		/// </summary>
		public static string VerifyMultipleChoicesAndIntegerRanges (
			Schema i_schema, string i_value, long i_min, long i_max)
		{
			string message = null;

			i_value = i_value.Trim();
			if (i_value.Length == 0)
				return message;

			// Check if string matches one of the choices (first)
			ArrayList choicesList = new ArrayList();
			// Any exception while reading Choices leaves the list empty, so only numeric items can
			// pass.
			try
			{
				foreach (Schema.Choice choice in i_schema.Choices)
				{
					choicesList.Add(choice.Name);
				}
			}
			catch { }

			// Break up list and check it if can be broken down further
			const string delimiterRE = @"(?:\s*;\s*)+";
			Regex delimiterRegEx = new Regex(delimiterRE, RegexOptions.IgnorePatternWhitespace | RegexOptions.Compiled);
			// No sign is allowed, so "-5" is reported as not valid rather than as out of range.
			Regex rangeRegEx = new Regex(@"^\s*(\d+|0x[\da-f]+)\s*(\-\s*(\d+|0x[\da-f]+)\s*)?$",
				RegexOptions.Compiled | RegexOptions.IgnoreCase);
			Regex splitRegEx = new Regex(@"\s*-\s*", RegexOptions.Compiled);
			
			ArrayList items = new ArrayList();
			string[] strList = delimiterRegEx.Split(i_value);
			foreach (string val in strList)
			{
				string i = val.Trim();
				if (i.Length == 0 || choicesList.Contains(i))
					continue;
                    
				if (!rangeRegEx.IsMatch(i))
				{
					message += String.Format("\r\nValue {0} is not valid.", i);
					continue;
				}
				string[] pair = splitRegEx.Split(i);
				foreach (string j in pair)
				{
					items.Add(j);
				}
			}

			// Convert to numbers first
			foreach (string item in items)
			{
				long value = 0;
				string tmpStr = item.ToLower();
				try
				{
					if (tmpStr.StartsWith("0x"))
					{
						tmpStr = tmpStr.Remove(0, 2);
						value = long.Parse(tmpStr, NumberStyles.HexNumber);
					}
					else
					{
						value = long.Parse(tmpStr, NumberStyles.Integer);
					}
				}
				catch (System.OverflowException)
				{
					// Overflow is mapped past the maximum, so a huge number is reported as out of
					// range instead of not a number.
					value = i_max+1;
				}
				catch
				{
					message += String.Format("\r\nValue {0} is not a valid number.", item);
					continue;
				}
				if (value < i_min || value > i_max)
				{
					message += String.Format("\r\nValue {0} is not in the range", item) +
						String.Format(" {0}..{1}.", i_min, i_max);
				}
			}
			return message;
		}

		/// <summary>
		/// Uppercasing makes the check case-insensitive. The first octet's low bit marks multicast:
		/// "01:00:5E:00:00:01" is rejected, while "02:00:00:00:00:01" passes.
		/// </summary>
		public static string VerifyMacAddress(string i_mac)
		{
			i_mac = i_mac.ToUpper();
			const string macRE = "^\\s*([0-9A-F]{1,2}:){5}[0-9A-F]{1,2}\\s*$";
			if (!Regex.IsMatch(i_mac, macRE))
			{
				return "MAC address is invalid.";
			}

			// Make sure this isn't a broadcast or combination of other bits
			if (i_mac == "FF:FF:FF:FF:FF:FF")
			{
				return "Broadcast MAC address is not allowed.";
			}
			else if (i_mac == "00:00:00:00:00:00")
			{
				return "Reserved MAC address is not allowed.";
			}
			string [] tokens = i_mac.Split(':');
			byte val = byte.Parse(tokens[0], NumberStyles.HexNumber);
			if ((val & 0x01) == 0x01) // multicast    
			{
				return "Multicast MAC addresses are not allowed.";
			}
			return null;
		}
 	}
}
