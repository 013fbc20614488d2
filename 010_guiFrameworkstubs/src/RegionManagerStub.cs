/*
 * Stands in for a form's region manager, a factory for main, tabs, MDI, dock and nav-bar region
 * stubs. Each method runs the inherited throw check first. With the flag off it returns a new stub
 * built with this manager's flag. Ids are ignored and nothing is cached, so GetMainRegion returns
 * a different object on each call.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for RegionManagerStub.
    /// </summary>
    public class RegionManagerStub : StubBase, IRegionManager
    {
        public RegionManagerStub()
        {
        }

        public RegionManagerStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IRegionManager Members

        public virtual IMainRegion GetMainRegion()
        {
            this.ThrowNotImplemented();
            return new MainRegionStub(m_throwNotImplemented);
        }

        public virtual ITabsRegion CreateTabsRegion(string i_id)
        {
            this.ThrowNotImplemented();
            return new TabsRegionStub(m_throwNotImplemented);
        }

        public virtual IMdiRegion CreateMdiRegion(string i_id)
        {
            this.ThrowNotImplemented();
            return new MdiRegionStub(m_throwNotImplemented);
        }

        public virtual IDockRegion CreateDocRegion()
        {
            this.ThrowNotImplemented();
            return new DockRegionStub(m_throwNotImplemented);
        }

        public virtual INavBarRegion GetNavBarRegion()
        {
            this.ThrowNotImplemented();
            return new NavBarRegionStub(m_throwNotImplemented);
        }

        /// <summary>
        /// Removing a dock region does nothing once the check passes, including for regions never
        /// created here.
        /// </summary>
        public virtual void RemoveDocRegion(IDockRegion i_region)
        {
            this.ThrowNotImplemented();
        }

        #endregion
    }
}
