using guiFramework.shared.framework;

namespace guiFramework
{
	/// <summary>
	/// Name, version and path of the hosting application, as given on the command line with
	/// -app, -ver and -path; a part not given is an empty string.
	/// </summary>
	public class AppInfo : IAppInfo
	{
		private string m_name = string.Empty;
		private string m_version = string.Empty;
		private string m_path = string.Empty;

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public string Version
		{
			get { return m_version; }
			set { m_version = value; }
		}

		public string Path
		{
			get { return m_path; }
			set { m_path = value; }
		}
	}
}
