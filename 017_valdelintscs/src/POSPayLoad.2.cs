/*
 * Declares an empty concrete POSPayLoad type over its generated skeleton.
 */
namespace valdelin.tscs
{
using System.Security.Permissions;
using archive;
using valdelin.ct;
using valdelin.scs;

    public class POSPayLoad : POSPayLoadSkeleton
    {
        public POSPayLoad()
        {
        }
    }
}
