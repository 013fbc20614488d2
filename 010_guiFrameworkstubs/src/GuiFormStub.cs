/*
 * Stands in for one form of the framework, exposing its region and command managers, mode
 * handling, layout properties, visibility and a Load event. Each member runs the inherited throw
 * check first. With the flag off, the managers and the owning framework come back as new stubs
 * with this form's flag, and layout reads Size.Empty, Point.Empty and FormWindowState.Normal.
 * Show, Hide, the update calls and the mode calls do nothing.
 */
namespace guiFramework.stubs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for GuiFormStub.
    /// </summary>
    public class GuiFormStub : StubBase, IGuiForm
    {
        public GuiFormStub()
        {
        }

        public GuiFormStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {

        }

        #region IGuiForm Members

        /// <summary>
        /// EndUpdate and BeginUpdate keep no nesting count, so unbalanced calls go unnoticed on a
        /// non-throwing stub.
        /// </summary>
        public virtual void EndUpdate()
        {
            this.ThrowNotImplemented();
        }

        public virtual IRegionManager GetRegionManager()
        {
            this.ThrowNotImplemented();
            return new RegionManagerStub(m_throwNotImplemented);
        }

        public virtual string CurrentMode
        {
            get
            {
                this.ThrowNotImplemented();
                return string.Empty;
            }
        }

        public virtual IFramework GetFramework()
        {
            this.ThrowNotImplemented();
            // Returns a new FrameworkStub on each call, not the framework that created this form.
            return new FrameworkStub(m_throwNotImplemented);
        }

        public virtual void SaveMode()
        {
            this.ThrowNotImplemented();
        }

        public virtual Size MinimumSize
        {
            get
            {
                this.ThrowNotImplemented();
                return Size.Empty;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        /// <summary>
        /// WindowState is not virtual, so a derived stub cannot override it; an assignment such as
        /// Maximized is dropped, and Normal is read back.
        /// </summary>
        public FormWindowState WindowState
        {
            get
            {
                this.ThrowNotImplemented();
                return FormWindowState.Normal;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual IFormCommandManager GetFormCommandManager()
        {
            this.ThrowNotImplemented();
            // Returns a new FormCommandManagerStub each time, so toolbars obtained from two calls
            // share nothing.
            return new FormCommandManagerStub(m_throwNotImplemented);
        }

        public virtual string Caption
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

        public virtual Size Size
        {
            get
            {
                this.ThrowNotImplemented();
                return Size.Empty;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual Point Location
        {
            get
            {
                this.ThrowNotImplemented();
                return Point.Empty;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual void LoadMode(string i_mode)
        {
            this.ThrowNotImplemented();
        }

        public virtual void ResetAllModes()
        {
            this.ThrowNotImplemented();
        }

        public virtual void BeginUpdate()
        {
            this.ThrowNotImplemented();
        }

        public virtual string StartMode
        {
            get
            {
                this.ThrowNotImplemented();
                return string.Empty;
            }
        }

        public virtual void Show()
        {
            this.ThrowNotImplemented();
        }

        public virtual void Hide()
        {
            this.ThrowNotImplemented();
        }

        /// <summary>
        /// SetAsMaster does nothing once the check passes, and FrameworkStub.GetMasterGuiForm still
        /// returns null.
        /// </summary>
        public virtual void SetAsMaster()
        {
            this.ThrowNotImplemented();
        }

        /// <summary>
        /// With the default flag, even subscribing to Load throws, so code that attaches a handler
        /// during setup needs a stub built with false. With false, the handler is dropped and never
        /// raised.
        /// </summary>
        public virtual event EventHandler Load
        {
            add
            {
                this.ThrowNotImplemented();
            }
            remove
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual bool CanFocus
        {
            get
            {
                this.ThrowNotImplemented();
                // CanFocus reads false on a non-throwing stub.
                return false;
            }
        }

        #endregion
    }
}
