/*
 * Builds WinForms ImageLists from a bitmap strip stored as an embedded resource, found either by
 * manifest name in the executing assembly or by a type plus resource name. AddStrip cuts the
 * bitmap into ImageSize tiles, so the strip's width should be a multiple of the tile width.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.IO.IsolatedStorage;

namespace valdelin.gt
{
	public class BitmapUtil
	{
		public static ImageList GetToolbarImageList(string resourceName, System.Drawing.Size imageSize, Color transparentColor )
		{
			Assembly a = Assembly.GetExecutingAssembly();
			Stream s = a.GetManifestResourceStream(resourceName);
			ImageList imageList = new ImageList();
			
			imageList.ImageSize = imageSize;
			imageList.TransparentColor = transparentColor;	
			imageList.Images.AddStrip( new System.Drawing.Bitmap(s) );

			return imageList;
		}

		public static ImageList GetToolbarImageList( Type type, string resourceName, System.Drawing.Size imageSize, Color transparentColor )
		{
			System.Drawing.Bitmap bitmap = new Bitmap(type, resourceName);
			ImageList imageList = new ImageList();
			
			imageList.ImageSize = imageSize;
			imageList.TransparentColor = transparentColor;	
			imageList.Images.AddStrip(bitmap);

			return imageList;
		}
		
		public static ImageList GetToolbarImageList( Type type, string resourceName )
		{
			// Defaults to 16x16 tiles, with white treated as transparent.
			return GetToolbarImageList( type, resourceName, new Size(16,16), Color.White );
		}
	}
}
