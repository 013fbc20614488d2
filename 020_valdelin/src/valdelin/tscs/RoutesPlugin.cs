/*
 * Plugin that loads and configures route settings through a helper, lists the package archive it
 * needs, and rejects duplicate routes. TestPostConfigure loads the plugin before sending the
 * configuration commands, and TestDeconfigure unloads it through the same helper.
 */
using System.Collections;
using System.IO;
using valdelin.ct;

namespace valdelin.tscs
{
    public class RoutesPlugin : RoutesPluginSkeleton
    {
        private InterfaceManagerPluginHelper     m_pluginHelper; 
        public RoutesPlugin()
        {
            m_pluginHelper = new InterfaceManagerPluginHelper();
        }

        public override string pluginType
        {
            get { return "RoutesPlugin"; }
        }

        /// <summary>
        /// A single protocol type; TestPostConfigure passes its first element to the loader.
        /// </summary>
        protected override string[] im_ProtocolTypes(Hashtable i_context)
        {
            return new string[] { "Routes" };
        }

        public override void TestPostConfigure(Hashtable i_context)
        {
             m_pluginHelper.imh_LoadPlugin(this, i_context, im_ProtocolTypes(i_context)[0], im_ProvideIdPrefixForStacking(i_context), 
                                    im_GetIdToStackOnto(i_context));
            m_pluginHelper.imh_SendConfigurationCommands(this,"routes-settings",i_context,"",this);
        }

        public override void TestDeconfigure(Hashtable i_context)
        {
            m_pluginHelper.imh_UnLoadPlugin(this, i_context);
        }

        /// <summary>
        /// After the base entries, appends the error package and then ixroutes.tar, resolved to a
        /// full path under the plugin's source location.
        /// </summary>
        public override System.Collections.ArrayList GetDodPackageList(Hashtable i_context)
        {
            ArrayList dodPackageList = base.GetDodPackageList(i_context);

            IPluginInfo variant = DirectoryInfo();
            string variantLoc = variant.SourceLocation;
            string pkgRoutesPlugin = Path.GetFullPath(Path.Combine(variantLoc, "ixroutes.tar"));

			AddValdelinErrorPackageToList(dodPackageList);

            dodPackageList.Add(pkgRoutesPlugin);

            return dodPackageList;
        }

        protected override void Verifier(eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo) {
            base.Verifier(i_mode, i_context, i_vInfo);

            Hashtable routesTable = new Hashtable();
            foreach (Route route in routes)
            {
                string targetDest = string.Format("{0}/{1}", route.destinationIp, route.prefixLength);
                object hVal = routesTable[targetDest];
                routesTable[targetDest] = ((hVal == null) ? 1 : 1 + (int)hVal);
            }

            // Each repeated key is reported once with its count. Hashtable key order is
            // unspecified, so the messages come in no fixed order.
            foreach (string key in routesTable.Keys)
            {
                int count = (int)routesTable[key];
                if (count > 1)
                {
                    string msg = string.Format("Route {0} is defined {1} times.", key, count);
                    i_vInfo.Add(ToString(), "Valdelin.RoutesPlugin.InvalidRoute", msg);
                }
            }           
        }
    } // class RoutesPlugin
}
#pragma warning restore 1591 // stop ignoring warnings about documentation
