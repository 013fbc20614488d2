/*
 * Declares the window contract that modules use: the framework and the window's own region and
 * command managers, the Windows Forms caption, geometry, state and Load event, and named modes
 * that can be loaded, saved or reset, with StartMode and CurrentMode naming them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// One window of the framework with its bars, regions and modes.
    /// </summary>
    public interface IGuiForm
    {
        IFramework GetFramework();
        IRegionManager GetRegionManager();
        IFormCommandManager GetFormCommandManager();

        string Caption { get; set; }
        Size Size { get; set; }
        Size MinimumSize { get; set; }
        Point Location { get; set; }
        FormWindowState WindowState { get; set; }
        bool CanFocus { get; }
        event EventHandler Load;

        string StartMode { get; }
        string CurrentMode { get; }
        void LoadMode(string i_mode);
        void SaveMode();
        void ResetAllModes();
        void BeginUpdate();
        void EndUpdate();
        void Show();
        void Hide();
        void SetAsMaster();
    }
}
