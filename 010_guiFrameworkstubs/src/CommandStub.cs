/*
 * Stands in for a plain command, adding handler registration, tag, shortcut, checked state and
 * style to CommandBaseStub's shared members. Each member runs the inherited throw check first.
 * With the flag off, the handler given to SetOnCommand is never stored or invoked, and reads
 * return null, false or BUTTON_STYLE.
 */
namespace guiFramework.stubs
{
    using System;
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for CommandStub.
    /// </summary>
    public class CommandStub : CommandBaseStub, ICommand
    {
        public CommandStub()
        {
        }

        public CommandStub(bool throwNotImplemented)
            : base(throwNotImplemented) 
        {
        }

        #region ICommand Members

        /// <summary>
        /// The Guid is ignored as well as the handler.
        /// </summary>
        public virtual void SetOnCommand(Guid i_id,OnCommandEvent onCommand)
        {
            this.ThrowNotImplemented();
        }

        public virtual object Tag
        {
            get
            {
                this.ThrowNotImplemented();
                return null;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        /// <summary>
        /// ItemShortcut is write-only, and the value is dropped once the check passes.
        /// </summary>
        public virtual uint ItemShortcut
        {
            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual bool Checked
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

        public virtual eCommandStyle Style
        {
            get
            {
                this.ThrowNotImplemented();
                return eCommandStyle.BUTTON_STYLE;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        #endregion
    }
}
