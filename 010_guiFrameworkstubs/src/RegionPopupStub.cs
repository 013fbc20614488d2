/*
 * Stands in for a region's popup hook: OnPopupMenu runs the inherited throw check first and, with
 * the flag off, leaves the given popup menu untouched.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for RegionPopupStub.
    /// </summary>
    public class RegionPopupStub : StubBase, IRegionPopup
    {
        public RegionPopupStub()
        {
        }

        public RegionPopupStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }


        #region IRegionPopup Members

        public virtual void OnPopupMenu(ICommandPopup i_popupMenu)
        {
            this.ThrowNotImplemented();
        }
        #endregion
    }
}
