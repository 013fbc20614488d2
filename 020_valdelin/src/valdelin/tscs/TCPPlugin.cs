/*
 * Provides a plugin that reports the single protocol type "TCP". On configure it loads itself
 * through a helper and then sends its "tcp-settings" configuration commands; on deconfigure it
 * unloads. It adds a tarball found beside its source location to the inherited package list. It
 * also records a validation error when the minimum port is not below the maximum.
 */
using System.Collections;
using System.IO;
using valdelin;
using valdelin.ct;

namespace valdelin.tscs
{
public class TCPPlugin : TCPPluginSkeleton
{
    private InterfaceManagerPluginHelper m_pluginHelper;

    public TCPPlugin()
    {
        m_pluginHelper = new InterfaceManagerPluginHelper();
    }

    public override string pluginType
    {
        get
        {
            return "TCPPlugin";
        }
    }

    override protected string[] im_ProtocolTypes(Hashtable i_context)
    {
        string[] arr = new string[1];
        arr[0] = "TCP";
        return arr;
    }

    override public void TestConfigure(Hashtable i_context)
    {
        // The helper loads the plugin before its "tcp-settings" commands are sent.
        // im_ProtocolTypes returns a one-element array, so index 0 is "TCP".
        m_pluginHelper.imh_LoadPlugin(
            this,
            i_context,
            im_ProtocolTypes(i_context)[0],
            im_ProvideIdPrefixForStacking(i_context),
            im_GetIdToStackOnto(i_context));

        m_pluginHelper.imh_SendConfigurationCommands(
            this,
            "tcp-settings",
            i_context,
            "",
            this);
    }

    override public void TestDeconfigure(Hashtable i_context)
    {
        m_pluginHelper.imh_UnLoadPlugin(this, i_context);
    }

    override public ArrayList GetDodPackageList(Hashtable i_context)
    {
        ArrayList al = base.GetDodPackageList(i_context);

        IPluginInfo pInfo = DirectoryInfo();
        string dir = pInfo.SourceLocation;
        // GetFullPath turns the combined source directory and file name into an absolute path
        // before it joins the base package list.
        string path = Path.GetFullPath(Path.Combine(dir, "ixtcp.tar"));
        al.Add(path);

        return al;
    }

    override protected void Verifier(XProtocolObjectSkeleton.eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo)
    {
        base.Verifier(i_mode, i_context, i_vInfo);

        // Equal bounds also fail: a min of 1024 with a max of 1024 gives 1024 >= 1024, which
        // records an invalid entry against the min value.
        if (tcp_port_min >= tcp_port_max)
        {
          string s = string.Format("The Min fild ({0}) is not bellow the Max field ({1})", tcp_port_min, tcp_port_max);
          AddPropertyInvalidEntry(i_vInfo, "Min >= Max error", tcp_port_min, s);
        }
    }

}

}
