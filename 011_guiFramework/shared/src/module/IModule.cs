using System;
using System.Collections;
using guiFramework.shared.framework;

namespace guiFramework.shared.module
{
    /// <summary>
    /// A module the framework creates from a plug-in's Type entry. Init gets the module's Param
    /// values and the command line; a false result aborts the start-up.
    /// </summary>
    public interface IModule
    {
        bool Init(IFramework i_framework, Hashtable i_params, Hashtable i_commandLines);
        void Ready();
        bool OnPreExit();
        void OnExit();
        Guid GetId();
        object OnMessage(Guid i_sender, string i_command, params object[] i_args);
        void BeforeModeLoaded(string i_mode);
        void AfterModeLoaded(string i_mode);
    }
}
