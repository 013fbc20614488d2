/*
 * Hosts a stack-management module inside a GUI framework: it sets up shared state, builds and
 * wires menus and toolbars, and keeps them in step with the connection and the tree selection.
 * Init sets up static resources and plugin types, the framework reference, and the view, tree,
 * dispatcher, optional log and remote contexts. AfterModeLoaded then builds the commands, binds
 * each one to a CmdDispatcher handler or a local handler, and docks the tree panel. OnMessage and
 * ForceCommandsCreation point the remote context at a server, session or test. UpdateCommandUI is
 * called after each such change to re-enable commands from the current state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using guiFramework.shared.framework;
using guiFramework.shared.module;
using valdelin.clcs;

namespace valdelin.sm {

    [Guid("2F2505D4-36F8-46ca-96E6-68CF5C4F6E99")]
    public class StackManagerPlugin : IModule2 {
        /// <summary>
        /// Read by buildCommands to decide whether the start, stop and cancel test commands and the
        /// extra toolbar buttons are added, so it must be set before AfterModeLoaded runs.
        /// </summary>
        bool m_StandAlone;
        RemoteContext m_context    = null;
        CmdDispatcher m_dispatcher = null;
        ViewContext   m_view       = null;
        TreeContext   m_tree       = null;
        LogContext    m_log        = null;
        /// <summary>
        /// When true, buildCommands adds the right-docked dialog toolbar; set from the constructor
        /// or from the "DialogMode" command-line key in Init.
        /// </summary>
        bool          m_dialog     = false;

        /// <summary>
        /// All command fields stay null until buildCommands runs in AfterModeLoaded;
        /// UpdateCommandUI tests m_cmdOpen for null to detect this.
        /// </summary>
        internal ICommandGroup m_grpFile     = null;
        internal ICommand      m_cmdOpen     = null;
        internal ICommand      m_cmdSave     = null;
        internal ICommand      m_cmdSaveAs   = null;
        internal ICommand      m_cmdExport   = null;
        internal ICommand      m_cmdImport   = null;
        internal ICommand      m_cmdAppend   = null;
        internal ICommand      m_cmdPrint    = null;
        internal ICommand      m_cmdBarPrint = null;
        internal ICommand      m_cmdExit     = null;

        internal ICommandGroup m_grpEdit     = null;
        internal ICommand      m_cmdAddGroup = null;
        internal ICommand      m_cmdRemove   = null;
        internal ICommand      m_cmdRename   = null;
        internal ICommand      m_cmdEditForm = null;

        internal ICommandGroup m_grpView            = null;
        internal ICommand      m_cmdProps           = null;
        internal ICommand      m_cmdConfiguredProps = null;
        internal ICommand      m_cmdStartTest       = null;
        internal ICommand      m_cmdStopTest        = null;
        internal ICommand      m_cmdCancelTest      = null;
        internal ICommand      m_cmdRefresh         = null;
        internal ICommandGroup m_grpDockableViews   = null;
        internal ICommand      m_cmdTreeView        = null;
        internal ICommand      m_cmdLogView         = null;

        ICommandGroup          m_grpStack    = null;
        internal ICommand      m_cmdPorts    = null;
        internal ICommand      m_cmdConfig   = null;
        internal ICommand      m_cmdDeconfig = null;
        internal ICommand      m_cmdValidate = null;

        /// <summary>
        /// Dialog commands have their own ids but are bound in bindCommands to the same dispatcher
        /// handlers as the main commands, so both trigger the same actions.
        /// </summary>
        internal ICommand      m_cmdDlgPorts    = null;
        internal ICommand      m_cmdDlgConfig   = null;
        internal ICommand      m_cmdDlgDeconfig = null;
        internal ICommand      m_cmdDlgOk       = null;
        internal ICommand      m_cmdDlgCancel   = null;
        internal ICommand      m_cmdDlgHelp     = null;
        internal ICommand      m_cmdLog         = null;

        public StackManagerPlugin() {
            m_context = new RemoteContext(this);
        }
        public StackManagerPlugin(bool i_dialog) {
            m_context = new RemoteContext(this);
            m_dialog  = i_dialog;
        }
        //******************************************************************
        //implements IModule
        //******************************************************************
        //
        // IModule Methods
        //
        public Guid GetId() {
            // Reads the GuidAttribute on the runtime type; bindCommands passes the result as the
            // owner id in every SetOnCommand call.
            GuidAttribute attribute = (GuidAttribute) Attribute.GetCustomAttribute(GetType(),typeof(GuidAttribute));
            string guid = attribute.Value;
            return new Guid(guid);
        }
        public enum Options {
            eNone      = 0,
            eLogWindow = 1,
        }
        public void LogEntry(string message) {
            // Messages are dropped without error when no log window was created in Init.
            if (m_log != null) {
                m_log.NewText(message);
            }
        }
        Form getParentForm() {
            // Walks up the parent chain from the view's parent control and stops at the first
            // Form; the result is null if no ancestor is a Form.
            Control tmp = m_view.View.Parent;

            while (tmp != null && (! (tmp is Form))) {
                tmp = tmp.Parent;
            }

            return tmp as Form;
        }
        void setMainWindowIcon() {
            Form mainWindow = getParentForm();

            // No icon is set when the view is not yet hosted in a form.
            if (mainWindow != null) {
                mainWindow.Icon = AppIcon.GetAppIcon();
            }
        }
        /// <summary>
        /// Order matters here: static resources and plugin types come first, then the framework
        /// reference that FWFactory calls use, then the contexts. The command-line flags are
        /// applied before anything reads them.
        /// </summary>
        public bool Init(IFramework i_framework, Hashtable i_params, Hashtable i_CommandLines) {
            // Resource strings & images
            InitStaticOnce();

            // Set the static framework ref
            FWFactory.SetFramework(i_framework);

            // Only the presence of the key counts, not its value; it can switch dialog mode on but
            // never off.
            if (i_CommandLines.Contains("DialogMode"))
                m_dialog = true;

            if (i_CommandLines.Contains("StandAlone"))
                StandAlone = true;

            // View initialization
            m_view = new ViewContext(this);

            // tree initialization
            m_tree = new TreeContext( this, (string)i_params["NetCategories"], (string)i_params["NetCategoryNames"] );

            // command manager initialization
            m_dispatcher = new CmdDispatcher(this);

            // if Log command line specified, open it!
            if (i_CommandLines.Contains("LogWindowHeightPixels") && int.Parse((string)i_CommandLines["LogWindowHeightPixels"])>0)
                m_log = new LogContext (this);

            // Connects only when not already connected and "AutoConnect" is present.
            if (!m_context.Connected && i_CommandLines.Contains("AutoConnect"))
                m_context.Connect();

            // initialize the tree
            m_tree.RefreshRoot();
            // If the commands have not been built yet, the null guard in UpdateCommandUI makes
            // this call do nothing.
            UpdateCommandUI();
            return true;
        }
        private static ArrayList getPlugins (string i_directory) {
            // Collects each direct subfolder that holds a "plugin.manifest" file; folders without
            // one are skipped, and a missing base directory makes Directory.GetDirectories throw.
            ArrayList result = new ArrayList ();
            foreach (string dir in Directory.GetDirectories(i_directory)) {
                string dummy = dir;
                string path = dummy + "/plugin.manifest";
                if (File.Exists(path)) {
                    result.Add (dir);
                }
            }
            return result;
        }
        private static string getPluginName (string location) {
            // The folder's own name, the last part of the path Directory.GetDirectories returns.
            string result = Path.GetFileName (location);
            return result;
        }
        private static string getPluginNameFromManifest (string location) {
            // Reads the whole manifest as text and parses it as XML; only the direct child
            // elements of the root are examined.
            string path = location + "\\plugin.manifest";
            TextReader tr = new StreamReader(path);
            string xml = tr.ReadToEnd();

            XmlDocument doc = new XmlDocument ();
            // With a null resolver the parser does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            doc.LoadXml (xml);
            XmlElement root = doc.DocumentElement;

            // Stays empty when the root has no "Type" child; when there are several, the last one
            // wins because the loop keeps overwriting.
            string result = "";
            for (XmlNode n = root.FirstChild; n != null; n = n.NextSibling) {
                if (n.NodeType == XmlNodeType.Element) {
                    XmlElement e = (XmlElement) n;
                    switch (e.Name) {
                        case "Type":
                            result = e.InnerText;
                            break;
                        default:
                            break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Finds the plugin folder relative to the directory of the running assembly and tries to
        /// resolve one type per plugin folder.
        /// </summary>
        private static void loadPlugins () {
            Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            // CodeBase is a URI, so it goes through Uri.LocalPath to get a file-system path before
            // the directory name is taken.
            Uri uri = new Uri(a.CodeBase);
            string path = Path.GetDirectoryName(uri.LocalPath);
            
            string pluginDirectory = Path.Combine(path,"../../data/stackelementplugins");
            // This call is outside the try block, so a missing plugin directory throws out of
            // InitStaticOnce rather than being shown per plugin.
            ArrayList plugins = getPlugins (pluginDirectory);

            foreach (string location in plugins) {
                try {
                    string pluginName = getPluginName (location);
                    // The folder name is tried first as a known type name; the manifest and
                    // assembly are read only when that lookup returns null.
                    Type t = TypeTranslator.GetType (pluginName);
                    if (t == null) {
                        string pluginNameFromManifest = getPluginNameFromManifest (location);
                        // The type name gets the namespace of TypeTranslator; the assembly file
                        // name is the manifest Type plus "-clcs.dll" inside the plugin folder. For
                        // a manifest Type "Abc", it loads "<folder>/Abc-clcs.dll" and looks up
                        // "<TypeTranslator namespace>.Abc".
                        string tn = typeof (TypeTranslator).Namespace + "." + pluginNameFromManifest;
                        string fileName = location + "/" + pluginNameFromManifest + "-clcs.dll";
                        Assembly a1 = Assembly.LoadFrom (fileName);
                        // With throwOnError true, a missing type throws and reaches the catch
                        // instead of leaving t null.
                        t  = a1.GetType (tn, true);
                    }
                } catch (Exception e) {
                    // Each plugin fails on its own: the error is shown and the loop goes on to the
                    // next folder.
                    MiscUtil.ShowException (null, e);
                }
            }
        }
        public void Ready() {
        }
        public bool OnPreExit() {
            return true;
        }
        public void OnExit() {
        }
        internal RemoteContext RemoteContext { 
            get {
                return m_context;
            }
        }
        internal ViewContext ViewContext { 
            get {
                return m_view;
            }
        }
        internal TreeContext TreeContext { 
            get {
                return m_tree;
            }
        }
        internal CmdDispatcher CmdDispatcher { 
            get {
                return m_dispatcher;
            }
        }
        /// <summary>
        /// Does the same work as the "Valdelin.Message.Internal" message, but takes typed arguments
        /// instead of an object array.
        /// </summary>
        public void ForceCommandsCreation ( TestServer i_testServer, Session i_session, GenericTestModel i_model ) {
            // connect to server
            m_context.Init( i_testServer, i_session, i_model );

            // The system event handler is registered only when Init created a log window, so
            // session events reach the log only in that case.
            if (m_log != null)
                m_context.Session.RegisterSystemEvent( new Session.SystemEventHandler(m_log.EventHandler)) ;

            // initialize the tree
            m_tree.RefreshRoot();
            UpdateCommandUI();
        }
        /// <summary>
        /// Dispatches on the command string; unknown commands are ignored. Any exception from bad
        /// or missing arguments is caught and written to the console, and the method returns null
        /// in every case.
        /// </summary>
        public object OnMessage(Guid i_Sender, string i_Command, params object[] i_Args) {
            try {
                switch (i_Command) {
                    // The arguments are cast with "as", so an argument of the wrong type becomes
                    // null instead of throwing at the cast.
                    case "Valdelin.Message.Internal" :
                        // connect to server
                        m_context.Init( i_Args[0] as TestServer, i_Args[1] as Session, i_Args[2] as GenericTestModel );

                        if (m_log != null)
                            m_context.Session.RegisterSystemEvent( new Session.SystemEventHandler(m_log.EventHandler)) ;

                        // initialize the tree
                        m_tree.RefreshRoot();
                        UpdateCommandUI();
                        break;
                    case "Valdelin.Message.SetTestServer" : {
                        string host = i_Args[0].ToString();
                        // The port goes through ToString before conversion, so a string such as
                        // "8080" and a boxed integer both work; a non-numeric value throws and is
                        // caught below.
                        int port = System.Convert.ToInt32(i_Args[1].ToString());

                        // set our session to the one provided as a message
                        m_context.Init( host, port );
                        UpdateCommandUI();
                        break;
                    }

                    case "Valdelin.Message.SetTest" : {
                        // set the test id
                        m_context.SetTest(System.Convert.ToInt64(i_Args[0].ToString()));
                        // Commands are re-enabled before the tree is refreshed here, unlike the
                        // Internal case, which refreshes first.
                        UpdateCommandUI();
                        m_tree.RefreshRoot();
                        break;
                    }
                    case "Valdelin.Message.SetSession" : {
                        // set the session id
                        m_context.SetSession(System.Convert.ToInt64(i_Args[0].ToString()));
                        UpdateCommandUI();
                        break;
                    }

                    case "StackManager.Message.RefreshTree" : {
                        // client-server need an attribute change
                        m_context.Test._Invalidate () ;
                        break;
                    }
                }
            } catch (Exception e) {
                Console.WriteLine ( e ) ;
            }
            return null;
        }
        /// <summary>
        /// The static flag lets the body run only on the first call, even when several plugin
        /// instances call Init. The flag is cleared before loading, so a failed load is not
        /// retried.
        /// </summary>
        public static void InitStaticOnce() {
	          // One-time processing
            if ( ms_staticOnce ) {
                ms_staticOnce = false;
                // Load the resource strings
                ms_resources = new ResourceManager(typeof(StackManagerPlugin).Namespace + ".fwsm_Resources", Assembly.GetExecutingAssembly());
                loadPlugins ();
            }
	      }
	      //fwframClient#framework string table
	      internal static string GetString(string sKey) {
	          // The key is returned only when the lookup throws, for example before InitStaticOnce
	          // has created ms_resources. A key that is absent from a loaded resource set gives
	          // null, not the key.
	          try {
	            string str = ms_resources.GetString(sKey);
	            return str;
	          } catch { } 

	          return sKey ;
	      }
	      	
	      //fwframClient#framework images table
        internal Image GetImage(string i_image) {
            Image img = null;
            // Images are embedded resources under a "Resources." prefix, loaded relative to this
            // type; for example "Open.bmp" becomes the key "Resources.Open.bmp".
            string strKey = "Resources." + i_image;

            try {
                // Icon resources are converted to bitmaps so that callers always get an Image; all
                // other names are loaded as bitmaps.
                if (strKey.EndsWith(".ico")) {
                    Icon icon = new Icon ( GetType() , strKey ) ;
                    img = icon.ToBitmap() ;
                } else {
                    Bitmap bmp = new Bitmap(GetType(), strKey);
                    // Magenta pixels are made transparent in bitmaps only; icons keep their own
                    // transparency.
                    bmp.MakeTransparent(Color.Magenta);
                    img = bmp;
                }
            } catch (Exception ex) {
                // A missing or unreadable resource is logged and null is returned; buildCommand
                // and buildGroup then skip the image.
                Console.WriteLine( ex );
            }

            return img;
        }

        //******************************************************************
        //framework command manager initialization tools
        //******************************************************************
        //
        // build a command
        //
        ICommand buildCommand(string i_id) {
            return buildCommand(i_id, null);
        }
        ICommand buildCommand(string i_id, string i_image) {
            //create command in command manager
            ICommand cmd = FWFactory.CommandManager.CreateCommand(i_id);
	          
            // add image to image manager and set cmd image id
            if (i_image != null) {
                Image img = GetImage(i_image);
                if (img != null) {
                  // The image id comes from the command id, for example "Global.Command.Open"
                  // becomes "Global.Image.Open". An id without ".Command." is left unchanged.
                  string imgId = i_id.Replace(".Command.", ".Image.");
                  FWFactory.ImageManager.AddImage(img, imgId);
                  cmd.ImageId = imgId ;
                }
            }

            // The text and tooltip keys are the id plus ".name" and ".tooltip", for example
            // "Global.Command.Save.name".
            cmd.Text    = GetString(i_id + ".name");
            cmd.Tooltip = GetString(i_id + ".tooltip");
            return cmd;
        }

        ICommandGroup buildGroup(string i_id) {
            return buildGroup(i_id, null);
        }

        public bool StandAlone {
            get {
                return m_StandAlone;
            }
            set {
                m_StandAlone = value;
            }
        }

        /// <summary>
        /// Mirrors buildCommand for groups; every caller in this class passes no image, so only the
        /// text and tooltip are set.
        /// </summary>
        ICommandGroup buildGroup(string i_id, string i_image) {
            ICommandGroup grp = FWFactory.CommandManager.CreateCommandGroup(i_id);
	          
            // add image to image manager and set command image id
	          if (i_image != null) {
                Image img = GetImage(i_image);
                if (img != null) {
                  string imgId = i_id.Replace(".Command.", ".Image.");
                  FWFactory.ImageManager.AddImage(img, imgId);
                  grp.ImageId = imgId ;
                }
	          }
		          
		        grp.Text    = GetString(i_id + ".name");
            grp.Tooltip = GetString(i_id + ".tooltip");
            return grp;
        }
        //
        // main method to build commands used in this module
        //
        private void buildCommands() {
            // DockableViews toolbar
            ICommandBar dockbar = FWFactory.CommandManager.GetToolBar("Global.Toolbar.DockableViews");
            dockbar.Caption = "Views";

            //
            // Register images
            //
            FWFactory.ImageManager.AddImage(GetImage("hardware.bmp"),   "Stack.Image.Hardware");
            FWFactory.ImageManager.AddImage(GetImage("global.bmp"),     "Stack.Image.Global");
            FWFactory.ImageManager.AddImage(GetImage("protocol.bmp"),   "Stack.Image.Element");
            FWFactory.ImageManager.AddImage(GetImage("group.bmp"),      "Stack.Image.Group");
            FWFactory.ImageManager.AddImage(GetImage("group.bmp"),      "Global.Command.Tree");

            // File menu: Open / Save / Save As / Import / Export / exit
            m_grpFile    = buildGroup("Global.CommandGroup.File");
            m_cmdOpen    = buildCommand("Global.Command.Open",   "Open.bmp");
            m_cmdSave    = buildCommand("Global.Command.Save",   "Save.bmp");
            m_cmdSaveAs  = buildCommand("Global.Command.SaveAs");
            m_cmdImport  = buildCommand("Stack.Command.Import",  "Import.bmp");
            m_cmdExport  = buildCommand("Stack.Command.Export",  "Export.bmp");
            m_cmdAppend  = buildCommand("Stack.Command.Append",  "Append.bmp");
            m_cmdPrint   = buildCommand("Global.Command.Print",  "Print.ico");
            m_cmdBarPrint= buildCommand("Global.Command.BarPrint",  "Print.ico");
            m_cmdExit    = buildCommand("Global.Command.Exit");

            m_grpFile.Add ( m_cmdOpen );
            m_grpFile.Add ( m_cmdSave );
            m_grpFile.Add ( m_cmdSaveAs);
            m_grpFile.Add ( m_cmdImport);
            m_grpFile.Add ( m_cmdExport);
            m_grpFile.Add ( m_cmdExit, true);

            // Edit menu: Add, Delete, Rename
            m_grpEdit   = buildGroup("Global.CommandGroup.Edit");
            m_cmdAddGroup = buildCommand("Stack.Command.Add",   "AddGroup.ico");
            m_cmdRemove = buildCommand("Global.Command.Delete",     "Delete.ico");
            m_cmdRename = buildCommand("Global.Command.Rename",     "Rename.ico");
            m_cmdEditForm =  buildCommand("Stack.Command.EditForm",       "formedit.ico");

            m_grpEdit.Add ( m_cmdAddGroup );
            m_grpEdit.Add ( m_cmdRemove );
            m_grpEdit.Add ( m_cmdRename );

            // View menu : properties & tree & log
            m_grpView         = buildGroup("Global.CommandGroup.View");
            m_cmdRefresh      = buildCommand("Global.Command.Refresh",          "Refresh.ico");
            m_cmdProps        = buildCommand("Global.Command.Properties",       "Properties.ico");
            m_cmdConfiguredProps = buildCommand("Global.Command.ConfiguredProperties",       "ConfigProps.bmp");
            m_grpDockableViews= buildGroup("Global.CommandGroup.DockableViews");

            m_grpView.Add ( m_cmdProps );
            m_grpView.Add ( m_cmdConfiguredProps );
            m_grpView.Add ( m_cmdRefresh, true) ;
            m_grpView.Add ( m_grpDockableViews , true) ;

            m_cmdTreeView     = buildCommand("Global.Command.TreeView",         "TreeView.ico");
            // Check-style commands start checked; OnShowView later sets Checked to match the
            // panel's actual visibility.
            m_cmdTreeView.Style = eCommandStyle.eCheck;
            m_cmdTreeView.Checked = true;
            m_grpDockableViews.Add( m_cmdTreeView );
            // The same command object is placed both in the View menu group and on the
            // dockable-views toolbar, so its checked state shows in both places.
            dockbar.Add( m_cmdTreeView );

            m_cmdLogView = buildCommand("Global.Command.LogView", "Log.bmp");
            m_cmdLogView.Style = eCommandStyle.eCheck;
            m_cmdLogView.Checked = true;
            m_grpDockableViews.Add( m_cmdLogView );
            dockbar.Add( m_cmdLogView );

            // Stack menu: Assign Ports, Config, Deconfig, Validate, Start, Stop, Cancel
            m_grpStack = buildGroup("Stack.CommandGroup.Stack");
            m_cmdPorts      = buildCommand("Stack.Command.Ports",  "Ports.ico");
            m_cmdConfig     = buildCommand("Stack.Command.Config", "Config.bmp");
            m_cmdDeconfig   = buildCommand("Stack.Command.Deconfig", "Deconfig.bmp");
            m_cmdValidate   = buildCommand("Stack.Command.Validate", "Validate.ico");
            m_cmdStartTest  = buildCommand("Global.Command.StartTest",   "StartTest.bmp");
            m_cmdStopTest   = buildCommand("Global.Command.StopTest",   "StopTest.bmp");
            m_cmdCancelTest = buildCommand("Global.Command.CancelTest",   "CancelTest.bmp");

            m_grpStack.Add( m_cmdPorts );
            m_grpStack.Add( m_cmdConfig );
            m_grpStack.Add( m_cmdDeconfig );
            m_grpStack.Add( m_cmdValidate );
            // The test start, stop and cancel commands appear in the Stack menu only in
            // stand-alone mode, but they are still built and bound in every mode.
            if (StandAlone) { //Sr1 : remove StartTest, StopTest
                m_grpStack.Add( m_cmdStartTest, true );
                m_grpStack.Add( m_cmdStopTest );
                m_grpStack.Add( m_cmdCancelTest );
            }

            // Menubar Commands
            ICommandBar menubar = FWFactory.CommandManager.GetMenuBar();
            menubar.Add( m_grpFile );
            menubar.Add( m_grpEdit );
            menubar.Add( m_grpView );
            menubar.Add( m_grpStack );

            // Toolbar
            ICommandBar toolbar = FWFactory.CommandManager.GetToolBar("Global.Bar.File");
            toolbar.Caption = "File Toolbar";
            toolbar.Add( m_cmdOpen );
            toolbar.Add( m_cmdSave );

	          ICommandBar editbar = FWFactory.CommandManager.GetToolBar("Global.Bar.Edit");
	          editbar.Caption = "Edit Toolbar";
            editbar.Add ( m_cmdRemove );
            editbar.Add ( m_cmdRename );
            editbar.Add ( m_cmdRefresh );
            // Both property commands appear on the edit toolbar only in stand-alone mode.
            if (StandAlone) { //SR1 : enablement difference
                editbar.Add ( m_cmdConfiguredProps );
                editbar.Add ( m_cmdProps );
            }

            ICommandBar stackbar = FWFactory.CommandManager.GetToolBar("Stack.Bar.Stack");
            stackbar.Caption = "Stack Toolbar";
            stackbar.Add ( m_cmdAddGroup );
            stackbar.Add ( m_cmdPorts );
            // Outside stand-alone mode the stack toolbar holds only the add-group and
            // port-assignment buttons.
            if (StandAlone) { //SR1 : remove config, deconfig, validate, edit form, start, stop, cancel
                stackbar.Add ( m_cmdConfig );
                stackbar.Add ( m_cmdDeconfig );
                stackbar.Add ( m_cmdValidate );
                stackbar.Add ( m_cmdEditForm );
                stackbar.Add ( m_cmdStartTest, true );
                stackbar.Add ( m_cmdStopTest );
                stackbar.Add ( m_cmdCancelTest );
            }

            //
            // We build a second command manager for the dialog
            // This time because we don't want to have to scond creating the same commands we'll use the same commands
            // but we'll build new "View" command to put them in the dlg command manager
            //
            m_cmdDlgPorts      = buildCommand("StackDlg.Command.Ports");
            m_cmdDlgConfig     = buildCommand("StackDlg.Command.Config");
            m_cmdDlgDeconfig   = buildCommand("StackDlg.Command.Deconfig");
            m_cmdDlgOk         = buildCommand("StackDlg.Command.Ok");
            m_cmdDlgCancel     = buildCommand("StackDlg.Command.Cancel");
            m_cmdDlgHelp       = buildCommand("StackDlg.Command.Help");

            // Help : Shortcut F1
            m_cmdDlgHelp.ItemShortcut   = (uint)Shortcut.F1;

            m_cmdLog = buildCommand ("Stack.Command.ShowLog", "Log.bmp");

            // Bottom Menu
            if (m_dialog) {
                // Toolbar
                ICommandBar dlgToolbar = FWFactory.CommandManager.GetToolBar("Stack.Bar.Dialog");
                dlgToolbar.Dock = eDockStyle.eDockRight ;
                dlgToolbar.CanDock = eCanDockStyle.CanDockAll ;
                dlgToolbar.WholeRow = true;
                dlgToolbar.Caption = "Bottom Menu";
                dlgToolbar.Add      ( m_cmdDlgPorts );
                dlgToolbar.Add      ( m_cmdDlgOk );
                dlgToolbar.Add      ( m_cmdDlgCancel );
                dlgToolbar.Add      ( m_cmdDlgHelp );
            }
        }
        //
        // bind commands to this module's commands dispatcher
        //
        private void bindCommands() {
            // Must run after buildCommands, because it dereferences every command field, and after
            // Init, because it uses m_dispatcher.
            m_cmdAddGroup.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnAddGroup));
            m_cmdPorts.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnAssignPorts ));
            m_cmdConfig.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnConfig ));
            m_cmdDeconfig.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnDeconfig ));
            m_cmdValidate.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnValidate ));
            m_cmdOpen.SetOnCommand(GetId(),new OnCommandEvent(m_dispatcher.OnOpen));
            m_cmdSave.SetOnCommand(GetId(),new OnCommandEvent(m_dispatcher.OnSave));
            m_cmdSaveAs.SetOnCommand(GetId(),new OnCommandEvent(m_dispatcher.OnSaveAs));
            m_cmdImport.SetOnCommand(GetId(),new OnCommandEvent(m_dispatcher.OnImport));
            m_cmdAppend.SetOnCommand(GetId(),new OnCommandEvent(m_dispatcher.OnAppend));
            m_cmdExport.SetOnCommand(GetId(),new OnCommandEvent(m_dispatcher.OnExport));
            m_cmdProps.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnProperties ));
            m_cmdConfiguredProps.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnConfiguredProperties ));
            m_cmdStartTest.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnStartTest ));
            m_cmdStopTest.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnStopTest ));
            m_cmdCancelTest.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnCancelTest ));
            m_cmdRefresh.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnRefresh ));

            m_cmdRemove.SetOnCommand(GetId(),new OnCommandEvent(m_dispatcher.OnRemove));
            m_cmdRename.SetOnCommand(GetId(),new OnCommandEvent(m_dispatcher.OnRename));

            // Bound to the one-argument OnExit overload below, which closes the main form, not to
            // the parameterless framework callback.
            m_cmdExit.SetOnCommand(GetId(),new OnCommandEvent(OnExit));

            // Both view toggles share one handler, which tells them apart by command id.
            m_cmdTreeView.SetOnCommand(GetId(),new OnCommandEvent(OnShowView));
            m_cmdLogView.SetOnCommand(GetId(),new OnCommandEvent(OnShowView));

            // for Bottom Menu
            m_cmdDlgPorts.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnAssignPorts ));
            m_cmdDlgConfig.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnConfig ));
            m_cmdDlgDeconfig.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnDeconfig ));
            m_cmdDlgOk.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnOk ));
            m_cmdDlgCancel.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnCancel ));
            m_cmdDlgHelp.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnHelp ));

            m_cmdEditForm.SetOnCommand(GetId(), new OnCommandEvent(m_dispatcher.OnEditForm ));
        }

        //
        // Updates commands UI
        //
        internal void UpdateCommandUI() {
            // if not initialized yet, return.
            if (m_cmdOpen == null) return;

            // Enablement comes from the connection and the type of the selected tree object. For
            // example, when connected with a PortGroup selected: import, export, append, remove,
            // rename and both property commands are enabled; when disconnected, everything except
            // the edit-form command is disabled.
            bool  connected = m_context.Connected;
            // Read here but not used in any of the rules below.
            string category = m_tree.SelectedCategory;
            bool  portGrp   = (m_tree.SelectedObject is PortGroup);
            bool  protocol  = (m_tree.SelectedObject is StackElementPlugin);
            bool  hardware  = (m_tree.SelectedObject is HardwarePlugin);
            bool  global    = (m_tree.SelectedObject is GlobalPlugin);

            m_cmdOpen.Enabled     = connected;
            m_cmdSave.Enabled     = connected;
            m_cmdSaveAs.Enabled   = connected;
            m_cmdExport.Enabled   = connected && (portGrp || hardware || global);
            m_cmdImport.Enabled   = connected && (portGrp || hardware || global);
            m_cmdAppend.Enabled   = connected && (portGrp);
            m_cmdPrint.Enabled    = connected;
            m_cmdBarPrint.Enabled    = connected;
            m_cmdAddGroup.Enabled = connected;
            // The hardware exclusion matters only when the selected object tests as both a port
            // group or stack element and a HardwarePlugin.
            m_cmdRemove.Enabled   = connected && (portGrp || protocol) && !hardware;
            m_cmdRename.Enabled   = connected && (portGrp || protocol); 
            m_cmdProps.Enabled    = connected && (portGrp); 
            m_cmdConfiguredProps.Enabled    = connected && (portGrp); 

            m_cmdStartTest.Enabled= connected;
            m_cmdStopTest.Enabled = connected;
            m_cmdCancelTest.Enabled = connected;

            m_cmdPorts.Enabled    = connected;
            m_cmdConfig.Enabled    = connected;
            m_cmdDeconfig.Enabled  = connected;

            m_cmdValidate.Enabled  = connected;
            // Whether edit-form is enabled depends on the view's selection, not the tree's, and
            // does not depend on the connection.
            if ( m_view.Selected != null ) {
                m_cmdEditForm.Enabled = DataDrivenForm.IsEditable ( m_view.Selected );
            } else {
                m_cmdEditForm.Enabled = false;
            }
        }
        public void BeforeModeLoaded(IGuiForm i_form, string i_mode) {
        }
        /// <summary>
        /// Order matters: the icon needs the view to be hosted in a form, and binding needs the
        /// commands that buildCommands creates. The tree panel is docked last.
        /// </summary>
        public void AfterModeLoaded(IGuiForm i_form, string i_mode) {

            // create " our " mainform icon
            setMainWindowIcon(); 
            
            // build our commands and add them to command manager
            buildCommands();

            //
            // Bind commands to FWSM's dispatcher
            //
            bindCommands();

            //
            // Create tree at the left
            //
            IPanel FWSMPanel = FWFactory.ViewManager.GetPanel("Framework.DockableView.TreeControl");
            // if not found create sample view, if found set its context
            if (FWSMPanel == null) {
                // An existing panel with this id is reused; a new one wrapping the framework tree
                // control is created only when none is found.
                FWSMPanel = FWFactory.ViewManager.CreatePanel(this, FWFactory.TreeControl as Control, "Framework.DockableView.TreeControl");
            }

            // The tree control's own toolbar is hidden for this module.
            FWFactory.TreeControl.GetToolbar().Visible = false;
	          
            IDockRegion dockRegion = FWFactory.ViewManager.CreateDocRegion();
            dockRegion.Caption = "Tree View";
            dockRegion.Docking = eDockingStyle.eLeft;
            // The tree sits in a new region docked on the left, 300 wide, and is added to the
            // framework's main region.
            dockRegion.Width   = 300;

            FWFactory.ViewManager.GetMainRegion().AddChild(dockRegion, true);
            dockRegion.SetChild(FWSMPanel, true);
        }
        public void BeforeModeLoaded(string i_mode) {
        }
        public void AfterModeLoaded(string i_mode) {
        }
        public void OnGuiFormCreated(IGuiForm i_form) {
        }
  
        public void OnModulesInitialized() {
        }
        public object OnQueryInterface(Type i_type) {
            return null;
        }
        //
        // called by :
        //   bound command showview event
        //
        void OnShowView(ICommand i_command) {
            IPanel view;
            // Any command other than the tree view toggles the log panel.
            if (i_command.Id == "Global.Command.TreeView") 
                view = FWFactory.ViewManager.GetPanel("Framework.DockableView.TreeControl");
            else
                view = FWFactory.ViewManager.GetPanel("Framework.DockableView.LogContext");

            if (view != null) {
                // Toggles the panel, then reads its visibility back into Checked, so the check
                // mark follows the real state even if Show or Hide has no effect.
                if(!view.IsVisible()) view.Show(); else view.Hide();
                i_command.Checked = view.IsVisible();
            }
        }

        //
        // called by :
        //   bound command event
        void OnExit(ICommand i_command) {
            // Closes the main framework form in response to the Exit menu command.
            FWFactory.Form.Close();
        }
        /// <summary>
        /// Created once by InitStaticOnce and shared by all instances; GetString falls back to the
        /// key while it is still null.
        /// </summary>
        internal static ResourceManager ms_resources = null;    
        /// <summary>
        /// Starts true and is cleared by the first InitStaticOnce call, so the static setup runs
        /// once per process.
        /// </summary>
        static bool ms_staticOnce = true;
    }
}
