/*
 * Keeps two WinForms image lists and a Hashtable that maps each string key to the list and
 * position of its image. The small list keeps the ImageList default size and the large list uses
 * 32x32, both at 32-bit color. Each public method checks whether it is running on the framework
 * form's thread and, if not, calls itself again through that form's Invoke with the same
 * arguments. The overloads that take a file name load a Bitmap and pass it to the overloads that
 * take an Image. A key looked up later gives back the image, its index and which list that index
 * belongs to.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.IO;
using guiFramework.shared.framework;

namespace guiFramework
{
	/// <summary>
	/// Records where an image went: the image itself, its position in one of the two lists, and
	/// which list it is.
	/// </summary>
	struct FWImage
	{
		internal FWImage(Image i_Image,int i_index,bool i_large)
		{
			m_Image = i_Image;
			m_index = i_index;
			m_large = i_large;
		}

		internal Image m_Image;
		/// <summary>
		/// Position within the small list or the large list, depending on m_large.
		/// </summary>
		internal int m_index;
		/// <summary>
		/// True when m_index refers to m_LargeImageList.
		/// </summary>
		internal bool m_large;
	}

	public class FWImageManager: IImageManager
	{
		public FWImageManager(GuiFrameworkForm i_framework)
		{
			m_framework = i_framework;
			m_SmallImageList = new ImageList();
			m_SmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			m_LargeImageList = new ImageList();
			m_LargeImageList.ImageSize = new System.Drawing.Size(32,32);
			m_LargeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			m_ImageId = new Hashtable();
		}
			
		public void AddImage(Image i_Image,string i_Key)
		{
			// When called off the UI thread, the call is run on the form's thread and this method
			// is entered again, this time taking the else branch.
			if (m_framework.InvokeRequired)
			{
				Delegate_AddImage sd = new Delegate_AddImage(AddImage);
				object[] args = new object[2] {i_Image,i_Key};		
				m_framework.Invoke(sd, args);
			}
			else
			{
				m_SmallImageList.Images.Add(i_Image);
				// The image was just appended, so it sits at Count - 1. For example, three small
				// images give indices 0, 1 and 2.
				int index = m_SmallImageList.Images.Count - 1;
				// Adding a key that already exists points it at the new entry, and the earlier
				// image stays in the list.
				m_ImageId[i_Key] = new FWImage(i_Image,index,false);	
			}	
		}

		public void AddLargeImage(Image i_image,string i_key)
		{
			if (m_framework.InvokeRequired)
			{
				Delegate_AddLargeImage sd = new Delegate_AddLargeImage(AddLargeImage);
				object[] args = new object[2] {i_image,i_key};		
				m_framework.Invoke(sd, args);
			}
			else
			{
				m_LargeImageList.Images.Add(i_image);
				// Large indices count separately, so the first large image gets 0 even if small
				// images already exist.
				int index = m_LargeImageList.Images.Count - 1;
				m_ImageId[i_key] = new FWImage(i_image,index,true);	
			}
					
		}

		public void AddImage(string i_FileName,string i_Key)
		{
            if (m_framework.InvokeRequired)
			{
				Delegate_AddFileImage sd = new Delegate_AddFileImage(AddImage);
				object[] args = new object[2] {i_FileName,i_Key};		
				m_framework.Invoke(sd, args);
			}
			else
			{
                Image img = null;
                // The name is tried as given first, which for a relative path is resolved from the
                // current directory, and then under the framework's base directory.
                if (File.Exists(i_FileName))
                {
                    img = new Bitmap(i_FileName);
                }
                else
                {
                    string fullName = Path.Combine(m_framework.m_baseDirectory, i_FileName);
                    if (File.Exists(fullName))
                    {
                        img = new Bitmap(fullName);
                    }
                }
                if (img != null)
                {
                    AddImage(img, i_Key);
                }
                else
                {
                    // If neither path exists, this throws instead of adding nothing.
                    throw new Exception("Missing file : " + i_FileName);
                }
			}
		}

		

		public void AddLargeImage(string i_FileName,string i_Key)
		{
			if (m_framework.InvokeRequired)
			{
				Delegate_AddLargeFileImage sd = new Delegate_AddLargeFileImage(AddLargeImage);
				object[] args = new object[2] {i_FileName,i_Key};		
				m_framework.Invoke(sd, args);
			}
			else
			{
				Image img = null;
				// Unlike the small-image overload, a missing file only shows a warning box and
				// adds nothing, and no base-directory fallback is tried.
				if (File.Exists(i_FileName) == false)
				{
					MessageBox.Show("Missing file : " + i_FileName,"Warning",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else
				{
					img = new Bitmap(i_FileName);
					AddLargeImage(img,i_Key);
				}
				
			}
		}
		
		public void SetTransperentColor(string i_Key,int i_X,int i_Y)
		{
			if (m_framework.InvokeRequired)
			{
				SetTransperentColorDelegate sd = new SetTransperentColorDelegate(SetTransperentColor);
				object[] args = new object[3] {i_Key,i_X,i_Y};		
				m_framework.Invoke(sd, args);
			}
			else if (m_ImageId[i_Key] != null)
			{
				FWImage image = (FWImage)m_ImageId[i_Key];
				// Reads the pixel at (i_X, i_Y) and makes every pixel of that color in the stored
				// bitmap transparent. A key that was never added is skipped by the null check
				// above.
				System.Drawing.Color colorPicked = (image.m_Image as Bitmap).GetPixel(i_X, i_Y);
				(image.m_Image as Bitmap).MakeTransparent(colorPicked);
			}
		}

		public int		 GetIndex(string i_Key)
		{
			if (m_framework.InvokeRequired)
			{
				Delegate_GetIndex sd = new Delegate_GetIndex(GetIndex);
				object[] args = new object[1] {i_Key};		
				return (int)(m_framework.Invoke(sd, args));
			}
			else
			{
				// Unknown keys give -1. Callers need IsLargeImage to know which list a found index
				// refers to.
				if (m_ImageId.ContainsKey(i_Key) == true)
				{
					FWImage image = (FWImage)m_ImageId[i_Key];
					return image.m_index;
				}
				else
					return -1;
			}
				
		}	

		public bool		 IsLargeImage(string i_Key)
		{
			if (m_framework.InvokeRequired)
			{
				Delegate_IsLargeImage sd = new Delegate_IsLargeImage(IsLargeImage);
				object[] args = new object[1] {i_Key};		
				return (bool)(m_framework.Invoke(sd, args));
			}
			else
			{
				FWImage image = (FWImage)m_ImageId[i_Key];
				return image.m_large;
			}
		}

		public System.Drawing.Image GetImage(string i_key)
		{
			if (m_framework.InvokeRequired)
			{
				Delegate_GetImage sd = new Delegate_GetImage(GetImage);
				object[] args = new object[1] {i_key};		
				return (Image)(m_framework.Invoke(sd, args));
			}
			else
				return ((FWImage)m_ImageId[i_key]).m_Image;
		}

		/// <summary>
		/// Each delegate matches one public method so Invoke can call back into it on the UI
		/// thread.
		/// </summary>
		private delegate System.Drawing.Image Delegate_GetImage(string i_key);
		private delegate void Delegate_AddImage(System.Drawing.Image i_Image,string i_Key);
		private delegate void Delegate_AddFileImage(string i_FileName, string i_Key);
		private delegate void SetTransperentColorDelegate(string i_Key,int i_X,int i_Y);
		private delegate int  Delegate_GetIndex(string i_Key);
		private delegate bool Delegate_IsLargeImage(string i_Key);
		private delegate void Delegate_AddLargeImage(Image i_Image,string i_Key);
		private delegate void Delegate_AddLargeFileImage(string i_FileName, string i_Key);
	
		private GuiFrameworkForm m_framework;
		/// <summary>
		/// Maps key strings to boxed FWImage values.
		/// </summary>
		private Hashtable		 m_ImageId;
		internal ImageList		 m_SmallImageList;
		internal ImageList		 m_LargeImageList;
	}
}
