/*
 * A FilterEdit for 64-bit integers. Typing is limited to digits and '-', and GetValidatedText
 * parses the text and clamps it into MinValue..MaxValue. Setting one bound past the other swaps
 * them, so the minimum never exceeds the maximum.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace valdelin.gt
{
	public class LongEdit : valdelin.gt.FilterEdit
	{
		private long m_min = Int64.MinValue;
		private long m_max = Int64.MaxValue;

		[System.ComponentModel.Browsable(false)]
		public new string FilterMask 
		{ 
			get { return base.FilterMask; }
			set { base.FilterMask = value; }
		}

		[DescriptionAttribute("Minimum Value"),
		CategoryAttribute("Misc"),
		DefaultValue(0)]
		public long MinValue
		{
			get 
			{
				return m_min;
			}
			set 
			{
				m_min = value;
				// Example: with the maximum at 100, setting MinValue to 150 gives a minimum of 100
				// and a maximum of 150.
				if (value > m_max) 
				{
					m_min = m_max;
					m_max = value;
				}
			}
		}


		[DescriptionAttribute("Maximum Value"),
		CategoryAttribute("Misc"),
		DefaultValue(UInt32.MaxValue)]
		public long MaxValue
		{
			get 
			{
				return m_max;
			}
			set 
			{
				m_max = value;
				if (value < m_min) 
				{
					m_max = m_min;
					m_min = value;
				}
			}
		}
		

		public LongEdit()
		{
			base.FilterMask = "-0123456789";
		}

		protected override string GetValidatedText(String input)
		{
			// Validate the given input
			try 
			{
				// Text such as "-", "1-2" or a number outside the long range throws and gives an
				// empty string.
				long val = Convert.ToInt64(input);
				if (val > m_max) 
				{
					val = m_max;
				}
				if (val < m_min) 
				{
					val = m_min;
				}
				// With a maximum of 100, input "250" comes back as "100".
				return val.ToString();
			} 
			catch {}

			return String.Empty;
		}
	}
}
