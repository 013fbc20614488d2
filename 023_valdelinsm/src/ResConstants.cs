/*
 * Defines the string keys this plugin shares with the framework and other plugins: resource
 * suffixes, image, command, command group and toolbar ids, argument names and dispatcher message
 * ids. Every member is const, so each value is compiled into any assembly that reads it, and
 * changing a value here means rebuilding those assemblies. Most ids follow a dotted scope, kind,
 * name form, and the kind part matches the infixes kPartCommandID, kPartImageID and kPartGroupID.
 */
namespace valdelin.sm
{
    /// <summary>
    /// Browser constants available for client use
    /// </summary>
    public class ResConstants
    {
        /// <summary>
        /// Only const members exist, so an instance holds no state; the public constructor just
        /// lets one be made.
        /// </summary>
        public ResConstants() {}

        // Resource id suffixes, used in XML resource file
        public const string kPartName = ".name";
        /// <summary>
        /// Appending a suffix to an id gives a resource key. For example, kCmdAddGroup + kPartName
        /// is "Stack.Command.Add.name", and kCmdAddGroup + kPartTooltip is
        /// "Stack.Command.Add.tooltip".
        /// </summary>
        public const string kPartTooltip = ".tooltip";
        public const string kPartDesc = ".desc";
        public const string kPartImage = ".image";
        public const string kPartCommandID = ".Command.";
        public const string kPartImageID = ".Image.";
        public const string kPartGroupID = ".CommandGroup.";

        /// <summary>
        /// Placing a name between this prefix and kIcoExtension gives a path of the form
        /// "Resources." + name + ".ico".
        /// </summary>
        public const string kResPath = "Resources.";
        public const string kIcoExtension = ".ico";

        // Image Ids 
        public const string kImageHardware   = "Stack.Image.Hardware";
        /// <summary>
        /// Image ids carry the ".Image." infix held in kPartImageID.
        /// </summary>
        public const string kImageGlobal     = "Stack.Image.Global";
        public const string kImageElement    = "Stack.Image.Element";
        public const string kImageGroup      = "Stack.Image.Group";

        /// <summary>
        /// Command ids start with "Stack." for this plugin's commands and "Global." for shared ones
        /// such as Delete, Rename and Properties. The value string, not the field name, is the key,
        /// so kCmdAddGroup is "Stack.Command.Add" and kCmdRemove is "Global.Command.Delete".
        /// </summary>
        public const string kCmdAddGroup      = "Stack.Command.Add";
        public const string kCmdRemove        = "Global.Command.Delete";
        public const string kCmdRename        = "Global.Command.Rename";
        public const string kCmdExport        = "Stack.Command.Export";
        public const string kCmdImport        = "Stack.Command.Import";
        public const string kCmdAppend        = "Stack.Command.Append";
        public const string kCmdAssignPorts   = "Stack.Command.Ports";
        public const string kCmdConfig        = "Stack.Command.Config";
        public const string kCmdDeconfig      = "Stack.Command.Deconfig";
        public const string kCmdValidate      = "Stack.Command.Validate";
        public const string kCmdProps         = "Global.Command.Properties";
        public const string kCmdConfiguredProps = "Global.Command.ConfiguredProperties";
        public const string kCmdStartTest     = "Global.Command.StartTest";
        public const string kCmdStopTest      = "Global.Command.StopTest";
        public const string kCmdCancelTest    = "Global.Command.CancelTest";
        public const string kCmdRefresh       = "Global.Command.Refresh";

        public const string kCmdPrint         = "Global.Command.Print";
        public const string kCmdBarPrint      = "Global.Command.BarPrint";
        public const string kCmdOpen          = "Global.Command.Open";
        public const string kCmdSave          = "Global.Command.Save";
        public const string kCmdSaveAs        = "Global.Command.SaveAs";
        public const string kCmdExit          = "Global.Command.Exit";
        public const string kCmdEditForm      = "Stack.Command.EditForm";
        public const string kCmdTreeView      = "Global.Command.TreeView";
        public const string kCmdLogView       = "Global.Command.LogView";

        // Command Group Ids
        public const string kGrpFile          = "Global.CommandGroup.File";
        /// <summary>
        /// Group ids carry the ".CommandGroup." infix held in kPartGroupID.
        /// </summary>
        public const string kGrpEdit          = "Global.CommandGroup.Edit";
        public const string kGrpView          = "Global.CommandGroup.View";
        public const string kGrpDockableView  = "Global.CommandGroup.DockableViews";
        public const string kGrpStack         = "Stack.CommandGroup.Stack";

        //command constants
        public const string kCmdLog        = "Stack.Command.ShowLog";

        // Toolbar Ids
        public const string kBarFile          = "Global.Bar.File";
        /// <summary>
        /// Each toolbar id is paired with a readable name in the constant that follows it, such as
        /// kBarFile with "File Toolbar".
        /// </summary>
        public const string kBarFileName     = "File Toolbar";

        public const string kBarEdit         = "Global.Bar.Edit";
        public const string kBarEditName     = "Edit Toolbar";

        public const string kBarStack         = "Stack.Bar.Stack";
        public const string kBarStackName    = "Stack Toolbar";

        public const string kBarDialog         = "Stack.Bar.Dialog";
        public const string kBarDialogName    = "Bottom Menu";

   
        // Argument accepted by this client
        public const string kArgNetCategories = "NetCategories";
        /// <summary>
        /// These are names of arguments this client accepts. kDefaultCategory and
        /// kDefaultCategoryName below form a matching id and name pair of the same kind.
        /// </summary>
        public const string kArgNetCategoryNames = "NetCategoryNames";

        public const string kDefaultCategory = "Network.Config.Default";
        public const string kDefaultCategoryName = "Network Configuration";

        public const string kArgAutoConnect = "AutoConnect";
        public const string kArgDialog = "DialogMode";
        public const string kArgStandalone = "StandAlone";

        // For controlling this client from another client
        public const string kCmdDlgPorts = "StackDlg.Command.Ports";
        /// <summary>
        /// The "StackDlg." prefix keeps these ids apart from the "Stack." command ids, so
        /// kCmdDlgConfig and kCmdConfig are different keys.
        /// </summary>
        public const string kCmdDlgConfig = "StackDlg.Command.Config";
        public const string kCmdDlgDeconfig = "StackDlg.Command.Deconfig";
        public const string kCmdDlgOk = "StackDlg.Command.Ok";
        public const string kCmdDlgCancel = "StackDlg.Command.Cancel";
        public const string kCmdDlgHelp = "StackDlg.Command.Help";

        // MessageIDs
        public const string kApiMsgSetTestServer = "Valdelin.Message.SetTestServer";
        /// <summary>
        /// RemoteContext.Connect sends kApiMsgSetTestServer with host and port, then
        /// kApiMsgSetSession and kApiMsgSetTest, each with an object id as a decimal string.
        /// </summary>
        public const string kApiMsgSetTest = "Valdelin.Message.SetTest";
        public const string kApiMsgSetSession = "Valdelin.Message.SetSession";
        /// <summary>
        /// This message id uses a "StackManager." prefix, unlike the "Valdelin." messages around
        /// it.
        /// </summary>
        public const string kApiMsgRefreshTree = "StackManager.Message.RefreshTree";
        public const string kApiMsgSetInternal = "Valdelin.Message.Internal";

        // Arguments
        public const string kArgLogwindowHeight = "LogWindowHeightPixels";
    }
}
