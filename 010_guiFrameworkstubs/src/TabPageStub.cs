/*
 * Stands in for an ITabPage. After the inherited ThrowNotImplemented call, Caption reads as an
 * empty string and ignores assignments, and SetChild does not attach the panel.
 */
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework.stubs
{
	/// <summary>
	/// Stub for a Tab
	/// </summary>
	public class TabPageStub : RegionStub, ITabPage
	{        
        public TabPageStub()
        {
        }

        public TabPageStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

		#region ITabPage
		
		public virtual string Caption
		{
			get
			{ 
                ThrowNotImplemented();
                return string.Empty;
			}
			set
			{ 
                // The assigned caption is dropped.
                ThrowNotImplemented();
			}
		}

		public virtual void SetChild(IPanel i_panel, bool i_activate)
		{
            ThrowNotImplemented();
		}

		#endregion
   }
}
