namespace guiFramework.shared.framework
{
    /// <summary>
    /// Creates the framework's commands, shared by id, and reaches the bars of its first window.
    /// </summary>
    public interface ICommandManager
    {
        ICommand CreateCommand(string i_id);
        ICommandEdit CreateCommandEdit(string i_id);
        ICommandCombo CreateCommandCombo(string i_id);
        ICommandStatic CreateCommandStatic(string i_id);
        ICommandProgressBar CreateCommandProgressBar(string i_id);
        ICommandGroup CreateCommandGroup(string i_id);
        ICommandContainer CreateCommandContainer(string i_id);
        ICommandPopup CreateCommandPopup();
        ICommandBase GetCommandBase(string i_id);
        string[] GetCommandIds();
        ICommandBar GetMenuBar();
        ICommandBar GetToolBar(string i_key);
        ICommandBar GetStatusBar();
        bool AutoHideToolbars { get; set; }
    }
}
