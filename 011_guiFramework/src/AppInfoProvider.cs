using guiFramework.shared.framework;

namespace guiFramework
{
	/// <summary>
	/// Hands out the application info the framework read from its command line.
	/// </summary>
	public class AppInfoProvider : IAppInfoProvider
	{
		private IAppInfo m_appInfo;

		public AppInfoProvider(IAppInfo i_appInfo)
		{
			m_appInfo = i_appInfo;
		}

		public IAppInfo GetAppInfo()
		{
			return m_appInfo;
		}

		/// <summary>
		/// The command line's name, version and path where given, the caller's own otherwise.
		/// </summary>
		public IAppInfo GetAppInfo(string i_myName, string i_myVersion, string i_myPath)
		{
			AppInfo appInfo = new AppInfo();
			appInfo.Name = m_appInfo.Name.Length > 0 ? m_appInfo.Name : i_myName;
			appInfo.Version = m_appInfo.Version.Length > 0 ? m_appInfo.Version : i_myVersion;
			appInfo.Path = m_appInfo.Path.Length > 0 ? m_appInfo.Path : i_myPath;
			return appInfo;
		}
	}
}
