/*
 * Each IPanel member first calls the inherited ThrowNotImplemented. After that, parent and form
 * lookups return fresh stubs, and the control, active parent, module and tag return null. Counts
 * and flags return zero or false, and event setters keep no handler. The stub therefore keeps no
 * relation between calls: AddParent does not raise ParentCount, and GetParent answers for any
 * index.
 */
using System.Windows.Forms;
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework.stubs
{
	/// <summary>
	/// Stub class for Panel. A panel contains a control and has a parent region.
	/// </summary>
	public class PanelStub : StubBase, IPanel
	{
        public PanelStub()
        {
        }

        public PanelStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IPanel Members

		public virtual void SetLeaveEvent(PanelEventHandler i_leave)
		{
            ThrowNotImplemented();
		}

		public virtual void SetParentsCaption(string i_caption)
        {
            ThrowNotImplemented();
        }

        public virtual IRegion GetParent(int i_index)
        {
            ThrowNotImplemented();
            // Any index, including a negative one or one past ParentCount's 0, yields a new
            // RegionStub carrying this panel's flag. Two calls never return the same instance.
            return new RegionStub(m_throwNotImplemented);
        }

        /// <summary>
        /// Returns the control.
        /// </summary>
        public virtual Control Ctrl
        {
            get
            {
                ThrowNotImplemented();
                return null;
            }
        }

        public virtual void SetVisibleChangedEvent(PanelEventHandler i_visibleChanged)
        {
            ThrowNotImplemented();
        }

        /// <summary>
        /// Returns the Id.
        /// </summary>
        public virtual string Id
        {
            get
            {
                ThrowNotImplemented();
                return string.Empty;
            }
        }

        public virtual void SetEnterEvent(PanelEventHandler i_enter)
        {
            ThrowNotImplemented();
        }

        public virtual bool IsVisible()
        {
            ThrowNotImplemented();
            return false;
        }

        public virtual IRegion ActiveParent
        {
            get
            {
                ThrowNotImplemented();
                // ActiveParent is null while GetParent hands back a region, so callers cannot
                // assume the two agree.
                return null;
            }
        }

        public virtual IGuiForm ParentGuiForm
        {
            get
            {
                ThrowNotImplemented();
                // A new GuiFormStub is built on every read, using this panel's flag.
                return new GuiFormStub(m_throwNotImplemented);
            }
        }

        public virtual void AddParent(IRegion i_parent)
        {
            // The parent is not recorded, so ParentCount stays 0 after this call.
            ThrowNotImplemented();
        }

        /// <summary>
        /// Property for the tag
        /// </summary>
        public virtual object Tag
        {
            get
            {
                ThrowNotImplemented();
                return null;
            }
            set
            {
                ThrowNotImplemented();
            }
        }

        public virtual IModule Module
        {
            get
            {
                ThrowNotImplemented();
                return null;
            }
        }

        public virtual int ParentCount()
        {
            ThrowNotImplemented();
            return 0;
        }

        public virtual void Show()
        {
            ThrowNotImplemented();
        }

        public virtual void Hide()
        {
            ThrowNotImplemented();
        }

        public virtual bool HasFocus()
        {
            ThrowNotImplemented();
            return false;
        }

        #endregion
    }
}
