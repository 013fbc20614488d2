/*
 * Stands in for a static command, adding Width and AutoSize to the shared command members. Both
 * properties run the inherited throw check first. With the flag off, Width reads 0, AutoSize reads
 * AUTO_SIZE_NONE, and assignments are dropped.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for CommandStaticStub.
    /// </summary>
    public class CommandStaticStub : CommandBaseStub, ICommandStatic
    {
        public CommandStaticStub()
        {
        }

        public CommandStaticStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region ICommandStatic Members

        /// <summary>
        /// CommandManagerStub.GetCommandBase also returns this type, so Width behaves the same on
        /// commands looked up there.
        /// </summary>
        public virtual int Width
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

        public virtual eAutoSize AutoSize
        {
            get
            {
                this.ThrowNotImplemented();
                return eAutoSize.AUTO_SIZE_NONE;
            }

            set
            {
                this.ThrowNotImplemented();
            }
        }

        #endregion
    }
}
