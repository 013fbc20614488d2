using valdelin.scs;
using valdelin.ct;

namespace valdelin.tscs {
    /// <summary>
    /// defines a search item as it is to be defined in resolv.conf 
    /// </summary>
    public class DnsSearch : DnsSearchSkeleton {
        //! Constructor
        public DnsSearch() {
        }
    }
}
