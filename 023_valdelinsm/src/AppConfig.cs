/*
 * Reads application settings through the inherited config accessors and keeps one developer XML
 * config, created on first need and shared by all instances. The startup node setting is consumed
 * when read. The config button depends on the developer file's FormDesign flag.
 */
using valdelin.gt;
using valdelin.sm.tools;

namespace valdelin.sm
{
	public class AppConfig : valdelin.sm.tools.AppConfig
	{
		static private XmlConfig	m_DevConfig		= null;

		static string m_FormReadOnlyKey	= "FormReadOnly";
		static string m_StartupNode		= "StartupNode";
		static string m_WarnOnExit		= "WarnOnExit";
		static string m_DevConfigFile	= "StackManagerDev.config.xml";
		static string m_DevelopPath		= "Develop";
		static string m_FormDesignKey	= "FormDesign";


		public AppConfig()
		{
			// Create the Dev config if it doesn't exist.
			CreateConfig();
		}

		static public bool IsReadOnly()
		{
			int readOnly = GetIntValue(m_FormReadOnlyKey, 0);
			return readOnly != 0;
		}

		/// <summary>
		/// Returns the stored node only once. A non-empty value is blanked right after reading, so
		/// a second call returns an empty string until the setting is written again.
		/// </summary>
		static public string GetDefaultStartupNode()
		{
			string startUp = GetStringValue(m_StartupNode, "");
			if(startUp.Length > 0)
				SetStringValue(m_StartupNode, "");	// clear it out as soon as it is read.
			return startUp;
		}

		static public bool WarnOnExit()
		{
			int warnOnExit = GetIntValue(m_WarnOnExit, 0);
			return warnOnExit != 0;
		}

		/// <summary>Create the config file</summary>
		static private void CreateConfig()
		{
			if(m_DevConfig == null)
			{
				m_DevConfig = new XmlConfig();
				string fileName = m_DevConfigFile;	// we load the global dev file
				m_DevConfig.SetConfigFilename(fileName, true);
			}
		}

		static public bool IsFormEditAllowed()
		{
			return true;
		}

		static public bool ShowConfigButton()
		{
			CreateConfig();
			// Only an exact value of 1 shows the button; the default of 0 or any other number
			// hides it. CreateConfig runs first because this static method can be reached before
			// any instance is constructed.
			return m_DevConfig.GetIntValue(m_DevelopPath, m_FormDesignKey, 0) == 1;
		}
	}
}
