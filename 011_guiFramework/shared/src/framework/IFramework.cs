/*
 * Contract a module sees of the framework hosting it. It hands out each manager and the plugins
 * through getters, exposes window and appearance properties, and switches, saves and resets named
 * modes. Callers on another thread check InvokeRequired and pass their callback to Invoke.
 * QueryInterface returns another module's interface as an object that the caller casts.
 */
using System;
using System.Drawing;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// The framework a module runs in: its managers, its windows and modes, and the marshalling of
    /// calls onto the thread that owns the windows.
    /// </summary>
    public interface IFramework
    {
        IGuiForm CreateGuiForm();
        IGuiForm GetActiveGuiForm();
        /// <summary>
        /// FrameworkExample casts the master form to a Form and runs the message loop on it; when
        /// the cast gives null, the program ends with 1.
        /// </summary>
        IGuiForm GetMasterGuiForm();
        IViewManager GetViewManager();
        IImageManager GetImageManager();
        ITreeControl GetTreeControl();
        IMessageDispatcher GetMessageDispatcher();
        IFrameworkManager GetFrameworkManager();
        ICommandManager GetCommandManager();
        IPlugins GetPlugins();
        IAppInfoProvider GetAppInfoProvider();
        IGuiPersistent GuiPersistent { get; }

        Guid Id { get; }
        object Tag { get; set; }
        string Caption { get; set; }
        Size Size { get; set; }
        Size MinimumSize { get; set; }
        Point Location { get; set; }
        Icon AppIcon { get; }
        string PaintStyleName { get; set; }
        string SkinName { get; set; }

        /// <summary>
        /// StartMode and CurrentMode are read-only here; the mode changes only through LoadMode.
        /// </summary>
        string StartMode { get; }
        string CurrentMode { get; }
        void LoadMode(string i_mode);
        void SaveMode();
        void ResetAllModes();
        void SaveFile();
        bool SaveWhenExit { get; set; }
        string GetAppUserPath();
        bool Exit();

        bool InvokeRequired { get; }
        /// <summary>
        /// Returns an object, so the caller casts the result; arguments are passed as a params
        /// array to fit any delegate signature.
        /// </summary>
        object Invoke(Delegate i_callback, params object[] i_args);
        /// <summary>
        /// The result is typed as object whatever i_interfaceType asks for, so the caller must cast
        /// it.
        /// </summary>
        object QueryInterface(Guid i_moduleId, Type i_interfaceType);
    }
}
