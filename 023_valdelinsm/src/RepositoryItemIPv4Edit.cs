/*
 * A concrete IP editor item for IPv4 that hands the base class the parser's IPv4 character filter
 * and address type.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace valdelin.sm
{
	internal class RepositoryItemIPv4Edit : RepositoryItemIPEdit
	{
		public RepositoryItemIPv4Edit()
		{
		}

        protected override string GetFilter()
        {
            return valdelin.gt.IPParser.IPv4Filter;
        }

        protected override valdelin.gt.IPParser.eIPType GetIPType()
        {
            return valdelin.gt.IPParser.eIPType.kIPv4;
        }
 	}
}
