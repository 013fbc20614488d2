using System.Collections;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// The plug-in assemblies the application XML names.
    /// </summary>
    public interface IPlugins
    {
        ArrayList GetPlugins();
        IPlugin CreatePlugin(string i_name, string i_description, string i_fileName);
    }
}
