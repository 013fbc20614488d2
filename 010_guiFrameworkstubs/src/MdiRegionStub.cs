/*
 * Stands in for an MdiRegion. Both members call the inherited ThrowNotImplemented first, and
 * AddMdiChild keeps nothing.
 */
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework.stubs
{
	/// <summary>
	/// Stub for MdiRegion
	/// </summary>
	public class MdiRegionStub : RegionStub, IMdiRegion
	{      
		public MdiRegionStub()
        {
        }

        public MdiRegionStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

		#region IMdiRegion Members
		
		public virtual IMdiChild CreateMdiChild()
		{
            ThrowNotImplemented();
            // Each call builds a new child from this region's m_throwNotImplemented value, so the
            // child carries the same flag.
            return new MdiChildStub(m_throwNotImplemented);
		}

		public virtual void AddMdiChild(IMdiChild i_mdiChild)
		{
            ThrowNotImplemented();
		}

		#endregion
	}
}
