/*
 * Provides the floating customization window of a LayoutControl, built lazily on first use and
 * kept alive between showings. InitCustomizationForm sizes the form and creates the hidden-items
 * list, an optional layout tree view and a private helper LayoutControl. CreateLayout then
 * arranges them as tab pages, adding a load/save/undo/redo command bar outside design mode.
 * Selecting a tree node selects the matching item in the owner, and the allowChangeLayoutSelection
 * and allowUpdating flags keep tree rebuilds and selection pushes from triggering each other.
 * Closing only hides the form and ends the owner's customization mode, while Dispose unhooks and
 * frees the children only if initialization finished.
 */
namespace DevExpress.XtraLayout.Customization {
	using System;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using DevExpress.XtraLayout.HitInfo;
	using DevExpress.XtraEditors;
	using System.Runtime.InteropServices;
	using DevExpress.LookAndFeel;
	using DevExpress.XtraLayout;
	using DevExpress.Utils;
	using DevExpress.Utils.Menu;
	using XtraEditors.Customization;
	using DevExpress.Utils.Controls;
	using DevExpress.XtraLayout.Utils;
	using DevExpress.XtraLayout.Localization;

	[DesignTimeVisible(false), ToolboxItem(false), ComVisible(false)]
	public class CustomizationForm : CustomizationFormBase {
		/// <summary>
		/// Displays menuCore; both are rebuilt by InitMenu, which runs during CreateLayout and
		/// again on every ShowMenuCore call.
		/// </summary>
		protected DXPopupStandardMenu menuShower;
		protected DXPopupMenu menuCore;
		protected LayoutControl ownerControlCore;
		protected LayoutTreeView treeView;
		protected LayoutControlGroup commandBarGroup;
		protected LayoutControl layoutManagerCore;
		protected HiddenItemsList hiddenItemsList;
		protected SimpleButton loadLayoutButton;
		protected SimpleButton saveLayoutButton;
		protected SimpleButton undoButton;
		protected SimpleButton redoButton;
		/// <summary>
		/// Set at the end of CreateLayout; makes later Initialize calls return early and tells
		/// Dispose whether menus, lists and subscriptions exist.
		/// </summary>
		protected bool initialized = false;
		/// <summary>
		/// Cleared while UpdateTreeView rebuilds the nodes, so AfterSelect events raised by the
		/// rebuild do not change the owner's selection.
		/// </summary>
		protected bool allowChangeLayoutSelection = true;
		/// <summary>
		/// Cleared while AfterSelectEventHandler pushes a selection into the owner, so
		/// UpdateTreeView does not rebuild the tree during that change.
		/// </summary>
		protected bool allowUpdating = true;
		/// <summary>
		/// Static, so every form instance shares one collection, loaded on first access to
		/// ImageList.
		/// </summary>
		private static ImageCollection _imageList;

		public CustomizationForm(LayoutControl owner) {
			this.ownerControlCore = owner;
		}

		protected internal LayoutControl LayoutManager {
			get { return this.layoutManagerCore; }
		}
		protected internal LayoutControl OwnerControl {
			get { return this.ownerControlCore; }
		}
		protected override string FormCaption {
			get { return LayoutLocalizer.Active.GetLocalizedString(LayoutStringId.CustomizationFormTitle); }
		}
		public override Control ControlOwner {
			get { return this.ownerControlCore; }
		}
		protected override UserLookAndFeel ControlOwnerLookAndFeel {
			get { return this.ownerControlCore.LookAndFeel; }
		}
		protected override Rectangle CustomizationFormBounds { get { return Bounds; } }
		/// <summary>
		/// Returns null; hidden items are shown by the HiddenItemsList from CreateHiddenItemsList
		/// instead.
		/// </summary>
		protected override CustomCustomizationListBox CreateCustomizationListBox() {
			return null;
		}
		protected static ImageCollection ImageList {
			get {
				// Cut from an embedded image strip into 16x16 icons; CreateCommandBarButtons uses
				// indexes 0 to 3 for load, save, undo and redo.
				if(_imageList == null) {
					_imageList = ImageHelper.CreateImageCollectionFromResources("DevExpress.XtraLayout.layout-icons.png", Assembly.GetExecutingAssembly(), new Size(16,16));
				}
				return _imageList;
			}
		}
		/// <summary>
		/// Order matters: CreateLayout places treeView and hiddenItemsList, so both must already
		/// exist, and the tree is only created when ShowLayoutTreeView is on.
		/// </summary>
		protected override void InitCustomizationForm() {
			if (this.initialized) return;
			CreateCustomizationForm();
			if(this.ownerControlCore.OptionsCustomizationForm.ShowLayoutTreeView)
				CreateTreeView();
			CreateHiddenItemsList();
			CreateLayoutManager();
			CreateLayout();
		}
		protected virtual void CreateCommandBarButtons() {
			loadLayoutButton = CreateSimpleButton();
			loadLayoutButton.Image = ImageList.Images[0];
			saveLayoutButton = CreateSimpleButton();
			saveLayoutButton.Image = ImageList.Images[1];
			undoButton = CreateSimpleButton();
			undoButton.Image = ImageList.Images[2];
			redoButton = CreateSimpleButton();
			redoButton.Image = ImageList.Images[3];
			SubscribeCommandButtonEvents();
		}
		protected virtual void SubscribeCommandButtonEvents() {
			this.loadLayoutButton.Click += new EventHandler(OnLoadLayoutButtonClick);
			this.saveLayoutButton.Click += new EventHandler(OnSaveLayoutButtonClick);
			this.undoButton.Click += new EventHandler(OnUndoButtonClick);
			this.redoButton.Click += new EventHandler(OnRedoButtonClick);
		}
		/// <summary>
		/// Each check is needed because the buttons exist only when CreateCommandBar found at least
		/// one Show*Button option enabled.
		/// </summary>
		protected virtual void UnSubscribeCommandButtonEvents() {
			if(this.loadLayoutButton != null)
				this.loadLayoutButton.Click -= new EventHandler(OnLoadLayoutButtonClick);
			if(this.saveLayoutButton != null)
				this.saveLayoutButton.Click -= new EventHandler(OnSaveLayoutButtonClick);
			if(this.undoButton != null)
				this.undoButton.Click -= new EventHandler(OnUndoButtonClick);
			if(this.redoButton != null)
				this.redoButton.Click -= new EventHandler(OnRedoButtonClick);
		}
		/// <summary>
		/// After a successful restore the undo history is reset, so undo cannot step back into
		/// states from before the load. Any exception from the dialog or the restore ends in the
		/// same message box.
		/// </summary>
		protected virtual void OnLoadLayoutButtonClick(object sender, EventArgs e) {
			if(OwnerControl != null) {
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.DefaultExt = "xml";
				openFileDialog.Filter = "XML files (*.xml)|*.xml";
				try {
					DialogResult dr = openFileDialog.ShowDialog(this);
					if(dr == DialogResult.OK) {
						OwnerControl.RestoreLayoutFromXml(openFileDialog.FileName);
						OwnerControl.UndoManager.Reset();
					}
				}
				catch {
					MessageBox.Show("file not found");
				}
			}
		}
		protected virtual void OnSaveLayoutButtonClick(object sender, EventArgs e) {
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.DefaultExt = "xml";
			saveFileDialog.Filter = "XML files (*.xml)|*.xml";
			if(OwnerControl != null) {
				DialogResult dr = saveFileDialog.ShowDialog(this);
				if(dr == DialogResult.OK) {
					OwnerControl.SaveLayoutToXml(saveFileDialog.FileName);
				}
			}
		}
		/// <summary>
		/// Returns early when the command bar was never built; otherwise each button's Enabled
		/// mirrors IsUndoAllowed or IsRedoAllowed.
		/// </summary>
		protected internal virtual void UpdateUndoRedoButtonsState() {
			if(this.undoButton == null || this.redoButton == null) return;
			if(OwnerControl.UndoManager.IsUndoAllowed)
				this.undoButton.Enabled = true;
			else
				this.undoButton.Enabled = false;
			if(OwnerControl.UndoManager.IsRedoAllowed)
				this.redoButton.Enabled = true;
			else
				this.redoButton.Enabled = false;
		}
		protected virtual void OnUndoButtonClick(object sender, EventArgs e) {
			if(OwnerControl != null)
				OwnerControl.UndoManager.Undo();
			UpdateUndoRedoButtonsState();
		}
		protected virtual void OnRedoButtonClick(object sender, EventArgs e) {
			if(OwnerControl != null)
				OwnerControl.UndoManager.Redo();
			UpdateUndoRedoButtonsState();
		}
		protected virtual SimpleButton CreateSimpleButton() {
			SimpleButton button = new SimpleButton();
			return button;
		}
		/// <summary>
		/// Returns without building anything when all four options are off. Otherwise all four
		/// buttons are created even if only some are placed, which lets the final line switch off
		/// focus on every one of them.
		/// </summary>
		protected void CreateCommandBar(TabbedGroup tGroup) {
			if(!this.ownerControlCore.OptionsCustomizationForm.ShowRedoButton
				&& !this.ownerControlCore.OptionsCustomizationForm.ShowUndoButton
				&& !this.ownerControlCore.OptionsCustomizationForm.ShowSaveButton
				&& !this.ownerControlCore.OptionsCustomizationForm.ShowLoadButton
				)
				return;
			CreateCommandBarButtons();
			Size barButtonSize = new Size(25, 25);
			// The bar is a borderless horizontal group inserted above the tabbed group inside the
			// same parent.
			commandBarGroup = (LayoutControlGroup) tGroup.Parent.AddGroup(tGroup, InsertType.Top);
			commandBarGroup.GroupBordersVisible = false;
			commandBarGroup.DefaultLayoutType =  LayoutType.Horizontal;
			if(this.ownerControlCore.OptionsCustomizationForm.ShowLoadButton) {
				LayoutControlItem itemButton = AddItemSetDefaults(barButtonSize, commandBarGroup);
				itemButton.Control = this.loadLayoutButton;
			}
			if(this.ownerControlCore.OptionsCustomizationForm.ShowSaveButton) {
				LayoutControlItem itemButton = AddItemSetDefaults(barButtonSize, commandBarGroup);
				itemButton.Control = this.saveLayoutButton;
			}
			if(this.ownerControlCore.OptionsCustomizationForm.ShowUndoButton) {
				LayoutControlItem itemButton = AddItemSetDefaults(barButtonSize, commandBarGroup);
				itemButton.Control = this.undoButton;
			}
			if(this.ownerControlCore.OptionsCustomizationForm.ShowRedoButton) {
				LayoutControlItem itemButton = AddItemSetDefaults(barButtonSize, commandBarGroup);
				itemButton.Control = this.redoButton;
			}
			loadLayoutButton.AllowFocus = saveLayoutButton.AllowFocus = redoButton.AllowFocus = undoButton.AllowFocus =false;
		}
		/// <summary>
		/// Setting MinSize and MaxSize to the same value with custom constraints fixes each button
		/// item at exactly barButtonSize, 25x25 here.
		/// </summary>
		protected LayoutControlItem AddItemSetDefaults(Size barButtonSize, LayoutControlGroup commandBarGroup) {
			LayoutControlItem item = commandBarGroup.AddItem();
			item.TextVisible = false;
			item.Padding.All = 0;
			item.Spacing.All = 1;
			item.SizeConstraintsType = DevExpress.XtraLayout.Utils.SizeConstraintsType.Custom;
			item.MinSize = item.MaxSize = barButtonSize;
			return item;
		}
		/// <summary>
		/// The hidden items page is added first, so TabPages[0], selected below, is always the
		/// hidden items page. BeginInit and EndInit bracket the whole build of the helper control.
		/// </summary>
		protected virtual void CreateLayout() {
			this.layoutManagerCore.BeginInit();
			InitLayoutManager();
			TabbedGroup group = this.layoutManagerCore.Root.AddTabbedGroup();
			CreateHiddenItemsLayout(group);
			if(this.ownerControlCore.OptionsCustomizationForm.ShowLayoutTreeView) {
				CreateTreeViewLayout(group);
			}
			// Both the command bar and the undo stack subscription are skipped when the owner is
			// in design mode.
			if(!((ILayoutControl)OwnerControl).DesignMode) {
				CreateCommandBar(group);
			}
			group.SelectedTabPage = group.TabPages[0];
			SubscribeHiddenItemsListEvents();
			SubscribeTreeViewEvents();
			SubscribeUndoStatusChangedEvent();
			this.initialized = true;
			InitMenu();
			this.layoutManagerCore.EndInit();
		}
		protected void SubscribeHiddenItemsListEvents() {
			this.hiddenItemsList.VisibleChanged += new EventHandler(ItemsVisbleChanged);
		}
		protected void CreateTreeViewLayout(TabbedGroup tGroup) {
			LayoutGroup tvGroup = tGroup.AddTabPage();
			tvGroup.Text = LayoutLocalizer.Active.GetLocalizedString(LayoutStringId.TreeViewPageTitle);
			LayoutControlItem item = (LayoutControlItem)tvGroup.AddItem();
			item.Control = this.treeView;
			item.TextVisible = false;
		}
		protected void CreateHiddenItemsLayout(TabbedGroup tGroup) {
			LayoutGroup ilGroup = tGroup.AddTabPage();
			ilGroup.Text = LayoutLocalizer.Active.GetLocalizedString(LayoutStringId.HiddenItemsPageTitle);
			LayoutControlItem item = (LayoutControlItem)ilGroup.AddItem();
			item.Control = this.hiddenItemsList;
			item.TextVisible = false;
		}
		/// <summary>
		/// The helper control fills this form, takes the owner's look and feel when one is present,
		/// and has EnableCustomizationForm turned off.
		/// </summary>
		protected void InitLayoutManager(){
			this.layoutManagerCore.Parent = this;
			((ILayoutControl)this.layoutManagerCore).EnableCustomizationForm = false;
			this.layoutManagerCore.SetControlDefaultsLast();
			this.layoutManagerCore.Root.GroupBordersVisible = false;
			if(ControlOwnerLookAndFeel != null)
				this.layoutManagerCore.LookAndFeel.Assign(ControlOwnerLookAndFeel);
			this.layoutManagerCore.Dock = DockStyle.Fill;
		}
		protected void CreateLayoutManager(){
			this.layoutManagerCore = new LayoutControl(LayoutControlRoles.customizationHelperControl);			
		}
		protected void CreateHiddenItemsList() {
			this.hiddenItemsList = new HiddenItemsList(this);
		}
		protected void CreateTreeView() {
			this.treeView = new LayoutTreeView(); 
		}
		protected void SubscribeTreeViewEvents() {
			if(this.treeView == null) return;
			this.treeView.VisibleChanged += new EventHandler(TreeViewVisibleChanged);
			this.treeView.MouseDown += new MouseEventHandler(OnShowRightButtonMenu);
			this.treeView.AfterSelect += new TreeViewEventHandler(AfterSelectEventHandler);
			this.treeView.KeyDown += new KeyEventHandler(OnTreeViewKeyDown);
			
		} 
		/// <summary>
		/// Default 250x350 at (30,30), topmost, and owned by the owner's form when it has one.
		/// Manual start position makes WinForms honour the Location set here and in
		/// CreateCustomization.
		/// </summary>
		protected void CreateCustomizationForm() {
			this.Size = new Size(250, 350);
			this.Location = new Point(30, 30);
			this.TopMost = true;
			Form f = ControlOwner.FindForm();
			if (f != null)
				f.AddOwnedForm(this);
			this.StartPosition = FormStartPosition.Manual;
		}
		protected virtual void TreeViewVisibleChanged(object sender, EventArgs ea) {
			UpdateTreeView();
		}
		void ItemsVisbleChanged(object sender, EventArgs ea) {
			UpdateContent();
		}
		/// <summary>
		/// Only the right button opens the menu; the point is in tree view client coordinates.
		/// </summary>
		protected void OnShowRightButtonMenu(object sender, MouseEventArgs e) {
			if(e.Button == MouseButtons.Right)
				ShowMenuCore(new Point(e.X, e.Y));
		}
		protected void InitMenu() {
			this.menuCore = new DXPopupMenu();
			this.menuShower = new DXPopupStandardMenu(this.menuCore);
			DXMenuItem menuItem = new DXMenuItem(LayoutLocalizer.Active.GetLocalizedString(LayoutStringId.RenameSelected));
			menuItem.Click += new EventHandler(OnRenameSelected);
			this.menuCore.Items.Add(menuItem);
		}
		/// <summary>
		/// Relies on InitMenu having added the rename item as item 0; it is disabled when nothing
		/// is selected.
		/// </summary>
		protected void UpdateMenuVerbs() {
			this.menuCore.Items[0].Enabled = !(this.treeView.SelCount == 0);
		}
		/// <summary>
		/// Builds a fresh menu, then raises the owner's tree view context menu event with hit info
		/// for the selected item. Handlers can replace or empty the menu or clear Allow, and the
		/// menu is shown only if it is non-null, allowed and has items. Nothing is shown when the
		/// selection is empty or is not a BaseLayoutItemTreeNode, such as the root node.
		/// </summary>
		protected virtual void ShowMenuCore(Point hitPoint) {
			InitMenu();
			if(this.menuShower.Menu == null) menuShower = new DXPopupStandardMenu(this.menuCore);
			UpdateMenuVerbs();
			if(this.treeView.SelCount != 0 && this.treeView.SelectedNode is BaseLayoutItemTreeNode) {
				LayoutMenuEventArgs args = new LayoutMenuEventArgs(this.menuShower.Menu, new BaseLayoutItemHitInfo(hitPoint, LayoutItemHitTest.Item, ((BaseLayoutItemTreeNode)this.treeView.SelectedNode).Item));
				((ILayoutControl)ownerControlCore).RiseShowLayoutTreeViewContextMenu(args);
				if(args.Menu == null || !args.Allow || args.Menu.Items.Count == 0) return;
				this.menuShower.Show(this.treeView, hitPoint);
			}
		}
		protected virtual void OnRenameSelected(object sender, EventArgs e) {
			this.treeView.Rename();
		}
		protected void Initialize() {
			InitCustomizationForm();
		}
		/// <summary>
		/// Ignored during a tree rebuild. Otherwise the owner's selection is cleared and only the
		/// node's item is selected, between StartChangeSelection and EndChangeSelection, and
		/// FocusHelper is asked to place that item in view.
		/// </summary>
		protected void AfterSelectEventHandler(object sender, TreeViewEventArgs ea) {
			if(!allowChangeLayoutSelection)
				return;
			BaseLayoutItemTreeNode node = ea.Node as BaseLayoutItemTreeNode;
			if(node != null) {
				this.allowUpdating = false;
				node.Item.StartChangeSelection();
				node.Item.Owner.RootGroup.ClearSelection();
				node.Item.Selected = true;
				ownerControlCore.FocusHelper.PlaceItemInfoView(node.Item);
				node.Item.EndChangeSelection();
				this.allowUpdating = true;
			}
		}
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
		}
		/// <summary>
		/// Does nothing when the tree is missing or hidden, or while a selection is being pushed.
		/// Otherwise it clears the nodes, adds a localized root node, fills it from the owner's
		/// Root group and expands everything, with AfterSelect handling switched off for the
		/// duration.
		/// </summary>
		public void UpdateTreeView() {
			if(this.treeView == null || !this.treeView.Visible) return;
			if(!allowUpdating) return;
			Initialize();
			TreeNode rootNode = new TreeNode(LayoutLocalizer.Active.GetLocalizedString(LayoutStringId.TreeViewRootNodeName));
			if (this.treeView != null) {
				this.treeView.BeginUpdate();
				this.allowChangeLayoutSelection = false;
				this.treeView.Nodes.Clear();
				this.treeView.Nodes.Add(rootNode);
				this.treeView.AddNode(this.ownerControlCore.Root, rootNode);
				this.treeView.ExpandAll();
				this.treeView.EndUpdate();
				this.allowChangeLayoutSelection = true;
			}
		}
		/// <summary>
		/// Cancelling keeps the form alive so CreateCustomization can show it again; ProcessClosing
		/// only hides it.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
			e.Cancel = true;
			ProcessClosing();
			base.OnClosing(e);
		}
		protected override void OnFormClosed() {
			ProcessClosing();
		}
		/// <summary>
		/// After Dispose the owner is null and this returns at once. Otherwise it hides the form,
		/// clears the owner's selection, leaves customization mode and returns focus to the owner.
		/// </summary>
		protected void ProcessClosing() {
			if(ownerControlCore == null) return;
			Visible = false;
			ownerControlCore.Root.ClearSelection();
			((ILayoutControl)ownerControlCore).EnableCustomizationMode = false;
			((ILayoutControl)ownerControlCore).UpdateControlsCustomization(false);
			ownerControlCore.Focus();
		}
		/// <summary>
		/// Only refreshes a visible list. It is cleared first, so a null HiddenItems collection
		/// leaves it empty rather than stale.
		/// </summary>
		public void UpdateContent() {
			if(this.hiddenItemsList == null || !this.hiddenItemsList.Visible) return;
			Initialize();
			ListHiddenItems.Items.Clear();
			if(this.ownerControlCore.HiddenItems == null)
				return;
			foreach (BaseLayoutItem item in this.ownerControlCore.HiddenItems) {
				ListHiddenItems.Items.Add(item);
			}
		}
		/// <summary>
		/// Forces initialization, so callers get the list even before the form was shown.
		/// </summary>
		public HiddenItemsList ListHiddenItems {
			get {
				if(!this.initialized) {
					this.Initialize();
				}
				return this.hiddenItemsList;
			}
		}
		/// <summary>
		/// When X is -10000, the form's bottom-right corner is aligned with the bottom-right of the
		/// owner's parent client area, then adjusted by ControlUtils.CalcLocation. Example: a
		/// 800x600 client area at screen (100,100) gives corner (900,700), minus the default
		/// 250x350 size gives (650,350).
		/// </summary>
		public virtual void CreateCustomization(Point location) {
			if (location.X == -10000) {
				location = this.ownerControlCore.Parent.PointToScreen(new Point(this.ownerControlCore.Parent.ClientRectangle.Right, this.ownerControlCore.Parent.ClientRectangle.Bottom));
				location.Offset(-this.Size.Width, -this.Size.Height);
				location = ControlUtils.CalcLocation(location, location, this.Size);
			}
			Location = location;
			Visible = true;
			ownerControlCore.Focus();
		}
		/// <summary>
		/// F2 renames the selected node, the same action as the context menu's rename item.
		/// </summary>
		protected virtual void OnTreeViewKeyDown(object sender, KeyEventArgs e){
			if(e.KeyCode == Keys.F2){
				treeView.Rename();
			}
		}
		/// <summary>
		/// Menus, subscriptions and child controls exist only after initialization, so they are
		/// released only then. The owner reference is always cleared, which makes later
		/// ProcessClosing calls return early.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(this.initialized) {
				this.menuCore.Dispose();
				this.menuShower.Dispose();
				this.initialized = false;
				UnSubscribeHiddenItemsListEvents();
				UnSubscribeCommandButtonEvents();
				UnSubscribeTreeViewEvents();
				UnsubscribeUndoStatusChangedEvent();
				if(this.hiddenItemsList != null) this.hiddenItemsList.Dispose();
				if(this.treeView != null) this.treeView.Dispose();
				this.treeView = null;
				this.hiddenItemsList = null;
				DisposeLayoutManager();
			}
			this.ownerControlCore = null;
			base.Dispose(disposing);
		}
		protected void DisposeLayoutManager(){
			if(this.layoutManagerCore != null){
				this.layoutManagerCore.Dispose();
				this.layoutManagerCore = null;		    
			}
		}
		protected void UnSubscribeHiddenItemsListEvents() {
			this.hiddenItemsList.VisibleChanged -= new EventHandler(ItemsVisbleChanged);
		}
		protected void UnSubscribeTreeViewEvents() {
			if(this.treeView == null) return;
			this.treeView.VisibleChanged -= new EventHandler(TreeViewVisibleChanged);
			this.treeView.AfterSelect -= new TreeViewEventHandler(AfterSelectEventHandler);
			this.treeView.KeyDown -= new KeyEventHandler(OnTreeViewKeyDown);
		}
		/// <summary>
		/// Records whether OnUndoStackChanged was attached, so the unsubscribe step removes it only
		/// in that case.
		/// </summary>
		private bool subscribeUndoStatusChangedEvent = false;
		private void SubscribeUndoStatusChangedEvent() {
			if(!((ILayoutControl)OwnerControl).DesignMode) {
				subscribeUndoStatusChangedEvent = true;
				OwnerControl.UndoManager.UndoStackChanged += new EventHandler(OnUndoStackChanged);
			}
		}
		private void UnsubscribeUndoStatusChangedEvent() {
			if(!((ILayoutControl)OwnerControl).DesignMode) {
				if(subscribeUndoStatusChangedEvent)
					OwnerControl.UndoManager.UndoStackChanged -= new EventHandler(OnUndoStackChanged);
			}
		}
		/// <summary>
		/// Keeps the undo and redo buttons in step with every change to the owner's undo stack, not
		/// only those made through this form's buttons.
		/// </summary>
		protected virtual void OnUndoStackChanged(object sender, EventArgs e) {
			UpdateUndoRedoButtonsState();
		}
	}
}
