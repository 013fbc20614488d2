/*
 * Stands in for a progress-bar command, built on CommandBaseStub's shared command members. Each of
 * its four integer properties runs the inherited throw check first. With the flag off, every
 * getter returns 0 and every setter discards the value.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for CommandProgressBarStub.
    /// </summary>
    public class CommandProgressBarStub : CommandBaseStub, ICommandProgressBar
    {
        public CommandProgressBarStub()
        {
        }

        public CommandProgressBarStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region ICommandProgressBar Members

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

        /// <summary>
        /// Minimum, Maximum and Position all read 0 on a non-throwing stub. A caller that divides
        /// Position by Maximum - Minimum therefore divides by 0 - 0 = 0, and integer division then
        /// throws DivideByZeroException.
        /// </summary>
        public virtual int Minimum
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

        public virtual int Maximum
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

        public virtual int Position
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
