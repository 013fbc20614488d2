namespace guiFramework.shared.framework
{
    /// <summary>
    /// The menu bar, the status bar or a toolbar.
    /// </summary>
    public interface ICommandBar
    {
        string Caption { get; set; }
        eDockStyle Dock { get; set; }
        eCanDockStyle CanDock { get; set; }
        int DockRow { get; set; }
        int DockCol { get; set; }
        bool WholeRow { get; set; }
        bool Visible { get; set; }
        void Add(ICommandBase i_commandBase);
        void Add(ICommandBase i_commandBase, bool i_beginGroup);
        void ForceRepaint();
    }
}
