/*
 * Stands in for a region and is the base of MainRegionStub. Each member runs the inherited throw
 * check first. With the flag off, Show and Hide do nothing, and the parent getters return new
 * stubs carrying this flag.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for RegionStub.
    /// </summary>
    public class RegionStub : StubBase, IRegion
    {
        public RegionStub()
        {
        }

        public RegionStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }


        #region IRegion Members

        public virtual IRegion ActiveParent
        {
            get
            {
                this.ThrowNotImplemented();
                // Each read builds a new RegionStub, so two reads never return the same object.
                return new RegionStub(m_throwNotImplemented);
            }
        }

        public virtual IGuiForm ParentGuiForm
        {
            get
            {
                this.ThrowNotImplemented();
                return new GuiFormStub(m_throwNotImplemented);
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

        #endregion
    }
}
