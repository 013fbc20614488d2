/*
 * A FilterEdit text box for hex byte strings. Typing is limited to hex digits plus the delimiter
 * character, and GetValidatedText reformats the input as bytes joined by that delimiter,
 * optionally with a fixed byte count. Setting the delimiter rebuilds the filter mask to match.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace valdelin.gt
{
	public class HexEdit : valdelin.gt.FilterEdit
	{
		[System.ComponentModel.Browsable(false)]
		public new string FilterMask 
		{ 
			get { return base.FilterMask; }
			set { base.FilterMask = value; }
		}

		private char m_delimiter;

		private int m_fixedLength;

		private ArrayList m_byteArray;

		[DescriptionAttribute("Fixed byte length (0-255), 0 = fixed length disabled"),
		CategoryAttribute("Misc"),
		DefaultValue(0)]
		public int FixedLength
		{
			get
			{
				return m_fixedLength;
			}
			set
			{
				// The value is clamped to 0..255, so 300 becomes 255 and -1 becomes 0; 0 turns the
				// fixed length off.
				m_fixedLength = value;

				if (m_fixedLength < 0)
				{
					m_fixedLength = 0;
				}
				if (m_fixedLength > 0xff)
				{
					m_fixedLength = 0xff;
				}
			}
		}


		public char Delimiter
		{
			get 
			{ 
				return m_delimiter;
			}
			set 
			{
				m_delimiter = value;
				// The mask is rebuilt from the bare hex digits each time, so a previous delimiter
				// does not stay allowed.
				FilterMask = "0123456789ABCDEFabcdef";
				FilterMask += m_delimiter;
			}
		}

		public HexEdit()
		{
			// This mask matches the default space delimiter set below.
			FilterMask = "0123456789ABCDEFabcdef ";
			m_byteArray	= new ArrayList();
			m_fixedLength = 0;
			m_delimiter = ' ';
		}


		protected override string GetValidatedText(string input)
		{
			try 
			{
				if (m_fixedLength > 0)
				{
					m_byteArray = MiscUtil.GetByteArray(input, m_fixedLength);
				} 
				else 
				{
					m_byteArray = MiscUtil.GetByteArray(input);
				}

				byte[] temp = (byte[]) m_byteArray.ToArray(typeof(byte));
				
				return MiscUtil.GetHexString (temp, m_delimiter);

			} 
			catch {}

			// Any failure while parsing or formatting gives an empty string.
			return String.Empty;
		}
	}
}
