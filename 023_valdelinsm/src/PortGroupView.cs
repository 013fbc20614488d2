/*
 * A WinForms control that edits one PortGroup. The top panel is a block drawing of the group's
 * stack tree: the hardware root, its descendants and the global plugins. The lower panel shows a
 * DataDrivenForm for the selected element. Forms are built lazily and cached per element in
 * m_elementForms. Moving the drawing selection first saves every cached form, and a failed save
 * cancels the move. Add, insert and hardware-type changes edit the group model, give the new node
 * a unique name, raise NotifyNewNode and then call RebuildView. RebuildView reconciles the cache
 * with the tree, disposes forms of vanished elements and redraws. Delete, import and export go
 * through the plugin's CmdDispatcher.
 */
using System;

using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using valdelin.clcs;
using valdelin.gt;
using valdelin.sm.tools;

namespace valdelin.sm
{
    public class PortGroupView : UserControl
    {
        /// <summary>
        /// Compared against PluginInfo.pluginClass to split plugin types into hardware roots,
        /// global plugins and ordinary stack protocols.
        /// </summary>
        private const string kHardware = "Hardware";
        private const string kGlobal = "Global";
        private const string kPortGroup = "PortGroup";

        /// <summary>
        /// The node argument depends on the caller: the inserted node, the element that received a
        /// child, or the new hardware root.
        /// </summary>
        public delegate void NotifyNewNodeEventHandler(PortGroup group, StackElementPlugin parentnode);
        public event NotifyNewNodeEventHandler NotifyNewNode;

        /// <summary>
        /// Raised after a drawing selection has been shown in the form panel.
        /// </summary>
        public delegate void NotifyNodeSelectEventHandler(PortGroup group, StackElementPlugin selectednode);
        public event NotifyNodeSelectEventHandler NotifyNodeSelect;

        /// <summary>
        /// Raised after an in-place rename in the drawing completes.
        /// </summary>
        public delegate void NotifyNodeChangeEventHandler(PortGroup group, StackElementPlugin selectednode);
        public event NotifyNodeChangeEventHandler NotifyNodeChange;

        private PortGroup m_group = null;
        private System.Windows.Forms.Label m_hardwareTypeComboLabel = null;
        private DevExpress.XtraEditors.ComboBoxEdit m_hardwareTypeCombo = null;
        private DevExpress.XtraEditors.SimpleButton m_addProtocolBtn = null;
        private DevExpress.XtraEditors.SimpleButton m_addGlobalBtn = null;
        private System.Windows.Forms.Panel m_stackView = null;
        private SMBlockDrawingCtrl m_graphCtrl = null;
        private System.Windows.Forms.Panel m_graphPanel = null;
        private System.Windows.Forms.Panel m_formView = null;
        private System.Windows.Forms.Splitter m_splitter = null;
        /// <summary>
        /// Maps StackElementPlugin to DataDrivenForm. After RebuildView, an element that never had
        /// a form is still a key, but with a null value.
        /// </summary>
        private Hashtable m_elementForms = new Hashtable();
        private StackManagerPlugin m_plugin = null;

        public PortGroupView(StackManagerPlugin i_plugin, PortGroup i_group)
        {
            m_group = i_group;
            m_plugin = i_plugin;

            // Must run before the handlers below are attached, because it creates m_graphCtrl and
            // the buttons.
            InitializeComponent();

            m_graphCtrl.SelectionChangedEvent +=
                new valdelin.gt.BlockDrawingCtrl.SelectionChanged(OnImageSelectionChanged);
            m_graphCtrl.SelectionChangingEvent +=
                new valdelin.gt.BlockDrawingCtrl.SelectionChanging(ImageSelectionChanging);
            m_graphCtrl.BlockRenameComplete +=
                new SMBlockDrawingCtrl.BlockRenameCompleteEventHandler(OnRenameNodeComplete);
            m_graphCtrl.BlockRenameComplete +=
                new SMBlockDrawingCtrl.BlockRenameCompleteEventHandler(OnRenameNodeComplete);
            m_graphCtrl.KeyDown +=
                new KeyEventHandler(ImageKeyDown);
            m_graphCtrl.PreShowContextMenu +=
                new SMBlockDrawingCtrl.PreShowContextMenuEventHandler(imagePreShowContextMenu);

            // Loaded from a resource embedded next to this type; both buttons share the same
            // Bitmap instance.
            m_addProtocolBtn.Image = new Bitmap(GetType(), "bitmaps.small_arrow_down.bmp");
            m_addGlobalBtn.Image = m_addProtocolBtn.Image;

            Dock = DockStyle.Fill;

            m_graphCtrl.PopulateBlockImage(m_group);

            // Selecting the combo entry may raise SelectedIndexChanged. If the root's type is not
            // listed and index 0 is chosen, onHardwareSelectChanged sees a type mismatch and
            // replaces the stack root.
            PopulateHardware();
            updateUIState();
        }

        /// <summary>
        /// Builds a toolbar row (label, hardware combo, two add buttons) above m_stackView. That
        /// panel stacks the drawing panel (top), a splitter and the form panel (fill). Both buttons
        /// share OnAddProtocolClick, which tells them apart by sender.
        /// </summary>
        void InitializeComponent()
        {
            this.m_hardwareTypeComboLabel = new System.Windows.Forms.Label();
            this.m_hardwareTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_addProtocolBtn = new DevExpress.XtraEditors.SimpleButton();
            this.m_addGlobalBtn = new DevExpress.XtraEditors.SimpleButton();
            this.m_stackView = new System.Windows.Forms.Panel();
            this.m_formView = new System.Windows.Forms.Panel();
            this.m_splitter = new System.Windows.Forms.Splitter();
            this.m_graphPanel = new System.Windows.Forms.Panel();
            this.m_graphCtrl = new SMBlockDrawingCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.m_hardwareTypeCombo.Properties)).BeginInit();
            this.m_stackView.SuspendLayout();
            this.m_graphPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_hardwareTypeComboLabel
            // 
            this.m_hardwareTypeComboLabel.Location = new System.Drawing.Point(9, 6);
            this.m_hardwareTypeComboLabel.Name = "m_hardwareTypeComboLabel";
            this.m_hardwareTypeComboLabel.Size = new System.Drawing.Size(83, 18);
            this.m_hardwareTypeComboLabel.TabIndex = 0;
            this.m_hardwareTypeComboLabel.Text = "Hardware Type";
            // 
            // m_hardwareTypeCombo
            // 
            this.m_hardwareTypeCombo.EditValue = "";
            this.m_hardwareTypeCombo.Location = new System.Drawing.Point(96, 4);
            this.m_hardwareTypeCombo.Name = "m_hardwareTypeCombo";
            this.m_hardwareTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_hardwareTypeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_hardwareTypeCombo.Size = new System.Drawing.Size(111, 20);
            this.m_hardwareTypeCombo.TabIndex = 1;
            this.m_hardwareTypeCombo.SelectedIndexChanged += new System.EventHandler(this.onHardwareSelectChanged);
            // 
            // m_addProtocolBtn
            // 
            this.m_addProtocolBtn.ImageAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_addProtocolBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_addProtocolBtn.Location = new System.Drawing.Point(212, 4);
            this.m_addProtocolBtn.Name = "m_addProtocolBtn";
            this.m_addProtocolBtn.Size = new System.Drawing.Size(111, 22);
            this.m_addProtocolBtn.TabIndex = 2;
            this.m_addProtocolBtn.Text = "Add Protocol";
            this.m_addProtocolBtn.Click += new System.EventHandler(this.OnAddProtocolClick);
            // 
            // m_addGlobalBtn
            // 
            this.m_addGlobalBtn.ImageAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_addGlobalBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_addGlobalBtn.Location = new System.Drawing.Point(327, 4);
            this.m_addGlobalBtn.Name = "m_addGlobalBtn";
            this.m_addGlobalBtn.Size = new System.Drawing.Size(95, 22);
            this.m_addGlobalBtn.TabIndex = 2;
            this.m_addGlobalBtn.Text = "Add Global";
            this.m_addGlobalBtn.Click += new System.EventHandler(this.OnAddProtocolClick);
            // 
            // m_stackView
            // 
            this.m_stackView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_stackView.Controls.Add(this.m_formView);
            this.m_stackView.Controls.Add(this.m_splitter);
            this.m_stackView.Controls.Add(this.m_graphPanel);
            this.m_stackView.Location = new System.Drawing.Point(2, 29);
            this.m_stackView.Name = "m_stackView";
            this.m_stackView.Size = new System.Drawing.Size(482, 341);
            this.m_stackView.TabIndex = 3;
            // 
            // m_formView
            // 
            this.m_formView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_formView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_formView.Location = new System.Drawing.Point(0, 135);
            this.m_formView.Name = "m_formView";
            this.m_formView.Size = new System.Drawing.Size(482, 206);
            this.m_formView.TabIndex = 2;
            // 
            // m_splitter
            // 
            this.m_splitter.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.m_splitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_splitter.Location = new System.Drawing.Point(0, 131);
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.Size = new System.Drawing.Size(482, 4);
            this.m_splitter.TabIndex = 1;
            this.m_splitter.TabStop = false;
            // 
            // m_graphPanel
            // 
            this.m_graphPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_graphPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_graphPanel.Controls.Add(this.m_graphCtrl);
            this.m_graphPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_graphPanel.Font = new System.Drawing.Font("Arial", 8F);
            this.m_graphPanel.Location = new System.Drawing.Point(0, 0);
            this.m_graphPanel.Name = "m_graphPanel";
            this.m_graphPanel.Size = new System.Drawing.Size(482, 131);
            this.m_graphPanel.TabIndex = 0;
            // 
            // m_graphCtrl
            // 
            this.m_graphCtrl.BackColor = System.Drawing.SystemColors.Window;
            this.m_graphCtrl.ContextMenuItem = null;
            this.m_graphCtrl.ContextMenuNonItem = null;
            this.m_graphCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_graphCtrl.Font = new System.Drawing.Font("Arial", 8F);
            this.m_graphCtrl.GlobalBackColor = System.Drawing.SystemColors.Control;
            this.m_graphCtrl.GlobalTextColor = System.Drawing.SystemColors.WindowText;
            this.m_graphCtrl.Location = new System.Drawing.Point(0, 0);
            this.m_graphCtrl.Name = "m_graphCtrl";
            this.m_graphCtrl.Size = new System.Drawing.Size(478, 127);
            this.m_graphCtrl.TabIndex = 0;
            // 
            // PortGroupView
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.m_stackView);
            this.Controls.Add(this.m_addProtocolBtn);
            this.Controls.Add(this.m_addGlobalBtn);
            this.Controls.Add(this.m_hardwareTypeCombo);
            this.Controls.Add(this.m_hardwareTypeComboLabel);
            this.Name = "PortGroupView";
            this.Size = new System.Drawing.Size(485, 371);
            ((System.ComponentModel.ISupportInitialize)(this.m_hardwareTypeCombo.Properties)).EndInit();
            this.m_stackView.ResumeLayout(false);
            this.m_graphPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The form panel holds at most the one form put there by Select, so its first control is
        /// the visible form.
        /// </summary>
        internal DataDrivenForm CurrentForm
        {
            get
            {
                if (m_formView.Controls.Count > 0)
                {
                    return (DataDrivenForm)m_formView.Controls[0];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Derived from the visible form's TargetObject, not from the drawing's selection; null
        /// when the panel is empty.
        /// </summary>
        internal StackElementPlugin CurrentStackElement
        {
            get
            {
                if (CurrentForm != null)
                {
                    return (StackElementPlugin)CurrentForm.TargetObject;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Swaps the form for i_stack into the form panel, creating and loading it on first use.
        /// Passing null empties the panel, which is how RebuildView drops a removed element.
        /// </summary>
        internal void Select(StackElementPlugin i_stack)
        {
            DataDrivenForm newform = null;
            if (i_stack != null)
            {
                newform = (DataDrivenForm)m_elementForms[i_stack];
                if (newform == null)
                {
                    using (new WaitCursor(this.TopLevelControl))
                    {
                        // The form is cached before LoadForm, so a later Select reuses this
                        // instance instead of building another.
                        m_elementForms[i_stack] = newform = new DataDrivenForm(m_group, i_stack);
                        newform.LoadForm();
                    }
                }
            }
            DataDrivenForm currentform = null;
            if (m_formView.Controls.Count > 0)
            {
                currentform = (DataDrivenForm)m_formView.Controls[0];
            }
            // Reselecting the shown element does nothing, so its form is neither reloaded nor
            // re-added.
            if (!object.Equals(newform, currentform))
            {
                if (currentform != null)
                {
                    m_formView.Controls.Remove(currentform);
                }
                if (newform != null)
                {
                    m_formView.Controls.Add(newform);
                    // Keeps the drawing in step when the selection comes from code, such as
                    // RebuildView choosing a new node.
                    m_graphCtrl.SelectElement(i_stack);
                }
            }
        }

        /// <summary>
        /// Exceptions from PushData or SaveData propagate; ImageSelectionChanging relies on that to
        /// cancel a selection move.
        /// </summary>
        public void SaveData()
        {
            if (CurrentForm != null)
            {
                // Moves the visible editor values into the target first, so the save loop below
                // includes them.
                CurrentForm.PushData();
            }
            foreach (DictionaryEntry entry in m_elementForms)
            {
                DataDrivenForm form = (DataDrivenForm)entry.Value;
                // Null values come from elements RebuildView kept in the cache without a form.
                if (form != null)
                {
                    form.SaveData();
                }
            }
        }

        /// <summary>
        /// Reselects the current element if it is still in the tree after rebuilding.
        /// </summary>
        public void RefreshView()
        {
            RebuildView(CurrentStackElement);
        }

        public void RefreshNodeName(StackElementPlugin selectednode)
        {
            m_graphCtrl.UpdateNodeText(selectednode);
        }

        /// <summary>
        /// Walks the list depth-first, moving each node's cache entry from the dirty set back into
        /// m_elementForms. Whatever stays in the dirty set is no longer in the tree. The overload
        /// below differs only in the list type it accepts.
        /// </summary>
        void processTree(Hashtable i_dirtyElements, StackElementPlugin.StackElementPlugin_List i_list)
        {
            foreach (StackElementPlugin node in i_list)
            {
                // A Hashtable lookup of a missing key yields null, so nodes without a form are
                // stored as keys with null values.
                m_elementForms[node] = i_dirtyElements[node];
                i_dirtyElements.Remove(node);
                processTree(i_dirtyElements, node.childrenList);
            }
        }

        void processTree(Hashtable i_dirtyElements, PortGroup.StackElementPlugin_List i_list)
        {
            foreach (StackElementPlugin node in i_list)
            {
                m_elementForms[node] = i_dirtyElements[node];
                i_dirtyElements.Remove(node);
                processTree(i_dirtyElements, node.childrenList);
            }
        }

        /// <summary>
        /// Rebuilds the cache from the current model. Example: cache {R:fR, A:fA} with B just added
        /// under R yields {R:fR, A:fA, B:null}, the dirty set ends empty, and Select(B) then builds
        /// B's form.
        /// </summary>
        public void RebuildView(StackElementPlugin i_selectnode)
        {
            StackElementPlugin currentElement = CurrentStackElement;

            // Snapshot of the old cache; entries are moved back out of it as the tree is walked.
            Hashtable dirtyElements = (Hashtable)m_elementForms.Clone();
            m_elementForms.Clear();

            // The root gets its entry here because processTree only visits lists of children.
            m_elementForms[m_group.stack] = dirtyElements[m_group.stack];
            dirtyElements.Remove(m_group.stack);

            processTree(dirtyElements, m_group.stack.childrenList);
            processTree(dirtyElements, m_group.globalPluginList);

            if (currentElement != null)
            {
                if (!m_elementForms.Contains(currentElement))
                {
                    // Takes the removed element's form out of the panel before the loop below
                    // disposes it.
                    Select(null);
                }
            }

            foreach (DictionaryEntry entry in dirtyElements)
            {
                DataDrivenForm form = (DataDrivenForm)entry.Value;
                if (form != null)
                {
                    form.Dispose();
                }
            }

            foreach (DictionaryEntry entry in m_elementForms)
            {
                DataDrivenForm form = (DataDrivenForm)entry.Value;
                if (form != null)
                {
                    // Surviving forms are told the tree changed, since their element's neighbours
                    // may differ.
                    form.NotifyHierarchyChanged();
                }
            }

            m_graphCtrl.PopulateBlockImage(m_group);
            m_graphCtrl.Refresh();
            // Contains tests keys, so a new node with a null form still qualifies and Select
            // builds its form.
            if (i_selectnode != null && m_elementForms.Contains(i_selectnode))
            {
                Select(i_selectnode);
            }
        }

        ContextMenu buildNodeContextMenu(StackElementPlugin node)
        {
            // Read-only mode gives nodes no context menu at all.
            if (AppConfig.IsReadOnly())
            {
                return null;
            }
            ArrayList insertbeforemenuarr = new ArrayList();
            StackElementPlugin.PluginInfoList availableprotlist = null;
            // The callee fills the candidate list through the ref argument.
            node.InsertBeforeCandidates(ref availableprotlist);
            foreach (StackElementPlugin.PluginInfo protinfo in availableprotlist)
            {
                // Hardware and global types are never offered for insertion in front of a node.
                if (protinfo.pluginClass == kHardware || protinfo.pluginClass == kGlobal)
                {
                    continue;
                }
                PluginInfoMenuItem item = new PluginInfoMenuItem(protinfo.name, protinfo,
                    new System.EventHandler(insertProtocolSelectClick));
                insertbeforemenuarr.Add(item);
            }
            ContextMenu m = new ContextMenu();
            MenuItem item1 = null;
            // The submenu exists only when at least one candidate is left. It is disabled when
            // TestServerUtil.CanInsertInFront refuses the node.
            if (insertbeforemenuarr.Count > 0)
            {
                item1 = new MenuItem(ResourceConfig.String("res.InsertInFront"));
                item1.Enabled = TestServerUtil.CanInsertInFront(node);
                item1.MenuItems.AddRange((PluginInfoMenuItem[])insertbeforemenuarr.ToArray(typeof(PluginInfoMenuItem)));
                m.MenuItems.Add(item1);
            }
            item1 = new MenuItem(ResourceConfig.String("res.Delete"));
            item1.Click += new EventHandler(onDeleteNode);
            item1.Enabled = TestServerUtil.CanDelete(node);
            m.MenuItems.Add(item1);
            item1 = new MenuItem(ResourceConfig.String("res.Rename"));
            item1.Click += new EventHandler(onRenameNode);
            m.MenuItems.Add(item1);
            // Import and export are offered only for hardware roots and global plugins, after a
            // separator item.
            if ((node is HardwarePlugin) || (node is GlobalPlugin))
            {
                item1 = new MenuItem("-");
                m.MenuItems.Add(item1);
                item1 = new MenuItem(ResourceConfig.String("res.ImportOverwrite"));
                item1.Click += new EventHandler(onImportNode);
                m.MenuItems.Add(item1);
                item1 = new MenuItem(ResourceConfig.String("res.Export"));
                item1.Text = ResourceConfig.String("res.Export");
                item1.Click += new EventHandler(onExportNode);
                m.MenuItems.Add(item1);
            }
            return m;
        }

        void doNotifyNewNode(StackElementPlugin parentnode)
        {
            // Each notifier checks for subscribers first and always passes this view's group.
            if (NotifyNewNode != null)
            {
                NotifyNewNode(m_group, parentnode);
            }
        }
        void doNotifyNodeSelect(StackElementPlugin selectednode)
        {
            if (NotifyNodeSelect != null)
            {
                NotifyNodeSelect(m_group, selectednode);
            }
        }
        void doNotifyNodeChange(StackElementPlugin selectednode)
        {
            if (NotifyNodeChange != null)
            {
                NotifyNodeChange(m_group, selectednode);
            }
        }

        /// <summary>
        /// Fills the combo with hardware-class entries and selects the one whose type equals the
        /// current root's _TypeName. A RemoteException from the model is shown to the user.
        /// </summary>
        public void PopulateHardware()
        {
            try
            {
                m_hardwareTypeCombo.Properties.Items.Clear();
                StackElementPlugin selhw = m_group.stack;
                StackElementPlugin.PluginInfoList availablehwlist = null;
                m_group.StackElementPluginInfo(ref availablehwlist);
                PluginInfoMenuItem selitem = null;
                foreach (StackElementPlugin.PluginInfo item in availablehwlist)
                {
                    if (item.pluginClass != kHardware)
                    {
                        continue;
                    }
                    PluginInfoMenuItem baseitem = new PluginInfoMenuItem(item.name, item);
                    m_hardwareTypeCombo.Properties.Items.Add(baseitem);
                    if (selhw._TypeName == item.type)
                    {
                        selitem = baseitem;
                    }
                }
                if (selitem != null)
                {
                    m_hardwareTypeCombo.SelectedItem = selitem;
                }
                else
                {
                    // No entry matched the current root's type, so the first entry is chosen.
                    m_hardwareTypeCombo.SelectedIndex = 0;
                }
            }
            catch (RemoteException ex)
            {
                MiscUtil.ShowException(Form.ActiveForm, ex);
            }
        }

        /// <summary>
        /// Runs before the drawing selection moves. Any exception from saving is shown and cancels
        /// the move, so the user stays on the form that failed.
        /// </summary>
        private void ImageSelectionChanging(object Sender, BlockDrawingShape shape, BlockDrawingShape newshape,
            ref bool i_cancel) 
        {
            try
            {
                SaveData();
            }
            catch (ClientException ex)
            {
                MiscUtil.ShowException(this, ex);
                i_cancel = true;
            }
            catch (Exception ex)
            {
                MiscUtil.ShowException(this, ex);
                i_cancel = true;
            }
        }

        private void OnImageSelectionChanged(object Sender, BlockDrawingShape shape) 
        {
            SMBlockDrawingShape gshape = shape as SMBlockDrawingShape;
            // Clicks on shapes that carry no element leave the form panel unchanged.
            if (gshape == null || gshape.Node == null)
            {
                return; 
            }
            Select(gshape.Node);
            doNotifyNodeSelect(gshape.Node);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Empties the cache after the base control and its children are disposed.
            m_elementForms.Clear();
        }

        /// <summary>
        /// A menu item that carries its PluginInfo. ToString returns Text, so the item shows its
        /// name when used as a combo entry.
        /// </summary>
        class PluginInfoMenuItem : MenuItem
        {
            public readonly StackElementPlugin.PluginInfo Tag;
            public override string ToString() { return Text; }
            public PluginInfoMenuItem(string i_text, StackElementPlugin.PluginInfo i_tag)
                : base(i_text)
            {
                Tag = i_tag;
            }
            public PluginInfoMenuItem(string i_text, StackElementPlugin.PluginInfo i_tag, EventHandler i_callback)
                : base(i_text)
            {
                Tag = i_tag;
                Click += i_callback;
            }
        }

        /// <summary>
        /// Pops up a menu of addable plugin types under whichever button was clicked. Hardware
        /// types are never listed. The Add Global button lists only global types, and the Add
        /// Protocol button lists only the rest.
        /// </summary>
        void OnAddProtocolClick(object sender, EventArgs e)
        {
            Control currentControl = sender as Control;
            bool btnAdd = (this.m_addGlobalBtn == currentControl);

            ContextMenu menu = new ContextMenu();
            StackElementPlugin.PluginInfoList availableprotlist = null;
            m_group.StackElementPluginInfo(ref availableprotlist);
            foreach (StackElementPlugin.PluginInfo protinfo in availableprotlist)
            {
                string availableOb = protinfo.pluginClass;
                if (availableOb == kHardware)
                {
                    continue;
                }
                bool isGlobal = (availableOb == kGlobal);
                if (isGlobal && !btnAdd)
                {
                    continue;
                }
                if (!isGlobal && btnAdd)
                {
                    continue;
                }
                PluginInfoMenuItem newItem = new PluginInfoMenuItem(protinfo.name, protinfo,
                    new System.EventHandler(addProtocolSelectClick));
                if (isGlobal)
                {
                    // Enabled state comes from CmdDispatcher. Protocol items are checked against
                    // the current element, which may be null.
                    newItem.Enabled = CmdDispatcher.CanAddGlobal(m_group, protinfo);
                }
                else
                {
                    newItem.Enabled = CmdDispatcher.CanStackTail(m_group, CurrentStackElement, protinfo);
                }
                menu.MenuItems.Add(newItem);
            }
            // Location is relative to this control because the buttons are its direct children.
            // Example: a button at (212,4) with height 22 opens the menu at (212,25).
            Point p = currentControl.Location;
            p.Y += currentControl.Height -1;
            menu.Show(this, p);
        }

        /// <summary>
        /// Inserts a new plugin of the chosen type between the current element and its container;
        /// does nothing without a current element.
        /// </summary>
        void insertProtocolSelectClick(object sender, EventArgs e)
        {
            if (CurrentStackElement == null)
            {
                return;
            }
            PluginInfoMenuItem item = sender as PluginInfoMenuItem;
            StackElementPlugin.PluginInfo protinfo = item.Tag;
            try
            {
                // The container is read before the insert, while the current element still hangs
                // directly under it.
                StackElementPlugin parent = (StackElementPlugin)CurrentStackElement._Property.Container;
                StackElementPlugin newplugin = null;
                CurrentStackElement.InsertPluginParent(protinfo.type, ref newplugin);
                parent._Invalidate();
                parent._PrefetchAll();
                // The new node is named from its type text, made unique across the whole group
                // before listeners hear of it.
                newplugin.comment = findUniqueName(TestServerUtil.GetNodeText(newplugin));
                doNotifyNewNode(newplugin);
                RebuildView(newplugin);
            }
            catch (ClientException ex) {
                MiscUtil.ShowException(this, ex);
            }
            catch (Exception ex) {
                MiscUtil.ShowException(this, ex);
            }
        }
        
        /// <summary>
        /// Creates a plugin of the chosen type and appends it to the global list or, for protocols,
        /// to the current element's children.
        /// </summary>
        void addProtocolSelectClick(object sender, EventArgs e)
        {
            try
            {
                PluginInfoMenuItem item = sender as PluginInfoMenuItem;
                StackElementPlugin.PluginInfo protinfo = item.Tag;
                Type type = TypeTranslator.GetType(protinfo.type);
                StackElementPlugin newplugin = (StackElementPlugin)m_group._Context.CreateNewObject(type);
                if (protinfo.pluginClass == kGlobal)
                {
                    m_group.globalPluginList.Add(newplugin);
                }
                else
                {
                    CurrentStackElement.childrenList.Add(newplugin);
                }
                newplugin.comment = findUniqueName(TestServerUtil.GetNodeText(newplugin));
                // Passes the receiving element, not the new node, unlike the insert path.
                doNotifyNewNode(CurrentStackElement);
                RebuildView(newplugin);
            }
            catch (ClientException ex)
            {
                MiscUtil.ShowException(this, ex);
            }
            catch (Exception ex)
            {
                MiscUtil.ShowException(this, ex);
            }
        }

        /// <summary>
        /// Instantiates a new "stack" property node of type i_type on the group. The callee returns
        /// its object id through oid, and the local object for that id becomes the root.
        /// </summary>
        void characterizePortGroupStackBase(string i_type)
        {
            long oid = 0;
            m_group._PropertyNodeInstantiate("stack", i_type, ref oid);
            Type type = TypeTranslator.GetType(i_type);
            m_group.stack = (StackElementPlugin)m_group._Context.CreateOrGetObject(type, oid);
        }

        void onHardwareSelectChanged(object sender, EventArgs e)
        {
            PluginInfoMenuItem item = m_hardwareTypeCombo.SelectedItem as PluginInfoMenuItem;
            StackElementPlugin.PluginInfo selhw = item.Tag;
            // Only a real type change replaces the root, so selecting the entry that already
            // matches causes no rebuild.
            if (m_group.stack._TypeName != selhw.type)
            {
                characterizePortGroupStackBase(selhw.type);
                doNotifyNewNode(m_group.stack);
                RebuildView(m_group.stack);
            }
        }

        private void updateUIState() {
            // Read-only mode disables the toolbar; node menus and delete are blocked separately.
            bool bEnabled = !AppConfig.IsReadOnly();
            m_hardwareTypeComboLabel.Enabled = bEnabled;
            m_addProtocolBtn.Enabled = bEnabled;
            m_addGlobalBtn.Enabled = bEnabled;
            m_hardwareTypeCombo.Enabled = bEnabled;
        }

        void DeleteNode()
        {
            if (CurrentStackElement != null)
            {
                // Removal is left to the dispatcher; this view does not rebuild itself here.
                m_plugin.CmdDispatcher.RemoveNode(null, CurrentStackElement);
            }
        }

        void onDeleteNode(object sender, EventArgs e)
        {
            DeleteNode();
        }
        
        void onRenameNode(object sender, EventArgs e)
        {
            m_graphCtrl.RenameNode();
        }

        void OnRenameNodeComplete(object sender, SMBlockDrawingShape shape)
        {
            if (CurrentStackElement != null)
            {
                // Stores the shape's new text on the selected element, while the notification
                // names the shape's node.
                CurrentStackElement.comment = TestServerUtil.GetNodeText(shape.Node);
            }
            doNotifyNodeChange(shape.Node);
        }

        void onExportNode(object sender, EventArgs e)
        {
            if (CurrentStackElement != null)
            {
                m_plugin.CmdDispatcher.DoExport(CurrentStackElement);
            }
        }

        void onImportNode(object sender, EventArgs e)
        {
            if (!AppConfig.IsReadOnly() && CurrentStackElement != null)
            {
                m_plugin.CmdDispatcher.DoImport(CurrentStackElement);
            }
        }

        /// <summary>
        /// Appends " 1", " 2" and so on to the original base until no node uses the name. Example:
        /// if "TCP" and "TCP 1" exist, the result is "TCP 2".
        /// </summary>
        string findUniqueName(string i_nodename)
        {
            string newname = i_nodename;
            int index = 1;
            while (existName(newname))
            {
                newname = i_nodename + " " + index.ToString();
                index++;
            }
            return newname;
        }

        /// <summary>
        /// Depth-first search of the list and all descendants for a comment that equals i_name
        /// exactly.
        /// </summary>
        bool existInTree(string i_name, PropertySubNodeList i_list)
        {
            bool exist = false;
            foreach (StackElementPlugin plugin in i_list)
            {
                if (plugin.comment == i_name)
                {
                    exist = true;
                    break;
                }
                if (existInTree(i_name, plugin.childrenList))
                {
                    exist = true;
                    break;
                }
            }
            return exist;
        }

        bool existName(string i_name)
        {
            // Checks the root first, then the global plugins, then the root's descendants.
            if (m_group.stack.comment == i_name)
            {
                return true;
            }
            if (existInTree(i_name, m_group.globalPluginList))
            {
                return true;
            }
            if (existInTree(i_name, m_group.stack.childrenList))
            {
                return true;
            }
            return false;
        }

        void imagePreShowContextMenu(object sender, SMBlockDrawingShape shape)
        {
            if (shape != null)
            {
                // The menu is rebuilt for each click, so enabled states reflect the node at that
                // moment; in read-only mode it is null.
                m_graphCtrl.ContextMenu = buildNodeContextMenu(shape.Node);
            }
            else
            {
                m_graphCtrl.ContextMenuNonItem = null;
            }
        }

        protected override void OnHelpRequested(HelpEventArgs e)
        {
            // Opens help for the selected element's type. Handled is set only then, so otherwise
            // the default help handling continues.
            if (CurrentStackElement != null)
            {
                StackManagerHelp.Launch(this, CurrentStackElement._TypeName);
                e.Handled = true;
            }
        }

        private void ImageKeyDown(object sender, KeyEventArgs e) {
            // The Delete key in the drawing removes the selected element unless the application is
            // read-only.
            if (e.KeyCode == Keys.Delete && !AppConfig.IsReadOnly()) {
                DeleteNode();
            }
        }
    }
}
