/*
 * Stands in for a command container and is also the base of CommandGroupStub. Add, Remove and
 * RemoveAll each run the inherited throw check first. With the flag off they keep nothing, so the
 * container holds no commands, and removing a command that was never added passes silently.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for CreateCommandContainerStub.
    /// </summary>
    public class CreateCommandContainerStub : CommandBaseStub, ICommandContainer
    {
        public CreateCommandContainerStub()
        {
        }

        public CreateCommandContainerStub(bool throwNotImplemented)
            : base(throwNotImplemented) 
        {
        }

        #region ICommandContainer Members

        public virtual void RemoveAll()
        {
            this.ThrowNotImplemented();
        }

        public virtual void Remove(ICommandBase i_commandBase)
        {
            this.ThrowNotImplemented();
        }

        public virtual void Add(ICommandBase i_CommandBase, bool i_BeginGroup)
        {
            this.ThrowNotImplemented();
        }

        public virtual void Add(ICommandBase i_commandBase)
        {
            this.ThrowNotImplemented();
        }

        #endregion
    }
}
