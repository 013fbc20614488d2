using System.Collections;
using guiFramework.shared.module;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// One plug-in assembly and the modules created from it, each with its parameters.
    /// </summary>
    public interface IPlugin
    {
        IModule CreateModule(string i_type, Hashtable i_params);
        Hashtable GetModules();
    }
}
