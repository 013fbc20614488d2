using System.Collections;      
using valdelin.ds;              
using valdelin.ct;              
using tscs=valdelin.tscs ;                          
using valdelin.tscs ;

namespace valdelin.tscs 
{
    public class DodUnitTestPlugin : DodUnitTestPluginSkeleton
    {
        /// <summary>
        /// sessionMapper calls this function to get the list of DOD packages.
        /// Here, the unit test returns the package list of the base class to the caller. 
        /// Implement this functions to return your specific list of DOD packages.
        /// </summary>
        /// <param name="i_context">Has same content as you use to create the list of the test objects</param>
        /// <returns>List of DOD packages</returns>
        public new ArrayList GetDodPackageList( Hashtable i_context )
        {
            ArrayList dodPackages = base.GetDodPackageList( i_context );
            return dodPackages;
        }
    }
}
