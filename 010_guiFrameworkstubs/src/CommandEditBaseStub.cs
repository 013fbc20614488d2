/*
 * Stands in for the part shared by editable commands, and is the base of CommandComboStub and
 * CommandEditStub. Every member runs the inherited throw check first. With the flag off, the
 * handler passed to SetOnEditValueChanged is dropped and never raised, EditText reads empty and
 * Width reads 0.
 */
namespace guiFramework.stubs
{
    using System;
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for CommandEditBaseStub.
    /// </summary>
    public class CommandEditBaseStub : CommandBaseStub, ICommandEditBase
    {
        public CommandEditBaseStub()
        {
        }

        public CommandEditBaseStub(bool throwNotImplemented)
            : base(throwNotImplemented) 
        {
        }

        #region ICommandEditBase Members

        public virtual void SetOnEditValueChanged(Guid i_id, OnCommandEditEvent i_onCommandEdit)
        {
            this.ThrowNotImplemented();
        }

        public virtual string EditText
        {
            get
            {
                this.ThrowNotImplemented();
                return string.Empty;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        /// <summary>
        /// Width is not virtual, so a derived stub cannot override it the way it can the other
        /// members.
        /// </summary>
        public int Width
        {
            get
            {
                this.ThrowNotImplemented();
                return 0;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        #endregion
    }
}
