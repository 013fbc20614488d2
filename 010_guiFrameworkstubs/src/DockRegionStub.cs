/*
 * Stands in for a dock region. Every IDockRegion member first calls the inherited
 * ThrowNotImplemented. If that call returns, the member falls back to a fixed default rather than
 * real docking behaviour. Nothing is stored, so setters have no effect and getters keep returning
 * the same constants: zero sizes, an empty caption, Dock style and false flags.
 */
using guiFramework.shared.framework;

namespace guiFramework.stubs
{
	/// <summary>
	/// Stub for DockRegion
	/// </summary>
	public class DockRegionStub : RegionStub, IDockRegion
	{
        public DockRegionStub()
        {
        }

        public DockRegionStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IDockRegion Members

		public virtual int Width
		{
			get 
			{ 
                ThrowNotImplemented();
                return 0;
			}

			set 
			{ 
                // The incoming value is dropped, so reading Width afterwards still yields 0.
                ThrowNotImplemented();
			}
		}

		public virtual eDockButtons DockButtons
		{
			get
			{
                ThrowNotImplemented();
                // The default combines three flags, Hide, AutoHide and MaximizeRestore, with
                // bitwise OR, so a caller masking for any one of them finds it present.
                return eDockButtons.Hide | eDockButtons.AutoHide | eDockButtons.MaximizeRestore;
			}
			set
			{
                ThrowNotImplemented();
			}
		}

		public virtual void AddChild(IRegion i_region, bool i_activate)
		{
            ThrowNotImplemented();
		}

		public virtual eDockingStyle Docking
		{
			get 
			{ 
                ThrowNotImplemented();
                return eDockingStyle.Dock;
			}
			set
			{ 
                ThrowNotImplemented();
			}
		}

		public virtual string Caption
		{
			get
			{ 
                ThrowNotImplemented();
                return string.Empty;
			}
			set 
			{ 
                ThrowNotImplemented();
			}
		}

		public virtual int Height
		{
			get 
			{ 
                ThrowNotImplemented();
                return 0;
			}
			set
			{ 
                ThrowNotImplemented();
			}
		}

		public virtual bool Tabbed
		{
			get 
			{ 
                ThrowNotImplemented();
                return false;
			}
			set 
			{ 
                ThrowNotImplemented();
			}
		}

		public virtual eAllowDock AllowDock
		{
			get 
			{ 
                ThrowNotImplemented();
                // The default combines all four sides, Top, Bottom, Left and Right, into one
                // value.
                return eAllowDock.Top | eAllowDock.Bottom | eAllowDock.Left | eAllowDock.Right;
			}
			set 
			{ 
                ThrowNotImplemented(); 
			}
		}

		public virtual void SetChild(IPanel i_panel, bool i_activate)
		{
            ThrowNotImplemented();
		}

		public virtual bool AutoHide
		{
			get 
			{
                ThrowNotImplemented();
                return false;
			}
			set
			{ 
                ThrowNotImplemented();
			}
		}

        #endregion
    }
}
