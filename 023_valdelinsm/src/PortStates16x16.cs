/*
 * Builds a 16x16 image list of port state images from one embedded bitmap on the first call, and
 * caches it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valdelin.sm
{
	internal class PortStates16x16
	{
		private static ImageList m_imageList = null;
		
		public static ImageList ImageList()
		{
			Type	l_type = typeof(PortStates16x16);

			if (m_imageList == null)
			{
				m_imageList = valdelin.gt.BitmapUtil.GetToolbarImageList(	l_type, 
																			"bitmaps.portStates.bmp", 
																			new Size(16,16), 
																			System.Drawing.Color.White);
			}

			return m_imageList;
		}

		/// <summary>
		/// Implicit values run 0 to 3 in declaration order, so reordering changes the indexes.
		/// </summary>
		public enum eIndexes
		{
			kPortRed,
			kPortGreen,
			kEmpty,
			kUnavailable
		}
	}
}
