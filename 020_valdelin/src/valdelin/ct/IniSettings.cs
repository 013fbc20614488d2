using System.Runtime.InteropServices;
using System.Text;

namespace valdelin.ct
{
	/// Reads settings from included .ini file.
	public class IniSettings
	{
		/// <summary>
		/// Path handed straight to the Win32 profile calls; a relative path is resolved by Windows,
		/// not by this class.
		/// </summary>
		public string path;
		
		public class NTKernel
		{
			[DllImport("kernel32")]
			public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

			[DllImport("kernel32")]
			public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal,
				int size, string filePath);
		}

		//PUBLIC FUNCTIONS------------------
		/// Constructor
		public IniSettings(string path)
		{
			this.path = path;
		}

		/// Indexer for this ini file, treats it as a two dimensional array of arrays of strings
		public string this[string section, string key]
		{
			get
			{
				// Values longer than 254 characters come back truncated; a missing key yields an
				// empty string.
				StringBuilder RetVal = new StringBuilder(255);
				NTKernel.GetPrivateProfileString(section, key, "", RetVal, 255, this.path);
				return RetVal.ToString();
			}
			set
			{
				NTKernel.WritePrivateProfileString(section, key, value, this.path);
			}
		}
	}
}
