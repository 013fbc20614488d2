/*
 * Declares the filter category's variables under the key strings used to look them up. Integer
 * switches default to 0, and list-valued filters hold strings that start empty.
 */
namespace valdelin.tscs.its
{
    public class CategoryFilter : VarList
    {
        public const string kReset            = "reset";
        public const string kEnableAll        = "enable-all";
        public const string kEnableIsis       = "enable-isis";
        public const string kEnablePpoeControl = "enable-pppoe-control";
        public const string kEnablePpoeNetwork = "enable-pppoe-network";
        public const string kEnableMacTypes = "enable-mac-types";
        public const string kEnableTcpPorts   = "enable-tcp-ports";
        public const string kEnableIcmpTypes  = "enable-icmp-types";
        public const string kEnableUdpPorts   = "enable-udp-ports";
        public const string kEnableIpProtocols  = "enable-ip-protocols";
        public const string kEnableIpV6NotPattern1 = "enable-ipv6-not-pattern1";

        /// <summary>
        /// Values for an initial action; they are not registered as variables here, and
        /// kInitialActionReset has the same text as kReset.
        /// </summary>
        public const string kInitialActionReset = "reset";
        public const string kInitialActionMerge = "merge";

        public CategoryFilter()
        {
            this.addVar(kReset,      0);
            this.addVar(kEnableAll,  0);
            this.addVar(kEnableIsis, 0);
            this.addVar(kEnablePpoeControl, 0);
            this.addVar(kEnablePpoeNetwork, 0);
            // These filters take text, and their type, port and protocol lists are kept as single
            // strings rather than split into arrays.
            this.addVar(kEnableMacTypes,    Variable.eType.kString, "");
            this.addVar(kEnableTcpPorts,    Variable.eType.kString,   "");
            this.addVar(kEnableIcmpTypes,   Variable.eType.kString, "");
            this.addVar(kEnableUdpPorts,    Variable.eType.kString,   "");
            this.addVar(kEnableIpProtocols, Variable.eType.kString,   "");
            this.addVar(kEnableIpV6NotPattern1, 0);
        }
    }
}
