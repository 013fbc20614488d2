using System.Windows.Forms;
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework.stubs
{
	/// <summary>
	/// Stub class for ViewManager to test the gui modules.
	/// </summary>
	public class ViewManagerStub : StubBase, IViewManager
	{
        public ViewManagerStub()
        {
        }

        /// <summary>
        /// The flag is passed to each region and panel this manager creates.
        /// </summary>
        public ViewManagerStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IViewManager Members

        /// <summary>
        /// Returns the main region within the main frame.
        /// </summary>
        public virtual IMainRegion GetMainRegion()
        {
            ThrowNotImplemented();
            // Each call builds a new main region; callers get no shared instance across calls.
            return new MainRegionStub(m_throwNotImplemented);
        }

        /// <summary>
        /// Done adding of all controls.
        /// </summary>
        public virtual void EndUpdate()
        {
            // BeginUpdate and EndUpdate keep no state, so their call order is not enforced here.
            ThrowNotImplemented();
        }

        /// <summary>
        /// Create a NavigationRegion raw (without x and y parent) for a module.
        /// </summary>
        /// <param name="i_id">Id for the new NavigationRegion</param>
        /// <returns>the created NavigationRegion</returns>
        public virtual INavBarRegion CreateNavBarRegion(string i_id)
        {
            ThrowNotImplemented();
            return new NavBarRegionStub(m_throwNotImplemented);
        }

        /// <summary>
        /// Module, control and id are ignored; GetPanel later returns a new panel, not this one.
        /// </summary>
        public virtual IPanel CreatePanel(IModule i_module, Control i_control, string i_id)
        {
            ThrowNotImplemented();
            return new PanelStub(m_throwNotImplemented);
        }

        /// <summary>
        /// Ids are not recorded, so duplicate or empty ids are accepted without complaint.
        /// </summary>
        public virtual ITabsRegion CreateTabsRegion(string i_id)
        {
            ThrowNotImplemented();
            return new TabsRegionStub(m_throwNotImplemented);
        }

        public virtual IPanel GetPanel(string i_id)
        {
            ThrowNotImplemented();
            return new PanelStub(m_throwNotImplemented);
        }

        public virtual IMdiRegion CreateMdiRegion(string i_id)
        {
            ThrowNotImplemented();
            return new MdiRegionStub(m_throwNotImplemented);
        }

		/// <summary>
		/// Each call makes a new dock region carrying this manager's flag.
		/// </summary>
		public virtual IDockRegion CreateDocRegion()
		{
            ThrowNotImplemented();
            return new DockRegionStub(m_throwNotImplemented);
		}

		/// <summary>
		/// Begin adding controls. Should be called before CreatePanel()
		/// </summary>
		public virtual void BeginUpdate()
		{
            ThrowNotImplemented();
		}

        /// <summary>
        /// Remove the region from the docregion collection. Will also remove
        /// all subcontrols in the region.
        /// </summary>
        public virtual void RemoveDocRegion(IDockRegion i_region)
        {
            // Removal is not tracked; any region, including one never created here, is accepted.
            ThrowNotImplemented();
        }

        #endregion
    }
}
