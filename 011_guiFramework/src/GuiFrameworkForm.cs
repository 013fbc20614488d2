/*
 * Runs the application framework's startup, layout persistence and shutdown. The main constructor
 * copies paths and flags from the loader info, and Init builds the image, message, view, bar and
 * plugin managers. Init then decides whether the per-user configuration XML must be refreshed from
 * the default file, and LoadPlugins reads that XML to create the GUI forms, load and initialise
 * plugins, apply global settings and load each form's layout. Closing the master form writes the
 * layout back through SaveFile and gives modules a chance to veto or finish the exit, while
 * closing any other form moves its navigation groups into the master. Many public members marshal
 * onto the thread of m_guiForms[0], which also backs the form-style properties such as Caption and
 * Size.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.InteropServices;
using System.Collections;
using System.Xml;
using System.Reflection;
using System.Threading;

using guiFramework.shared.module;
using guiFramework.shared.framework;

namespace guiFramework
{
	public partial class GuiFrameworkForm : IFramework
	{
		/// <summary>
		/// Command-line keys read by parseAppInfo. They carry no leading dash because
		/// ProcessCommandLine strips it before storing the key.
		/// </summary>
		public static string ARG_APP_NAME = "app";
        public static string ARG_APP_VERSION = "ver";
        public static string ARG_APP_PATH = "path";
        /// <summary>
        /// Static, so every instance shares it. Each run of the main constructor replaces it, and
        /// the single-argument constructors pass along whatever table is current at that moment.
        /// </summary>
        private static Hashtable ms_cmdLineParams = new Hashtable();


		/// <summary>
		/// Checked first by SaveFile; when false, closing the master form writes nothing back to
		/// the current configuration.
		/// </summary>
		private volatile bool m_saveWhenExit = true;
        /// <summary>
        /// Index 0 is treated as the master form: InvokeRequired, Invoke, Caption, Location, Size
        /// and the mode members all go through m_guiForms[0].
        /// </summary>
        internal ArrayList m_guiForms    = new ArrayList();

        /// <summary>
        /// Stays true until the finally block in Init, so it is cleared even when Init throws.
        /// </summary>
        internal bool m_initializing = true;

		private const string XML_TAG_GLOBALSETTING = "GlobalSetting";
		private const string XML_TAG_GUIFORMS  = "GuiForms";
		private const string XML_TAG_LOOKANDFEEL = "LookAndFeel";
		private const string XML_TAG_PAINTSTYLE = "PaintStyle";
		private const string XML_TAG_SKINSTYLE = "SkinStyle";

		private IFrameworkManager          m_FrameworkManager;
		private Guid                               m_frameworkId;
		private object                             m_tag;

		/// <summary>
		/// String form of the default config file's last write time. SaveFile stores it as the root
		/// "date" attribute, and the next Init compares the two to detect a changed default.
		/// </summary>
		protected string                   m_date = null;
		internal Icon                              m_icon;
		internal Icon                              m_subFormIcon;
		/// <summary>
		/// Modules keyed by id and walked in key order through GetKeyAt. The same map is handed to
		/// the message dispatcher and the plugin loader, which are expected to fill it.
		/// </summary>
		internal OrderedMap                   m_Modules     = new OrderedMap();
		internal FWPlugins                 m_Plugins;

		private FWTreeForm                 m_TreeControl;
		private bool                               m_TreeControlSupported;
		internal GuiForm                   m_activeGuiForm;
		internal GuiForm                   m_masterGuiForm;
		internal FWImageManager            m_ImageManager;
		internal FWViewManager             m_ViewManager;
		internal FWBarManager              m_BarManager;
		private  FWMessageDispatcher       m_MessageDispatcher;
		/// <summary>
		/// Set when plugin loading raises InitAbortException or when the master form starts
		/// closing. It is cleared again if a module refuses to exit.
		/// </summary>
		private bool                              m_Closing     = false;
		internal string                            m_baseDirectory;
		private string                             m_defaultAppConfig;
		internal  string                           m_currentAppConfig;
		private bool                               m_forceDefault;
        internal bool                              m_silentMode;
        private GuiPersistent              m_guiPersistent;

		private DevExpress.XtraBars.DefaultBarAndDockingController m_defaultBarAndDockingController = new DevExpress.XtraBars.DefaultBarAndDockingController();

		private DevExpress.LookAndFeel.DefaultLookAndFeel          m_defaultLookAndFeel          = new DevExpress.LookAndFeel.DefaultLookAndFeel();

		private AppInfoProvider m_appInfoProvider = null;

		[DllImport("minidump.dll")] public static extern void InstallMiniDumpHook(string appName);
		
		/// <summary>
		/// Nesting depth for AcquireModal/ReleaseModal; forms are re-enabled only when it returns
		/// to zero.
		/// </summary>
		int m_ModalDialogDepth = 0;
		/// <summary>
		/// The short constructors create a fresh id, pass no framework manager, and reuse the main
		/// icon for sub forms.
		/// </summary>
		public GuiFrameworkForm(FrameworkLoader.FrameworkInfo i_frameworkInfo)
			: this(null, Guid.NewGuid(), i_frameworkInfo, null, ms_cmdLineParams)
		{}	
		public GuiFrameworkForm(FrameworkLoader.FrameworkInfo i_frameworkInfo, Icon i_icon)
			: this(null, Guid.NewGuid(), i_frameworkInfo, i_icon, ms_cmdLineParams)
		{}
		public GuiFrameworkForm(FrameworkLoader.FrameworkInfo i_frameworkInfo, Icon i_icon, Hashtable cmdLineParams)
			: this(null, Guid.NewGuid(), i_frameworkInfo, i_icon, cmdLineParams)
		{}

		public GuiFrameworkForm(IFrameworkManager i_FrameworkManager, Guid i_id, 
			                    FrameworkLoader.FrameworkInfo i_frameworkInfo, Icon i_icon, Hashtable cmdLineParams)
			: this(i_FrameworkManager, i_id, i_frameworkInfo, i_icon, i_icon, cmdLineParams)   
		{}

		private nint             m_wrapperObj = 0;
		/// <summary>
		/// Init and Ready run inside the splash window. If Init returns false, the constructor
		/// returns before any form is shown and before the idle handler is attached.
		/// </summary>
		public GuiFrameworkForm(IFrameworkManager i_FrameworkManager, Guid i_id, 
			FrameworkLoader.FrameworkInfo i_frameworkInfo, Icon i_icon, Icon i_subFormIcon, Hashtable cmdLineParams)
		{
			m_FrameworkManager   = i_FrameworkManager;
			m_frameworkId       = i_id;
			m_icon               = i_icon;
			m_subFormIcon        = i_subFormIcon;
			ms_cmdLineParams	= cmdLineParams;
 
 			m_baseDirectory			 = i_frameworkInfo.m_baseDirectory;
			m_defaultAppConfig   = i_frameworkInfo.m_defaultAppConfig;
			m_currentAppConfig   = i_frameworkInfo.m_currentAppConfig;
			m_forceDefault       = i_frameworkInfo.m_forceDefault;
			m_silentMode         = i_frameworkInfo.m_silentMode;
			m_TreeControlSupported     = i_frameworkInfo.TreeControlSupported;

			Splash.Init(m_silentMode, m_baseDirectory, i_frameworkInfo.SplashScreenFile);
			try
			{
				Splash.StartSplash();
				if (!Init())
					return;

				Ready();
			}
			finally
			{
				// Runs in finally, so the splash is closed even when Init or Ready throws.
				Splash.EndSplash();
			}
			
			if (!m_silentMode)
			{
				// Each form is shown and activated in list order, and the master is activated
				// again last so it ends up in front.
				foreach(GuiForm guiForm in m_guiForms)
				{
					guiForm.Show();
					guiForm.Activate();
				}

				if (m_masterGuiForm != null)
					m_masterGuiForm.Activate();
			}

			// From here on, every idle cycle of the message loop reaches OnApplicationIdle, which
			// forwards it to the IMessageLoop modules.
			Application.Idle += new EventHandler (OnApplicationIdle);

			foreach (GuiForm form in m_guiForms)
				form.update ();
			
		}
		/// <summary>
		/// Returns false only when plugin loading ended with InitAbortException, which sets
		/// m_Closing. Other failures propagate as exceptions.
		/// </summary>
		private bool Init()
		{
			Console.WriteLine("Framework Begin Init");
			try
			{
				Console.WriteLine("CreateInterfaces");
				m_ImageManager			= new FWImageManager		(this);
				m_MessageDispatcher		= new FWMessageDispatcher	(this, m_Modules);
				m_ViewManager			= new FWViewManager			(this);
				m_BarManager			= new FWBarManager			(this);
				m_Plugins				= new FWPlugins				(this, m_baseDirectory, ms_cmdLineParams, m_Modules);

				// The provider must exist before GetAppUserPath runs below, because with no
				// current config path that method reads the app name and version from it.
				IAppInfo appInfo = parseAppInfo(ms_cmdLineParams);
				m_appInfoProvider = new AppInfoProvider(appInfo);

				if (m_TreeControlSupported)
					m_TreeControl = new FWTreeForm(m_ImageManager);
			
				XmlDocument      xmlDoc;
				xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				
				// The persistent store sits next to the current config file, or in the per-user
				// folder derived from the app info.
				string guiPersistentFile = Path.Combine(GetAppUserPath(), "guiPersistent.ini");
                m_guiPersistent = new GuiPersistent (guiPersistentFile);
                m_guiPersistent.Restore ();
		
				// Without a default config path, nothing below runs, so no plugins are loaded and
				// no GUI forms are created.
				if (m_defaultAppConfig != null)
				{
					m_date = File.GetLastWriteTime(m_defaultAppConfig).ToString();

					// The current file is replaced by the default when forced, when it is missing,
					// when it fails to load, when it has no date attribute, or when that date
					// differs from m_date. For example, editing the default file changes its write
					// time, so the stored date no longer matches and the user's layout is reset.
					bool overwriteXML = m_forceDefault;

					if (!overwriteXML)
					{
						if (!File.Exists ( m_currentAppConfig))
							overwriteXML = true;
						else
						{
							try
							{
								xmlDoc.Load(m_currentAppConfig);
								XmlElement xmlElm = xmlDoc.DocumentElement;
						
								if (xmlElm.Attributes["date"] != null)
								{
									string dateAtr = xmlElm.Attributes["date"].Value;
									if (m_date != dateAtr)
										overwriteXML = true;
								}
								else
									overwriteXML = true;
							}
							catch
							{
								overwriteXML= true;
							}
						}
					}

					// Clears the probe load so the same document can be reloaded from the possibly
					// replaced file.
					xmlDoc.RemoveAll();

					if (overwriteXML)
					{
						Console.WriteLine ("Overwrite current XML");
						//Validate Configuration file

						Stream appXmlSchema = 
							Assembly.GetExecutingAssembly().GetManifestResourceStream ("guiFramework.Resources.guiFrameworkApp.xsd");

						// Built over the default file and the embedded schema before anything is
						// copied. An exception here leaves Init without touching the current file.
						XmlValidator xmlValidator = 
							new XmlValidator(File.OpenRead (m_defaultAppConfig), appXmlSchema, "urn:guiFrameworkApp-schema");

						appXmlSchema.Close();


						// The directory is created first because File.Copy does not create
						// folders. Clearing ReadOnly afterwards keeps a read-only default from
						// producing a current file that SaveFile cannot overwrite.
						Directory.CreateDirectory (new FileInfo(m_currentAppConfig).DirectoryName);

						File.Copy( m_defaultAppConfig, m_currentAppConfig, true);
						FileAttributes newAttributes = File.GetAttributes(m_currentAppConfig);
						newAttributes &= ~FileAttributes.ReadOnly;
						File.SetAttributes(m_currentAppConfig, newAttributes); 
					}
					else
						Console.WriteLine ("Using current XML");

					// Read current Configuration
					try
					{
						Console.WriteLine("Load the Application XML");
						xmlDoc.Load(m_currentAppConfig);
						XmlElement xmlElm = xmlDoc.DocumentElement;
					
						LoadPlugins();
					}
					catch (InitAbortException)
					{
						// An abort requested during plugin loading becomes a quiet failure: Init
						// returns false and the constructor skips showing the forms.
						m_Closing = true;
					}
					catch
					{
						// Any other load failure restores the current file from the default before
						// rethrowing, so the next start does not fail on the same broken layout.
						ResetCurrentXml();
						throw;
					}
					Console.WriteLine("Framework Finish Init");
				}
			}
			finally
			{
				m_initializing = false;
			}
			return !m_Closing;
		}
		/// <summary>
		/// Registers the handler for the Exit command under this framework's id. It is called last
		/// in LoadPlugins, after plugins and forms exist.
		/// </summary>
		private void InitFrameworkCommands()
		{
			ICommandManager commandManager = GetCommandManager();
			ICommand command               = commandManager.CreateCommand("Framework.Command.Exit");
			command.Text                   = "E&xit";
			command.SetOnCommand(m_frameworkId, new OnCommandEvent(OnExit));
		}
		private void OnExit(ICommand i_command)
		{
			Exit();
		}
		/// <summary>
		/// Calls Ready on every IModule in key order, but only when startup was not aborted.
		/// </summary>
		private void Ready()
		{
			if (m_Closing)
				return;

			for (int i = 0; i < m_Modules.Count; ++i)
			{
				guiFramework.shared.module.IModule module = m_Modules[m_Modules.GetKeyAt(i)] as guiFramework.shared.module.IModule;
				if (module != null)
					module.Ready();
			}
		}
		/// <summary>
		/// Reads the current config file into sections and applies them in a fixed order. Plugins
		/// are loaded before any form exists, forms are created next, global settings are applied,
		/// the tree panel is created, plugins are initialised, and only then do the forms load
		/// their layouts.
		/// </summary>
		private void LoadPlugins()
		{
			Console.WriteLine ("Load Plugins");
 
			string           globalSetting     = null;
			string           plugins           = null;
			XmlElement       guiFormsElm       = null;
			Hashtable        layoutArray       = new Hashtable();
			XmlDocument      xmlDoc            = new XmlDocument();
			xmlDoc.XmlResolver = null;

			xmlDoc.Load(m_currentAppConfig);
			XmlElement xmlElm = xmlDoc.DocumentElement;
	
			// A Layout node with a repeated id replaces the earlier one in the map. A TreeControl
			// node can only switch tree support off, never on.
			for (XmlNode node = xmlElm.FirstChild; node != null; node = node.NextSibling)
			{
				if      (node.Name == "TreeControl")	
				{
					XmlAttribute supportedAttr = node.Attributes ["supported"];
					if (supportedAttr != null && supportedAttr.Value == "0")
						m_TreeControlSupported = false;	
				}
				else if (node.Name == "Layout")			layoutArray[node.Attributes["id"].Value] = node;
				else if (node.Name == "Plugins")		plugins          = node.OuterXml;
				else if (node.Name == XML_TAG_GLOBALSETTING)     globalSetting    = node.OuterXml;
				else if (node.Name == XML_TAG_GUIFORMS)			guiFormsElm	= (XmlElement) node;	
			}

			// Plugins are loaded from a separate copy of their section, before any GuiForm exists.
			xmlDoc.LoadXml(plugins);
			m_Plugins.Load(xmlDoc.DocumentElement);
			xmlDoc.RemoveAll ();

			if (guiFormsElm != null)
			{
				for (XmlNode node = guiFormsElm.FirstChild; node != null; node = node.NextSibling)
					if (node.Name == "GuiForm")
					{
						// CreateGuiForm appends before the check, so the first form sees a count
						// of 1 and gets m_icon. The second and later forms see 2, 3 and so on, and
						// get m_subFormIcon.
						GuiForm form = CreateGuiForm () as GuiForm;
						if (m_guiForms.Count == 1)
							form.Icon = m_icon;
						else
							form.Icon = m_subFormIcon;
					}
			}
			else
			{
				// Without a GuiForms section, a single form is created and its start mode comes
				// from the root layoutRef attribute.
				GuiForm form = CreateGuiForm () as GuiForm;
				form.Icon = m_icon;
				form.m_statMode = xmlElm.Attributes["layoutRef"].Value;
				form.m_currentMode = form.m_statMode;
			}
			// The first created form becomes the master, and the persistent store is attached to
			// it.
			m_masterGuiForm          = m_guiForms[0] as GuiForm;
            m_guiPersistent.Ctrl     = m_masterGuiForm;

			m_masterGuiForm.m_layoutXmlMap = layoutArray;

			// Global settings are applied only after the forms exist, because StartPosition and
			// MinimumSize are applied to m_guiForms[0].
			xmlDoc.LoadXml(globalSetting);
			LoadGlobalSettings(xmlDoc.DocumentElement);
			xmlDoc.RemoveAll();
				
			guiFramework.shared.framework.IPanel treePanel = null;
			// The tree panel is created through the view manager before plugin Init, so plugins
			// can rely on it during initialisation.
			if (m_TreeControlSupported)
			{
				Console.WriteLine("Create Tree Control");
				FWTreeForm control = (FWTreeForm) GetTreeControl();
				treePanel = GetViewManager ().CreatePanel (null, control, "Framework.DockableView.TreeControl");
			}
			

			try
			{
				m_Plugins.Init();
			}
			catch (InitAbortException)
			{
				// Aborts are passed up to Init's handler. Any other plugin failure is only shown
				// in a message box, and loading continues.
				throw;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
			}

			if (guiFormsElm != null)
			{
				int i = 0;
				// The second pass pairs the GuiForms child elements with m_guiForms by position,
				// so form i loads the layout of the i-th element.
				for (XmlNode node = guiFormsElm.FirstChild; node != null; node = node.NextSibling)
					if (node.NodeType == XmlNodeType.Element)
					{
						GuiForm form = m_guiForms[i++] as GuiForm;
						form.LoadGuiForm (node as XmlElement);
					}
			}
			else
			{
				GuiForm form = m_guiForms[0] as GuiForm;
				form.LoadMode(form.m_statMode);
			}

			InitFrameworkCommands();
		}
		/// <summary>
		/// Writes a Plugins element under the given node and lets the plugin loader fill it.
		/// </summary>
		internal void SavePlugins(XmlDocument i_xmlDoc, XmlNode i_nodeApp)
		{
			XmlElement nodePlugins = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, "Plugins", "");
			i_nodeApp.AppendChild (nodePlugins);

			m_Plugins.Save(i_xmlDoc, nodePlugins);
		}
		/// <summary>
		/// Unknown element names are ignored. StartPosition and MinimumSize are applied to the
		/// master form only.
		/// </summary>
		private void LoadGlobalSettings(XmlElement i_globalSetting)
		{
			Console.WriteLine(" LoadGlobalSettings");
			for (XmlNode node = i_globalSetting.FirstChild; node != null; node = node.NextSibling)
				if (node.NodeType == XmlNodeType.Element)
				{
					XmlElement element = (XmlElement) node;
			
					switch (element.Name)
					{
						case XML_TAG_LOOKANDFEEL:
							LoadLookAndFeel(element);
							break;
						case "StartPosition":
							(m_guiForms[0] as GuiForm).LoadStartPosition(element);
							break;
						case "MinimumSize":
							(m_guiForms[0] as GuiForm).LoadMinimumSize(element);
							break;
					}
				}
		}
		private void SaveGlobalSettings(XmlDocument i_xmlDoc, XmlNode i_nodeLayout)
		{
			XmlElement nodeGlobalSetting = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_GLOBALSETTING, "");
			i_nodeLayout.AppendChild (nodeGlobalSetting);

			SaveLookAndFeel (i_xmlDoc, nodeGlobalSetting);
		}
		/// <summary>
		/// Assigning PaintStyleName also refreshes the look of every form's navigation bar.
		/// </summary>
		private void LoadLookAndFeel(XmlElement i_element)
		{
			for (XmlNode node = i_element.FirstChild; node != null; node = node.NextSibling)
				if (node.NodeType == XmlNodeType.Element)
				{
					XmlElement element = (XmlElement) node;
					if (element.Name == XML_TAG_PAINTSTYLE)
						PaintStyleName = element.Attributes["name"].Value;
					else if (element.Name == XML_TAG_SKINSTYLE)
						SkinName = element.Attributes["name"].Value;
				}
		}
		private void SaveLookAndFeel(XmlDocument i_xmlDoc, XmlNode i_nodeLayout)
		{
			XmlNode nodeLookAndFeel = i_xmlDoc.CreateNode (XmlNodeType.Element, XML_TAG_LOOKANDFEEL, "");
			i_nodeLayout.AppendChild(nodeLookAndFeel);

			//PaintStyle
			XmlElement nodePaintStyle = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_PAINTSTYLE, "");
			nodeLookAndFeel.AppendChild (nodePaintStyle);

			XmlAttribute  attrPaintStyle     = i_xmlDoc.CreateAttribute("name");
			attrPaintStyle.Value = PaintStyleName;
			nodePaintStyle.SetAttributeNode (attrPaintStyle);

			//SkinStyle
			XmlElement nodeSkinStyle = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_SKINSTYLE, "");
			nodeLookAndFeel.AppendChild (nodeSkinStyle);

			XmlAttribute attrSkinStyle = i_xmlDoc.CreateAttribute("name");
			attrSkinStyle.Value = SkinName;
			nodeSkinStyle.SetAttributeNode (attrSkinStyle);

		}
		/// <summary>
		/// Each form writes its own element, in list order, which is the same order LoadPlugins
		/// later uses to pair elements with forms.
		/// </summary>
		private void SaveGuiForms(XmlDocument i_xmlDoc, XmlNode i_nodeApp)
		{
			XmlElement nodeGuiForms = i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_GUIFORMS, "") as XmlElement;
			i_nodeApp.AppendChild (nodeGuiForms);

			foreach (GuiForm form in m_guiForms)
				form.Save (i_xmlDoc, nodeGuiForms);
			
		}
	
		/// <summary>
		/// Rebuilds the whole configuration document from live state and overwrites the current
		/// file. It does nothing when saving is switched off or when either config path is missing.
		/// </summary>
		public void SaveFile()
		{
			if (!m_saveWhenExit)
				return;

			if (m_defaultAppConfig == null || m_currentAppConfig == null)
			   return;

			GuiForm      masterGuiForm = m_guiForms[0] as GuiForm;
			XmlDocument  xmlDoc        = new XmlDocument();

			//Create Application node
			XmlElement nodeApp = (XmlElement) xmlDoc.CreateNode(XmlNodeType.Element, "Application", "");
			xmlDoc.AppendChild(nodeApp);

			//mode atribute
			XmlAttribute  nodeAppAttrMode     = xmlDoc.CreateAttribute("layoutRef");
			// The start mode of the master form becomes the root layoutRef attribute, which
			// LoadPlugins reads when there is no GuiForms section.
			nodeAppAttrMode.Value = masterGuiForm.m_statMode;
			nodeApp.SetAttributeNode (nodeAppAttrMode);

			//date atribute
			XmlAttribute  nodeAppAttrDate     = xmlDoc.CreateAttribute("date");
			// Writes back the default file's time read in Init, so an unchanged default keeps this
			// saved layout at the next start.
			nodeAppAttrDate.Value = m_date;
			nodeApp.SetAttributeNode (nodeAppAttrDate);


			// Tree Control support
			XmlNode nodeTree = xmlDoc.CreateNode(XmlNodeType.Element, "TreeControl", "");
			xmlDoc.DocumentElement.AppendChild(nodeTree);

            XmlAttribute  nodeTreeAttr     = xmlDoc.CreateAttribute("supported");
	
			nodeTreeAttr.Value = m_TreeControlSupported ? "1" : "0";
			((XmlElement) nodeTree).SetAttributeNode (nodeTreeAttr);

			//plugs
			SavePlugins(xmlDoc,  nodeApp);

			//save look and feel
			SaveGlobalSettings (xmlDoc, nodeApp); 

			//Gui Forms
			SaveGuiForms (xmlDoc,  nodeApp);

			xmlDoc.Save(m_currentAppConfig);
		}

		/// <summary>
		/// Runs on every application idle cycle and calls OnIdle on each module that implements
		/// IMessageLoop, in key order.
		/// </summary>
		private void OnApplicationIdle(object sender, EventArgs e) 
		{
			for (int i = 0; i < m_Modules.Count; ++i)
			{
				IMessageLoop messageLoop = m_Modules[m_Modules.GetKeyAt(i)] as IMessageLoop;
				if (messageLoop != null)
					messageLoop.OnIdle();
			}
		}

		/// <summary>
		/// Creates the form on the UI thread and appends it to m_guiForms. Creation order decides
		/// which form is the master.
		/// </summary>
		public IGuiForm CreateGuiForm ()
		{
			if (InvokeRequired == true)
			{
				Delegate_CreateGuiForm callback = new Delegate_CreateGuiForm (CreateGuiForm);
				object[] args = {};
				return Invoke(callback, args) as IGuiForm;
			}	
			GuiForm form = new GuiForm(this);
			m_guiForms.Add (form);
			return form; 
		}
		public IGuiForm GetActiveGuiForm()
		{
			if (InvokeRequired == true)
			{
				Delegate_GetActiveGuiForm callback = new Delegate_GetActiveGuiForm (GetActiveGuiForm);
				object[] args = {};
				return Invoke(callback, args) as IGuiForm;
			}
			return m_activeGuiForm; 
		}
		public IGuiForm GetMasterGuiForm ()
		{
			if (InvokeRequired == true)
			{
				Delegate_GetMasterGuiForm callback = new Delegate_GetMasterGuiForm (GetMasterGuiForm);
				object[] args = {};
				return Invoke(callback, args) as IGuiForm;
			}
			return m_masterGuiForm;	
		}

		//---------------------------------------
		// IGuiForm interface
		//---------------------------------------
		public string Caption
		{
			get { return (m_guiForms[0] as GuiForm).Caption; }
			set { (m_guiForms[0] as GuiForm).Caption = value; }
		}
		public Point Location
		{
			get { return (m_guiForms[0] as GuiForm).Location; }
			set { (m_guiForms[0] as GuiForm).Location = value; }
		}
		public Size MinimumSize
		{
			get { return (m_guiForms[0] as GuiForm).MinimumSize; }
			set { (m_guiForms[0] as GuiForm).MinimumSize = value; }
		}
		public Size Size
		{
			get { return (m_guiForms[0] as GuiForm).Size; }
			set { (m_guiForms[0] as GuiForm).Size = value; }
		}
		public string StartMode
		{
			get { return (m_guiForms[0] as GuiForm).StartMode; }
		}
		public string CurrentMode
		{
			get { return (m_guiForms[0] as GuiForm).CurrentMode; }
		}		
		public void LoadMode (string i_mode) { (m_guiForms[0] as GuiForm).LoadMode (i_mode);	}
		public void SaveMode () { (m_guiForms[0] as GuiForm).SaveMode (); }

		public Guid Id
		{
			get
			{
				if (InvokeRequired == true)
				{
					Delegate_getId callback = new Delegate_getId (getId);
					object[] args = {};
					return (Guid) Invoke(callback, args);
				}
				return  m_frameworkId;
			}
		}
		public object Tag
		{
			get 
			{ 
				if (InvokeRequired == true)
				{
					Delegate_getTag callback = new Delegate_getTag (getTag);
					object[] args = {};
					return Invoke(callback, args);
				}
				return m_tag;
			}
			set 
			{
				if (InvokeRequired == true)
				{
					Delegate_setTag callback = new Delegate_setTag (setTag);
					object[] args = { value };
					Invoke(callback, args);
					return;
				}
				m_tag = value;
			}
		}
		public Icon AppIcon
		{
			get 
			{ 
				if (InvokeRequired == true)
				{
					Delegate_getAppIcon callback = new Delegate_getAppIcon (getAppIcon);
					object[] args = {};
					return (Icon) Invoke(callback, args);
				}
				return m_icon;
			}
		}
		/// <summary>
		/// Copies the default config over the current one first, then asks every form to reset its
		/// modes.
		/// </summary>
		public void ResetAllModes()
		{
			if (InvokeRequired == true)
			{
				Delegate_ResetAllModes callback = new Delegate_ResetAllModes (ResetAllModes);
				object[] args = {};
				Invoke(callback, args);
				return;
			}
			ResetCurrentXml ();

			foreach (GuiForm guiForm in m_guiForms)
				guiForm.ResetAllModes ();
		}
		public bool SaveWhenExit
		{
			get { return m_saveWhenExit; }
			set { m_saveWhenExit = value; } 
		}

		
		/// <summary>
		/// Returns true at once. The forms are closed later, when asyncExit on the new thread has
		/// marshalled back to the UI thread, so the return value does not mean that closing
		/// finished.
		/// </summary>
		public bool Exit ()
		{
			Thread exitThread   = new Thread (new ThreadStart (asyncExit));
			exitThread.Start ();
			return true;
		}


		private delegate void asyncExitDelegate();
		/// <summary>
		/// Each Close call goes through OnGuiFormClosing, so the master can still be kept open by a
		/// module that refuses to exit.
		/// </summary>
		public void asyncExit()
		{
			if (InvokeRequired == true)
			{
				asyncExitDelegate callback = new asyncExitDelegate (asyncExit);
				object[] args = {};
				Invoke(callback, args);
				return;
			}
		   
			foreach (GuiForm guiForm in m_guiForms)
				guiForm.Close ();
		}



		/// <summary>
		/// Returns the folder of the current config file when one is set. Otherwise it builds
		/// LocalApplicationData\Name\Version when both parts are non-empty and returns the
		/// DirectoryName of that path, which is LocalApplicationData\Name. Without app info it
		/// returns the parent of LocalApplicationData itself.
		/// </summary>
		public string GetAppUserPath()
		{
			if (InvokeRequired == true)
			{		
				Delegate_GetAppUserPath callback = new Delegate_GetAppUserPath (GetAppUserPath);
				object[] args = {};
				return Invoke(callback, args) as string;
			}

			string          pathUserLayout = null;  
			FileInfo        fileInfo;

			if (m_currentAppConfig != null)
				fileInfo = new FileInfo(m_currentAppConfig);
			else
			{
				string          rootPath       = Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData);
				IAppInfo appInfo = m_appInfoProvider.GetAppInfo();
				if (appInfo != null && appInfo.Name != null && appInfo.Name.Length > 0
					&& appInfo.Version != null && appInfo.Version.Length > 0) {
					rootPath = Path.Combine(rootPath, appInfo.Name);
					rootPath = Path.Combine(rootPath, appInfo.Version);
				}
				fileInfo = new FileInfo(rootPath);
			}
			pathUserLayout = fileInfo.DirectoryName;
			return pathUserLayout; 
		}
		public IFrameworkManager GetFrameworkManager()
		{
			if (InvokeRequired == true)
			{		
				Delegate_GetFrameworkManager callback = new Delegate_GetFrameworkManager (GetFrameworkManager);
				object[] args = {};
				return (IFrameworkManager) Invoke(callback, args);
			}
			return m_FrameworkManager; 
		}
		public IImageManager GetImageManager()
		{
			if (InvokeRequired == true)
			{		
				Delegate_GetImageManager callback = new Delegate_GetImageManager (GetImageManager);
				object[] args = {};
				return (IImageManager) Invoke(callback, args);
			}
			return m_ImageManager; 
		}
		public IMessageDispatcher GetMessageDispatcher()
		{
			if (InvokeRequired == true)
			{		
				Delegate_GetMessageDispatcher callback = new Delegate_GetMessageDispatcher (GetMessageDispatcher);
				object[] args = {};
				return (IMessageDispatcher) Invoke(callback, args);
			}
			return m_MessageDispatcher; 
		}
		public ITreeControl GetTreeControl()
		{
			if (InvokeRequired == true)
			{		
				Delegate_GetTreeControl callback = new Delegate_GetTreeControl (GetTreeControl);
				object[] args = {};
				return (ITreeControl) Invoke(callback, args);
			}
			return m_TreeControl;  
		}
		public IViewManager GetViewManager()
		{
			if (InvokeRequired == true)
			{		
				Delegate_GetViewManager callback = new Delegate_GetViewManager (GetViewManager);
				object[] args = {};
				return (IViewManager) Invoke(callback, args);
			}
			return m_ViewManager;  
		}

		public ICommandManager GetCommandManager()
		{
			if (InvokeRequired == true)
			{		
				Delegate_GetCommandManager callback = new Delegate_GetCommandManager (GetCommandManager);
				object[] args = {};
				return (ICommandManager) Invoke(callback, args);
			}
			return m_BarManager;  
		}

		private delegate object QueryInterfaceDelegate(Guid i_moduleId, Type i_interfaceType);
		/// <summary>
		/// Returns null unless the module with this id exists and implements IModule2; otherwise
		/// the module decides what it returns.
		/// </summary>
		public object QueryInterface(Guid i_moduleId , Type i_interfaceType)
		{
			if (InvokeRequired == true)
			{
				QueryInterfaceDelegate callback = new QueryInterfaceDelegate (QueryInterface);
				object[] args = { i_moduleId,  i_interfaceType };
				return Invoke(callback, args);
			}
			object retObj = null;

			guiFramework.shared.module.IModule2 module = m_Modules[i_moduleId] as guiFramework.shared.module.IModule2;
			if (module != null)
				retObj = module.OnQueryInterface (i_interfaceType);

			return retObj;
		}
		public IPlugins GetPlugins()
		{
			if (InvokeRequired == true)
			{
				Delegate_GetPlugins callback = new Delegate_GetPlugins (GetPlugins);
				object[] args = {};
				return (IPlugins) Invoke(callback, args);
			}
			return m_Plugins;
		}

        public IGuiPersistent GuiPersistent
        {
            get
            {
                if (InvokeRequired == true)
                {		
                    Delegate_getGuiPersistent callback = new Delegate_getGuiPersistent (getGuiPersistent);
                    object[] args = {};
                    return (IGuiPersistent) Invoke(callback, args);
                }
                return m_guiPersistent; 
            }
        }
		/// <summary>
		/// The paint style is stored on the shared bar and docking controller, so it applies to
		/// every bar and dock panel using the default controller.
		/// </summary>
		public string PaintStyleName
		{
			get
			{
                if (InvokeRequired == true)
				{
					Delegate_getPaintStyleName callback = new Delegate_getPaintStyleName (getPaintStyleName);
					object[] args = {};
					return (string) Invoke(callback, args);
				}
		       return m_defaultBarAndDockingController.Controller.PaintStyleName;
			}
			set
			{
                if (InvokeRequired == true)
				{
					Delegate_setPaintStyleName callback = new Delegate_setPaintStyleName (setPaintStyleName);
					object[] args = { value };
					Invoke(callback, args);
					return;
			    }
                m_defaultBarAndDockingController.Controller.PaintStyleName = value;
				UpdateNavBarsStyle();
			}
		}

		/// <summary>
		/// Navigation bars follow the default look and feel only while the paint style is named
		/// "Default".
		/// </summary>
		private void UpdateNavBarsStyle() {
			foreach (GuiForm guiForm in m_guiForms)
			{
				FWNavBarControl navBarRegion = guiForm.GetRegionManager().GetNavBarRegion() as FWNavBarControl;
				navBarRegion.LookAndFeel.UseDefaultLookAndFeel = (PaintStyleName == "Default");
			}
		}
		public string SkinName
		{
			get
			{
                if (InvokeRequired == true)
				{
					Delegate_getSkinName callback = new Delegate_getSkinName (getSkinName);
					object[] args = {};
					return (string) Invoke(callback, args);
				}
		        return m_defaultLookAndFeel.LookAndFeel.SkinName;
			}
			set
			{ 
                if (InvokeRequired == true)
				{
					Delegate_setSkinName callback = new Delegate_setSkinName (setSkinName);
					object[] args = { value };
					Invoke(callback, args);
					return;
			    }
                m_defaultLookAndFeel.LookAndFeel.SkinName = value;
			}
		}

		/// <summary>
		/// Disables forms directly without touching m_ModalDialogDepth, so a later ReleaseModal
		/// that reaches zero re-enables them.
		/// </summary>
		public void DisableAll()
		{
			if (InvokeRequired == true)
			{
				Delegate_DisableAll callback = new Delegate_DisableAll (DisableAll);
				object[] args = {};
				Invoke(callback, args);
				return;
			}
			foreach (GuiForm guiForm in m_guiForms)
				guiForm.Enabled = false;
		}
		public void EnableAll()
		{
			if (InvokeRequired == true)
			{
				Delegate_EnableAll callback = new Delegate_EnableAll (EnableAll);
				object[] args = {};
				Invoke(callback, args);
				return;
			}
			foreach (GuiForm guiForm in m_guiForms)
				guiForm.Enabled = true;
		}

		/// <summary>
		/// An argument starting with "-" becomes a key, and the next argument is its value unless
		/// that one also starts with "-". For example, {"-app","Demo","-quiet","file"} gives
		/// app="Demo", quiet="" and ""="file". Repeated keys and several bare arguments keep only
		/// the last value.
		/// </summary>
		public static Hashtable ProcessCommandLine(string [] i_args)
		{
			Hashtable hash = new Hashtable();
			for (int i = 0; i < i_args.Length; ++i)
			{
				string key = i_args[i];
				if (key.StartsWith("-"))
				{
					string value = string.Empty;
					key = key.Substring(1);
					if (i + 1 < i_args.Length && !i_args[i + 1].StartsWith("-"))
						value = i_args[++i];
					hash[key] = value;
				}
				else
				{
					hash[string.Empty] = i_args[i];
				}
			}
			return hash;
		}

		public bool IsClosing
		{
			get { return m_Closing; }
		}
		/// <summary>
		/// Each of these three broadcasts reaches only the modules that implement
		/// IMultiFrameworkModule, in key order.
		/// </summary>
		public void OnFrameworkCreated (Guid i_id)
		{
			for (int i = 0; i < m_Modules.Count; ++i)
			{
				IMultiFrameworkModule module = m_Modules[m_Modules.GetKeyAt(i)] as IMultiFrameworkModule;
				if (module != null)
					module.OnFrameworkCreated(i_id);
			}
		}
		public void OnFrameworkRemoved (Guid i_id)
		{
			for (int i = 0; i < m_Modules.Count; ++i)
			{
				IMultiFrameworkModule module = m_Modules[m_Modules.GetKeyAt(i)] as IMultiFrameworkModule;
				if (module != null)
					module.OnFrameworkRemoved(i_id);
			}
		}
		public void OnFrameworkCaptionChanged (Guid i_id)
		{
			for (int i = 0; i < m_Modules.Count; ++i)
			{
				IMultiFrameworkModule module = m_Modules[m_Modules.GetKeyAt(i)] as IMultiFrameworkModule;
				if (module != null)
					module.OnFrameworkCaptionChanged(i_id);
			}
		}

		/// <summary>
		/// Restores the master form from the minimised state first, because activating a minimised
		/// window leaves it minimised.
		/// </summary>
		public void Activate ()
		{
			GuiForm form = m_guiForms[0] as GuiForm;
			if (form.WindowState == FormWindowState.Minimized)
				form.WindowState = FormWindowState.Normal;
			form.Activate();
		}


		private int   getCommandBarCount()
		{
			FWFormCommandManager formCommandManager = (m_guiForms[0] as GuiForm).GetFormCommandManager() as FWFormCommandManager;  
			return formCommandManager.Bars.Count;
		}
		/// <summary>
		/// A null bar asks whether the master form has a main menu; otherwise the bar must be one
		/// of that form's command bars.
		/// </summary>
		private bool exists(guiFramework.shared.framework.ICommandBar i_bar, ICommandGroup i_group, ICommand i_command)
		{
			FWFormCommandManager formCommandManager = (m_guiForms[0] as GuiForm).GetFormCommandManager () as FWFormCommandManager;  
			bool exists = false;
			if (i_bar == null)
				exists = (formCommandManager.MainMenu != null);
			else 
			{
				foreach (object bar in formCommandManager.Bars)
					if (bar == i_bar)
					{
						exists = true;
						break;
					}
			}

			return exists;
		}

		/// <summary>
		/// Returning true lets the close go ahead. For the master, the layout is saved once, then
		/// every module is asked through OnPreExit; one refusal clears m_Closing and cancels the
		/// close. A non-master form is never closed here: its navigation groups move to the master,
		/// it is cleared and hidden, it is removed from m_guiForms, and false is returned.
		/// </summary>
		internal bool OnGuiFormClosing (GuiForm i_guiForm)
		{
			if (m_masterGuiForm == i_guiForm)
			{
				// Only the first closing attempt saves, so a retry after a veto does not save
				// again.
				if (!m_Closing)
					SaveFile();

				m_Closing = true;

				for (int i = 0; i < m_Modules.Count; ++i)
				{
					IModule module = m_Modules[m_Modules.GetKeyAt(i)] as IModule;
					if (module != null && !module.OnPreExit())
					{
						m_Closing = false;
						return false;
					}
				}
			}
			else
			{
				// During shutdown, the other forms close without handing their groups over.
				if (m_Closing)
					return true; 

				FWNavBarControl navBarMaster = m_masterGuiForm.GetRegionManager().GetNavBarRegion() as FWNavBarControl;
				FWNavBarControl navBarSlave  = i_guiForm.GetRegionManager().GetNavBarRegion() as FWNavBarControl;
				// The slave's modes are saved before its groups are moved. Each group is rebuilt
				// on the master, with its panel, wrapper map and settings, and then removed from
				// the slave until none are left.
				if (navBarSlave.Groups.Count > 0)
				{
					i_guiForm.SaveMode ();
					while (navBarSlave.Groups.Count > 0)
					{
						FWNavBarGroup grpSlave = navBarSlave.Groups[0] as FWNavBarGroup;
						FWNavBarGroup  grpMaster = navBarMaster.CreateNavButton() as FWNavBarGroup;
						navBarMaster.AddNavButton (grpMaster);

						grpMaster.ImageId              = grpSlave.ImageId ;
						grpMaster.Caption             = grpSlave.Caption ;
						grpMaster.m_tearOff            = grpSlave.m_tearOff ;
						grpMaster.m_ActiveButtonChanged       = grpSlave.m_ActiveButtonChanged ;
						grpMaster.m_wrapperMap = grpSlave.m_wrapperMap ;
						grpMaster.SetChild (grpSlave.m_panel, true);
						grpMaster.m_savedGuiForm = grpSlave.m_savedGuiForm ;

						navBarSlave.RemoveNavButton (grpSlave);
					}
				}
				i_guiForm.ClearAll ();
				i_guiForm.m_currentMode = "";
				i_guiForm.Hide();

				for (int i = 0; i < m_guiForms.Count; ++i)
					if (m_guiForms[i] == i_guiForm)
					{
						m_guiForms.RemoveAt(i);
						break;
					}
				return false;
			}
			return true;
		}
		/// <summary>
		/// Only the master's final close notifies modules, removes this framework from its manager
		/// and saves the persistent store.
		/// </summary>
		internal void OnGuiFormClosed (GuiForm i_guiForm)
		{
			if (m_masterGuiForm == i_guiForm)
			{
				for (int i = 0; i < m_Modules.Count; ++i)
				{
					IModule module = m_Modules[m_Modules.GetKeyAt(i)] as IModule;
					if (module != null)
						module.OnExit();
				}
				if (m_FrameworkManager != null)
					m_FrameworkManager.RemoveGuiFramework (m_frameworkId);

				m_guiPersistent.Save ();
			}
		}

		/// <summary>
		/// Marshalling depends on the first form's thread. With no forms at all, callers run
		/// directly on the current thread.
		/// </summary>
		public bool InvokeRequired
		{
			get 
			{ 
				if (m_guiForms.Count == 0)
					return false;
				else 
					return (m_guiForms[0] as GuiForm).InvokeRequired; 
			}
		}
		/// <summary>
		/// Returns null when there are no forms, when the first form is being or has been disposed,
		/// or when the call throws, since exceptions are caught here.
		/// </summary>
		public object Invoke(Delegate i_callback, params object[] i_args)
		{
			try
			{
				if (m_guiForms.Count == 0)
					return null;
				Control ctrl = m_guiForms[0] as Control;
				if( ctrl.Disposing || ctrl.IsDisposed)
					return null;

				return ctrl.Invoke (i_callback, i_args);
			}
			catch (Exception )
			{}
			return null;
		}
		/// <summary>
		/// Same copy-and-clear-ReadOnly step as in Init, skipped when either path is missing.
		/// </summary>
		internal void ResetCurrentXml ()
		{
			if (m_defaultAppConfig == null || m_currentAppConfig == null)
				return;
			File.Copy( m_defaultAppConfig, m_currentAppConfig, true);
			FileAttributes newAttributes = File.GetAttributes(m_currentAppConfig);
			newAttributes &= ~FileAttributes.ReadOnly;
			File.SetAttributes(m_currentAppConfig, newAttributes); 
		}

		/// <summary>
		/// Calls nest: after two Acquire calls, one Release leaves the depth at 1 and the forms
		/// disabled, and the second brings it to 0 and enables them. Extra releases keep the depth
		/// at 0.
		/// </summary>
		internal void AcquireModal()
		{
			m_ModalDialogDepth++;
			foreach (GuiForm guiForm in m_guiForms)
				guiForm.Enabled = false;
		}
		internal void ReleaseModal()
		{
			if (m_ModalDialogDepth > 0)
				m_ModalDialogDepth--;
			if (m_ModalDialogDepth == 0)
			{
				foreach (GuiForm guiForm in m_guiForms)
					guiForm.Enabled = true;
			}
		}
		

		/// <summary>
		/// Keeps a single wrapper handle for the whole framework and marshals to the UI thread like
		/// the other members.
		/// </summary>
		public void SetWrapperObj(guiFramework.shared.module.IModule i_module, nint i_wrapperObj)
		{
			if (InvokeRequired == true)
			{
				Delegate_SetWrapperObj callback = new Delegate_SetWrapperObj(SetWrapperObj);
				object[] args = { i_module, i_wrapperObj };
				Invoke(callback, args);
			}
			else
				m_wrapperObj = i_wrapperObj;
		}
		public nint GetWrapperObj(guiFramework.shared.module.IModule i_module)
		{
			if (InvokeRequired == true)
			{
				Delegate_GetWrapperObj callback = new Delegate_GetWrapperObj(GetWrapperObj);
				object[] args = {i_module};
				return (nint)Invoke(callback, args);
			}
			else
				return m_wrapperObj;
		}



		public IAppInfoProvider GetAppInfoProvider ()
		{
			return m_appInfoProvider;
		}
		/// <summary>
		/// Copies the app, ver and path entries into an AppInfo when present; missing keys leave
		/// those fields unset.
		/// </summary>
		public static IAppInfo parseAppInfo (Hashtable i_cmdLineParams)
		{
			AppInfo appInfo = new AppInfo();
			if (i_cmdLineParams.ContainsKey(ARG_APP_NAME))
			     appInfo.Name    = i_cmdLineParams [ARG_APP_NAME].ToString ();
			if (i_cmdLineParams.ContainsKey(ARG_APP_VERSION))
			     appInfo.Version = i_cmdLineParams [ARG_APP_VERSION].ToString ();
			if (i_cmdLineParams.ContainsKey(ARG_APP_PATH))
			     appInfo.Path    = i_cmdLineParams [ARG_APP_PATH].ToString ();

			return appInfo;
		}

		/// <summary>
		/// Private targets for the Invoke calls above. Each simply re-enters the public member,
		/// which then runs on the UI thread.
		/// </summary>
		private Guid getId() { return Id; }
		private object getTag() { return Tag; }
		private void setTag(object i_Tag) { Tag = i_Tag; }
		private object getAppIcon() { return AppIcon; }
		private IGuiPersistent getGuiPersistent() { return m_guiPersistent; }
		private string getPaintStyleName() { return PaintStyleName; }
		private void setPaintStyleName(string i_style) { PaintStyleName = i_style; }
		private string getSkinName() { return SkinName; }
		private void setSkinName(string i_name) { SkinName = i_name; }

        /// <summary>
        /// Delegate types that match the signatures passed to Invoke when a member is called off
        /// the UI thread.
        /// </summary>
        private delegate IGuiForm Delegate_CreateGuiForm();
        private delegate void Delegate_DisableAll();
        private delegate void Delegate_EnableAll();
        private delegate IGuiForm Delegate_GetActiveGuiForm();
        private delegate string Delegate_GetAppUserPath();
        private delegate ICommandManager Delegate_GetCommandManager();
        private delegate IFrameworkManager Delegate_GetFrameworkManager();
        private delegate IImageManager Delegate_GetImageManager();
        private delegate IGuiForm Delegate_GetMasterGuiForm();
        private delegate IMessageDispatcher Delegate_GetMessageDispatcher();
        private delegate IPlugins Delegate_GetPlugins();
        private delegate ITreeControl Delegate_GetTreeControl();
        private delegate IViewManager Delegate_GetViewManager();
        private delegate nint Delegate_GetWrapperObj(guiFramework.shared.module.IModule i_module);
        private delegate void Delegate_ResetAllModes();
        private delegate void Delegate_SetWrapperObj(guiFramework.shared.module.IModule i_module, nint i_wrapperObj);
        private delegate object Delegate_getAppIcon();
        private delegate IGuiPersistent Delegate_getGuiPersistent();
        private delegate Guid Delegate_getId();
        private delegate string Delegate_getPaintStyleName();
        private delegate string Delegate_getSkinName();
        private delegate object Delegate_getTag();
        private delegate void Delegate_setPaintStyleName(string i_style);
        private delegate void Delegate_setSkinName(string i_name);
        private delegate void Delegate_setTag(object i_Tag);
    }
}
