/*
 * Stands in for the per-form command manager, a factory for bar, popup, group and container stubs.
 * Each method runs the inherited throw check first. With the flag off it returns a new stub
 * carrying this object's flag, so nothing is cached and the same key gives a different bar each
 * time.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for FormCommandManagerStub.
    /// </summary>
    public class FormCommandManagerStub : StubBase, IFormCommandManager
    {
        public FormCommandManagerStub()
        {
        }

        public FormCommandManagerStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IFormCommandManager Members

        public virtual ICommandBar GetToolBar(string i_key, bool i_create)
        {
            this.ThrowNotImplemented();
            return new CommandBarStub(m_throwNotImplemented);
        }

        /// <summary>
        /// This overload has no check of its own; it forwards with i_create set to true. A derived
        /// stub that overrides the two-argument overload therefore changes this one too.
        /// </summary>
        public virtual ICommandBar GetToolBar(string i_key)
        {
            return this.GetToolBar(i_key, true);
        }

        public virtual ICommandPopup CreateCommandPopup()
        {
            this.ThrowNotImplemented();
            return new CommandPopupStub(m_throwNotImplemented);
        }

        public virtual ICommandBar GetMenuBar()
        {
            this.ThrowNotImplemented();
            return new CommandBarStub(m_throwNotImplemented);
        }

        public virtual ICommandBar GetStatusBar()
        {
            this.ThrowNotImplemented();
            return new CommandBarStub(m_throwNotImplemented);
        }

        public virtual ICommandGroup CreateCommandGroup(string i_Id)
        {
            this.ThrowNotImplemented();
            return new CommandGroupStub(m_throwNotImplemented);
        }

        public virtual ICommandContainer CreateCommandContainer(string i_Id)
        {
            this.ThrowNotImplemented();
            return new CreateCommandContainerStub(m_throwNotImplemented);
        }

        #endregion
    }
}
