/*
 * Defines one host entry, with an address, a name and up to four aliases, all strings, and a
 * growable list of such entries.
 */
namespace valdelin.tscs.its
{
    public class Host : VarList
    {
        public const string kIpAddress = "ipAddress";
        public const string kName      = "name";
        public const string kAlias1    = "alias1";
        public const string kAlias2    = "alias2";
        public const string kAlias3    = "alias3";
        public const string kAlias4    = "alias4";

        public Host()
        {
            this.addVar(kIpAddress, Variable.eType.kString, "");
            this.addVar(kName,      Variable.eType.kString, "");
            this.addVar(kAlias1,    Variable.eType.kString, "");
            this.addVar(kAlias2,    Variable.eType.kString, "");
            this.addVar(kAlias3,    Variable.eType.kString, "");
            this.addVar(kAlias4,    Variable.eType.kString, "");
        }
    }
    
    public class CategoryHosts: VarListArray
    {
        public CategoryHosts()
        {
        }

        /// <summary>
        /// Called by VarListArray.SetValue to create empty Host entries when an index beyond the
        /// current count is set.
        /// </summary>
        override protected VarList createItem()
        {
            Host h = new Host();
        
            return h;
        }
    }
}
