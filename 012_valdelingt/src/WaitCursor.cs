using System;
using System.Windows.Forms;

namespace valdelin.gt
{
	/// <summary>
	/// Class used to change the form cursor behavior when processing something time
	/// consuming to let the user know the application is busy, and to check back later.
	/// </summary>
	public class WaitCursor : System.IDisposable
	{
		// Need to restore the cursor after wait is over.
		private Cursor m_previousCursor = null;

		/// <summary>
		/// Constructor - Create the wait object to indicate that we are busy.
		/// </summary>
		public WaitCursor()
		{
			// Save the current cursor, set the cursor to the wait one, and bail.
			m_previousCursor = Cursor.Current;
			// Sets Cursor.Current and restores it in Dispose; use it in a using block so the
			// cursor comes back on an exception too.
			Cursor.Current = Cursors.WaitCursor;
		}

		/// <summary>
		/// Clean up the wait object indicating we have finished
		/// our busy time.
		/// </summary>
		public void Dispose()
		{
			// Restore the previous cursor.
			Cursor.Current = m_previousCursor;
		}
	}
}
