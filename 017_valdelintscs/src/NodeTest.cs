using valdelin.ct;

namespace valdelin.tscs
{
	///
	/// Implementation of target object NodeTest
	///
	public partial class NodeTest : NodeTestSkeleton
	{
		//=====================================================================
		// public methods
		//=====================================================================
		
		///
		/// Performs the initial configuration of the Protocol/BrariRex-package.
		/// Is called once when the package is loaded.
		///
		public static new void Configure()
		{
		}

		/// <summary>
		/// Handler for a client disconnecting; it does nothing, so no per-client state is kept or
		/// released here.
		/// </summary>
		public static void OnClientDisconnecting(object i_sender, System.EventArgs i_event)
		{
		}
    }
} // namespace valdelin.tscs
