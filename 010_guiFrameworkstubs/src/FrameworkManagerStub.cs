/*
 * Stands in for the manager that creates, activates and removes frameworks by Guid. Each member
 * runs the inherited throw check first. With the flag off, creation and lookup return a new
 * FrameworkStub carrying this manager's flag, the list is an empty ArrayList, boolean results are
 * false, and enable, disable, rename and exit do nothing. No framework is recorded, so an id
 * passed to CreateGuiFramework is not found later: GetFramework still answers with a new stub, and
 * Activate and RemoveGuiFramework answer false.
 */
namespace guiFramework.stubs
{
    using System;
    using System.Collections;
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for FrameworkManagerStub.
    /// </summary>
    public class FrameworkManagerStub : StubBase, IFrameworkManager
    {
        public FrameworkManagerStub()
        {
        }

        public FrameworkManagerStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IFrameworkManager Members

        public virtual ICollection FrameworksList
        {
            get
            {
                this.ThrowNotImplemented();
                // Each read returns a new, empty ArrayList, never null, so callers can enumerate
                // it without a null check.
                return new ArrayList();
            }
        }

        public virtual IFramework GetFramework(Guid i_id)
        {
            this.ThrowNotImplemented();
            return new FrameworkStub(m_throwNotImplemented);
        }

        public virtual void DisableAll()
        {
            this.ThrowNotImplemented();
        }

        public virtual bool RemoveGuiFramework(Guid i_id)
        {
            this.ThrowNotImplemented();
            return false;
        }

        public virtual IFramework CreateGuiFramework(Guid i_id, string i_caption, string i_manifest, string i_icon, string i_subFormIcon, bool i_enableSplash)
        {
            this.ThrowNotImplemented();
            return new FrameworkStub(m_throwNotImplemented);
        }

        public virtual IFramework CreateGuiFramework(Guid i_id, string i_caption, string i_manifest, string i_icon, bool i_enableSplash)
        {
            this.ThrowNotImplemented();
            return new FrameworkStub(m_throwNotImplemented);
        }

        public virtual IFramework CreateGuiFramework(Guid i_id, string i_caption, string i_manifest, string i_icon)
        {
            this.ThrowNotImplemented();
            return new FrameworkStub(m_throwNotImplemented);
        }

        /// <summary>
        /// Returns false even for an id that came from CreateGuiFramework on this same object.
        /// </summary>
        public virtual bool Activate(Guid i_id)
        {
            this.ThrowNotImplemented();
            return false;
        }

        public virtual void RenameFrameworkCaption(Guid i_id, string i_caption)
        {
            this.ThrowNotImplemented();
        }

        public virtual void EnableAll()
        {
            this.ThrowNotImplemented();
        }

        public virtual void Exit()
        {
            this.ThrowNotImplemented();
        }

        #endregion
    }
}
