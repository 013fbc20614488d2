/*
 * Stands in for an MdiChild. Its one member, SetChild, only calls the inherited
 * ThrowNotImplemented and does not attach the panel.
 */
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework.stubs
{
	/// <summary>
	/// Stub for MdiChild
	/// </summary>
	public class MdiChildStub : RegionStub, IMdiChild
	{
        public MdiChildStub()
        {
        }

        public MdiChildStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

		#region IMdiChild
		
		public virtual void SetChild(IPanel i_panel, bool i_activate)
		{
            ThrowNotImplemented();
		}

		#endregion
   }
}
