/*
 * Base for layout items that hold other items: it keeps a group appearance and a tab page
 * appearance that take values from the parent container and trigger a relayout when they change. A
 * change to either appearance, to the parent or to the text sets dirty flags for the cached tab
 * appearance, border info and text size. Unless updates are locked, a visitor then runs over the
 * subtree inside BeginInit/EndInit, followed by ComplexUpdate. The paired Begin/End helpers wrap
 * StartChange/EndChange around init or update scopes and must be called in matching pairs. Add,
 * remove and selection calls are forwarded to the owning layout control when there is one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraTab;
using DevExpress.XtraLayout.ViewInfo;
using DevExpress.XtraLayout.Utils;
namespace DevExpress.XtraLayout {
  [ToolboxItem(false)]
  [ComVisible(false)]
    public abstract class LayoutItemContainer : BaseLayoutItem, ILayoutItemOwner {
        protected internal abstract void UpdateChildren(bool visible);
        /// <summary>
        /// The inner AppearanceObject passed to the constructor acts as ParentAppearance, which
        /// ParentChanged fills from the parent's group appearance or resets, so the object itself
        /// is never replaced.
        /// </summary>
        AppearanceObject appearanceGroup;
        PageAppearance appearanceTabPage;
        /// <summary>
        /// Cache for painting, rebuilt on first read and again whenever
        /// shouldUpdatePaintAppearanceTabPage is true.
        /// </summary>
        PageAppearance paintAppearanceTabPageCore = null;
        protected bool isExpandedButtonVisibleInternal = false;
        bool shouldUpdatePaintAppearanceTabPage = true;
        bool allowCustomize = true;
        protected LayoutItemContainer() : this(null) {
        }
        internal LayoutItemContainer(LayoutGroup parent) : base(parent) {
            appearanceGroup = new AppearanceObject(new AppearanceObject());
            // Both appearances report changes through OnAppearanceChanged; Dispose removes these
            // handlers.
            appearanceGroup.Changed += new EventHandler(OnAppearanceChanged);
            appearanceTabPage = new PageAppearance();
            appearanceTabPage.Changed += new EventHandler(OnAppearanceChanged);
        }
        protected void SetParentAppearance(PageAppearance target, PageAppearance source) {
        }

        [DefaultValue((Locations)3), RefreshProperties(RefreshProperties.All)]
        public override DevExpress.Utils.Locations TextLocation {
            get { return base.TextLocation; }
            set { base.TextLocation = value; }
        }
        protected override void ParentChanged() {
            base.ParentChanged();
            if(Parent != null) {
                // The parent's group values are copied in, so later changes to the parent arrive
                // only through another ParentChanged or appearance update.
                AppearanceGroup.ParentAppearance.Assign(Parent.AppearanceGroup);
                SetParentAppearance(AppearanceTabPage, Parent.AppearanceTabPage);
            } else {
                // With no parent, inherited group values are cleared rather than left over from
                // the previous parent.
                AppearanceGroup.ParentAppearance.Reset();
                SetParentAppearance(AppearanceTabPage, null);
            }
        }
        protected override void UpdateAppearance() {
            // The flags are set before the lock check, so even a locked update leaves the caches
            // marked stale for the next paint or layout.
            shouldUpdatePaintAppearanceTabPage = true;
            shouldResetBorderInfo = true;
            ShouldArrangeTextSize = true;
            UpdateAppearanceHelper visitor = new UpdateAppearanceHelper(this);
            if(IsUpdateLocked) return;
            // Init brackets the visitor pass so child updates are batched into the single
            // ComplexUpdate that follows.
            BeginInit();
            Accept(visitor);
            EndInit();
            ComplexUpdate();
        }
        bool ShouldSerializeAppearanceTabPage() {
            return AppearanceTabPage.ShouldSerialize();
        }
        void ResetAppearanceTabPage() {
            AppearanceTabPage.Reset();
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PageAppearance AppearanceTabPage { get { return appearanceTabPage; } }
        internal PageAppearance PaintAppearanceTabPage {
            get {
                if(shouldUpdatePaintAppearanceTabPage) {
                    paintAppearanceTabPageCore = new PageAppearance();
                    AppearanceDefault ad = new AppearanceDefault();
                    ad.BackColor = Color.Transparent;
                    AppearanceObject header = new AppearanceObject();
                    // The header is combined with a default whose back colour is Transparent, so a
                    // header with no back colour of its own paints transparent. The other header
                    // states and the page client are copied unchanged.
                    AppearanceHelper.Combine(header, new AppearanceObject[] { AppearanceTabPage.Header }, ad);
                    paintAppearanceTabPageCore.Header.Assign(header);
                    paintAppearanceTabPageCore.HeaderActive.Assign(AppearanceTabPage.HeaderActive);
                    paintAppearanceTabPageCore.HeaderDisabled.Assign(AppearanceTabPage.HeaderDisabled);
                    paintAppearanceTabPageCore.HeaderHotTracked.Assign(AppearanceTabPage.HeaderHotTracked);
                    paintAppearanceTabPageCore.PageClient.Assign(AppearanceTabPage.PageClient);
                    shouldUpdatePaintAppearanceTabPage = false;
                }
                return paintAppearanceTabPageCore;
            }
        }
        bool ShouldSerializeAppearanceGroup() {
            return AppearanceGroup.ShouldSerialize();
        }
        void ResetAppearanceGroup() {
            AppearanceGroup.Reset();
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject AppearanceGroup { get { return appearanceGroup; } }
        ILayoutControl ILayoutItemOwner.LayoutControl { 
            get { 
                if(Owner != null)
                    return Owner;
                return null;
            } 
        }
        void ILayoutItemOwner.SelectionChanged(IComponent component) {
            SelectionChanged(component);
        }
        protected override bool ShouldSerializeMaxSize() {
            return false;
        }
        protected override bool ShouldSerializeMinSize() {
            return false;
        }
        /// <summary>
        /// Pair with EndChangeUpdate, which closes the update before the change so that nesting
        /// stays balanced.
        /// </summary>
        protected internal void BeginChangeUpdate() {
            StartChange();
            BeginUpdate();
        }
        protected internal void EndChangeUpdate() {
            EndUpdate();
            EndChange();
        }
        [DefaultValue(true)]
        public bool AllowCustomizeChildren
        {
            get { return allowCustomize; }
            set { 
                allowCustomize = value;
                // Update is called after the flag is stored, so the layout reflects the new
                // setting at once.
                Update();
            }
        }
        protected internal void BeginChangeInit() {
            BeginInit();
            StartChange();
        }
        protected internal void EndChangeInit() {
            EndInit();
            EndChange();
        }
        public void BeginUpdate() {
            BeginInit();
        }
        public virtual void EndUpdate() {
            EndInit();
            // Layout runs only once IsUpdateLocked reports false after EndInit, so inner nested
            // pairs do no layout work.
            if(!IsUpdateLocked)  ComplexUpdate(true, true);
        }
        public bool Contains(BaseLayoutItem item) {
            // The visitor walks this container's subtree through Accept, so cost grows with the
            // number of items.
            ContainsItemVisitor ifi = new ContainsItemVisitor(item);
            Accept(ifi);
            return ifi.Contains;
        }
        void ILayoutItemOwner.AddComponent(BaseLayoutItem component) {
            // Without an owner, the add is silently dropped; RemoveComponent behaves the same way.
            if(Owner != null) {
                Owner.AddComponent(component);
            }
        }
        void ILayoutItemOwner.RemoveComponent(BaseLayoutItem component) {
            if(Owner != null) {
                Owner.RemoveComponent(component);
            }
        }
        protected override void UpdateLabelPlace() {
            // This only marks border info stale; unlike TextChangedHandler, it does not trigger a
            // relayout.
            shouldResetBorderInfo = true;
        }
    
        protected internal void TextChangedHandler(object sender, EventArgs e) {
            // Border info depends on the text, so it is marked stale before the immediate
            // ComplexUpdate.
            shouldResetBorderInfo = true;
            ComplexUpdate();
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int TextToControlDistance {
            // Containers report no text spacing and an empty TextSize, both hidden from the
            // designer and from serialization.
            get { return 0; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
        public override Size TextSize {
            get {
                return Size.Empty;
            }
        }
        protected override void Dispose(bool disposing) {
            // A new delegate over the same method compares equal to the one that was subscribed,
            // so these lines remove the original handlers.
            appearanceGroup.Changed -= new EventHandler(OnAppearanceChanged);
            appearanceTabPage.Changed -= new EventHandler(OnAppearanceChanged);
            base.Dispose(disposing);
        }
        /// <summary>
        /// Overridable defaults: the item and minimum sizes are 50x25 and the maximum is 100x25, so
        /// only the width may grow.
        /// </summary>
        protected internal virtual Size DefaultItemSize { get { return new Size(50, 25); } }
        protected internal virtual Size DefaultMinItemSize { get { return new Size(50, 25); } }
        protected internal virtual Size DefaultMaxItemSize { get { return new Size(100, 25); } }
  }
}
