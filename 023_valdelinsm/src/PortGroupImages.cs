/*
 * Builds the 16x16 image list for the port group tree toolbar from one embedded bitmap on the
 * first call, then returns that cached list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valdelin.sm
{
	internal class PortGroupImages
	{
		private static ImageList m_imageList = null;
		
		public static ImageList ImageList()
		{
			Type		l_type = typeof(PortGroupImages);

			if (m_imageList == null)
			{
				m_imageList = valdelin.gt.BitmapUtil.GetToolbarImageList(	l_type, 
																			"bitmaps.PortGroupTreeToolbar.bmp", 
																			new Size(16,16), 
																			System.Drawing.Color.White);
			}

			return m_imageList;
		}

		/// <summary>
		/// Position of each toolbar image within that list.
		/// </summary>
		public enum eIndexes
		{
			kAdd = 0,
			kDelete = 1,
			kAssignPorts = 2,
			kFileOpen = 3,
			kFileSave = 4
		}
	}
}
