using System;
using System.IO;
using System.Reflection;

namespace valdelin.ds
{
	public class DataStore
	{
		private static int m_testResultCount = 0;

		// database tests run only when the test server config switches them on
		public static bool UseDB
		{
			get
			{
				bool useDb = false;
				// The config file lies next to the assembly, and LocalPath gives the file-system
				// path.
				string configPath = Path.Combine(
					Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
					"IxValdelinTestServer.exe.config");
				valdelin.ct.ConfigSettings settings = new valdelin.ct.ConfigSettings();
				Uri configUri = new Uri(configPath);
				settings.dataSource = configUri.LocalPath;
				if(settings.GetValue("//system.diagnostics//switches//add[@name='UseDB']") == "1")
				{
					useDb = true;
				}
				return useDb;
			}
		}

		public static int TestResultCount
		{
			get
			{
				return m_testResultCount;
			}
			set
			{
				m_testResultCount = value;
			}
		}
	}
}
