/*
 * Stands in for application info with three string properties, Path, Name and Version. Every
 * getter and setter runs the inherited throw check first. With the flag off, getters return
 * string.Empty and setters store nothing, so a value written is never read back.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for AppInfoStub.
    /// </summary>
    public class AppInfoStub : StubBase, IAppInfo
    {
        public AppInfoStub()
        {
        }

        public AppInfoStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IAppInfo Members

        public virtual string Path
        {
            get
            {
                // With the flag off this returns string.Empty, not the value last assigned to
                // Path; Name and Version behave the same way.
                this.ThrowNotImplemented();
                return string.Empty;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual string Name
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

        public virtual string Version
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
