namespace guiFramework.shared.module
{
    /// <summary>
    /// A module called on every idle event of the application's message loop.
    /// </summary>
    public interface IMessageLoop
    {
        void OnIdle();
    }
}
