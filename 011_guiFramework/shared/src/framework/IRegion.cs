namespace guiFramework.shared.framework
{
    /// <summary>
    /// A place of a window that shows panels or other regions.
    /// </summary>
    public interface IRegion
    {
        IRegion ActiveParent { get; }
        IGuiForm ParentGuiForm { get; }
        void Show();
        void Hide();
    }
}
