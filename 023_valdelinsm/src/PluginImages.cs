/*
 * Holds four images (normal, pushed, selected, icon) per plugin category, loaded from embedded
 * bitmaps named after the category. The static constructor builds one group per category once.
 * Lookups by plugin instance or by type test GlobalPlugin first, then HardwarePlugin, and return
 * the protocol group for anything else.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using valdelin.clcs;

namespace valdelin.sm
{
	struct PluginImages
	{

		public enum ePluginImageTypes
		{
			kGlobal		=	0,
			kHardware	=	1,
			kProtocol	=	2,
			kGroup		=	3
		};

		public readonly Image m_normal;
		public readonly Image m_pushed;
		public readonly Image m_selected;
		public readonly Image m_icon;

		public static readonly ImageList m_list;

		private static PluginImages[] ms_imageGroups;

		/// <summary>
		/// One image group per ePluginImageTypes value, in the enum's order.
		/// </summary>
		static PluginImages()
		{
			ms_imageGroups = new PluginImages[] {
				new PluginImages("global"), new PluginImages("hardware"),
				new PluginImages("protocol"), new PluginImages("group") };
		}

		static public PluginImages GetPluginImages(StackElementPlugin i_object)
		{
			// GlobalPlugin is tested first, so an object matching both checks gets the global
			// group.
			if (i_object is GlobalPlugin)
			{
				return ms_imageGroups[(int)ePluginImageTypes.kGlobal];
			}
			else if (i_object is HardwarePlugin)
			{
				return ms_imageGroups[(int)ePluginImageTypes.kHardware];
			}	
			else
			{
				return ms_imageGroups[(int)ePluginImageTypes.kProtocol];
			}	
		}

		/// <summary>
		/// Same mapping as the instance overload, but it tests the type itself, so it works without
		/// a plugin object.
		/// </summary>
		static public PluginImages GetPluginImages(Type i_type)
		{
			if (typeof(GlobalPlugin).IsAssignableFrom(i_type))
			{
				return ms_imageGroups[(int)ePluginImageTypes.kGlobal];
			}
			else if (typeof(HardwarePlugin).IsAssignableFrom(i_type))
			{
				return ms_imageGroups[(int)ePluginImageTypes.kHardware];
			}	
			else
			{
				return ms_imageGroups[(int)ePluginImageTypes.kProtocol];
			}	
		}

		static public ePluginImageTypes IndexFromElement(StackElementPlugin i_object)
		{
			if (i_object is GlobalPlugin)
			{
				return ePluginImageTypes.kGlobal;
			}
			else if (i_object is HardwarePlugin)
			{
				return ePluginImageTypes.kHardware;
			}	
			else
			{
				return ePluginImageTypes.kProtocol;
			}	
		}


		/// <summary>
		/// For "hardware" this loads hardware-normal.bmp, hardware-push.bmp, hardware-select.bmp
		/// and hardware.bmp.
		/// </summary>
		public PluginImages(string i_type)
		{
			m_normal = loadImage(i_type + "-normal.bmp");
			m_pushed = loadImage(i_type + "-push.bmp");
			m_selected = loadImage(i_type + "-select.bmp");
			m_icon = loadImage(i_type + ".bmp");

		}

		private static Image loadImage(string i_name)
		{
		    Image image;
		    // The resource name is scoped to PluginImages' namespace plus the "bitmaps." prefix; a
		    // missing resource gives a null stream.
		    Stream	l_stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(PluginImages), "bitmaps." + i_name);  
			
			if (l_stream != null)
			{
				image = new Bitmap(l_stream);
				l_stream.Close();
			}
			else
			{
    			// A missing resource yields a 1x1 bitmap rather than null, so every field holds an
    			// image.
    			image = new Bitmap(1, 1);
			}

			return image;
		}
	}
}
