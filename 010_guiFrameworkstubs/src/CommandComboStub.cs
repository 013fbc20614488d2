/*
 * Stands in for a combo-box command, adding item and value members to the editable-command stub it
 * derives from. Every member runs the inherited throw check first. With the flag off, Add and
 * RemoveAll keep no items, and reads return false or null.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for CommandComboStub.
    /// </summary>
    public class CommandComboStub : CommandEditBaseStub, ICommandCombo
    {
        public CommandComboStub()
        {
        }

        public CommandComboStub(bool throwNotImplemented)
            : base(throwNotImplemented) 
        {
        }

        #region ICommandCombo Members

        public virtual bool Editable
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

        public virtual void Add(string i_text)
        {
            this.ThrowNotImplemented();
        }

        public virtual void Add(string i_text, object i_value)
        {
            this.ThrowNotImplemented();
        }

        public virtual void RemoveAll()
        {
            this.ThrowNotImplemented();
        }

        public virtual object EditValue
        {
            get
            {
                this.ThrowNotImplemented();
                // EditValue returns null rather than any value passed to Add, because the stub
                // keeps no item list.
                return null;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        #endregion
    }
}
