/*
 * Loads the embedded application icon on first call, then returns the cached instance.
 */
using System.Drawing;

namespace valdelin.sm
{
	internal class AppIcon
	{
		private static Icon m_icon = null;

		public static Icon GetAppIcon()
		{
			if (m_icon == null)
			{
				m_icon = new Icon(typeof(AppIcon), "bitmaps.IxlevikStackManager.ico");
			}

			return m_icon;
		}

	}
}
