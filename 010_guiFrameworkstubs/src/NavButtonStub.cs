/*
 * Stands in for an INavButton. After the inherited ThrowNotImplemented call, the string properties
 * read as empty, and the setters and the handler registration keep nothing.
 */
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework.stubs
{
	/// <summary>
	/// Stub for NavButton
	/// </summary>
	public class NavButtonStub : RegionStub, INavButton
	{        
        public NavButtonStub()
        {
        }

        public NavButtonStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

		#region INavButton
		
		public virtual string ImageId
		{
			get
			{ 
                ThrowNotImplemented();
                return "";
			}
			set
			{ 
                // The value is discarded, so ImageId still reads as an empty string afterwards.
                ThrowNotImplemented();
			}
		}

		public virtual string Caption
		{
			get
			{ 
                ThrowNotImplemented();
                return "";
			}
			set
			{
                ThrowNotImplemented();
			}
		}

		/// <summary>
		/// The handler is not stored here, so no active-button change is raised through it.
		/// </summary>
		public virtual void SetActiveButtonChanged(NavButtonEventHandler i_ActiveButtonChanged)
		{
            ThrowNotImplemented();
		}

		public virtual void SetChild(IPanel i_panel, bool i_activate)
		{
            ThrowNotImplemented();
		}

		#endregion
	}
}
