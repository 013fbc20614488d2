/*
 * Builds a 16x16 image list from one embedded strip bitmap on the first call and caches it for
 * every later call; eIndexes names each image's position in that list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valdelin.sm
{
	internal class MiscImages16x16
	{
		private static ImageList m_imageList = null;
		
		public static ImageList ImageList()
		{
			Type		l_type = typeof(MiscImages16x16);

			if (m_imageList == null)
			{
				m_imageList = valdelin.gt.BitmapUtil.GetToolbarImageList(	l_type, 
																			"bitmaps.miscImages16x16.bmp", 
																			new Size(16,16), 
																			System.Drawing.Color.White);
			}

			return m_imageList;
		}

		/// <summary>
		/// Indexes into the list from ImageList().
		/// </summary>
		public enum eIndexes
		{
			kRight = 0,
			kLeft = 1,
			kUp = 2,
			kDown = 3,
			kAdd = 4,
			kDelete = 5,
			kRefresh = 6
		}
	}
}
