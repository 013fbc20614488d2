using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;

using valdelin.clcs;
using valdelin.gt;

namespace valdelin.sm.tools
{
    /// <summary>static container for Stack Manager global configuration settings and methods.  The
    /// configuration values are persistent.  The configuration is stored as StackManager.config.xml
    /// in the following format:
    ///     &lt;xml version="01.00"&gt;
    ///     &lt;config&gt;
    ///         &lt;value path="name" value="value" /&gt;
    ///         &lt;window path="form" left="32" top="32" width="610" height="400" /&gt;
    ///     &lt;/config&gt;</summary>
    public class AppConfig
    {
        static bool m_globalModified = false;

        /// <summary>mark the global configuration as modified</summary>
        public static void SetGlobalModified()
        {
            m_globalModified = true;
        }

        /// <summary>mark the global configuration as not modified</summary>
        public static void ClearGlobalModified()
        {
            m_globalModified = false;
        }

        /// <summary>return true if the global configuration has been modified</summary>
        public static bool IsGlobalModified()
        {
            return m_globalModified;
        }

        /// <summary>read-only property to return the currently attached test-server</summary>
        public static TestServer TestServer
        {
            get { return m_testServer; }
        }

        /// <summary>set the test-server property to the input param server</summary>
        public static void SetTestServer(TestServer server)
        {
            m_testServer = server;
        }

        /// <summary>
        /// Null until SetTestServer is called, so readers of TestServer must handle null.
        /// </summary>
        static TestServer m_testServer = null;

        /// <summary>configuration file name; the file resides within the user's application data folder</summary>
        private static string m_AppConfigFile = @"StackManager.config.xml";
        /// <summary>the configuration section holding the persistent window geometry</summary>
        private static string m_winPosPath = @"WinPos";
        /// <summary>the configuration section holding the persistent configuration values</summary>
        private static string m_winValuePath = @"Config";
        /// <summary>the object to hold user configuration settings in xml format</summary>
        private static XmlConfig m_AppConfig = null;

        /// <summary>
        /// Empty means the folder has not been resolved yet; GetConfigPath fills it once and reuses
        /// it.
        /// </summary>
        private static string ms_ConfigPath = string.Empty;
        /// <summary>called on construction to ensure a configuration object exists</summary>
        public AppConfig()
        {
            CreateConfig();
        }
        /// <summary>set a string value in the configuration file</summary>
        /// <param name="key">the name of the value</param>
        /// <param name="value">the value to store</param>
        public static void SetStringValue(string key, string value)
        {
            CreateConfig();
            // All values share the Config section, so a key used with both string and int setters
            // names the same entry.
            m_AppConfig.SetStringValue(m_winValuePath, key, value);
        }
        /// <summary>get a string value from the configuration file</summary>
        /// <param name="key">the name of the value</param>
        /// <param name="defaultValue">the default value if the desired key is not found in the configuration</param>
        public static string GetStringValue(string key, string defaultValue)
        {
            CreateConfig();
            return m_AppConfig.GetStringValue(m_winValuePath, key, defaultValue);
        }
        /// <summary>set an int value in the configuration file</summary>
        /// <param name="key">the name of the value</param>
        /// <param name="value">the value to store</param>
        public static void SetIntValue(string key, int value)
        {
            CreateConfig();
            m_AppConfig.SetIntValue(m_winValuePath, key, value);
        }
        /// <summary>get an int value from the configuration file</summary>
        /// <param name="key">the name of the value</param>
        /// <param name="defaultValue">the default value if the desired key is not found in the configuration</param>
        public static int GetIntValue(string key, int defaultValue)
        {
            CreateConfig();
            return m_AppConfig.GetIntValue(m_winValuePath, key, defaultValue);
        }
        /// <summary>write the geometry of the input form to the configuration file
        /// using key to identify the window</summary>
        /// <param name="form">the Form to store</param>
        /// <param name="key">the name identifying the window</param>
        public static void WritePosition(Form form, string key)
        {
            CreateConfig();
            FormUtil.WritePosition(form, m_AppConfig, m_winPosPath, key);
        }
        /// <summary>write the geometry of the input form to the configuration file
        /// using the class name of the form object to identify the window</summary>
        /// <param name="form">The Form to store</param>
        public static void WritePosition(Form form)
        {
            WritePosition(form, form.GetType().FullName);
        }
        /// <summary>read the geometry for the input form from the configuration file
        /// using key to identify the window geometry</summary>
        /// <param name="form">the Form to read</param>
        /// <param name="key">the name identifying the window</param>
        public static void LoadPosition(Form form, string key)
        {
            CreateConfig();
            FormUtil.LoadPosition(form, m_AppConfig, m_winPosPath, key);
        }
        /// <summary>read the geometry for the input form from the configuration file
        /// using the class name of the form object to identify the window geometry</summary>
        /// <param name="form">The Form to read</param>
        public static void LoadPosition(Form form)
        {
            LoadPosition(form, form.GetType().FullName);
        }

        /// <summary>save the configuration values and window geometry settings
        /// to the configuration file.  XML format is used to store the settings.</summary>
        public static void Flush()
        {
            CreateConfig();
            m_AppConfig.Flush();
        }
        /// <summary>access and create if necessary the configuration folder
        /// in the form of "ApplicationData/Company/Product/Version"</summary>
        private static string GetConfigPath()
        {
            if (ms_ConfigPath.Length == 0)
            {
                // The path is built as ApplicationData, then Company, then Product, then the
                // version, each part added only when present.
                ms_ConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                // GetCallingAssembly is the assembly calling GetConfigPath; since the caller is
                // inside this class, the attributes and version come from this assembly.
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetCallingAssembly();
                object[] attributesCompany = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), true);
                object[] attributesProduct = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), true);

                if (attributesCompany.Length > 0)
                {
                    ms_ConfigPath = Path.Combine(ms_ConfigPath, ((System.Reflection.AssemblyCompanyAttribute)attributesCompany[0]).Company);
                }
                if (attributesProduct.Length > 0)
                {
                    ms_ConfigPath = Path.Combine(ms_ConfigPath, ((System.Reflection.AssemblyProductAttribute)attributesProduct[0]).Product);
                }

                // Including the full version means each new build version starts with a fresh
                // folder, and settings from older versions are not read.
                ms_ConfigPath = Path.Combine(ms_ConfigPath, assembly.GetName().Version.ToString());

                // The folder is created up front so later writes to the configuration file have
                // somewhere to go.
                if (!Directory.Exists(ms_ConfigPath))
                {
                    Directory.CreateDirectory(ms_ConfigPath);
                }
            }
            return ms_ConfigPath;
        }
        /// <summary>create the configuration object if necessary and point it
        /// at the configuration file in the configuration folder</summary>
        private static void CreateConfig()
        {
            // Created once per process; the file name is fixed on first use, and later calls reuse
            // the same object.
            if (m_AppConfig == null)
            {
                m_AppConfig = new XmlConfig();
                string configPath = Path.Combine(GetConfigPath(), AppConfig.m_AppConfigFile);
                m_AppConfig.SetConfigFilename(configPath, true);
            }
        }
    }
}
