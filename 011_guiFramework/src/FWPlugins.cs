using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections;

namespace guiFramework
{
	/// <summary>
	/// FWPlugins
	/// </summary>
	public class FWPlugins:shared.framework.IPlugins
	{
		/// <summary>
		/// Name of the XML node in wsp file
		/// </summary>
		internal const string XML_TAG_PLUGINS= "Plugins";
		const string XML_TAG_PLUGIN = "Plugin";
		const string XML_TAG_SEARCHPATHS = "SearchPaths";
		const string XML_TAG_NAME= "Name";
		const string XML_TAG_DESCRIPTION= "Description";
		const string XML_TAG_FILE= "File";
		const string XML_TAG_TYPES= "Types";
		const string XML_TAG_TYPE = "Type";
		volatile ArrayList m_plugins = new ArrayList();
		ArrayList m_SearchPaths = new ArrayList();
		string m_baseDirectory;
		shared.framework.IFramework m_framework;
		Hashtable m_cmdLineParams;
		OrderedMap m_Modules;
		public FWPlugins(shared.framework.IFramework i_framework, string i_baseDirectory, Hashtable i_cmdLineParams, OrderedMap i_Modules)
		{
			m_framework = i_framework;
			m_baseDirectory=i_baseDirectory;
			m_cmdLineParams = i_cmdLineParams;
			m_Modules = i_Modules;
		}

		/// <summary>
		/// Initialize all the plugins.
		/// </summary>
		internal void Init()
		{
			Console.WriteLine(" Init Plugins");
			
			// Two passes, so that every module in every plugin has finished Init, and is in the
			// shared module map, before any module gets OnModulesInitialized.
			foreach (FWPlugin Plugin in m_plugins) // Init everything
				Plugin.InitModules();
			
			foreach (FWPlugin Plugin in m_plugins) // Then do a notify that everything is initialized
				Plugin.AfterModulesInitialized();
		}

		/// <summary>
		/// Create a new plugin.
		/// </summary>
		/// <param name="i_name">The name of the plugin.</param>
		/// <param name="i_description">The description of the plugin.</param>
		/// <param name="i_fileName">The dll file.</param>
		/// <returns>The new plugin.</returns>
		private delegate shared.framework.IPlugin Delegate_CreatePlugin(string i_name, string i_description, string i_fileName);
		public shared.framework.IPlugin CreatePlugin(string i_name, string i_description, string i_fileName)
		{
			if (m_framework.InvokeRequired)
				return (shared.framework.IPlugin)m_framework.Invoke(new Delegate_CreatePlugin(CreatePlugin),
					new object []{i_name,i_description,i_fileName});
			else
			{
				// Every plugin gets the same search path list. The plugin resolves its file in the
				// constructor, so only the Path entries loaded before this Plugin element are
				// searched.
				FWPlugin plugin = new FWPlugin(m_framework,m_baseDirectory, i_name,i_description,i_fileName,m_cmdLineParams,m_Modules, m_SearchPaths);
				m_plugins.Add(plugin);
				return plugin;
			}
		}

		/// <summary>
		/// Returns all plugins that are currently associated with this FWPlugins.
		/// </summary>
		/// <returns>The plugins in an ArrayList.</returns>
		public ArrayList GetPlugins()
		{
		   return m_plugins;
		}

		/// <summary>
		/// Load a FWPlugins .
		/// </summary>
		/// <param name="i_pluginsElm">The plugins xml element.</param>
		internal  void Load(XmlElement i_pluginsElm)
		{
			   for (XmlNode pluginNode = i_pluginsElm.FirstChild; pluginNode != null; pluginNode = pluginNode.NextSibling)
				if (pluginNode.NodeType == XmlNodeType.Element)
				   {
					// Children are handled in document order. A SearchPaths element after a Plugin
					// element does not help that plugin find its file.
					if (pluginNode.Name == XML_TAG_SEARCHPATHS)
                        LoadSearchPaths((XmlElement)pluginNode);
					else if (pluginNode.Name == XML_TAG_PLUGIN) 
						LoadPlugin((XmlElement)pluginNode);
				   }
		}
		internal  void LoadSearchPaths(XmlElement i_PathsElm)
		{
			for (XmlNode pathNode = i_PathsElm.FirstChild; pathNode != null; pathNode = pathNode.NextSibling)
				if (pathNode.NodeType == XmlNodeType.Element)
					if (pathNode.Name == "Path") 
						m_SearchPaths.Add(pathNode.InnerText);
		}

		/// <summary>
		/// Load one plugin from xml wsp file.
		/// </summary>
		/// <param name="i_pluginElm">i_pluginElm Xml node of one plugin inside plugins</param>
		/// <returns></returns>
		internal  shared.framework.IPlugin LoadPlugin(XmlElement i_pluginElm)
		{
			FWPlugin plugin =null;
			XmlElement typesElm=null;
			string name=null;
			string description=null;
			string file=null;
			for (XmlNode pluginNode = i_pluginElm.FirstChild; pluginNode != null; pluginNode = pluginNode.NextSibling)
				if (pluginNode.NodeType == XmlNodeType.Element)
					switch(pluginNode.Name)
					{
						// If a tag is repeated, its last occurrence wins.
						case XML_TAG_NAME:
							name=pluginNode.InnerText.Trim();
							break;
						case XML_TAG_DESCRIPTION:
							description=pluginNode.InnerText.Trim();
							break;
						case XML_TAG_FILE:
							file=pluginNode.InnerText.Trim();
							break;
						case XML_TAG_TYPES:
							typesElm=(XmlElement)pluginNode;
							break;
					}
			Console.WriteLine(" Plugin: \""+name+"\" \""+file+"\"");
			// Missing Name or Description elements are passed on as null. A Types child is
			// required, because typesElm is used without a null check.
			plugin = (FWPlugin)CreatePlugin(name,description,file);
			for (XmlNode pluginNode = typesElm.FirstChild; pluginNode != null; pluginNode = pluginNode.NextSibling)
				if (pluginNode.NodeType == XmlNodeType.Element)
					if (pluginNode.Name == XML_TAG_TYPE)
						plugin.Load((XmlElement)pluginNode);
			return plugin;
		}

		/*****    Save      ***************/
        internal   void Save(XmlDocument i_xmlDoc,XmlNode i_nodePlugins)
		{
			// Search paths come first, so that Load has them before any Plugin element.
			if (m_SearchPaths.Count > 0)
			{
				XmlNode nodePaths = i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_SEARCHPATHS, "");
				i_nodePlugins.AppendChild(nodePaths);
				foreach (string path in m_SearchPaths)
				{
					XmlNode nodePath = i_xmlDoc.CreateNode(XmlNodeType.Element, "Path", "");
					nodePath.InnerText = path;
					nodePaths.AppendChild(nodePath);
				}
			}
			foreach (FWPlugin plugin in m_plugins)
			{
				// Each plugin writes its own Name, Description, File and Types children into its
				// new Plugin element.
				XmlNode  nodePlugin = i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_PLUGIN, "");
				i_nodePlugins.AppendChild(nodePlugin);
				plugin.Save(i_xmlDoc,nodePlugin);
			}
		}
	}
}
