/*
 * Stands in for a NavBarRegion. Each member calls the inherited ThrowNotImplemented and then
 * either does nothing or returns a placeholder.
 */
using System.Collections;
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework.stubs
{
	/// <summary>
	/// Stub for NavBarRegion
	/// </summary>
	public class NavBarRegionStub : RegionStub, INavBarRegion
	{       
        public NavBarRegionStub()
        {
        }

        public NavBarRegionStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

		#region INavBarRegion
		
		public virtual void AddNavButton(INavButton i_navButton)
		{
            ThrowNotImplemented();
		}

		public virtual INavButton CreateNavButton()
		{
            ThrowNotImplemented();
            // Returns a new NavButtonStub built with this region's flag. The button is not added
            // to any list.
            return new NavButtonStub(m_throwNotImplemented);
		}

		public virtual void SelectNavButton(INavButton i_navButton)
		{
            ThrowNotImplemented();
		}

  		public virtual ArrayList GetNavButtons()
        {
            ThrowNotImplemented();
            // Returns null rather than an empty ArrayList, so callers must check the result before
            // iterating.
            return null;
        }

		#endregion
	}
}
