namespace guiFramework.shared.framework
{
    /// <summary>
    /// The bars, groups and popups of one window.
    /// </summary>
    public interface IFormCommandManager
    {
        ICommandBar GetMenuBar();
        ICommandBar GetToolBar(string i_key);
        ICommandBar GetToolBar(string i_key, bool i_create);
        ICommandBar GetStatusBar();
        ICommandGroup CreateCommandGroup(string i_id);
        ICommandContainer CreateCommandContainer(string i_id);
        ICommandPopup CreateCommandPopup();
    }
}
