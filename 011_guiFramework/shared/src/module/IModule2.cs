using System;
using guiFramework.shared.framework;

namespace guiFramework.shared.module
{
    /// <summary>
    /// A module that also learns which window loads a mode, when all modules are initialised, and
    /// answers QueryInterface.
    /// </summary>
    public interface IModule2 : IModule
    {
        void BeforeModeLoaded(IGuiForm i_guiForm, string i_mode);
        void AfterModeLoaded(IGuiForm i_guiForm, string i_mode);
        void OnGuiFormCreated(IGuiForm i_guiForm);
        void OnModulesInitialized();
        object OnQueryInterface(Type i_interfaceType);
    }
}
