using System;
using valdelin.scs;
using valdelin.ct;

namespace valdelin.tscs {
    /*! Provides remote global common DNS settings
 */
    public class DnsPlugin : DnsPluginSkeleton {
        /// <summary>
        /// One helper per plugin instance. It carries the load and unload state between
        /// TestConfigure and TestDeconfigure.
        /// </summary>
        InterfaceManagerPluginHelper m_pluginHelper;
        //! Constructor
        public DnsPlugin() {
            // Created in the constructor, so TestConfigure and TestDeconfigure can use it without
            // a null check.
            m_pluginHelper = new InterfaceManagerPluginHelper();
        }

        //! Obtain the type of this object
        public override System.String pluginType {
            get { return "DnsPlugin";}
        }


        //! This function returns the protocol types on which this plugin should stack.
        protected override string[] im_ProtocolTypes(System.Collections.Hashtable i_context) {
            // Holds exactly one entry. TestConfigure reads only index 0.
            return new string[]{"DNS"};
        }

        //! Test configure me
        public override void TestConfigure(System.Collections.Hashtable i_context) {
            // The plugin is loaded and stacked before any settings are sent. Sending commands
            // first would address a plugin that does not exist yet.
            m_pluginHelper.imh_LoadPlugin(this, i_context, im_ProtocolTypes(i_context)[0], im_ProvideIdPrefixForStacking(i_context), im_GetIdToStackOnto(i_context));
            // Pushes the whole object's settings under the "dns-settings" command once the plugin
            // is loaded.
            m_pluginHelper.imh_SendConfigurationCommands(this, "dns-settings", i_context, "", this);
        }

        //! Test deconfigure me
        public override void TestDeconfigure(System.Collections.Hashtable i_context) {
            // Only the plugin is unloaded. No settings are sent back to reset.
            m_pluginHelper.imh_UnLoadPlugin(this, i_context);
        }


        //! Get the DOD package list.
        public override System.Collections.ArrayList GetDodPackageList(System.Collections.Hashtable i_context) {
            // Starts from the base list and appends to it, so packages the base class requires are
            // kept.
            System.Collections.ArrayList currentList = base.GetDodPackageList(i_context);
            //!get my plugin's address.
            valdelin.ct.IPluginInfo myPlugin = DirectoryInfo();
            // Resolves against the plugin's own source directory, so ixdns.tar must be shipped
            // next to the plugin.
            string myPluginPath = myPlugin.SourceLocation;

            //! add the TAR archive to the package list.
            string fullName = System.IO.Path.GetFullPath( System.IO.Path.Combine( myPluginPath,"ixdns.tar"));
            // The full path is added without checking that the file exists.
            currentList.Add(fullName);
            return currentList;
        }







        //-------------------------------------
        // Helper functions
        //
        //

        //! <summary>
        //! Build a string that describes this object's location in the tree
        //! </summary>
        //! <remarks>Verifier functions run in the context of some object--but to which object
        //! does each error apply?  This function generates a string suitable to identify
        //! the object from its plugin type and comment.  We have to calculate
        //! it on-demand rather than simply storing the string, because the user may also change
        //! an object's comment after it is created.</remarks>
        private string myLocation() {
            // Built on demand because the comment can change after the object is created. A stored
            // string would go stale.
            return pluginType + " plugin '" + comment + "'";
        }
        //! <summary>
        //! Validate the data in this object
        //! </summary>
        //! <remarks>Verifier functions are designed to be called by recursion on the tree to be checked.
        //! </remarks>
        //! <param name='i_vInfo'>
        //! Collects the validation errors found
        //! </param>
        protected override void Verifier(valdelin.ct.XProtocolObject.eValidateMode i_mode, System.Collections.Hashtable i_context, valdelin.ct.ValidationException i_vInfo) {
            //! <remarks>Always invoke the Verifier in my parent class, so their checks run also.
            //! </remarks>
            base.Verifier(i_mode, i_context, i_vInfo);

            //! <remarks>Be sure to append comments to the i_vInfo structure for each error validated in this routine.</remarks>

            int nameserverCount = nameServerList.Count;
            // Empty lists give counts of 0, so all three checks pass.
            int searchCount = searchList.Count;
            // Counts only the characters of the names themselves. Separators between entries are
            // not included. For example, "a.com" and "b.org" total 10.
            int totalSearchCharacters=0;
            //! only allow 3 name servers
            if (nameserverCount > 3) {
                // Adds an error and keeps going, so a single run reports every limit that was
                // broken. Exactly 3 servers is still allowed.
                i_vInfo.Add(myLocation(), "Valdelin.DNSPlugin.ServerListError", myLocation(), nameserverCount );
            }
            //! only allow 6 search strings
            if (searchCount > 6) {
                // Exactly 6 entries is allowed. A 7th entry is reported.
                i_vInfo.Add(myLocation(), "Valdelin.DNSPlugin.SearchListError", myLocation(), searchCount );
            }
            //! only allow 256 characters in search list total
            for ( int counter = 0; counter < searchCount; counter ++)
            {
                // Every entry is counted, including any past the sixth, so the character total is
                // checked even when the count check has already failed.
                DnsSearch searchEntry = searchList[counter];
                // Assumes search is never null. It defaults to "Untitled", and the schema regex
                // does not allow an empty value.
                totalSearchCharacters += searchEntry.search.Length;
            }
            // A total of exactly 256 passes. 257 or more is reported.
            if (totalSearchCharacters > 256) {
                i_vInfo.Add(myLocation(), "Valdelin.DNSPlugin.TotalCharacters", myLocation(), totalSearchCharacters );
            }
        }




    }
}
