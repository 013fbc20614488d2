/*
 * Stands in for an ITabsRegion. Creating a page or reading the selected page yields a new
 * TabPageStub with this region's flag, while adding or selecting a page keeps nothing.
 */
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework.stubs
{
	/// <summary>
	/// Stub for Tabs
	/// </summary>
	public class TabsRegionStub : RegionStub, ITabsRegion
	{        
        public TabsRegionStub()
        {
        }

        public TabsRegionStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region ITabsRegion Members
		
		public virtual ITabPage CreateTabPage()
		{
            ThrowNotImplemented();
            return new TabPageStub(m_throwNotImplemented);
		}

		public virtual void AddTabPage(ITabPage i_tabPage)
		{
            ThrowNotImplemented();
		}

		public virtual ITabPage SelectedPage
		{
			get
			{ 
                ThrowNotImplemented();
                // A fresh page is built per read, so SelectedPage is never reference-equal to an
                // earlier read or to a page passed to the setter.
                return new TabPageStub(m_throwNotImplemented);
			}
			set
			{ 
                ThrowNotImplemented();
			}
		}

		#endregion
     }
}
