/*
 * Reads an XML plugin manifest whose root is <Plugins> and turns its <TestServer> and <GUIClient>
 * sections into two arrays of PluginInfo, one per <plugin> entry. LoadPluginFrom and
 * LoadPluginInfo drive the parse. loadPlugins walks the entries of one section, and loadPlugin
 * builds each PluginInfo, resolving its file path against the manifest's directory. A PluginInfo
 * loads its assembly only when GetTypes or CreateObjects is first called, then caches the types.
 * It also hooks AssemblyResolve so that later requests for that assembly get the instance already
 * loaded.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using System.Reflection;

namespace valdelin.ct
{
    public class FrameworkLoader
        {
        private const string XML_TAG_PLUGINS = "Plugins";
        private const string XML_TAG_SERVER = "TestServer";
        private const string XML_TAG_GUICLIENT = "GUIClient";
        private const string XML_TAG_PLUGIN = "plugin";
        private const string XML_TAG_NAME = "Name";
        private const string XML_TAG_DESCRIPTION = "Description";
        private const string XML_TAG_VERSION = "Version";
        private const string XML_TAG_FILE = "File";
        private const string XML_TAG_TYPE = "Type";

        /// <summary>
        /// Both arrays start empty, so ServerPlugins and ClientPlugins never return null, even
        /// before any manifest is read or when a section is absent.
        /// </summary>
        private PluginInfo[] m_serverPlugins = new PluginInfo[0];
        private PluginInfo[] m_guiPlugins = new PluginInfo[0];

		public FrameworkLoader()
			{}

        public PluginInfo[] ServerPlugins { get { return m_serverPlugins; } }
        public PluginInfo[] ClientPlugins { get { return m_guiPlugins; } }

        /// <param name="i_path">path to plugin without file portion</param>
        public void LoadPluginFrom(string i_path)
            {
            // remove any trailing slashes
            i_path = i_path.TrimEnd(new char[]{'/','\\'});

            // load the plugin
            LoadPluginInfo(i_path + "/plugin.manifest");
            }

        /// <summary>
        /// Each section found replaces the matching array outright rather than adding to it, so
        /// reading a second manifest, or a second &lt;TestServer&gt; in one file, discards the
        /// earlier list. A section the file lacks leaves its array as it was. An exception from
        /// loadPlugin stops the parse part way, after earlier sections may already have been
        /// stored.
        /// </summary>
        public void LoadPluginInfo(string i_file)
            {
            XmlTextReader reader = null;

            try
                {
                reader = new XmlTextReader(i_file);
                // Clearing the resolver keeps the reader from fetching external DTDs or entities
                // named in the manifest.
                reader.XmlResolver = null;

                XmlDocument document = new XmlDocument();

                // Only its DirectoryName is used, as the base for every plugin's file path.
                FileInfo fileinfo = new FileInfo(i_file);

                document.Load(reader);

                XmlElement document_element = document.DocumentElement;

                // The root element name is compared case-sensitively, so <plugins> is rejected as
                // well.
                if ( document_element.Name != XML_TAG_PLUGINS )
                    {
                    throw new ArgumentException("xml file is not a plugin manifest");
                    }

                XmlNode node = document_element.FirstChild;

                for( ; node != null; node = node.NextSibling )
                    {
                    if ( node.NodeType == XmlNodeType.Element )
                        {
                        // The variable is reused for the current child. Non-element nodes such as
                        // comments and whitespace are skipped above, and unknown element names
                        // fall through both branches.
                        document_element = (XmlElement)node;

                        if ( document_element.Name == XML_TAG_SERVER )
                            {
                            m_serverPlugins =
                                 loadPlugins(fileinfo.DirectoryName,
                                     document_element.FirstChild);
                            }
                        else if ( document_element.Name == XML_TAG_GUICLIENT )
                            {
                            m_guiPlugins =
                                loadPlugins(fileinfo.DirectoryName,
                                    document_element.FirstChild);
                            }
                        }
                    }
                }
            finally
                {
                // Runs on success and on any exception, so the manifest file handle is released
                // either way.
                if ( reader != null )
                    {
                    reader.Close();
                    }
                }
            }

        /// <summary>
        /// Collects one PluginInfo per &lt;plugin&gt; element among the given sibling nodes, in
        /// document order. Other elements are ignored, and a section with no &lt;plugin&gt; entries
        /// yields an empty array.
        /// </summary>
        private static
        PluginInfo[]
    	loadPlugins(
    		string i_dirName,
        	XmlNode i_xmlCurrent
        	)
            {
            ArrayList plist = new ArrayList();

            for( ; i_xmlCurrent != null; i_xmlCurrent = i_xmlCurrent.NextSibling )
                {
                if ( i_xmlCurrent.NodeType ==  XmlNodeType.Element )
                    {
                    XmlElement element = (XmlElement)i_xmlCurrent;

                    if ( element.Name == XML_TAG_PLUGIN )
                        {
                        plist.Add(loadPlugin(i_dirName , element.FirstChild));
                        }
                    }
                }
            PluginInfo[] list = new PluginInfo[plist.Count];
            plist.CopyTo(list);
            return list;
            }

        /// <summary>
        /// Scans the children of one &lt;plugin&gt; element. Name, File, Description and Version
        /// each keep the last value seen, trimmed, while every &lt;Type&gt; is appended to the type
        /// list in order. Missing Name, Description or Version stay as empty strings.
        /// </summary>
        private static
        PluginInfo
        loadPlugin(
            string i_dirName,
            XmlNode i_xmlCurrent)
            {
            // set the defaults
            string name = "";
            string description = "";
            string version = "";
            string file = "";

            StringCollection types = new StringCollection();

            for( ; i_xmlCurrent != null; i_xmlCurrent = i_xmlCurrent.NextSibling )
                {
                if ( i_xmlCurrent.NodeType == XmlNodeType.Element )
                    {
                    XmlElement element = (XmlElement)i_xmlCurrent;

                    if ( element.Name == XML_TAG_NAME )
                        {
                        name = element.InnerText.Trim();
                        }
                    else if ( element.Name == XML_TAG_FILE )
                        {
                        file = element.InnerText.Trim();
                        }
                    else if ( element.Name == XML_TAG_DESCRIPTION )
                        {
                        description = element.InnerText.Trim();
                        }
                    else if ( element.Name == XML_TAG_VERSION )
                        {
                        version = element.InnerText.Trim();
                        }
                    else if ( element.Name == XML_TAG_TYPE )
                        {
                        types.Add(element.InnerText.Trim());
                        }
                    }
                }

            // A plugin without a file or without any type is rejected with ArgumentException,
            // which aborts the whole manifest load.
            if ( file.Length == 0 )
                {
                throw new ArgumentException("<File> entry can not be empty");
                }

            if ( types.Count == 0 )
                {
                throw new ArgumentException("<Type> list can not be empty");
                }

            string[] ztypes = new string[types.Count];
            types.CopyTo(ztypes,0);

            // we always pick the release build for now
            file = file.Replace("[type]","Release");

            // now constuct the full path to the file
            FileInfo info = new FileInfo(i_dirName+file);

            // The file text is appended to the directory with no separator, so it has to begin
            // with one. For example, directory "C:\plugins\Eth" and file "/bin/[type]/eth.dll"
            // become "C:\plugins\Eth/bin/Release/eth.dll", which FullName returns as an absolute
            // path.
            return new PluginInfo(name, info.FullName, version, description, ztypes);
            }

        /// <summary>
        /// Describes one plugin with read-only fields. The two private fields further down hold the
        /// lazily loaded assembly and its resolved types.
        /// </summary>
        public class PluginInfo
            {
            public readonly string m_name;
            public readonly string m_file;
            public readonly string m_version;
            public readonly string m_description;
            public readonly string[] m_types;

            /// <summary>
            /// The first call loads the assembly from m_file, registers resolver with the current
            /// AppDomain and looks up each name in m_types; later calls return the cached array.
            /// Assembly.GetType returns null for a name it cannot find, so entries can be null. The
            /// handler is added once per instance, because the cache check returns first on later
            /// calls.
            /// </summary>
            public Type[] GetTypes()
                {
                if ( m_tTypes != null ) return m_tTypes;

                m_assembly = Assembly.LoadFrom(m_file);

                AppDomain.CurrentDomain.AssemblyResolve += new
                    ResolveEventHandler(resolver);

                m_tTypes = new Type[m_types.Length];
                for( int i = 0; i < m_types.Length; i++ )
                    {
                    m_tTypes[i] =  m_assembly.GetType(m_types[i]);
                    }
                return m_tTypes;
                }

            /// <summary>
            /// Creates one fresh instance per type, in manifest order, through each type's
            /// parameterless constructor. The types are cached, but the objects are new on every
            /// call.
            /// </summary>
            public object[] CreateObjects()
                {
                Type[] tdata = GetTypes();

                object[] odata = new object[tdata.Length];
                for( int i = 0; i < tdata.Length; i++ )
                    {
                    odata[i] = Activator.CreateInstance(tdata[i]);
                    }
                return (odata);
                }

            private Assembly m_assembly = null;
            private Type[] m_tTypes = null;

            /// <summary>
            /// Being internal, instances come from loadPlugin. The types array is kept as passed.
            /// </summary>
            internal
			PluginInfo(
				string sName,
				string sFile,
				string sVersion,
				string sDescription,
				string[] xTypes
				)
                {
                m_name = sName;
                m_file = sFile;
                m_version = sVersion;
                m_description = sDescription;
                m_types = xTypes;
                }

            /// <summary>
            /// Answers an assembly request only when the requested full name equals this plugin's
            /// assembly. Every other request gets null, leaving it to other handlers or the default
            /// failure.
            /// </summary>
            private Assembly resolver(
				object sender,
				ResolveEventArgs args
				)
                {
                if ( m_assembly.FullName == args.Name )
                    {
                    return m_assembly;
                    }
                return null;
                }
            } // end of PluginInfo
		} // end of FrameworkLoader
	}//end valdelin.ct
