namespace guiFramework.shared.framework
{
    /// <summary>
    /// A command that holds other commands in line.
    /// </summary>
    public interface ICommandContainer : ICommandBase
    {
        void Add(ICommandBase i_commandBase);
        void Add(ICommandBase i_commandBase, bool i_beginGroup);
        void Remove(ICommandBase i_commandBase);
        void RemoveAll();
    }
}
