/*
 * Option groups for a layout control, each of which wraps every property write between StartChange
 * and EndChange. The base pair raises the owner's FireChanging and FireChanged through
 * ILayoutControl. Subclasses override EndChange to refresh the owner before the base Changed
 * notification: text-size rearrangement and Update, a customization rebuild, or a push of
 * look-and-feel to child controls. With a null owner, writes only store the value and nothing is
 * refreshed or notified. OptionsItemText also routes its private appearance's Changed event into
 * EndChange.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraLayout.Localization;
using System.Windows.Forms;
using DevExpress.Utils.Paint;

namespace DevExpress.XtraLayout {
	/// <summary>
	/// ExpandableObjectConverter lets a property grid show each options object as an expandable
	/// node. The owner may be null, and then both notifications are skipped.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BaseLayoutOptions {
		protected LayoutControl owner;
		public BaseLayoutOptions(LayoutControl owner) {
			this.owner = owner;
		}
		protected virtual void StartChange() {
			if(owner == null) return;
			((ILayoutControl)owner).FireChanging(owner);
		}       
		protected virtual void EndChange() {
			if(owner == null) return;
			((ILayoutControl)owner).FireChanged(owner);
		}
	}
	
	public class OptionsFocus : BaseLayoutOptions {
		private MoveFocusDirection moveFocusDirection;
		private bool moveFocusRightToLeft;
		private bool enableAutoTabOrder = true;
		private bool allowFocusGroups = false;
		private bool allowFocusTabbedGroups = false;
		private bool allowFocusControlOnActivatedTabPage = true;
		
		public OptionsFocus(LayoutControl owner) :base(owner) { }
		/// <summary>
		/// Chains to this(null), so an instance built here never notifies or refreshes any control.
		/// </summary>
		public OptionsFocus(MoveFocusDirection direction, bool rightToLeft) : this(null) { 
			moveFocusDirection = direction;
			moveFocusRightToLeft = rightToLeft;
			
		}
		/// <summary>
		/// Marks text sizes for rearrangement and updates the owner before Changed fires, so
		/// listeners see the rearranged layout.
		/// </summary>
		protected override void EndChange() {
			if(owner == null) return;
			owner.shouldArrangeTextSize = true;
			owner.Update();
			base.EndChange();
		}
	
		#region Properties
		/// <summary>
		/// DefaultValue only tells the designer which value to leave out of serialization; the
		/// actual starting value comes from the field initializer.
		/// </summary>
		[DefaultValue(true)]
		public bool EnableAutoTabOrder {
			get { return enableAutoTabOrder; }
			set {
				StartChange();
				enableAutoTabOrder = value;
				EndChange();
			}
		}
		[DefaultValue(true)]
		public bool AllowFocusControlOnActivatedTabPage {
			get { return allowFocusControlOnActivatedTabPage; }
			set {
				StartChange();				
				allowFocusControlOnActivatedTabPage = value;
				EndChange();
			}
		}
		[DefaultValue(false)]
		public bool AllowFocusGroups {
			get { return allowFocusGroups;  }
			set { 
				StartChange();
				allowFocusGroups = value;
				EndChange();
			}
		}
		[DefaultValue(false)]
		public bool AllowFocusTabbedGroups {
			get { return allowFocusTabbedGroups; }
			set { 
				StartChange();
				allowFocusTabbedGroups = value;
				EndChange();
			}
		}
		[DefaultValue(false)]
		public bool MoveFocusRightToLeft {
			get { return moveFocusRightToLeft; }
			set {
				StartChange();
				moveFocusRightToLeft = value;
				EndChange();
			}
		}
		[DefaultValue(MoveFocusDirection.AcrossThenDown)]
		public MoveFocusDirection MoveFocusDirection {
			get { return moveFocusDirection; }
			set {
				StartChange();
				moveFocusDirection = value;
				EndChange();
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Visibility switches for the buttons and the tree view on the customization form; every
	/// change rebuilds the form's contents.
	/// </summary>
	public class OptionsCustomizationForm : BaseLayoutOptions {

		private bool showLoadButton;
		private bool showSaveButton;
		private bool showUndoButton;
		private bool showRedoButton;
		private bool showLayoutTreeView;
		
		public OptionsCustomizationForm(LayoutControl control) : base(control) { 
			// All five flags start true, in line with their DefaultValue(true) attributes.
			showLoadButton = showSaveButton = showUndoButton = showRedoButton = showLayoutTreeView = true;
		}
		
		protected override void EndChange() {
			if(owner == null) return;
			owner.RebuildCustomization();
			base.EndChange();
		}

		#region Properties
		[DefaultValue(true)]
		public bool ShowLoadButton {
			get { return showLoadButton; }
			set {
				StartChange();
				showLoadButton = value;
				EndChange();
			}
		}
		[DefaultValue(true)]
		public bool ShowSaveButton {
			get { return showSaveButton; }
			set {
				StartChange();
				showSaveButton = value;
				EndChange();
			}
		}
		[DefaultValue(true)]
		public bool ShowUndoButton {
			get { return showUndoButton; }
			set {
				StartChange();
				showUndoButton = value;
				EndChange();
			}
		}
		[DefaultValue(true)]
		public bool ShowRedoButton {
			get { return showRedoButton; }
			set {
				StartChange();
				showRedoButton = value;
				EndChange();
			}
		}

		[DefaultValue(true)]
		public bool ShowLayoutTreeView {
			get { return showLayoutTreeView; }
			set {
				StartChange();
				showLayoutTreeView = value;
				EndChange();
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Look-and-feel sharing setting; a change pushes the owner's look-and-feel to its child
	/// controls before notifying.
	/// </summary>
	public class OptionsView : BaseLayoutOptions {
		private bool shareLookAndFeelWithChildren;
		
		/// <summary>
		/// SetDefaults is virtual and runs here, so an override executes before a derived class's
		/// constructor body.
		/// </summary>
		public OptionsView(LayoutControl owner) : base(owner) {
			SetDefaults();
		}

		#region protected virtual methods
		protected virtual void SetDefaults() {
			shareLookAndFeelWithChildren = true;
		}
		#endregion

		#region protected virtual methods
		protected override void EndChange() {
			if(owner == null) return;
			owner.UpdateChildControlsLookAndFeel();
			base.EndChange();
		}
		#endregion
		
		[DefaultValue(true)]
		public bool ShareLookAndFeelWithChildren {
			get { return shareLookAndFeelWithChildren; }
			set {
				StartChange();
				shareLookAndFeelWithChildren = value;
				EndChange();
			}
		}
	}

	/// <summary>
	/// Caption text settings for layout items. TextOptions is backed by a private AppearanceObject
	/// whose Changed event is wired to EndChange, so appearance changes refresh the owner like
	/// property writes do.
	/// </summary>
	public class OptionsItemText : BaseLayoutOptions {
		/// <summary>
		/// Starting values that SetDefaults assigns; they match the DefaultValue attributes on
		/// AutoAlignMode and TextToControlDistance.
		/// </summary>
		const AutoAlignMode DefaultAllignType = AutoAlignMode.AlignGlobal;
		const int DefaultTextFieldToControlDistance = 5;

		private DevExpress.Utils.TextOptions textOptionsCore;
		private int textFieldToControlDistance;
		private AutoAlignMode allignType;
		private AppearanceObject ownerAppearance;
		private bool enableAlignment = true;

		public OptionsItemText(LayoutControl owner) : base(owner) {
			// The appearance must exist before TextOptions is built over it and before its event
			// is subscribed.
			ownerAppearance = new AppearanceObject();
			textOptionsCore = new TextOptions(ownerAppearance);
			SetDefaults();
			SubscribeTextOptionsEvents();
		}


		#region methods
		protected void SetDefaults() {
			allignType = DefaultAllignType;
			textFieldToControlDistance = DefaultTextFieldToControlDistance;
		}
		protected void SubscribeTextOptionsEvents() {
			ownerAppearance.Changed += new EventHandler(OnChanged);
		}
		protected void UnSubscribeTextOptionsEvents() {
			ownerAppearance.Changed -= new EventHandler(OnChanged);
		}

		protected void OnChanging(object sender, EventArgs e) {
			StartChange();
		}
		protected void OnChanged(object sender, EventArgs e) {
			EndChange();
		}
		/// <summary>
		/// Detaches the handler, then disposes the appearance this instance created.
		/// </summary>
		public void Dispose() {
			UnSubscribeTextOptionsEvents();
			ownerAppearance.Dispose();
		}
		#endregion

		private bool CanChangeOptions {
			get {
				return owner != null && !owner.IsUpdateLocked;
			}
		}
		/// <summary>
		/// Same refresh as OptionsFocus: rearrange text sizes, update the owner, then raise
		/// Changed.
		/// </summary>
		protected override void EndChange() {
			if(owner == null) return;
			owner.shouldArrangeTextSize = true;
			owner.Update();
			base.EndChange();
		}

		#region Properties
		/// <summary>
		/// Gap between caption text and control, 5 by default.
		/// </summary>
		[DefaultValue(5)]
		public int TextToControlDistance {
			get { return textFieldToControlDistance;}
			set {
				StartChange();
				textFieldToControlDistance = value;
				EndChange();
			}
		}
		/// <summary>
		/// True when any of horizontal or vertical alignment, word wrap or trimming differs from
		/// Default.
		/// </summary>
		protected bool ShouldSeralizeTextOptions {
			get {
				return textOptionsCore.HAlignment != HorzAlignment.Default ||
					textOptionsCore.VAlignment != VertAlignment.Default ||
					textOptionsCore.WordWrap != WordWrap.Default ||
					textOptionsCore.Trimming != Trimming.Default;
			}
		}
		/// <summary>
		/// Hidden from the designer and marked obsolete; the getter returns the live object, so
		/// edits through it act on the private appearance.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Obsolete("Use Root.AppearanceItemCaption.TextOptions instead of TextOptions")]
		public TextOptions TextOptions { 
			get { return textOptionsCore; }
		}
		[DefaultValue(true)]
		public bool EnableAutoAlignment {
			get { return enableAlignment; }
			set {
				StartChange();
				enableAlignment = value;
				EndChange();
			}
		}
		[DefaultValue(AutoAlignMode.AlignGlobal)]
		public AutoAlignMode AutoAlignMode {
			get { return allignType; }
			set {
				StartChange();
				allignType = value;
				EndChange();
			}
		}
		#endregion
	}
}
