/*
 * Hosts child controls inside a tree of layout items whose top is the Root group, and keeps that
 * tree, its scroll bars, its painting and its saved layout in step with the control. InitCore
 * builds the paint styles, look and feel, appearance, root group, hidden items, shared timer and
 * scroller while an init counter is held above zero. When that counter returns to zero,
 * EndInitcore wires parents and owners and runs the first Update. Update works off a set of
 * should* flags, so callers mark what is stale and one pass does the rest. Mouse and key input
 * goes to ActiveHandler, which is the customization handler only while customization mode is on.
 * Saving and restoring use XtraSerializer callbacks that detach items, then rebuild the tree by
 * name and rebind controls by their Name.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.IO;
using System.Runtime.InteropServices;

using DevExpress.Utils.Serializing.Helpers;
using DevExpress.Utils.Paint;
using DevExpress.LookAndFeel.Helpers;

using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout.Scrolling;
using DevExpress.XtraLayout.Registrator;
using DevExpress.XtraLayout.Handlers;
using DevExpress.Utils.Design;

using DevExpress.XtraLayout.Customization;

using DevExpress.Accessibility;
using DevExpress.XtraLayout.Accessibility;
using DevExpress.XtraLayout.HitInfo;
using DevExpress.Utils.About;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Internal;

namespace DevExpress.XtraLayout {
	//each LayoutControl has the role:
	//A) own role - which currently is used to display content of
	//LayoutControl
	//B) customizationHelperControl role - which is used to display content
	//of CustomizationForm. It has to be a regular LayoutControl but with
	//other actions for OnMouseDown and others

	[LicenseProvider(typeof(DevExpress.Utils.About.DXLayoutControlLicenseProvider))]
	[ComVisible(false), ToolboxBitmap(typeof(LayoutControl), "layoutControl16.bmp")]
	[Designer("DevExpress.XtraLayout.DesignTime.LayoutControlDesigner, DevExpress.XtraLayout.v6.1.Design", typeof(IDesigner))]
	public class LayoutControl:ContainerControl, ISupportInitialize, IXtraSerializable, IExtenderProvider, ISupportLookAndFeel, ILayoutControl, IStyleController, ILayoutDesignerMethods {
		/// <summary>
		/// Runs once per type load: if LicenseManager returns no DXLicense, or a beta one, the
		/// about window is shown before any instance exists.
		/// </summary>
		static LayoutControl() {
			DXLicense license = System.ComponentModel.LicenseManager.Validate(typeof(LayoutControl), 0) as DXLicense;
			if(license == null || license.LicType == DXLicenseType.Beta) {
				AboutProductsEx.ShowStatic();
			}
		}
		public static void About() {
			AboutForm.Show(typeof(LayoutControl), ProductKind.LayoutControls, ProductInfoStage.Registered);
		}
		#region fields
		/// <summary>
		/// Always assign through ControlsRole rather than this field, because the property setter
		/// also switches the customization form on or off.
		/// </summary>
		internal LayoutControlRoles controlsRole = LayoutControlRoles.mainControl;
		/// <summary>
		/// Incremented at the end of every Update that gets past its early-return guard; only
		/// counted, never read, in this class.
		/// </summary>
		internal int UpdatedCountInternal = 0;
		internal bool isModified = false;
		protected bool isCustomizationMode = false;
		protected bool EnableCustomizationFormCore = true;
		protected internal bool shouldArrangeTextSize = false;
		protected internal bool shouldResize = false;
		protected internal bool shouldUpdateConstraints = false;
		protected internal bool shouldUpdateLookAndFeel = true;
		bool autoScroll = true;
		/// <summary>
		/// Selection nesting depth; when it is set back to zero while selectedChangedFlagCore is
		/// true, SelectionChanged fires once for the whole batch.
		/// </summary>
		int selectedChangedCount = 0;
		bool selectedChangedFlagCore = false;
		UndoManager undoManagerCore = null;
		RightButtonMenuManager customizationMenuManager = null;
		bool IsDeserializing = false;
		/// <summary>
		/// Both counters are incremented inside Update: this one when view info is reset,
		/// ResizesCount when Root.UpdateLayout runs.
		/// </summary>
		internal int ViewInfoResetedCount = 0;
		internal int ResizesCount = 0;
		internal bool isDesignTesting = false;
		bool allowHandleEvents = true;
		/// <summary>
		/// Set false by BeginInit and true at the end of EndInitcore; EndInitcore returns early
		/// while it is true, so the full init work runs only once per BeginInit cycle.
		/// </summary>
		internal bool InitializationFinised = true;
		bool isEndInitCore = false;
		protected internal bool useMicrosoftDefaults = false;
		bool rightButtonMentuEnabledCore = true;
		Point oldMovePoint = Point.Empty;
		/// <summary>
		/// True only while ProcessSizeChanged runs; FireChanging and FireChanged still adjust
		/// changedCounter but raise no events during that time.
		/// </summary>
		protected bool isSizeChanging = false;
		/// <summary>
		/// Set during Dispose; OnPaint, OnVisibleChanged and Dispose itself return early once it is
		/// true.
		/// </summary>
		protected bool disposingFlagInernal;
		#endregion

        #region internal ctors
		/// <summary>
		/// The role is set before InitCore, so a customization helper control already has its
		/// customization form disabled while it initializes.
		/// </summary>
		internal LayoutControl(LayoutControlRoles role) {
			this.ControlsRole = role;
			this.InitCore();
		}
        #endregion

        #region public ctors
        public LayoutControl() {
			InitCore();
		}
        #endregion

		#region public
		/// <summary>
		/// The resizer computes the best-fit sizes, and shouldResize makes the following Update
		/// call Root.UpdateLayout even if nothing else is stale.
		/// </summary>
		public void BestFit() {
            Root.Resizer.BestFit();
		    shouldResize = true;
            Update();
        }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size AutoScrollMinSize {
			get { return Size.Empty; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size AutoScrollMargin {
			get { return Size.Empty; }
		}
        #endregion

		#region private & internal
		/// <summary>
		/// Helper controls get EnableCustomizationForm false; every other role gets true, so a
		/// customization form is never created for a helper.
		/// </summary>
		internal LayoutControlRoles ControlsRole {
			get { return controlsRole; }
			set {
				controlsRole = value;
				if(controlsRole == LayoutControlRoles.customizationHelperControl) {
					((ILayoutControl)this).EnableCustomizationForm = false;
				}
				else {
					((ILayoutControl)this).EnableCustomizationForm = true;
				}
			}
		}
		/// <summary>
		/// Linear scan of Items, so it also matches hidden items because FillItemsInternal adds
		/// them to that list.
		/// </summary>
		bool ILayoutControl.CheckIfControlIsInLayout(Control control) {
			 foreach (BaseLayoutItem item in this.Items) {
				LayoutControlItem contentItem = item as LayoutControlItem;
				if(contentItem != null && contentItem.Control == control) return true;
			}
			return false;
		}
		/// <summary>
		/// Order matters: BeginInit raises the init counter first, so Update returns early and
		/// EndInitcore cannot run while pieces are still missing. SetScrollState turns off the base
		/// scroller's auto-scrolling. BackColor is set to Transparent only after Initialize has
		/// enabled SupportsTransparentBackColor. The final EndInit brings the counter back to zero,
		/// which runs EndInitcore once.
		/// </summary>
		protected void InitCore() {
			BeginInit();
			SuspendLayout();
			paintStyles = new LayoutPaintStyleCollection();
			lookAndFeel = new SerializeableUserLookAndFeel(this);
			lookAndFeel.StyleChanged += new EventHandler(this.OnLookAndFeelStyleChanged);
			appearance = new LayoutAppearanceCollection();
			appearance.Changed +=new EventHandler(OnAppearanceChanged);
			this.SetScrollState(ScrollStateAutoScrolling, false);
			InitializePaintStyles();
			Initialize();
			BackColor = Color.Transparent;
			EndInit();
		}
		/// <summary>
		/// Builds a fresh helper on each call and sends it through every hidden item, then checks
		/// membership, so the cost grows with the size of the hidden trees. A null HiddenItems
		/// collection means nothing is hidden.
		/// </summary>
		protected internal bool IsHidden(BaseLayoutItem item) {
			if(HiddenItems == null) return false;
			HiddenItemsHelper1 helper = new HiddenItemsHelper1();
			foreach(BaseLayoutItem hi in HiddenItems) {
				hi.Accept(helper);
			}
			return helper.Items.Contains(item);
		}
        #region Default layout
        /// <summary>
        /// Stays null until SetDefaultLayout runs; CanRestoreDefaultLayout is just this null test.
        /// The stream is kept open for the life of the control.
        /// </summary>
        MemoryStream defaultLayout;
        /// <summary>
        /// Each call replaces the previous snapshot with a new MemoryStream holding the current
        /// layout as XML.
        /// </summary>
        public void SetDefaultLayout() {
            defaultLayout = new MemoryStream();
            SaveLayoutToStream(defaultLayout);
        }
        protected internal bool CanRestoreDefaultLayout {
            get { return defaultLayout != null; }
        }
        /// <summary>
        /// Saving leaves the stream position at its end, so the Seek to the beginning is needed,
        /// and it lets the same snapshot be restored any number of times. With no snapshot the call
        /// does nothing.
        /// </summary>
        public void RestoreDefaultLayout() {
            if (CanRestoreDefaultLayout) {
                defaultLayout.Seek(0, SeekOrigin.Begin);
                RestoreLayoutFromStream(defaultLayout);
            }
        }
        #endregion
		/// <summary>
		/// Calls base.ProcessDialogKey directly, bypassing this class's override and its
		/// FocusHelper routing, so Tab or Shift+Tab moves focus out of the layout to the next
		/// control of the container.
		/// </summary>
		protected internal void PassFocusAway(bool isForward) { 
			if(!isForward) base.ProcessDialogKey((Keys.Tab | Keys.Shift));
			else base.ProcessDialogKey(Keys.Tab);
		}
		/// <summary>
		/// Only controls that are already children of this control are extended, and the first two
		/// entries of the Controls collection are excluded; any other object gets false.
		/// </summary>
		bool IExtenderProvider.CanExtend(object extendee) {
			Control control = extendee as Control;
			if(control == null) return false;
			if(Controls.Contains(control) ) {
				if (Controls.IndexOf(control) < 2 ) return false; else return true;
			}
			return false;
		}
		/// <summary>
		/// Sets the field directly, skipping the RootGroup setter, so no owner is assigned, no
		/// AddComponent runs and no Update happens; Clone relies on this while the clone is still
		/// inside BeginInit.
		/// </summary>
		internal void SetRoot(LayoutControlGroup group) {
			this.group = group;
		}
		bool ILayoutControl.SelectedChangedFlag {
			get { return selectedChangedFlagCore; }
			set {selectedChangedFlagCore = value;}
		}
		/// <summary>
		/// Setting zero with the flag set raises the deferred SelectionChanged; any other value is
		/// only stored.
		/// </summary>
		int ILayoutControl.SelectedChangedCount {
			get { return selectedChangedCount; }
			set {
				selectedChangedCount = value;
				if(selectedChangedCount == 0 && selectedChangedFlagCore) {
					((ILayoutControl)this).SelectionChanged(this);
				}
			}
		}
        #region AutoScroll
        [RefreshProperties(RefreshProperties.All), DefaultValue(true)]
		public override bool AutoScroll {
			get { return autoScroll; }
			set { 
				base.AutoScroll = false; 
				autoScroll = value; 
				this.OnAutoScrollChanged(); 
			} 
		}
        #endregion
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsModified { get { return isModified; } }
		[Browsable(false)]
		public ArrayList Components {
			get {
				if(components == null ) components = new ArrayList();
				return components;
			}
		}
		ArrayList components;
		[Browsable(false)]
		public UndoManager UndoManager {
			get {
				if(!DesignMode && undoManagerCore == null) {
					undoManagerCore = new UndoManager(this);
				}
				return undoManagerCore;
			}
		}
		OptionsFocus focusOptions;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public OptionsFocus OptionsFocus {
			get {
				if(focusOptions == null) focusOptions= new OptionsFocus(this);
				return focusOptions;
			}
		}
		/// <summary>
		/// Returns at once when no form exists. Otherwise the form is disposed and rebuilt, and
		/// shown again only if the old one was visible.
		/// </summary>
		protected internal void RebuildCustomization() {
            if (customizationFormCore == null) return;
			bool vis = customizationFormCore.Visible;
			if(customizationFormCore != null) {
				customizationFormCore.Dispose();
				customizationFormCore = null;
			}
			CreateCustomizationFormCore();
			if(vis) ShowCustomizationForm();
		}
		OptionsCustomizationForm optionsCustomizationForm;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public OptionsCustomizationForm OptionsCustomizationForm {
			get {
				if(optionsCustomizationForm == null) optionsCustomizationForm= new OptionsCustomizationForm(this);
				return optionsCustomizationForm;
			}
		}
		OptionsView optionsView;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public OptionsView OptionsView {
			get {
				if(optionsView == null) optionsView = new OptionsView(this);
				return optionsView; 
			}
		}
		FocusHelperBase focusHelperInternal;
		[Browsable(false)]
		public FocusHelperBase FocusHelper {
			get { 
				if(focusHelperInternal == null) focusHelperInternal = new FocusHelperBase(this);
				return focusHelperInternal;
			}
			set {
				focusHelperInternal = value;
			}
		}
		public RightButtonMenuManager CustomizationMenuManager {
			get { 
				if(customizationMenuManager == null) customizationMenuManager = new RightButtonMenuManager(this);
				return customizationMenuManager; 
			}
		}
		#endregion
		#region  accessibility
		/// <summary>
		/// Falls back to the standard WinForms accessible object only when DXAccessible is null;
		/// otherwise the layout-aware accessible object is returned.
		/// </summary>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance() {
			if(DXAccessible == null) return base.CreateAccessibilityInstance();
			return DXAccessible.Accessible;
		}
		LayoutControlAccessible lCAccesible;
		protected internal virtual LayoutControlAccessible CreateAccessibleInstance() {
			return new LayoutControlAccessible(this);
		}
		protected internal virtual BaseAccessible DXAccessible {
			get { if(lCAccesible == null) lCAccesible = CreateAccessibleInstance(); return lCAccesible; }
		}
		#endregion

		internal Hashtable controlsAndItems;
		internal Hashtable itemsAndNames;
		/// <summary>
		/// The clone is created in the clonnedControl role and kept inside BeginInit until its tree
		/// and hidden items are in place, so EndInitcore wires the copied items only once. Its own
		/// default hidden items are cleared first so only copies of this control's hidden items
		/// remain.
		/// </summary>
		protected internal LayoutControl Clone() {
			LayoutControl clonned = new LayoutControl(LayoutControlRoles.clonnedControl);
			clonned.BeginInit();

			LayoutControlGroup newRoot = (LayoutControlGroup)Root.CloneCore(null, clonned);
			clonned.SetRoot(newRoot);

			clonned.Size = this.Size;
			clonned.Location = this.Location;
			clonned.AutoScroll = this.AutoScroll;
			clonned.HiddenItems.Clear();
			foreach(BaseLayoutItem baseItem in HiddenItems) {
				BaseLayoutItem clone = baseItem.CloneCore(null, clonned);
				clonned.HiddenItems.Add(clone);
			}
			clonned.EndInit();
			return clonned;
		}
		/// <summary>
		/// Update does nothing while initialization is pending or the root is locked, so changing
		/// AutoScroll then only takes effect on a later Update.
		/// </summary>
		protected void OnAutoScrollChanged() {
			this.Update();
		}

		#region ISupportLookAndFeel related
		/// <summary>
		/// Editors that use this control as their style controller read these appearances; the
		/// border and popup styles are always Default.
		/// </summary>
		AppearanceObject IStyleController.Appearance { get { return Appearance.Control; } }
		AppearanceObject IStyleController.AppearanceDisabled { get { return Appearance.ControlDisabled; } }
		AppearanceObject IStyleController.AppearanceFocused { get { return Appearance.ControlFocused; } }
		AppearanceObject IStyleController.AppearanceDropDown { get { return Appearance.ControlDropDown; } }
		AppearanceObject IStyleController.AppearanceDropDownHeader { get { return Appearance.ControlDropDownHeader; } }
		DevExpress.LookAndFeel.UserLookAndFeel IStyleController.LookAndFeel { get { return this.LookAndFeel; } }
		BorderStyles IStyleController.BorderStyle { get { return BorderStyles.Default; } }
		BorderStyles IStyleController.ButtonsStyle { get { return BorderStyles.Default; } }
		PopupBorderStyles IStyleController.PopupBorderStyle { get { return PopupBorderStyles.Default; } }

		event System.EventHandler IStyleController.PropertiesChanged {
			add { propertiesChanged += value; } 
			remove { propertiesChanged -= value; }
		}
		#endregion
		/// <summary>
		/// Each EndInit must pair with an earlier BeginInit; when the counter drops to zero the
		/// UpdatedCount setter runs EndInitcore.
		/// </summary>
		public void EndInit() {
			((ILayoutControl)this).UpdatedCount -= 1;
		}
		/// <summary>
		/// Marks initialization unfinished, so the next time the counter reaches zero EndInitcore
		/// does its full pass.
		/// </summary>
		public void BeginInit() {
			InitializationFinised = false;
			((ILayoutControl)this).UpdatedCount += 1;
		}
		private event System.EventHandler propertiesChanged;
		private event System.EventHandler changed;
		private event System.EventHandler changing;
		private SerializeableUserLookAndFeel lookAndFeel;
		private LayoutAppearanceCollection appearance;
		public event System.EventHandler Changed {
			add {
				changed += value;
			}
			remove {
				changed -= value;
			}
		}
		public event System.EventHandler Changing {
			add {
				changing += value;
			}
			remove {
				changing -= value;
			}
		}
		/// <summary>
		/// Shared by BeginInit/EndInit and BeginUpdate/EndUpdate, so those pairs nest with each
		/// other.
		/// </summary>
		int updatedCountCore;
		int ILayoutControl.UpdatedCount {
			get { return updatedCountCore;}
			// Every write that lands on zero calls EndInitcore, which returns early unless a
			// BeginInit left initialization unfinished.
			set {
				updatedCountCore = value; 
				if(updatedCountCore == 0) 
					EndInitcore() ;
			}
		}
		[Browsable(false)]
		public bool IsInitialized { 
			get { return updatedCountCore == 0; }
		}
		/// <summary>
		/// changedCounter tracks nesting between FireChanging and FireChanged, so only the
		/// outermost pair raises events. Example: Changing, Changing, Changed, Changed moves the
		/// counter 0, 1, 2, 1, 0, so Changing is raised only for the first call and Changed only
		/// for the last.
		/// </summary>
		void ILayoutControl.FireChanged(IComponent component) {
			try {
				changedCounter--;
				if (changed != null && changedCounter == 0 && IsInitialized && !isSizeChanging) {
					changed(component, EventArgs.Empty );
				}
			}
			finally { 
			}
		}
		/// <summary>
		/// The increment sits in finally, so the counter goes up even when no handler is attached
		/// or the event is suppressed; that keeps it balanced with the decrement in FireChanged.
		/// </summary>
		void ILayoutControl.FireChanging(IComponent component) {
			try {
				if (changing != null && changedCounter == 0 && IsInitialized && !isSizeChanging) {
					changing(component, EventArgs.Empty);
				}
			}
			finally {
				changedCounter++; 
			}
		}
		/// <summary>
		/// Reset to zero at the end of EndInitcore, so any imbalance left over from initialization
		/// is discarded.
		/// </summary>
		internal int changedCounter;
		#region handlers for OnMouseDown, OnMouseMove etc
		/// <summary>
		/// Re-parents the two scroll bars and the corner area to this control and brings them to
		/// the front, so they are drawn above the hosted child controls.
		/// </summary>
		protected void CheckScrolsParents() {
			scroller.VScroll.Parent = this;
			scroller.HScroll.Parent = this;
			scroller.EmptyArea.Parent = this;
			scroller.HScroll.BringToFront();
			scroller.VScroll.BringToFront();
			scroller.EmptyArea.BringToFront();
		}
		/// <summary>
		/// The look and feel is wired before the base raises ControlAdded, so handlers of that
		/// event already see the child's style controller set.
		/// </summary>
		protected override void OnControlAdded(System.Windows.Forms.ControlEventArgs e) {
			OnChildControlAdded(e.Control);
			base.OnControlAdded(e);
		}
		/// <summary>
		/// The base event runs first, and only then is the child detached from this control's style
		/// controller.
		/// </summary>
		protected override void OnControlRemoved(System.Windows.Forms.ControlEventArgs e) {
			base.OnControlRemoved(e);
			OnChildControlRemoved(e.Control);
		}
		public LayoutControlItem GetItemByControl(Control control) {
			return GetItemByControl(control, Root);
		}
		/// <summary>
		/// Escape is the only key refused here; for it, ProcessDialogKey returns false without
		/// calling the base.
		/// </summary>
		bool IsAllowedDialogKey(Keys keyData) {
			if(keyData == Keys.Escape) return false;
			return true;
		}
		/// <summary>
		/// With automatic tab order, this control first asks its container to make it the active
		/// control, and only if that succeeds moves focus to the first or last item, depending on
		/// the direction.
		/// </summary>
		protected override void Select(bool directed, bool forward){
			if (!OptionsFocus.EnableAutoTabOrder) { base.Select(directed, forward); return; }
            bool valid = true;
			if(this.Parent != null) {
				IContainerControl i = this.Parent.GetContainerControl();
				if(i != null) { 
					i.ActiveControl = this;
					valid = (i.ActiveControl == this);
				}
			}
            if (valid) {
				if (!forward) FocusHelper.FocusLast();
				else FocusHelper.FocusFirst();
			}
		}
		/// <summary>
		/// FocusHelper gets the first chance at every previewed key; only keys it does not consume
		/// reach the base preview logic.
		/// </summary>
		protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m) {
			if (FocusHelper.ProcessKey(ref m, false)) return true;
			return base.ProcessKeyPreview(ref m);
		}
		/// <summary>
		/// When FocusHelper does not handle the key, a customization helper control sends it as a
		/// KeyDown to its owner's active handler if it sits on a CustomizationForm, or to its own
		/// handler otherwise. Base dialog processing then runs only while focus is inside this
		/// control and the key is not Escape.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData){
			if( OptionsFocus.EnableAutoTabOrder){
				if(!FocusHelper.ProcessKey(keyData)) {
					if(ControlsRole == LayoutControlRoles.customizationHelperControl) {
						CustomizationForm cf = Parent as CustomizationForm;
						if (cf != null){
							KeyEventArgs ka = new KeyEventArgs(keyData);
							cf.OwnerControl.ActiveHandler.OnKeyDown(this, ka);
						}
						else{
							KeyEventArgs ka = new KeyEventArgs(keyData);
							ActiveHandler.OnKeyDown(this, ka);
						}
					}
					return base.ContainsFocus && IsAllowedDialogKey(keyData) && base.ProcessDialogKey(keyData);
				}
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
		/// <summary>
		/// A visitor walks the group's subtree and keeps the item whose Control matches; null is
		/// returned for a null control, a null group or no match.
		/// </summary>
		public LayoutControlItem GetItemByControl(Control control, LayoutControlGroup group) {
			if(control != null && group != null) {
				ItemByControlSearcher IS = new ItemByControlSearcher(control);
				group.Accept(IS);
				if(IS.ResultItem != null) return IS.ResultItem;
				return null;
			}
			return null;
		}
		#endregion
		#region default layout control

		private void ResetAppearance() {
			Appearance.Reset();
		}
        #endregion
		#region skin related
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LayoutAppearanceCollection Appearance {
			get { return appearance; }
		}
		LayoutPaintStyle ILayoutControl.PaintStyle {
			get { return ActiveStyle; }
		}
		[Browsable(false)]
		public virtual LayoutPaintStyleCollection PaintStyles {
			get{ return paintStyles;}
		}
		/// <summary>
		/// Cached; OnLookAndFeelStyleChanged clears the cache, so the next read picks the style
		/// from PaintStyles again using the current LookAndFeel.
		/// </summary>
		protected internal virtual LayoutPaintStyle ActiveStyle {
			get { 
				if(activeStyle == null) activeStyle = PaintStyles[LookAndFeel];
				return activeStyle;
			}
		}
		ConstraintsManager constraintsSetter;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public ConstraintsManager ConstraintsManager {
			get {
				if(constraintsSetter == null) constraintsSetter = new ConstraintsManager(this);
				return constraintsSetter;
			}
		}
		LayoutPaintStyleCollection paintStyles;
		LayoutPaintStyle activeStyle;
		/// <summary>
		/// Four styles are registered, and the collection's LookAndFeel indexer later chooses among
		/// them in ActiveStyle.
		/// </summary>
		protected virtual void InitializePaintStyles() {
			PaintStyles.Add(new LayoutPaintStyle(this));
			PaintStyles.Add(new LayoutOffice2003PaintStyle(this));
			PaintStyles.Add(new LayoutWindowsXPPaintStyle(this));
			PaintStyles.Add(new LayoutSkinPaintStyle(this));
		}
		protected internal void ResetAllViewInfo() {
			ResetAllViewInfo((LayoutGroup)Root);
		}
		/// <summary>
		/// Clears both the view info and the painter of each visited item in the subtree it is sent
		/// through.
		/// </summary>
		protected class ViewInfoResetHelper:BaseVisitor{
			public override void Visit(BaseLayoutItem item) {
				item.SetViewInfoAndPainter(null, null);
			}
		}
		protected internal void ResetAllViewInfo(LayoutGroup group) {
			if(group != null) {
				ViewInfoResetHelper helper = new ViewInfoResetHelper();
				group.Accept(helper); 
			}
		}
		#endregion
		#region sub- lists & files related
		/// <summary>
		/// Returns the first direct child whose Name matches, or null; deserialization rebinds
		/// items to controls through this lookup, so child control names need to be unique.
		/// </summary>
		public Control GetControlByName(string name) {
			foreach(Control current in this.Controls) {
				if(current.Name == name) return current;
			}
			return null;
		}
		#endregion
		#region isk related		
		DevExpress.LookAndFeel.UserLookAndFeel DevExpress.LookAndFeel.ISupportLookAndFeel.LookAndFeel { get { return this.LookAndFeel; } }
		/// <summary>
		/// Returns true to the look-and-feel framework through ISupportLookAndFeel.
		/// </summary>
		bool DevExpress.LookAndFeel.ISupportLookAndFeel.IgnoreChildren { get { return true; } }
		bool ShouldSerializeLookAndFeel() {
			return this.LookAndFeel.ShouldSerialize();
		}
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ,XtraSerializableProperty(XtraSerializationVisibility.Content) ]
		public SerializeableUserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
		#endregion

		OptionsItemText autoAlignTextWidthOptions;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public OptionsItemText OptionsItemText {
			get { 
				if(autoAlignTextWidthOptions == null)  autoAlignTextWidthOptions = new OptionsItemText(this); 
				return autoAlignTextWidthOptions; 
			}
		}
		/// <summary>
		/// The helper is chosen by AutoAlignMode: AutoSize sizes each item from its own text,
		/// AlignLocal uses TextLocalMaxSizeHelper, and AlignGlobal or any other value uses
		/// TextMaxSizeHelper. The Root Begin/EndInit pair batches the resulting size changes.
		/// </summary>
		public void AlignTextWidth(){
			Root.BeginInit();
            SimpleTextSizeHelper ts;
            switch (OptionsItemText.AutoAlignMode) {
                case AutoAlignMode.AutoSize : {ts = new SimpleTextSizeHelper(); break;}
                case AutoAlignMode.AlignLocal : {ts = new TextLocalMaxSizeHelper(); break;}
                case AutoAlignMode.AlignGlobal : {ts = new TextMaxSizeHelper(); break;}
                default : {ts = new TextMaxSizeHelper(); break;}
            }
            ts.SetItemTextSizeByText(Root);
            Root.EndInit();
		}

		#region CalcHitInfo
		/// <summary>
		/// Returns null when there is no root; otherwise the root computes what lies under the
		/// point, in control coordinates.
		/// </summary>
		public DevExpress.XtraLayout.HitInfo.BaseLayoutItemHitInfo CalcHitInfo(Point hitPoint) {
			if(Root == null) return null;
			return Root.CalcHitInfo(hitPoint);
		}
		#endregion

		#region Hiiden items control

		protected CustomizationForm customizationFormCore;
		/// <summary>
		/// The first item with a given name keeps it, and each later duplicate is renamed to its
		/// default text; a name shared by three items therefore causes two renames.
		/// </summary>
		protected void CheckForSameNames() {
			System.Collections.Hashtable names = new System.Collections.Hashtable();
			foreach(BaseLayoutItem baseItem in Items) {
				if(!names.Contains(baseItem.Name)) names.Add(baseItem.Name, baseItem);
				else baseItem.Name = baseItem.GetDefaultText();
			}
		}
		private BaseItemCollection itemsCore;
		/// <summary>
		/// Walks the visible tree from Root, then sends the same helper through the hidden items,
		/// skipping EmptySpaceItem instances, after its collection has been taken as the items
		/// list.
		/// </summary>
		protected void FillItemsInternal() {
			FillItemsHelper helper = new FillItemsHelper();
			Root.Accept(helper);
			itemsCore = helper.Items;
			foreach(BaseLayoutItem item in HiddenItems) {
				if(!(item is EmptySpaceItem)) item.Accept(helper);
			}
		}
		[Browsable(false), XtraSerializableProperty(false, true, false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BaseItemCollection Items {
			get {
				if(itemsCore == null) {
					FillItemsInternal();
					CheckForSameNames();
				}
				return itemsCore;
			}
			set {
				if(IsDeserializing) return;
				itemsCore = value;
			}
		}
		bool ILayoutControl.IsDeserealizing {
			get { return IsDeserializing; }
		}
		/// <summary>
		/// Serializer callback that returns the object for one saved entry. It first reuses an item
		/// detached in OnStartDeserializing under the same Name, clearing its parent and
		/// reattaching it. If there is none, it builds a new item from the text after "XtraLayout."
		/// in TypeName, so "DevExpress.XtraLayout.LayoutControlItem" becomes "LayoutControlItem". A
		/// missing Name, or a type not handled by the switch, returns null.
		/// </summary>
		private Object XtraFindItemsItem(XtraItemEventArgs e) { 
			XtraPropertyInfo cp =  e.Item.ChildProperties["Name"];
			XtraPropertyInfo cp1 =  e.Item.ChildProperties["TypeName"];
			if(cp == null ) return null; 
			BaseLayoutItem nbl = null;
			if(itemsAndNames.Contains((string)cp.Value))
				nbl = (BaseLayoutItem)itemsAndNames[(string)cp.Value];
			if(nbl != null) {
				nbl.Owner = this;
				nbl.Parent = null;
				LayoutControlGroup controlGroup = nbl as LayoutControlGroup;
				if(controlGroup != null) {
					controlGroup.SetTabbedGroupParent(null);
					// The parent was cleared just above, because the Root setter throws for any
					// group that still has a parent.
					if((string)cp.Value == "Root") {
						Root = controlGroup;
					}
				}
				if (Items != null){
					Items.Add(nbl);
				}
				return nbl;
			}
			else {
				if(cp1 != null) {
					BaseLayoutItem currentItem = null;
					string itemType = ((string)cp1.Value);
					itemType = itemType.Substring(itemType.IndexOf("XtraLayout.") + "XtraLayout.".Length);
					switch(itemType) {
						case "EmptySpaceItem":
							currentItem = new EmptySpaceItem();
						break;
						case "LayoutControlItem":
							currentItem = new LayoutControlItem();
						break;
						case "TabbedControlGroup":
						// Both the tabbed and the plain group cases accept two type names each, so
						// saved data that uses either spelling builds the same control type.
						case "TabbedGroup":
							currentItem = new TabbedControlGroup();
						break;
						case "LayoutControlGroup":
						case "LayoutGroup":
							currentItem = new LayoutControlGroup();
							if((string)cp.Value == "Root") {
								Root = (LayoutControlGroup)currentItem;
							}
						break;
					}
					if(currentItem != null){
						currentItem.Owner = this;
						currentItem.Name = (string)cp.Value;
						if (Items != null){
							Items.Add(currentItem);
						}
						return currentItem;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Numbers every item except Root as "0", "1", "2" and so on, in Items order, then clears
		/// the cache so the list is rebuilt with the new names.
		/// </summary>
		public void AssignNames() {
			int index = 0;
			FillItemsInternal();
			foreach(BaseLayoutItem item in Items) {
				if(item == (BaseLayoutItem)Root) continue;
                item.Name = (index++).ToString();
			}
			this.Items = null;
		}
		/// <summary>
		/// Opens an init cycle that OnEndDeserializing closes. The loop runs Items.Count times and
		/// always takes Items[0], because each pass removes that item. Each item is detached and
		/// recorded by name; controls are recorded with their items and unbound; group children and
		/// tab pages are cleared so the saved data alone rebuilds the tree. Names must be unique
		/// here, since Hashtable.Add throws on a duplicate key.
		/// </summary>
		void IXtraSerializable.OnStartDeserializing(LayoutAllowEventArgs e) {
			BeginInit();
			IsDeserializing = true;
			controlsAndItems = new Hashtable();
			itemsAndNames = new Hashtable();
			for(int i = Items.Count, j = 0; j < i; j++) {
				BaseLayoutItem currentItem = Items[0];
				LayoutControlItem lci = currentItem as LayoutControlItem;
				LayoutGroup currentControlGroup = currentItem as LayoutControlGroup;
				TabbedControlGroup tabbedGroup = currentItem as TabbedControlGroup;
				currentItem.Parent = null;
				currentItem.Owner = null;
				itemsAndNames.Add(currentItem.Name, currentItem);
				if (lci != null && lci.Control != null){
					controlsAndItems.Add(lci.Control, lci);
					lci.BeginInit();
					lci.Control = null;
					lci.EndInit();
				}
				if(currentControlGroup != null) {
					currentControlGroup.Items.Clear();
				}
				if(tabbedGroup != null) {
					tabbedGroup.TabPages.Clear();
				}
				this.Items.Remove(currentItem);
			}

		}
		/// <summary>
		/// Every restored item must carry a name and consistent parent names, otherwise an
		/// exception is thrown. Controls are rebound by ControlName, children are relinked, and
		/// items whose ParentName is "Customization" go back to HiddenItems. The EndInit here
		/// closes the BeginInit from OnStartDeserializing, and IsDeserializing is cleared last so
		/// the Items setter stays blocked until everything is rebuilt.
		/// </summary>
		void IXtraSerializable.OnEndDeserializing(string restoredVersion) {
			HiddenItems.Clear();
			foreach(BaseLayoutItem item in Items) {
				if(item.Name == "") throw(new NotImplementedException("Wrong name!!"));
				LayoutItem sourceItem = item as LayoutItem;
				if(sourceItem != null && sourceItem.ParentName == "" && item.Parent != null) throw(new NotImplementedException("Wrong parentName name!!"));
				LayoutGroup sourceGroup = (object)item as LayoutGroup;
				TabbedGroup sourceTabbed = (object)item as TabbedGroup;
				LayoutControlItem lci = (object)item as LayoutControlItem;
				if(sourceItem != null) {
					lci.BeginInit();
					lci.Control = GetControlByName(lci.ControlName);
					lci.EndInit();
				}
				if(sourceGroup!= null) {
					if(sourceGroup.ParentTabbedGroup != null && sourceGroup.TabbedGroupParentName == "") throw(new NotImplementedException("Wrong tabbedGroupParent name!!"));
					if (sourceGroup.Parent != null && sourceGroup.ParentName == "" && sourceGroup.ParentTabbedGroup == null) throw(new NotImplementedException("Wrong parent name!!"));
				}
				// RestoreChilds is given the whole restored list, so a parent can find its
				// children even when they come after it in the collection.
				item.RestoreChilds(Items);//very important for cases then child is before his parent in collection
				if(sourceTabbed != null) {
					sourceTabbed.UpdateSelectedTabPage();
				}
				if(item.ParentName == "Customization") HiddenItems.Add(item);
				item.DefaultPainter.Update(false);
			}
			// The root is brought to its preferred size before the resizer is rebuilt and its
			// constraints recomputed.
			Root.Size = Root.PreferredSize;
            Root.ResetResizer();
            Root.Resizer.UpdateConstraints();
			EndInit();
			Update();
			CheckControlsWithoutItems();
			IsDeserializing = false;
		}
		/// <summary>
		/// Runs after the restored layout is live: items that name a control which was not found
		/// are removed from their parents, and child controls that no restored item claims become
		/// hidden items, so no control is lost from the customization list.
		/// </summary>
		void CheckControlsWithoutItems(){
			ArrayList deserializedControls = new ArrayList();
			ArrayList emptyControlsItems = new ArrayList();

			foreach(BaseLayoutItem item in Items) {
				LayoutControlItem ctrItem = item as LayoutControlItem;
				//find controlsItems that will be deleted
				if(ctrItem != null && ctrItem.ControlName != null && ctrItem.ControlName.Length != 0 &&  ctrItem.Control == null)
					emptyControlsItems.Add(ctrItem);

				//count controls - available controls will be in Hidden items
				if(ctrItem != null && ctrItem.Control != null)
					deserializedControls.Add(ctrItem.Control);

			}
			//delete LCI items without controls
			foreach(LayoutControlItem emptyItem in emptyControlsItems) {
				// Items without a parent are left in place by this step.
				if(emptyItem.Parent != null)
					emptyItem.Parent.Remove(emptyItem);

			}
			//look for controls without items
			foreach(Control ctr in this.Controls) {
				// The scroll bars and the corner area are excluded here, because they are children
				// of this control but never layout content.
				if(!deserializedControls.Contains(ctr) && !IsInternalControl(ctr))
					CreateLayoutItemInHiddenItems(ctr);					
			} 
		}

		/// <summary>
		/// Reuses the item that held the control before deserialization when there is one, so its
		/// settings survive. The control itself is made invisible, since hidden items are not shown
		/// on the layout.
		/// </summary>
		void CreateLayoutItemInHiddenItems(Control control){
			LayoutControlItem lci;
			if(controlsAndItems.Contains(control)) {
				lci = (LayoutControlItem)controlsAndItems[control];
			} else {
				lci = new LayoutControlItem();			
			}
			lci.Control = control;
			lci.Owner	= (ILayoutControl)this;
			control.Visible = false;
			HiddenItems.Add(lci);
		}

		/// <summary>
		/// Restores the root to its preferred size after writing, undoing the RestoreSize call made
		/// in OnStartSerializing.
		/// </summary>
		void IXtraSerializable.OnEndSerializing() {
			Root.Size = Root.PreferredSize;
		}
		/// <summary>
		/// Returns the first "itemN" that is not a key of the table, trying N from 0 to
		/// Items.Count. Example: with item0 and item1 already taken it returns "item2". An
		/// exception is thrown only when every candidate is taken.
		/// </summary>
		private string getName(Hashtable table) {
			for(int i = 0; i <= Items.Count; i++) {
				string tmpDelMe = "item" + i.ToString();
				if(!table.Contains(tmpDelMe)) 
					return tmpDelMe;
			}
			throw (new Exception("Auto set names failed"));
		}
		/// <summary>
		/// After renames, refreshes every stored reference name (parent, tabbed-group parent,
		/// control and selected tab page) from the live objects, so the saved names still match.
		/// </summary>
		private void UpdateNames() {
			foreach(BaseLayoutItem item in Items) {
				if(item.Parent != null)
					item.ParentName = item.Parent.Name;
				TabbedGroup tg = (object)item as TabbedGroup;
				LayoutGroup lg = (object)item as LayoutGroup;
				LayoutControlItem li = (object)item as LayoutControlItem;
				if(lg != null) if(lg.ParentTabbedGroup != null) lg.TabbedGroupParentName = lg.ParentTabbedGroup.Name;
				if(li != null && li.Control != null) li.ControlName = li.Control.Name;
				if(tg != null) if(tg.SelectedTabPage != null)  tg.SelectedTabPageName = tg.SelectedTabPage.Name;
			}
		}
		/// <summary>
		/// Copies each bound control's Name into the item and throws if two items refer to controls
		/// with the same Name, because restoring binds controls by name.
		/// </summary>
		private void CheckControlNames() {
			Hashtable table = new Hashtable();
			foreach(BaseLayoutItem item in Items) {
				LayoutControlItem li = (object)item as LayoutControlItem;
				if(li != null && li.Control != null) {
					li.ControlName = li.Control.Name;
					if(!table.Contains(li.ControlName)) 
						table.Add(li.ControlName, li);
					else
                        throw new Exception("Controls in LayoutControl should have original names");

				}
			}
		}

		/// <summary>
		/// Forces the root's name to "Root", marks hidden items with the parent name
		/// "Customization" that OnEndDeserializing looks for, and replaces empty or duplicate names
		/// through getName. Reference names are refreshed only if at least one name changed.
		/// </summary>
		private void CheckNames() {
			int index = 0;
			Hashtable table = new Hashtable();
			bool flag = false;
			foreach(BaseLayoutItem item in Items) {
				index++;
				if(item == Root && item.Name != "Root") item.Name = "Root";
				if(HiddenItems.Contains(item)) {
					item.ParentName = "Customization";
				}
				if(item.Name == "") {
					item.Name = getName(table); flag = true;
				}
				if(!table.Contains(item.Name)) {
					table.Add(item.Name, item);
				}
				else {
					item.Name = getName(table);
					table.Add(item.Name, item);
					flag = true;
				}
			}
			if(flag) UpdateNames();
		}
		/// <summary>
		/// The root size is restored and the item cache rebuilt before names are checked, so the
		/// saved names cover the current items.
		/// </summary>
		void IXtraSerializable.OnStartSerializing() {
			this.Root.Resizer.RestoreSize();
			this.Items = null;
			this.CheckNames();
			this.CheckControlNames();
		}
		#endregion

		#region saving-restoring callers

		/// <summary>
		/// XML files and streams both go through XmlXtraSerializer; only the registry variants use
		/// RegistryXtraSerializer.
		/// </summary>
		public virtual void SaveLayoutToXml(string xmlFile) {
			SaveLayoutCore(new XmlXtraSerializer(), xmlFile);
		}
		public virtual void RestoreLayoutFromXml(string xmlFile) {
			RestoreLayoutCore(new XmlXtraSerializer(), xmlFile);
		}
		public virtual void SaveLayoutToRegistry(string path) {
			SaveLayoutCore(new RegistryXtraSerializer(), path);
		}
		public virtual void RestoreLayoutFromRegistry(string path) {
			RestoreLayoutCore(new RegistryXtraSerializer(), path);
		}
		public virtual void SaveLayoutToStream(Stream stream) {
			SaveLayoutCore(new XmlXtraSerializer(), stream);
		}
		public virtual void RestoreLayoutFromStream(Stream stream) {
			RestoreLayoutCore(new XmlXtraSerializer(), stream);
		}
		#endregion
		#region save /restore implementation
		protected void StartStoreRestore(){
		}
		protected void EndStoreRestore(){
		}
		/// <summary>
		/// A Stream is written directly; any other path object is turned into a string. The
		/// control's runtime type name is the application name on both save and restore, so a
		/// layout is restored by the same type that saved it.
		/// </summary>
		protected virtual void SaveLayoutCore(XtraSerializer serializer, object path) {
			StartStoreRestore();
			if(path is Stream)
				serializer.SerializeObject(this, (Stream) path, this.GetType().Name);
			else
				serializer.SerializeObject(this, path.ToString(), this.GetType().Name);
			EndStoreRestore();
		}
		protected virtual void RestoreLayoutCore(XtraSerializer serializer, object path) {
			StartStoreRestore();
			if(path is Stream)
				serializer.DeserializeObject(this, (Stream) path, this.GetType().Name);
			else
				serializer.DeserializeObject(this, path.ToString(), this.GetType().Name);
			EndStoreRestore();
		}
		#endregion
		#region core toolbox control methods
		/// <summary>
		/// Drops all cached view info and forces a relayout; nothing happens while Update is
		/// blocked.
		/// </summary>
		public virtual void LayoutChanged() {
			ResetAllViewInfo();
			shouldResize = true;
			this.Update();
		}
        #endregion
		#region updatables
		/// <summary>
		/// Both branches detach the child from any parent look and feel; they differ only in that
		/// the child gets this control as its style controller when sharing is on, and null when it
		/// is off.
		/// </summary>
		protected void SetControlsLookAndFeel(Control control, IStyleController styleController) {
			if(OptionsView.ShareLookAndFeelWithChildren) {
				DevExpress.LookAndFeel.ISupportLookAndFeel lafc = control as DevExpress.LookAndFeel.ISupportLookAndFeel;
				if (lafc != null && lafc.LookAndFeel != null) lafc.LookAndFeel.ParentLookAndFeel = null;
				ISupportStyleController sc = control as ISupportStyleController;
				if (sc != null) {
					sc.StyleController = styleController;
				}
			}
			else {
				DevExpress.LookAndFeel.ISupportLookAndFeel lafc = control as DevExpress.LookAndFeel.ISupportLookAndFeel;
				if (lafc != null && lafc.LookAndFeel != null) lafc.LookAndFeel.ParentLookAndFeel = null;
				ISupportStyleController sc = control as ISupportStyleController;
				if (sc != null) {
					sc.StyleController = null;
				}				
			}
		}
		protected void OnChildControlRemoved(Control control) {
			SetControlsLookAndFeel(control, null);
		}
		protected void OnChildControlAdded(Control control) {
			SetControlsLookAndFeel(control, this);
		}
		/// <summary>
		/// Reapplies the look-and-feel wiring to every child from the last one down, inside a
		/// change-update bracket, and raises PropertiesChanged even if one child throws.
		/// </summary>
		protected void UpdateControlsLookAndFeel() {
			((ILayoutDesignerMethods)this).BeginChangeUpdate();
			try {
				for (int i = this.Controls.Count - 1; i >= 0; i--) 
					OnChildControlAdded(this.Controls[i]);
			}
			finally {
				RaisePropertiesChanged();
				((ILayoutDesignerMethods)this).EndChangeUpdate();
			}
		}
		protected void RaisePropertiesChanged() {
			if(propertiesChanged != null) propertiesChanged(this, EventArgs.Empty);
		}
		/// <summary>
		/// Keeps the customization form's visibility tied to this control's, but only while
		/// customization mode is on, the form is enabled and it exists.
		/// </summary>
		protected void UpdateCustomizationVisibility() {
			if(((ILayoutControl)this).EnableCustomizationMode && ((ILayoutControl)this).EnableCustomizationForm && CustomizationForm != null) CustomizationForm.Visible = Visible;
		}
		protected override void OnParentVisibleChanged(EventArgs e) {
			base.OnParentVisibleChanged(e);
			UpdateCustomizationVisibility();
		}
		/// <summary>
		/// Skipped once disposal has started, since the scroller and root may already be gone.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged(e);
			if(disposingFlagInernal) return;
			CheckGroupBounds();
			UpdateControls();
			UpdateCustomizationVisibility();
		}
		/// <summary>
		/// Ignored until initialization finishes; afterwards editors that use this control as their
		/// style controller are notified, then the layout is rebuilt.
		/// </summary>
		protected void OnAppearanceChanged(object sender, EventArgs e) {
			if(!IsInitialized) return;
			((ILayoutDesignerMethods)this).BeginChangeUpdate();
			try {
				RaisePropertiesChanged();
			}
			finally {
				((ILayoutDesignerMethods)this).EndChangeUpdate();
			}
			LayoutChanged();
		}
		protected internal void UpdateChildControlsLookAndFeel() {
			OnLookAndFeelStyleChanged(null, EventArgs.Empty);
		}
		/// <summary>
		/// The cached paint style is cleared even before initialization finishes, so the next
		/// ActiveStyle read matches the new look and feel.
		/// </summary>
		protected void OnLookAndFeelStyleChanged(object sender, EventArgs e) {
			activeStyle = null;
			if(!IsInitialized) return;
			((ILayoutDesignerMethods)this).BeginChangeUpdate();
			this.UpdateControlsLookAndFeel();
			ResetAllViewInfo();
			((ILayoutDesignerMethods)this).EndChangeUpdate();
		}
		#endregion
		#region ui methods
		private void DrawBorder(PaintEventArgs e, GraphicsCache cache) {
		}
		/// <summary>
		/// Size-move notifications bracket a window drag with one Changing/Changed pair.
		/// </summary>
		protected void EnterSizeMove() {
            ((ILayoutControl)this).FireChanging(this);
        }
		protected void ExitSizeMove() {
            ((ILayoutControl)this).FireChanged(this);
        }
		
        
        #region WndProc-Dispose
        
        /// <summary>
        /// Both notifications are passed to the default window procedure after the bracket call;
        /// every other message goes through the normal base handling.
        /// </summary>
        protected override void WndProc(ref Message m) {
            switch (m.Msg) {
                case 0x0231:				// WM_ENTERSIZEMOVE
                    EnterSizeMove();
                    DefWndProc(ref m);
                    return;
                case 0x0232:				// WM_EXITSIZEMOVE
                    ExitSizeMove();
                    DefWndProc(ref m);
                    return;
                default : {
                              base.WndProc(ref m);    
                              return;
                          }
            }

        }
        #endregion
		/// <summary>
		/// Draws a focus rectangle only around a selected group or tabbed group, using its bounds
		/// in control coordinates; plain items get none.
		/// </summary>
		private void DrawFocusRect(PaintEventArgs e) {
			if(FocusHelper.SelectedComponent != null) {
				TabbedGroup tabbed = FocusHelper.SelectedComponent as TabbedGroup;
				LayoutGroup group = FocusHelper.SelectedComponent as LayoutGroup;
				if(tabbed != null) {
					ControlPaint.DrawFocusRectangle(e.Graphics, tabbed.ViewInfo.BoundsRelativeToControl);
				}
				if(group != null) {
					ControlPaint.DrawFocusRectangle(e.Graphics, group.ViewInfo.BoundsRelativeToControl);
				}
			}
		}
		/// <summary>
		/// Walks up the parents to the first one with a non-transparent BackColor, falls back to
		/// SystemColors.Control if there is none, and then maps that color through the active
		/// style's look and feel.
		/// </summary>
		protected Color GetBackColor {
			get {
				Control parent = this.Parent;
				Color back = Color.Transparent;
				while(parent != null && back == Color.Transparent) {
					if(parent.BackColor != Color.Transparent) back = parent.BackColor;
					parent = parent.Parent;
				}
				if(back == Color.Transparent) back = SystemColors.Control;
				return LookAndFeelHelper.GetSystemColor(ActiveStyle.LookAndFeel, back); 
			}
		}
		/// <summary>
		/// Paint order: background over the clip rectangle, then the whole item tree through the
		/// root painter, then the empty corner between the scroll bars filled again with the
		/// background, and the focus rectangle last so it sits on top.
		/// </summary>
		protected internal virtual void PaintIt(PaintEventArgs e) {
			using(GraphicsCache cache = new GraphicsCache(e)) {
				cache.Graphics.FillRectangle(cache.GetSolidBrush(GetBackColor), e.ClipRectangle);
				ObjectPainter.DrawObject(cache, Root.DefaultPainter, Root.ViewInfo);
				DrawBorder(e, cache);
				if(this.scroller.EmptyArea.Visible)
					cache.Graphics.FillRectangle(cache.GetSolidBrush(GetBackColor), (Rectangle)this.scroller.EmptyArea.Bounds);
				DrawFocusRect(e);
			}
		}
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Image BackgroundImage { get { return base.BackgroundImage; } set { base.BackgroundImage = value; } }
		/// <summary>
		/// Nothing is painted once disposal has begun.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			if(disposingFlagInernal) return;
			PaintIt(e);
			RaisePaintEvent(this, e);
		}
		#endregion
		#region scroll control
		protected internal void ScrollBarMouseEnter(object sender, EventArgs e) {
		}
		protected internal void ScrollBarMouseLeave(object sender, EventArgs e) {
		}
		/// <summary>
		/// Size left for content after the visible scroll bars. Example: a 300×200 control with
		/// only the vertical bar showing and a ScrollSize of 16 gives 284×200.
		/// </summary>
		private Size ClientSizeCore {
			get { return new Size(Width - (Scroller.VScroll.Visible ? Scroller.ScrollSize : 0), Height - (Scroller.HScroll.Visible ? Scroller.ScrollSize : 0)); }
		}
		/// <summary>
		/// A bar's position is reset to zero whenever its visibility changes. The client rect is
		/// recomputed after each visibility change, since one bar's visibility changes the other's
		/// length. A visible bar's page is the visible extent and its maximum is the root's minimum
		/// size; a hidden bar gets zero range.
		/// </summary>
		private void UpdateScrolls(bool hScrollVisible, bool vScrollVisible) {
			if(Scroller.HScrollVisible != hScrollVisible) Scroller.HScrollPos = 0;
			if(Scroller.VScrollVisible != vScrollVisible) Scroller.VScrollPos = 0;
			Scroller.HScrollVisible = hScrollVisible;
			Scroller.UpdateClientRect(new Rectangle(Point.Empty, Size));
			Scroller.VScrollVisible = vScrollVisible;
			Scroller.UpdateClientRect(new Rectangle(Point.Empty, Size));
			if(hScrollVisible) {
				Scroller.HScroll.LargeChange = ClientSizeCore.Width;
				Scroller.HScroll.Maximum = Root.MinSize.Width;
			}
			else {
				Scroller.HScrollRange = 0; Scroller.HScroll.LargeChange = 1;
			}
			if(vScrollVisible) {
				Scroller.VScroll.LargeChange = ClientSizeCore.Height;
				Scroller.VScroll.Maximum = Root.MinSize.Height;
			}
			else {
				Scroller.VScrollRange = 0;
				Scroller.VScroll.LargeChange = 1;
			}
		}
		/// <summary>
		/// Chooses the bars from the control size and the root's minimum size, allowing for one bar
		/// taking space from the other. Example with a 400×300 minimum and a ScrollSize of 16: at
		/// 350×310 the width needs a horizontal bar and 310−16 = 294 &lt; 300, so both bars appear;
		/// at 350×400 only the horizontal bar appears.
		/// </summary>
		private bool UpdateScrollsVisibility() {
			if(Width >= Root.MinSize.Width && Height >= Root.MinSize.Height) {
				UpdateScrolls(false, false);
				return true;
			}
			if(Width < Root.MinSize.Width && Height - Scroller.ScrollSize < Root.MinSize.Height) {
				UpdateScrolls(true, true);
				return true;
			}
			if(Height < Root.MinSize.Height && Width - Scroller.ScrollSize < Root.MinSize.Width) {
				UpdateScrolls(true, true);
				return true;
			}
			if(Width < Root.MinSize.Width && Height > Root.MinSize.Height) {
				UpdateScrolls(true, false);
				return true;
			}
			if(Width >= Root.MinSize.Width && Height < Root.MinSize.Height) {
				UpdateScrolls(false, true);
				return true;
			}
			if(Width < Root.MinSize.Width && Height < Root.MinSize.Height) {
				UpdateScrolls(true, true);
				return true;
			}
			return false;
		}
		internal ScrollInfo Scroller { 
			get { return ((ILayoutControl)this).Scroller; }
		}
		ScrollInfo ILayoutControl.Scroller {
			get { return scroller; }
		}
		ScrollInfo scroller;
		/// <summary>
		/// Scrolling moves the root to the negative scroll position, so the content moves left as
		/// the position grows, all inside one Changing/Changed pair.
		/// </summary>
		private void OnHScroll(object sender, EventArgs e) {
			((ILayoutControl)this).FireChanging(this);
			Root.Location = new Point(-Scroller.HScrollPos, Root.Location.Y);
			this.Update();
			((ILayoutControl)this).FireChanged(this);
		}
		private void OnVScroll(object sender, EventArgs e) {
			((ILayoutControl)this).FireChanging(this);
			Root.Location = new Point(Root.Location.X, -Scroller.VScrollPos);
			this.Update();
			((ILayoutControl)this).FireChanged(this);
		}
		#endregion
		#region  Create ControlsInstance
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override System.Windows.Forms.Control.ControlCollection CreateControlsInstance() {
			return new LayoutControlCollection(this);
		}
		#endregion
		#region communication with "root"
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsUpdateLocked {
			// True while the root is locked or this control is in the middle of its own Update.
			get { return Root != null && (Root.IsUpdateLocked || Root.IsOwnerUpdating); }
		}
		[DefaultValue(null), Category("BarManager"), Description("Gets or sets an object that controls the look and feel of the popup menus.")]
		public IDXMenuManager MenuManager {
			get { return menuManager; }
			set { menuManager = value; }
		}
		IDXMenuManager menuManager;
		public void ExportLayout(System.IO.Stream stream) {
			if(stream != null) Root.Resizer.ExportLayout( stream);
		}
		/// <summary>
		/// Returns early while disposed, initializing, rootless or locked. A stale look and feel
		/// resets view info and forces constraint updates and a resize; pending text alignment also
		/// forces both; constraint updates force a resize. IsOwnerUpdating is held only through
		/// those steps. A resize runs Root.UpdateLayout and refreshes the customization tree, then
		/// bounds, scrollers, painter and child controls are synced, and the control is repainted
		/// right away.
		/// </summary>
		public void Update() {
			if(IsDisposed || !IsInitialized || Root == null || Root.IsUpdateLocked) return;
			Root.IsOwnerUpdating = true;
			if(shouldUpdateLookAndFeel) {
				ResetAllViewInfo();
				shouldResize = true;
				shouldUpdateLookAndFeel = false;
				shouldUpdateConstraints = true;
				ViewInfoResetedCount++;
            }
            if (shouldArrangeTextSize && OptionsItemText.EnableAutoAlignment) {
                AlignTextWidth();
				shouldArrangeTextSize = false;
				shouldResize = true; 
				shouldUpdateConstraints= true;
			}
			if(shouldUpdateConstraints) {
				Root.Resizer.UpdateConstraints(); shouldUpdateConstraints = false;
				shouldResize = true;
			}
			Root.IsOwnerUpdating = false;
			if(shouldResize) {
				Root.UpdateLayout();
				shouldResize = false;
				ResizesCount++;
				// The customization form's tree view is refreshed only after an actual relayout.
				if(CustomizationForm != null)CustomizationForm.UpdateTreeView();
			}
			DoGroupChanged();
			Root.ViewInfo.Offset = Root.Location;
			Root.DefaultPainter.Update(Root.Expanded);
			if(Updated != null) Updated(null, EventArgs.Empty);
			UpdateControls();
			this.Invalidate();
			base.Update();
			UpdatedCountInternal++;
		}

		/// <summary>
		/// The counter and flag are cleared before handlers run, so a handler that changes the
		/// selection starts a new batch.
		/// </summary>
		void ILayoutControl.SelectionChanged(IComponent component) {
			selectedChangedCount = 0;
			selectedChangedFlagCore = false;
			OnSelectionChanged(component, EventArgs.Empty);
			if(ItemSelectionChanged != null) ItemSelectionChanged(component, EventArgs.Empty);
		}
        #region Form events
        public event System.EventHandler ItemSelectionChanged;
		public event EventHandler ItemAdded;
		public event EventHandler ItemRemoved;
		public event EventHandler ShowCustomization;
		public event EventHandler HideCustomization;
		public event LayoutMenuEventHandler ShowContextMenu;
		public event LayoutMenuEventHandler ShowLayoutTreeViewContextMenu;
        protected internal event EventHandler Updated;
        #endregion
        #endregion
		#region update controls
		protected void UpdateControls() {
			if(Root == null) return;
			DevExpress.XtraLayout.Utils.UpdateControlsHelper updateControls = new DevExpress.XtraLayout.Utils.UpdateControlsHelper();
			Root.Accept(updateControls);
		}
		#endregion
		#region Hidden itemsControl
		HiddenItemsCollection hiddenItems;
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public HiddenItemsCollection HiddenItems { get { return hiddenItems; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Rectangle CustomizationFormBounds {
			get {
				if(CustomizationForm != null) return CustomizationForm.Bounds;
				return Rectangle.Empty;
			}
			set {
				if(CustomizationForm != null) CustomizationForm.Bounds = value;
			}
		}
		Control ILayoutControl.Control { get { return this; } }
		/// <summary>
		/// A null item is ignored.
		/// </summary>
		public void HideItem(BaseLayoutItem item){
			if(item != null) item.HideToCustomization();
		}
		/// <summary>
		/// Disabling closes and forgets any existing customization form; enabling creates nothing
		/// until ShowCustomizationForm is called.
		/// </summary>
		bool ILayoutControl.EnableCustomizationForm {
			get { return EnableCustomizationFormCore; }
			set {
				EnableCustomizationFormCore = value;
				if(!value && customizationFormCore != null) {
					customizationFormCore.Close();
					customizationFormCore = null;
				}
				Invalidate();
			}
		}
		/// <summary>
		/// Only acts on the form while customization is enabled. Entering the mode shows the form,
		/// marks controls for customization, clears the selection and, at run time, resets undo
		/// history before ShowCustomization is raised; leaving it raises HideCustomization. With no
		/// form, the undo manager is dropped. The selection counter is reset in every case.
		/// </summary>
		bool ILayoutControl.EnableCustomizationMode {
			get {return isCustomizationMode;}
			set {
				isCustomizationMode = value;
				if(((ILayoutControl)this).EnableCustomizationForm) {
					if(CustomizationForm != null) {
						CustomizationForm.Visible = isCustomizationMode;
						((ILayoutControl)this).UpdateControlsCustomization(isCustomizationMode);
						Root.ClearSelection();
						if(CustomizationForm.Visible) {
							CustomizationForm.Show();
							if(!DesignMode) {
								UndoManager.Reset();
								CustomizationForm.UpdateUndoRedoButtonsState();
							}
							if(ShowCustomization != null) ShowCustomization(this, EventArgs.Empty);
						}
						else {
							if(customizationFormCore != null && HideCustomization != null) HideCustomization(this, EventArgs.Empty);
						}
					}
					else {
						if(CustomizationForm != null) CustomizationForm.Visible = false;
                        undoManagerCore = null;
                    }
				}
				((ILayoutControl)this).SelectedChangedCount = 0;
				Invalidate();
			}
		}
		/// <summary>
		/// The form is created only when customization is enabled; the mode is switched on either
		/// way.
		/// </summary>
		public virtual void ShowCustomizationForm() {
			if(CustomizationForm == null) CreateCustomizationFormCore();
			((ILayoutControl)this).EnableCustomizationMode = true;
		}
		protected virtual void CreateCustomizationFormCore(){
			if( customizationFormCore == null && 
				((ILayoutControl)this).EnableCustomizationForm)
			{
				customizationFormCore = new CustomizationForm(this);
				customizationFormCore.LookAndFeel.ParentLookAndFeel = LookAndFeel;
			}
		}
		public void HideCustomizationForm() {
			((ILayoutControl)this).EnableCustomizationMode = false;
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public CustomizationForm CustomizationForm {
			get { return customizationFormCore; }
			set { customizationFormCore = value; }
		}
		#endregion
		#region handling
		LayoutControlHandler ILayoutDesignerMethods.RuntimeHandler {
			get {
				if(handler == null) handler = new Handlers.LayoutControlHandler(this); 
				return handler;
			}
			set { handler = value; }
		}
		/// <summary>
		/// Stays null while the customization form is disabled; ActiveHandler never returns it in
		/// that state.
		/// </summary>
		private LayoutControlHandler CustomizeHandler {
			get { 
				if(customizeHandler == null && ((ILayoutControl)this).EnableCustomizationForm) {
					customizeHandler = new LayoutControlCustomizeHandler(this); 
				}
				return customizeHandler; 
			}
		}
		protected internal LayoutControlHandler ActiveHandler { get { return ((ILayoutControl)this).ActiveHandler; } }
		/// <summary>
		/// Customization input handling applies only while the form is enabled and the mode is on;
		/// otherwise every mouse, key and timer event goes to the runtime handler.
		/// </summary>
		LayoutControlHandler ILayoutControl.ActiveHandler {
			get {
				if(((ILayoutControl)this).EnableCustomizationForm && ((ILayoutControl)this).EnableCustomizationMode) 
					return CustomizeHandler;
				return ((ILayoutDesignerMethods)this).RuntimeHandler;
			}
		}
		/// <summary>
		/// isDesignTesting makes the control act as if at design time even when it is not.
		/// </summary>
		bool ILayoutControl.DesignMode {
			get {
				if(isDesignTesting) return true;
				return DesignMode;
			}
		}

		LayoutControlHandler handler;
		LayoutControlCustomizeHandler customizeHandler;
		/// <summary>
		/// Shares the counter with BeginInit, so an update bracket also postpones EndInitcore.
		/// </summary>
		public void BeginUpdate() {
			((ILayoutControl)this).UpdatedCount++;
		}
		/// <summary>
		/// When the count reaches zero the setter has already called EndInitcore, which returns
		/// early if initialization had finished; Update then applies the batched changes.
		/// </summary>
		public void EndUpdate() {
			((ILayoutControl)this).UpdatedCount--;
			if(((ILayoutControl)this).UpdatedCount == 0) {
				Update();
			}
		}
		void ILayoutDesignerMethods.BeginChangeUpdate() {
			Root.BeginChangeUpdate();
		}
		bool ILayoutDesignerMethods.AllowHandleEvents { get { return allowHandleEvents; } set { allowHandleEvents = value; } }
		void ILayoutDesignerMethods.EndChangeUpdate() {
			Root.EndChangeUpdate();
		}
		protected void UpdateHiddenItems() {
			HiddenItemsHelper helper = new HiddenItemsHelper();
			foreach(BaseLayoutItem item in HiddenItems) {
				item.Accept(helper);
			}
		}
		/// <summary>
		/// Runs only when a root exists, no BeginInit cycle has completed yet, and it is not
		/// already running; isEndInitCore blocks re-entry from the nested calls below. Owners are
		/// wired before the first Update, the look and feel is applied, the size is processed, and
		/// finally the change counter is zeroed and the hidden items are processed.
		/// </summary>
		protected void EndInitcore() {
			if(Root == null || isEndInitCore || InitializationFinised) return;
			isEndInitCore = true;
			SetParentsAndOwners();
			Update();
			isModified = false;
			isEndInitCore = false;
			InitializationFinised = true;
			OnLookAndFeelStyleChanged(this, EventArgs.Empty);
			ProcessSizeChangedCore();
			changedCounter = 0;
			UpdateHiddenItems();
		}
		bool ILayoutControl.DisposingFlag {
			get { return disposingFlagInernal; }
		}
		
		/// <summary>
		/// After the first call, later calls return right away, but base.Dispose still runs from
		/// finally. The customization form is detached from this look and feel before it is
		/// disposed, and the shared timer's handler is removed. Every child control is disposed by
		/// always taking index 0, then event subscriptions are undone before the look-and-feel
		/// objects are disposed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
			if(disposingFlagInernal) return;
				if(undoManagerCore != null) undoManagerCore.Dispose();
				
				if(customizeHandler != null) {
					customizeHandler.Dispose();
					customizeHandler = null;
				}
				if(customizationFormCore != null) {
					if(customizationFormCore.LookAndFeel != null)
						customizationFormCore.LookAndFeel.ParentLookAndFeel = null;
					customizationFormCore.Dispose();
					customizationFormCore = null;
				}
				DestroyTimerHandler();
				disposingFlagInernal = true;
				group.TextChanged -= new EventHandler(group.TextChangedHandler);
				hiddenItems.Changed -= new CollectionChangeEventHandler(HiddenItemsChanged);
				foreach(System.IDisposable item in hiddenItems) {
					item.Dispose();
				}
				hiddenItems = null;
				if(customizeHandler != null) customizeHandler.Dispose();
				if(handler != null) handler.Dispose();
				Root.Dispose();
				group = null;
				for(int i = Controls.Count, j = 0; j < i; j++) {
					Controls[0].Dispose();
				}
				base.Controls.Clear();
                foreach (LayoutPaintStyle item in paintStyles) {
                    item.LookAndFeel.Dispose();
                }
				paintStyles.Clear();
				paintStyles = null;
				appearance.Changed -= new EventHandler(OnAppearanceChanged);
				appearance.Dispose();
				appearance = null;
				((SerializeableUserLookAndFeel)lookAndFeel).StyleChanged -= new EventHandler(OnLookAndFeelStyleChanged);
				((DevExpress.LookAndFeel.UserLookAndFeel)lookAndFeel).Dispose();
				lookAndFeel = null;
				Scroller.VScroll.ValueChanged -= new EventHandler(OnVScroll);
				Scroller.HScroll.ValueChanged -= new EventHandler(OnHScroll);
				scroller.Dispose();
				scroller = null;
				Controls.Clear();
				handler = null;
				Items = null;
				this.activeStyle = null;
				LayoutPaintStyle.Reset();
				((IDisposable)FocusHelper).Dispose();
				((IDisposable)ConstraintsManager).Dispose();
			return;
		    }
			finally {
				base.Dispose(disposing);
			}
		}
		#region xml io


		private LayoutControlGroup group;

		/// <summary>
		/// Used during construction; it differs from InitializeGroup only in leaving the root's
		/// caption visible.
		/// </summary>
		private void InitializeGroup_Old() {
			Root = CreateRoot();
			Root.Owner = this;
			this.BeginInit();
			Root.BeginInit();
			Root.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
			Root.ExpandedButtonVisible = false;
			Root.EndInit();
			this.EndInit();
		}
		/// <summary>
		/// Subclasses can override this to supply another root group type; both initializers call
		/// it.
		/// </summary>
		protected virtual LayoutControlGroup CreateRoot() {
			return new LayoutControlGroup();
		}

		/// <summary>
		/// Called from SetControlDefaultsLast; besides zero spacing and no expand button, it hides
		/// the root's caption text.
		/// </summary>
		private void InitializeGroup() {
			Root = CreateRoot();
			Root.Owner = this;
			this.BeginInit();
			Root.BeginInit();
			Root.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
			Root.ExpandedButtonVisible = false;
			Root.TextVisible = false;
			Root.EndInit();
			this.EndInit();
		}
		/// <summary>
		/// The Changed handler keeps the customization form's content and the Items cache in step
		/// with every later hidden-items change.
		/// </summary>
		private void InitializeCollections() {
			hiddenItems = new HiddenItemsCollection(this);
			hiddenItems.Changed += new CollectionChangeEventHandler(HiddenItemsChanged);
			if(CustomizationForm != null)  
				CustomizationForm.UpdateContent();
		}
		/// <summary>
		/// Setting Items to null forces the next read to rebuild the list with the new hidden
		/// items.
		/// </summary>
		protected void HiddenItemsChanged(object sender, CollectionChangeEventArgs args) { 
			if(CustomizationForm != null)  
				CustomizationForm.UpdateContent();
			Items = null;
		}
		/// <summary>
		/// Timer ticks are skipped while the root is locked or this control is updating; otherwise
		/// they go to the current handler.
		/// </summary>
		protected void OnTimedEvent(object sender, EventArgs e) {
			if(IsUpdateLocked) return;
			ActiveHandler.OnTimer();
		}
		protected void InitializeTimerHandler() {
			InternalTimer.Tick += new EventHandler(OnTimedEvent);
		}
		/// <summary>
		/// One timer shared by every instance: created and started on first access with a 300 ms
		/// interval. Each control adds its handler on creation and removes it in Dispose, and the
		/// timer keeps running.
		/// </summary>
		private static Timer internalTimerCore;
		private static Timer InternalTimer {
			get {
				if(internalTimerCore == null) {
					internalTimerCore = new Timer();
					internalTimerCore.Interval = 300;
					internalTimerCore.Enabled = true;
				}
				return internalTimerCore;
			}
		}
		protected void DestroyTimerHandler() {
			InternalTimer.Tick -= new EventHandler(OnTimedEvent);
		}
		/// <summary>
		/// These three controls belong to the scroller and are never treated as layout content.
		/// </summary>
		protected bool IsInternalControl(Control control) {
			return (control == scroller.HScroll || control == scroller.VScroll || control == scroller.EmptyArea);
		}
		/// <summary>
		/// The root and hidden items are created before the scroller, and CheckGroupBounds returns
		/// early while Scroller is null. The scroll parts are kept out of the tab order and start
		/// at position 0 with a range of 10.
		/// </summary>
		private void InitializeComponents() {
			this.InitializeGroup_Old();
			this.InitializeCollections();
			InitializeTimerHandler();
			scroller = new ScrollInfo(this);
			scroller.VScroll.Parent = this;
			scroller.HScroll.Parent = this;
			scroller.HScroll.TabStop = false;
			scroller.EmptyArea.Parent = this;
			scroller.EmptyArea.TabStop = false;
			scroller.VScroll.TabStop = false;
			Scroller.VScroll.ValueChanged += new EventHandler(OnVScroll);
			Scroller.HScroll.ValueChanged += new EventHandler(OnHScroll);
			Scroller.HScrollRange = 10;
			Scroller.VScrollRange = 10;
			Scroller.HScrollPos = 0;
			Scroller.VScrollPos = 0;
		}
		/// <summary>
		/// Double buffering with painting only in WM_PAINT keeps redraws flicker-free, and
		/// transparent back color support is required before InitCore sets BackColor to
		/// Transparent.
		/// </summary>
		private void Initialize() {
			this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor, true);

			InitializeComponents();
		}
#endregion
		ComponentsUpdateHelper addComponentHelperCore;
		ComponentsUpdateHelper removeComponentHelperCore;
		/// <summary>
		/// Starting customization creates a new helper; ending it reuses the helper from the last
		/// start, and if there never was one nothing happens.
		/// </summary>
		void ILayoutControl.UpdateControlsCustomization(bool StartCustomization) {
			if(StartCustomization) controlCustomizationHelper = new ControlCustomizationHelper();
			if(controlCustomizationHelper != null) {
				controlCustomizationHelper.UpdateControls(StartCustomization, Controls);
			}
		}

		ControlCustomizationHelper controlCustomizationHelper;
		#region event handling
		/// <summary>
		/// Each mouse handler runs the base first, so Control events fire, then forwards to
		/// ActiveHandler only when a root exists.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			if(ControlValid) ActiveHandler.OnMouseUp(this, e);
		}
		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			if(ControlValid) ActiveHandler.OnMouseEnter(this, e);
		}
		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			if(ControlValid) ActiveHandler.OnMouseLeave(this, e);
		}
		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);
			if(ControlValid) ActiveHandler.OnMouseWheel(this, e);
		}
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			if(ControlValid) ActiveHandler.OnMouseDown(this, e);
		}
		/// <summary>
		/// The base is not called, so the KeyDown event is not raised by this override; every key
		/// goes straight to the active handler.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e) {
			ActiveHandler.OnKeyDown(this, e);
		}
		/// <summary>
		/// BackColor is written to designer code only when it differs from the Transparent default
		/// that InitCore sets.
		/// </summary>
		protected bool ShouldSerializeBackColor() {	return BackColor != Color.Transparent;}
		public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }
		[DefaultValue(true)]
		public bool AllowCustomizationMenu {
			get { return rightButtonMentuEnabledCore; }
			set { rightButtonMentuEnabledCore = value; }
		}
		protected override void OnLostFocus(EventArgs e) {
			base.OnLostFocus(e);
		}
		/// <summary>
		/// The focused item is recorded only when automatic tab order is on.
		/// </summary>
		void ILayoutControl.UpdateFocusedElement(BaseLayoutItem item) {
			if(OptionsFocus.EnableAutoTabOrder) {
				FocusHelper.SelectedComponent = item;
			}
		}
		protected override void OnGotFocus(EventArgs e) {
			base.OnGotFocus(e);
		}
		/// <summary>
		/// The client area is grown to at least the root's minimum on each axis, and the resizer is
		/// called only when the preferred size differs from the current one. Example: a 284×200
		/// client with a 400×150 minimum gives 400×200.
		/// </summary>
		private void UpdatePreferredSizeByClientRect() {
			Size newGroupSize = ClientSizeCore;
			if(newGroupSize.Width < Root.MinSize.Width) newGroupSize.Width = Root.MinSize.Width;
			if(newGroupSize.Height < Root.MinSize.Height) newGroupSize.Height = Root.MinSize.Height;
			Root.PreferredSize = newGroupSize;
			if(Root.PreferredSize != Root.Size) Root.Resizer.SizeIt(Root.PreferredSize);
		}
		private void DoGroupChanged() {
			CheckGroupBounds();
		}
		internal void SetControlDefaultsLast() {
			((ILayoutControl)this).SetControlDefaultsLast();
		}
		internal void SetControlDefaults() {
			((ILayoutControl)this).SetControlDefaults();
		}
		/// <summary>
		/// Rebuilds the root with a hidden caption inside an init cycle, so the new root is wired
		/// when EndInit brings the counter to zero.
		/// </summary>
		void ILayoutControl.SetControlDefaultsLast() {
			BeginInit();
			InitializeGroup();
			EndInit();
		}
		/// <summary>
		/// Creates a 2×2 starting grid; the root's preferred size is twice the first item's minimum
		/// width and three times its minimum height, and the control is made 50 pixels larger on
		/// each side.
		/// </summary>
		void ILayoutControl.SetControlDefaults() {
			Root.BeginChangeUpdate();
			Root.CreateLayout(2, 2);
			Root.Text = "Root 0";
			Root.PreferredSize = new Size(Root.Items[0].MinSize.Width * 2, Root.Items[0].MinSize.Height * 3);
			Size = new Size(Root.PreferredSize.Width + 50, Root.PreferredSize.Height + 50);
			Root.EndChangeUpdate();
		}
		/// <summary>
		/// When the handler already has a last selected item, that entry is replaced with the
		/// parent of the new selection.
		/// </summary>
		protected void OnSelectionChanged(object sender, EventArgs e) {
			this.Invalidate();
			if(CustomizationForm != null) CustomizationForm.UpdateTreeView();
			if (ActiveHandler != null && sender != null && ActiveHandler.LastSelectedItem != null){
				ActiveHandler.LastSelectedItem = ((BaseLayoutItem)sender).Parent;
			}
		}
		/// <summary>
		/// Outside design mode the cursor is also applied at once through Cursor.Current.
		/// </summary>
		public void SetCursor(Cursor cursor) {
			Cursor = cursor;
			if(!((ILayoutControl)this).DesignMode) Cursor.Current = cursor;
		}

		internal void RestoreCursor() {
		}


		void ILayoutControl.RiseShowCustomizationMenu(LayoutMenuEventArgs ma) {
			if(ShowContextMenu != null) ShowContextMenu(this, ma);
		}
		void ILayoutControl.RiseShowLayoutTreeViewContextMenu(LayoutMenuEventArgs ma) {
			if(ShowLayoutTreeViewContextMenu != null) ShowLayoutTreeViewContextMenu(this, ma);
		}
		/// <summary>
		/// The old root loses its owner, and the new one is registered through AddComponent and
		/// marked for a full look-and-feel refresh and relayout. A null value throws, because its
		/// Owner is set right after the assignment.
		/// </summary>
		LayoutControlGroup ILayoutControl.RootGroup {
			get { return group; }
			set {
				if(group != null) group.Owner = null;
				group = value;
				group.Owner = this;
				((ILayoutControl)this).AddComponent(group);
				shouldUpdateLookAndFeel = true;
				shouldResize = true;
				Update();
			}
		}
		#region customization mode
		/// <summary>
		/// Only a top-level group can become the root; a group that has a parent or sits in a
		/// tabbed group causes an ArgumentException.
		/// </summary>
		public LayoutControlGroup Root {
			get { return ((ILayoutControl)this).RootGroup; }
			set { 
				if (value.Parent != null || value.ParentTabbedGroup != null) throw new ArgumentException("A group that has a parent cannot be assigned to the Root property!");
				((ILayoutControl)this).RootGroup = value;
			}
		}
		private ComponentsUpdateHelper AddComponentHelper {
			get { 
				if(addComponentHelperCore == null) {
					addComponentHelperCore= new ComponentsUpdateHelper(ComponentsUpdateHelperRoles.Add, this);
				}
				return addComponentHelperCore;
			}
		}
		private ComponentsUpdateHelper RemoveComponentHelper {
			get { 
				if(removeComponentHelperCore == null) {
					removeComponentHelperCore = new ComponentsUpdateHelper(ComponentsUpdateHelperRoles.Remove, this);
				}
				return removeComponentHelperCore;
			}
		}
		/// <summary>
		/// The visitor registers the item and its subtree, the Items cache is cleared, and
		/// ItemAdded is raised with the item as sender.
		/// </summary>
		void ILayoutControl.AddComponent(BaseLayoutItem component) {
			component.Accept(AddComponentHelper);
			this.Items = null; 
			if(ItemAdded != null) ItemAdded(component, EventArgs.Empty);
		}
		void ILayoutControl.RemoveComponent(BaseLayoutItem component) {
			component.Accept(RemoveComponentHelper);
			Items = null;
			if(ItemRemoved != null) ItemRemoved(component, EventArgs.Empty);
		}
		/// <summary>
		/// Returns the group under the point itself, or the group that contains the item hit, or
		/// null where no item is hit.
		/// </summary>
		public LayoutGroup GetGroupAtPoint(Point p) {
			BaseLayoutItemHitInfo info = Root.CalcHitInfo(p);
			if(info.Item != null) {
				if(info.Item.IsGroup) return (LayoutGroup)info.Item;
				return info.Item.Parent;
			}
			return null;
		}
		public override Cursor Cursor {
			get {
				return base.Cursor;
			}
			// Setting the same cursor again is ignored, so the base setter and its side effects do
			// not run.
			set {
				if(Cursor == value) return;
				base.Cursor = value;
			}
		}
		private bool ControlValid {
			get {
				if(Root == null) return false;
				return true;
			}
		}
		/// <summary>
		/// The width left of the client area after a visible vertical bar, never below zero.
		/// </summary>
		protected int ClientWidth {
			get {
				int clientWidth = ClientSize.Width - (Scroller.VScrollVisible ? Scroller.ScrollSize : 0);
				if(clientWidth < 0) return 0;
				return clientWidth;
			}
		}
		protected int ClientHeight {
			get {
				int clientHeight = ClientSize.Height - (Scroller.HScrollVisible ? Scroller.ScrollSize : 0);
				if(clientHeight < 0) return 0;
				return clientHeight;
			}
		}
		/// <summary>
		/// When initialized and unlocked, auto scroll positions the root by the scroll offsets,
		/// chooses the bars and sizes the root; without auto scroll both bars are hidden. While
		/// locked or initializing, only the preferred size is set from the client size.
		/// </summary>
		private void CheckGroupBounds() {
			if(Scroller == null) return;
			Scroller.ClientRect = new Rectangle(Point.Empty, new Size(Width, Height));
			if(!Root.IsUpdateLocked && IsInitialized) {
				if(autoScroll) {
					Root.Location = new Point(-Scroller.HScrollPos, -Scroller.VScrollPos);
					UpdateScrollsVisibility();
					UpdatePreferredSizeByClientRect();
				}
				else {
					UpdateScrolls(false, false);
					UpdatePreferredSizeByClientRect();
				}
			} else {
				Root.PreferredSize = new Size(ClientWidth, ClientHeight);
			}
		}
		/// <summary>
		/// Left empty, so the base layout engine and the Layout event never run; child positions
		/// come only from the layout items.
		/// </summary>
		protected override void OnLayout(System.Windows.Forms.LayoutEventArgs le) {
		}
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			ProcessSizeChanged();
		}
		private void ProcessSizeChangedCore() {
			CheckGroupBounds();
			Update();
			((ILayoutControl)this).FireChanged(this);
		}
		/// <summary>
		/// Size changes are bracketed by Changing and Changed, but isSizeChanging suppresses both
		/// events and only the counter moves.
		/// </summary>
		protected void ProcessSizeChanged() {
			isSizeChanging = true;
			((ILayoutControl)this).FireChanging(this);
			ProcessSizeChangedCore();
			isSizeChanging = false;
		}
		protected internal void SetParentsAndOwners() {
			SetParentsAndOwners((LayoutGroup)Root);
		}
		/// <summary>
		/// Visitor that reattaches owners and parents after loading or cloning. A tabbed group
		/// without a parent throws, and its tab pages take the tabbed group's parent as their own
		/// Parent. Every group's children get the group as Parent, and each group's resizer is
		/// rebuilt.
		/// </summary>
		protected class ParentsAndOwnersSetter:BaseVisitor{
			ILayoutControl Owner;
			public ParentsAndOwnersSetter(ILayoutControl owner) {
				Owner = owner;
			}
			public override void Visit(BaseLayoutItem item) {
				LayoutGroup group = item as LayoutGroup;
				TabbedGroup tabbed = item as TabbedGroup;
				if(tabbed != null) {
					tabbed.Owner = this.Owner;
					if(tabbed.Parent == null) throw new NotImplementedException("tabbed group has no parent");
					foreach(LayoutGroup lcg in tabbed.TabPages) {
						lcg.SetTabbedGroupParent(tabbed);
						lcg.Parent = tabbed.Parent;
						lcg.Owner = this.Owner;
						lcg.ResetResizer();
					}
				}
				if(group != null) {
					foreach(BaseLayoutItem tmp in group.Items) {
						tmp.Parent = group;
						tmp.Owner = this.Owner;
					}
					group.Owner = this.Owner;
					group.ResetResizer();
				}
			}
		}
		protected internal void SetParentsAndOwners(LayoutGroup group) {
			if(group != null) {
				ParentsAndOwnersSetter setter = new ParentsAndOwnersSetter(this);
			group.Accept(setter); 
			}
		}
		/// <summary>
		/// New instances start at 180×120 pixels.
		/// </summary>
		protected override Size DefaultSize { get { return new Size(180, 120); } }
		#endregion
		#endregion
		#endregion
		#region ILayoutContol Members
		/// <summary>
		/// Each AddItem, AddGroup and AddTabbedGroup overload passes its arguments to the same
		/// method on Root.
		/// </summary>
		public LayoutControlItem AddItem() {return Root.AddItem();}
		public LayoutControlItem AddItem(string text) { return Root.AddItem(text);}
		public LayoutControlItem AddItem(string text, Control control) {return Root.AddItem(text, control);}
		public LayoutControlItem AddItem(BaseLayoutItem baseItem, InsertType insertType) { return Root.AddItem(baseItem, insertType);}
		public LayoutControlItem AddItem(string text, Control control, BaseLayoutItem baseItem, InsertType insertType) { return Root.AddItem(text, control, baseItem, insertType);}
		public LayoutControlItem AddItem(BaseLayoutItem newItem) {return Root.AddItem(newItem);}
		public LayoutControlItem AddItem(BaseLayoutItem newItem, BaseLayoutItem baseItem, InsertType insertType) { return Root.AddItem(newItem, baseItem, insertType);}
		/// <summary>
		/// This overload adds through the text-based Root method, then binds the control only when
		/// the result is a LayoutControlItem and a control was given; otherwise it returns null or
		/// an unbound item.
		/// </summary>
		public LayoutControlItem AddItem(string text, Control control, BaseLayoutItem newItem, BaseLayoutItem baseItem, InsertType insertType){ LayoutControlItem item = Root.AddItem(text, newItem, baseItem, insertType) as LayoutControlItem; if(item != null && control != null) item.Control = control; return item;}
		public LayoutControlGroup AddGroup() {return Root.AddGroup();}
		public LayoutControlGroup AddGroup(string text) {return Root.AddGroup(text);}
		public LayoutControlGroup AddGroup(BaseLayoutItem baseItem, InsertType insertType) {return Root.AddGroup(baseItem, insertType);}
		public LayoutControlGroup AddGroup(string text, BaseLayoutItem baseItem, InsertType insertType){return Root.AddGroup(text, baseItem, insertType);}
		public LayoutControlGroup AddGroup(LayoutGroup newGroup){return Root.AddGroup(newGroup);}
		public LayoutControlGroup AddGroup(LayoutGroup newGroup, BaseLayoutItem baseItem, InsertType insertType) { return Root.AddGroup(newGroup, baseItem, insertType); }
		public TabbedControlGroup AddTabbedGroup(){return Root.AddTabbedGroup();}
		public TabbedControlGroup AddTabbedGroup(TabbedGroup newTabbedGroup) {return Root.AddTabbedGroup(newTabbedGroup);}
		public TabbedControlGroup AddTabbedGroup(BaseLayoutItem baseItem, InsertType insertType) { return Root.AddTabbedGroup(baseItem, insertType);}
		public TabbedControlGroup AddTabbedGroup(TabbedGroup newTabbedGroup, BaseLayoutItem baseItem, InsertType insertType) {return Root.AddTabbedGroup(newTabbedGroup, baseItem, insertType);}
		Rectangle ILayoutControl.Bounds { get { return this.Bounds; } }
		#endregion
	}
}
