/*
 * Stands in for the main region, adding two AddChild overloads to RegionStub's Show, Hide and
 * parent members. With the flag off, regions or panels passed in are neither kept nor activated,
 * whatever i_activate says.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for MainRegionStub.
    /// </summary>
    public class MainRegionStub : RegionStub, IMainRegion
    {
        public MainRegionStub()
        {
        }

        public MainRegionStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IMainRegion Members

        public virtual void AddChild(IRegion i_region, bool i_activate)
        {
            this.ThrowNotImplemented();
        }

        public virtual void AddChild(IPanel i_panel, bool i_activate)
        {
            this.ThrowNotImplemented();
        }

        #endregion
    }
}
