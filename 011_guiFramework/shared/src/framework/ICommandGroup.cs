namespace guiFramework.shared.framework
{
    /// <summary>
    /// A container shown as a sub menu.
    /// </summary>
    public interface ICommandGroup : ICommandContainer
    {
    }
}
