/*
 * A concrete IP editor item for IPv6 that hands the base class the parser's IPv6 character filter
 * and address type.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace valdelin.sm
{
	internal class RepositoryItemIPv6Edit : RepositoryItemIPEdit
	{
		public RepositoryItemIPv6Edit()
		{
		}

        protected override string GetFilter()
        {
            return valdelin.gt.IPParser.IPv6Filter;
        }

        protected override valdelin.gt.IPParser.eIPType GetIPType()
        {
            return valdelin.gt.IPParser.eIPType.kIPv6;
        }
 	}
}
