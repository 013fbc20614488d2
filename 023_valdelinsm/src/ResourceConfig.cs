/*
 * Looks up localized strings in the StackManagerStrings resources of this assembly, creating the
 * manager on first use. It falls back to the key itself when the lookup yields null or throws.
 */
using System;
using System.Resources;
using System.Reflection;

namespace valdelin.sm
{
	public class ResourceConfig
	{
		private static void CreateResourceManager()
		{
			if(m_resource == null)
			{
				string nameSpace = "valdelin.sm.Resources.StackManagerStrings";
				m_resource       = new ResourceManager( nameSpace, Assembly.GetExecutingAssembly());
			}
		}

		public static string String(string name)
		{
			CreateResourceManager();
			try
			{
				string text       = m_resource.GetString(name);
				if(text == null)
					text          = name;

				return text;
			}
			catch
			{
				return name;
			}
		}
		/// <summary>
		/// Placeholders come from the looked-up text, so a missing key is formatted as the key
		/// itself.
		/// </summary>
		public static string Format(string name, params object[] args)
		{
			return string.Format(String(name), args);
		}
		private static ResourceManager m_resource = null;
	}
}
