/*
 * Abstract base for the command stubs, holding the members every command kind shares: identifiers,
 * image, tooltip, caption mode, enabled state and text. Each accessor runs the inherited throw
 * check first; with the flag off, getters return empty strings, null, NEVER_SHOW or false, and
 * setters store nothing. The class has no abstract members, so the abstract modifier only stops
 * direct instantiation. Derived stubs such as CommandStub, CommandStaticStub and
 * CreateCommandContainerStub add their own interface members on top of these.
 */
namespace guiFramework.stubs
{
    using System.Drawing;
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for CommandBaseStub.
    /// </summary>
    public abstract class CommandBaseStub : StubBase, ICommandBase
    {
        public CommandBaseStub()
        {
        }

        /// <summary>
        /// Derived stub constructors pass their flag through here to StubBase, where the read-only
        /// flag is set.
        /// </summary>
        public CommandBaseStub(bool throwNotImplemented)
            : base(throwNotImplemented) 
        {
        }

        #region BaseCommand Members

        public virtual string Id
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

        public virtual string ImageId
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

        public virtual string Tooltip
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

        public virtual Image CustomImage
        {
            get
            {
                this.ThrowNotImplemented();
                // A non-throwing stub has no image, so callers reading CustomImage must cope with
                // null.
                return null;
            }

            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual eCaptionOnBar CaptionOnBar
        {
            get
            {
                this.ThrowNotImplemented();
                return eCaptionOnBar.NEVER_SHOW;
            }

            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual bool Enabled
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

        public virtual string Text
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

        #endregion
    }
}
