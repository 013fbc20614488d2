/*
 * Implements a filter protocol plugin whose settings are pushed through an interface-manager
 * helper. TestConfigure first clears every per-protocol filter when the "all" flag is set, then
 * loads the plugin as protocol type "Filter" and sends its settings as "filter-settings".
 * TestDeconfigure unloads it through the same helper. Verifier range-checks the mac, ip, icmp, tcp
 * and udp fields only while "all" is false. GetDodPackageList adds an error package and filter.tar
 * from the plugin's source location.
 */
using System;
using System.Collections;
using System.IO;
using log4net;
using log4net.Config;

using valdelin.ct;
using log4net.Core;
using valdelin.scs;

namespace valdelin.tscs
{  
    public class FilterPlugin : FilterPluginSkeleton
    {
      
        /// <summary>
        /// Created once per instance in the constructor; the same helper loads, configures and
        /// unloads the plugin.
        /// </summary>
        private InterfaceManagerPluginHelper m_pluginHelper;

        public FilterPlugin()
            : base()
        {
            m_pluginHelper = new InterfaceManagerPluginHelper();
        }
        //---------------------------------------------------------------------
        public override string pluginType { get { return "FilterPlugin"; } }

        //---------------------------------------------------------------------
        protected override string[] im_ProtocolTypes(Hashtable i_context)
        {
            return new string[] { "Filter" };
        }

        //---------------------------------------------------------------------
        private void checkFlagsAndValues()
        {
            // With "all" set, the three boolean filters become false and the five string filters
            // become empty, so the values sent by TestConfigure carry no per-protocol filter
            // alongside "all".
            if (all)
            {
                pppoecontrol = false;
                pppoenetwork = false;
                isis = false;
                ip = "";
                mac = "";
                icmp = "";
                tcp = "";
                udp = "";
            }
        }
        
        //---------------------------------------------------------------------
        public override void TestConfigure(Hashtable i_context)
        {
            // Runs before the helper sends this object, so the cleared values are the ones that
            // get sent.
            checkFlagsAndValues();
            // im_ProtocolTypes returns a single entry, so index 0 is always "Filter".
            m_pluginHelper.imh_LoadPlugin(this, i_context, im_ProtocolTypes(i_context)[0], im_ProvideIdPrefixForStacking(i_context), im_GetIdToStackOnto(i_context));
            m_pluginHelper.imh_SendConfigurationCommands(this, "filter-settings", i_context, null, this);
        }

        //---------------------------------------------------------------------
        public override void TestDeconfigure(Hashtable i_context)
        {
            m_pluginHelper.imh_UnLoadPlugin(this, i_context);
        }

        //---------------------------------------------------------------------
        public override ArrayList GetDodPackageList(Hashtable i_context)
        {
            ArrayList dodList = base.GetDodPackageList(i_context);

            IPluginInfo pluginInfo = this.DirectoryInfo();

            String sourceLocation = pluginInfo.SourceLocation;
            // GetFullPath turns a relative source location into an absolute path to filter.tar.
            String dodPackage = Path.GetFullPath(Path.Combine(sourceLocation, "filter.tar"));

            AddValdelinErrorPackageToList(dodList);

            // Appended last, after the base packages and the error package.
            dodList.Add(dodPackage);

            return dodList;
        }

        //---------------------------------------------------------------------
        protected override void  Verifier(valdelin.ct.XProtocolObjectSkeleton.eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo)
        {

            // When "all" is set, the per-field checks are skipped entirely.
            if (!all)
            {
                //*** new range checking for config of port filters ***
                CheckField(i_vInfo, m_mac, 0L, 65535L);
                // The mac field uses 0 to 65535, the ip and icmp fields use 0 to 255, and the tcp
                // and udp fields use 0 to 65535.
                CheckField(i_vInfo, m_ip, 0L, 255L);
                CheckField(i_vInfo, m_icmp, 0L, 255L);
                CheckField(i_vInfo, m_tcp, 0L, 65535L);
                CheckField(i_vInfo, m_udp, 0L, 65535L);
            }
            
            }

        //---------------------------------------------------------------------
        private void CheckField(valdelin.ct.ValidationException i_vInfo, PropertyString i_property, long i_min, long i_max)
        {
            // Check for bad range inputs
            string s = valdelin.scs.Verifier.VerifyMultipleChoicesAndIntegerRanges(i_property.schema, i_property.v, i_min, i_max);
            // A null result means the value passed; any other string is the message reported for
            // this property.
            if (s != null)
            {
                // The error records this object, the "Valdelin.Property.Invalid" key, the property
                // name, its raw value and the verifier's message.
                i_vInfo.Add(ToString(), "Valdelin.Property.Invalid", i_property.Name, i_property.v,  s); 
            }                  
        }
   }
}
