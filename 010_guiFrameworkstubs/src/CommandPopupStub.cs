/*
 * Stands in for a popup menu: both Add overloads and ShowPopup run the inherited throw check
 * first. With the flag off they do nothing, so no menu appears and added commands are not kept.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for CommandPopupStub.
    /// </summary>
    public class CommandPopupStub : StubBase, ICommandPopup
    {
        public CommandPopupStub()
        {
        }

        public CommandPopupStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region ICommandPopup Members

        public virtual void Add(ICommandBase i_commandBase)
        {
            this.ThrowNotImplemented();
        }

        public virtual void Add(guiFramework.shared.framework.ICommandBase i_CommandBase, bool i_BeginGroup)
        {
            this.ThrowNotImplemented();
        }

        /// <summary>
        /// The point is ignored once the check passes.
        /// </summary>
        public virtual void ShowPopup( System.Drawing.Point i_point )
        {
            this.ThrowNotImplemented();
        }

        #endregion
    }
}
