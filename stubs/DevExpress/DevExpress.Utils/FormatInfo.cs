// Stands in for the DevExpress WinForms suite (DevExpress.Utils.FormatInfo): the .NET format string
// an editor shows its value with.
using System;

namespace DevExpress.Utils
{
	public class FormatInfo
	{
		private string m_formatString = String.Empty;

		public string FormatString
		{
			get { return m_formatString; }
			set { m_formatString = value == null ? String.Empty : value; }
		}

		/// <summary>The value formatted with FormatString, or its plain text without one.</summary>
		public string GetDisplayText(object value)
		{
			if (value == null || value is DBNull)
				return String.Empty;
			IFormattable formattable = value as IFormattable;
			if (formattable != null && m_formatString.Length > 0)
				return formattable.ToString(m_formatString, null);
			return value.ToString();
		}
	}
}
