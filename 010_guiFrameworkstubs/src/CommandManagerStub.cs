/*
 * Stands in for the command manager and acts as a factory for the other command stubs. Each Create
 * or Get method runs the inherited throw check first. When the flag is off, it returns a new stub
 * built with this manager's flag, so every object reached from a non-throwing manager is also
 * non-throwing. Nothing is registered: ids passed in are ignored, and each call makes a new
 * object, so two calls with the same id never return the same instance.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for CommandManagerStub.
    /// </summary>
    public class CommandManagerStub : StubBase, ICommandManager
    {
        public CommandManagerStub()
        {
        }

        public CommandManagerStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region ICommandManager Members

        public virtual ICommand CreateCommand(string i_Id)
        {
            this.ThrowNotImplemented();
            // Passing m_throwNotImplemented on keeps the child stub in its creator's mode; a child
            // built with the parameterless constructor would throw instead.
            return new CommandStub(m_throwNotImplemented);
        }

        public virtual ICommandEdit CreateCommandEdit(string i_Id)
        {
            this.ThrowNotImplemented();
            return new CommandEditStub(m_throwNotImplemented);
        }

        public virtual ICommandCombo CreateCommandCombo(string i_Id)
        {
            this.ThrowNotImplemented();
            return new CommandComboStub(m_throwNotImplemented);
        }

        public virtual ICommandStatic CreateCommandStatic(string i_id)
        {
            this.ThrowNotImplemented();
            return new CommandStaticStub(m_throwNotImplemented);
        }

        public virtual ICommandProgressBar CreateCommandProgressBar(string i_id)
        {
            this.ThrowNotImplemented();
            return new CommandProgressBarStub(m_throwNotImplemented);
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

        public virtual ICommandBar GetToolBar(string i_key)
        {
            this.ThrowNotImplemented();
            return new CommandBarStub(m_throwNotImplemented);
        }

        public virtual ICommandBar GetStatusBar()
        {
            this.ThrowNotImplemented();
            return new CommandBarStub(m_throwNotImplemented);
        }

        public virtual ICommandBase GetCommandBase(string i_Id)
        {
            this.ThrowNotImplemented();
            // Any id yields a CommandStaticStub, whatever kind of command was created under that
            // id.
            return new CommandStaticStub(m_throwNotImplemented);
        }

        /// <summary>
        /// GetCommandIds and AutoHideToolbars are not virtual, unlike the other members here, so a
        /// derived stub cannot override them. With the flag off, the id list is an empty array,
        /// never null.
        /// </summary>
        public string[] GetCommandIds()
        {
            this.ThrowNotImplemented();
            return new string[0];
        }

        public bool AutoHideToolbars
        {
            get
            {
                this.ThrowNotImplemented();
                return false;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        #endregion
    }
}
