/*
 * Defines one route entry, with an integer enable flag plus address, mask, gateway and target
 * strings, and a growable list of such entries.
 */
namespace valdelin.tscs.its
{
    public class Route: VarList
    {
        public const string kEnable = "enable";
        public const string kIpAddress = "ipAddress";
        public const string kMask = "mask";
        public const string kGateway = "gateway";
        public const string kTarget = "target";

        public Route()
        {
            this.addVar(kEnable,    0);
            this.addVar(kIpAddress, Variable.eType.kString, "");
            this.addVar(kMask,      Variable.eType.kString, "");
            this.addVar(kGateway,   Variable.eType.kString, "");
            this.addVar(kTarget,    Variable.eType.kString,   "");
        }
    }
    
    public class CategoryRoutes: VarListArray
    {
        public CategoryRoutes()
        {
        }

        /// <summary>
        /// Supplies a blank Route whenever VarListArray.SetValue must extend the list to reach a
        /// requested index.
        /// </summary>
        override protected VarList createItem()
        {
            Route r = new Route();
        
            return r;
        }
    }
}
