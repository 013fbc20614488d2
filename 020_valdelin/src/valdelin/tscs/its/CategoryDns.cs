/*
 * Declares the DNS category's variables: a domain string plus name-server and search-list string
 * arrays, each empty by default.
 */
namespace valdelin.tscs.its
{
    public class CategoryDns : VarList
    {
        public const string kDomain = "domain";
        public const string kNameServers = "nameservers";
        public const string kSearchList  = "searchlist";

        public CategoryDns()
        {
            this.addVar(kDomain,      Variable.eType.kString,      "");
            this.addVar(kNameServers, Variable.eType.kStringArray, "");
            this.addVar(kSearchList,  Variable.eType.kStringArray, "");
        }
    }
}
