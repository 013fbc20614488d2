/*
 * Reads a framework manifest XML and records its settings in the FrameworkInfo object exposed
 * through Info. Each public LoadManifest overload opens or accepts a stream and picks a base
 * directory, either the executing assembly's folder or the manifest file's folder. It then calls
 * the private overload, which builds an XmlValidator from an embedded schema, parses the document
 * and sends child elements to LoadSplashScreen or LoadAppManifest. Those methods write into the
 * shared FrameworkInfo fields, so a later element overwrites values set by an earlier one.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

using guiFramework.shared.framework;

namespace guiFramework
{
	public class FrameworkLoader
	{
		/// <summary>
		/// Holds the parsed settings. The loader fills the internal fields; outside code can only
		/// set SilentMode and SplashScreenFile, and TreeControlSupported stays true because nothing
		/// here changes it.
		/// </summary>
		public class FrameworkInfo
		{
			public  bool SilentMode
			{
				get{return this.m_silentMode;}
				set{this.m_silentMode = value;}
			}
			public string SplashScreenFile
			{
				get{return this.m_SplashScreenFile;}
				set{this.m_SplashScreenFile = value;}
			}
			public bool TreeControlSupported
			{
				get{return this.m_TreeControlSupported;}
			}


			internal bool   m_silentMode = false;
			internal string m_SplashScreenFile;
			internal bool   m_forceDefault = false;
			internal string m_defaultAppConfig;
			internal string m_currentAppConfig;
			internal bool	m_TreeControlSupported = true;

			internal string m_baseDirectory;
		}

		FrameworkInfo m_FrameworkInfo = new FrameworkInfo();

		public FrameworkInfo Info{get{return this.m_FrameworkInfo;}}

		private const string XML_TAG_FRAMEWORK         = "Framework";
		private const string XML_TAG_SPLASHSCREEN      = "SplashScreen";
		private const string XML_TAG_FILE              = "File";
		private const string XML_TAG_APPLICATIONMANIFEST = "ApplicationManifest";


		public void LoadManifest (Stream i_stream)
		{
		
			// CodeBase is a URI string, so its directory part is converted back to a local
			// filesystem path through Uri.LocalPath.
			string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);
			path = new System.Uri(path).LocalPath;

			LoadManifest(i_stream,path, null);
		}

		private void LoadManifest (Stream i_stream, string i_baseDirectory, IAppInfo i_appInfo)
		{
			Stream stmSchema = Assembly.GetExecutingAssembly().GetManifestResourceStream("guiFramework.Resources.guiFrameworkManifest.xsd");
			XmlValidator cXmlValidator = new XmlValidator(i_stream,stmSchema,"urn:guiFrameworkManifest-schema");
			stmSchema.Close();

			XmlTextReader reader = null;

			this.m_FrameworkInfo.m_baseDirectory = i_baseDirectory;

			

			try
			{
				reader= new XmlTextReader(i_stream);
				// With no resolver, external DTDs and entities referenced by the manifest are not
				// fetched.
				reader.XmlResolver = null;

				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(reader);

				XmlElement elem = doc.DocumentElement;

				// Any root element other than Framework is rejected with ArgumentException.
				if (elem.Name != XML_TAG_FRAMEWORK)
					throw new ArgumentException("xml file is not a plugin manifest");

							
				for(XmlNode node = elem.FirstChild; node != null; node = node.NextSibling)
				{
					// Comments, whitespace and text nodes are skipped, and element names other
					// than the two handled ones are ignored.
					if (node.NodeType != XmlNodeType.Element)
						continue;
					elem = (System.Xml.XmlElement) node;

					if (elem.Name == XML_TAG_SPLASHSCREEN)
						LoadSplashScreen(elem);
					else if (elem.Name == XML_TAG_APPLICATIONMANIFEST)
						LoadAppManifest(elem,i_baseDirectory,i_appInfo);
						
				}
			}
			finally
			{
				if (reader != null)
					reader.Close();
				// The caller's stream is closed even when parsing throws, so callers must not
				// reuse it.
				i_stream.Close();
			}

		}


		private void LoadSplashScreen (XmlElement i_SplashElement)
		{
					
			for(XmlNode node = i_SplashElement.FirstChild; node != null; node = node.NextSibling)
			{
				if (node.NodeType == XmlNodeType.Element)
				{
					XmlElement fileElem = (System.Xml.XmlElement) node;
					// If there are several File elements, the last one's trimmed text wins.
					if (fileElem.Name == XML_TAG_FILE)
						this.m_FrameworkInfo.m_SplashScreenFile = fileElem.InnerText.Trim();
				}
			}
		}

		private void LoadAppManifest (XmlElement i_pluginsManifest, string i_baseDirectory, IAppInfo i_appInfo)
		{
					
			// get default application config
			if (i_pluginsManifest.Attributes["default"] != null)
			{				
				// Resolved against the base directory; Path.Combine returns the attribute value
				// unchanged if it is already rooted.
				this.m_FrameworkInfo.m_defaultAppConfig = Path.Combine(
												i_baseDirectory, 
												i_pluginsManifest.Attributes["default"].Value);
			}

			if (i_pluginsManifest.Attributes["current"] != null)
			{				
		
				// Version is added only when Name is non-empty: Name "Foo", Version "2", current
				// "app.xml" gives AppData\Foo\2\app.xml, while an empty Name gives
				// AppData\app.xml.
				string appDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				
				if (i_appInfo != null)
				{
					
					string newappDir = appDirectory;
					if (i_appInfo.Name.Length>0)
					{
						newappDir = Path.Combine(newappDir,i_appInfo.Name);

						if (i_appInfo.Version.Length>0)
							newappDir = Path.Combine(newappDir,i_appInfo.Version);
					}
					this.m_FrameworkInfo.m_currentAppConfig = Path.Combine(
							newappDir, 
							i_pluginsManifest.Attributes["current"].Value);
				}
				else
				{
					this.m_FrameworkInfo.m_currentAppConfig = Path.Combine(
							appDirectory, 
							i_pluginsManifest.Attributes["current"].Value);
				}
				
			}
				
				
			// Only the exact value "1" enables it, so "true" yields false. If the attribute is
			// absent, the earlier value stays.
			if (i_pluginsManifest.Attributes["forceDefault"] != null)
				this.m_FrameworkInfo.m_forceDefault = (i_pluginsManifest.Attributes["forceDefault"].Value == "1");

		}
		public void LoadManifest (string i_file, IAppInfo i_appInfo)
		{
			// Ownership of this stream passes to the private overload, which closes it.
			FileStream filestream = File.OpenRead(i_file);
			string directoryName = new FileInfo(i_file).DirectoryName;
			LoadManifest(filestream,directoryName,i_appInfo);
		}
	}
}
