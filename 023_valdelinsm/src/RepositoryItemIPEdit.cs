/*
 * An abstract IP-address editor item: subclasses supply the allowed characters and the address
 * family. The base filters keystrokes through that character set and rewrites the parsed edit
 * value with a shared IPParser.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace valdelin.sm
{
	internal abstract class RepositoryItemIPEdit : RepositoryItemFilterEdit
	{
        protected valdelin.gt.IPParser m_ipParser;

        protected abstract string GetFilter();
        protected abstract valdelin.gt.IPParser.eIPType GetIPType();
		public RepositoryItemIPEdit()
		{
            m_ipParser = new valdelin.gt.IPParser();
            ParseEditValue += new ConvertEditValueEventHandler(OnParseEditValue);
		}

        /// <summary>
        /// Without allow, the first '/' is cut from the filter, so a prefix length can no longer be
        /// typed.
        /// </summary>
        public void SetAllowMask(bool allow)
        {
            string mask = GetFilter();
            int indexOfSlash = mask.IndexOf('/');
            if (!allow)
            {
                mask = mask.Remove(indexOfSlash, 1);
            }
            FilterMask = mask;
        }

        protected void OnParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            string ip = (string)e.Value;
            valdelin.gt.IPParser.eIPType ipType = GetIPType();

            int parsedResult = (int) m_ipParser.ParseIP(ip, ipType);
            // Result flags are bit-tested: any error bit keeps the typed text unchanged, and a
            // change bit replaces it with the parser's normalized form, plus "/mask" when the mask
            // is positive.
            if ((parsedResult & ((int) valdelin.gt.IPParser.eParsingResult.kErrMask)) > 0)
            {
                e.Value = ip;
                e.Handled = true;
            }
            else if ((parsedResult & (int) valdelin.gt.IPParser.eParsingResult.kParsedChanged) > 0)
            {
                string pip = m_ipParser.ParsedIPString;
                int mask = m_ipParser.ParsedMask;
                if (mask > 0)
                {
                    e.Value = string.Format("{0}/{1}", pip, mask);
                }
                else
                {
                    e.Value = pip;
                }
                e.Handled = true;
            }
            // This runs whatever the flags were.
            m_ipParser.IP = m_ipParser.ParsedIP;
        }

	}
}
