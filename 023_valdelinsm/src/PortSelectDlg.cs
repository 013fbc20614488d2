/*
 * Runs a dialog that shows the test's chassis hierarchy and its port groups as two DevExpress
 * trees, and lets the user add or remove chassis, move ports into and out of groups, and run
 * remote port actions. A PortDataModel holds the data, and both trees are rebuilt from it by
 * shallowRefresh, which uses the recursive loadBranch to reconcile existing nodes rather than
 * recreate them. Slow work, such as the full model refresh and reboot or ownership calls, runs on
 * background threads. Those threads hand back to the UI thread through invokeApplyUpdate, and
 * m_dataLock with m_disposed keeps a late result from touching a disposed form. On OK, the model's
 * chassis, cards, group ports and branch-to-NIC links are written back into the test model.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using valdelin.clcs;
using valdelin.sm.tools;

namespace valdelin.sm
{
    public partial class PortSelectDlg : PortSelectDsn
    {
        /// <summary>
        /// Signature used to marshal applyUpdate onto the UI thread with Control.Invoke.
        /// </summary>
        private delegate void ApplyUpdate();

        /// <summary>
        /// Carries one port set to a background thread and runs a single remote operation on it.
        /// Every operation follows the same sequence: convert the ports to ids, call the chassis
        /// configuration, report a RemoteException, refresh just those ports in the data model, and
        /// hand back to the UI thread.
        /// </summary>
        private class AsyncPortOperations
        {
            /// <summary>
            /// Owning dialog, used for its test model, data model, exception owner and UI-thread
            /// hand-off.
            /// </summary>
            private readonly PortSelectDlg Form;
            /// <summary>
            /// Ports keyed by their own PortNodeInfo, as built by getPorts, so each port appears
            /// once.
            /// </summary>
            private readonly System.Collections.Hashtable Ports;
            public AsyncPortOperations(PortSelectDlg i_dlg, System.Collections.Hashtable iports)
            {
                Form = i_dlg;
                Ports = iports;
            }

            /// <summary>
            /// Runs on a worker thread so the dialog stays responsive while the remote reboot call
            /// is pending.
            /// </summary>
            public void Reboot()
            {
                ChassisConfig.StringVector ports = convertPorts(Ports.Values);
                try
                {
                    ChassisConfig.StringVector funout = new ChassisConfig.StringVector();
                    // The remote call fills funout through the ref parameter; this method reads
                    // nothing from it.
                    Form.m_test.chassisConfig.RebootPortCpuAndBlockUntilReady(ports, ref funout);
                }
                catch (RemoteException x)
                {
                    MiscUtil.ShowException(Form, x);
                }

                // The refresh runs even when the remote call failed, so the tree reflects the
                // ports' real state either way.
                Form.m_dataModel.RefreshPorts(ports);

                // Synchronous hand-off: applyUpdate rebuilds the trees and ends the progress state
                // started by the menu handler.
                Form.invokeApplyUpdate();
            }

            public void TakeOwnership()
            {
                ChassisConfig.StringVector ports = convertPorts(Ports.Values);
                try
                {
                    // The second argument is false here; ReleaseOwnershipForce is the only
                    // operation that passes true to ClearOwnership.
                    Form.m_test.chassisConfig.TakeOwnership(ports, false);
                }
                catch (RemoteException x)
                {
                    MiscUtil.ShowException(Form, x);
                }

                Form.m_dataModel.RefreshPorts(ports);

                Form.invokeApplyUpdate();
            }

            public void ReleaseOwnership()
            {
                ChassisConfig.StringVector ports = convertPorts(Ports.Values);
                try
                {
                    // Non-forced release, reached from the "Release ownership" menu item.
                    Form.m_test.chassisConfig.ClearOwnership(ports, false);
                }
                catch (RemoteException x)
                {
                    MiscUtil.ShowException(Form, x);
                }

                Form.m_dataModel.RefreshPorts(ports);

                Form.invokeApplyUpdate();
            }

            public void ReleaseOwnershipForce()
            {
                ChassisConfig.StringVector ports = convertPorts(Ports.Values);
                try
                {
                    // Passing true is the variant reached from the "Force Release ownership" menu
                    // item.
                    Form.m_test.chassisConfig.ClearOwnership(ports, true);
                }
                catch (RemoteException x)
                {
                    MiscUtil.ShowException(Form, x);
                }

                Form.m_dataModel.RefreshPorts(ports);

                Form.invokeApplyUpdate();
            }
        }
 
        /// <summary>
        /// Configuration key under which the splitter position is stored in Dispose and read back
        /// in the constructor.
        /// </summary>
        private const string kConfigSplitPos = "PortDlgSplitPos";
        private GenericTestModel m_test = null;
        /// <summary>
        /// Drag threshold box around the last left-button press; Rectangle.Empty means no drag is
        /// armed.
        /// </summary>
        private Rectangle m_dragBoxFromMouseDown = Rectangle.Empty;
        private PortDataModel m_dataModel = null;
        private ContextMenu m_contextMenu = new ContextMenu();
        /// <summary>
        /// True until the first applyUpdate, which then expands both trees again because the
        /// background refresh can add new nodes.
        /// </summary>
        private bool m_firstRefresh = true;
        /// <summary>
        /// Set while the trees are being rebuilt; any shallowRefresh call made while it is set
        /// returns at once instead of nesting.
        /// </summary>
        private bool m_refreshInProgress = false;
        /// <summary>
        /// Set once by Dispose; applyUpdate and shallowRefresh check it under m_dataLock so a late
        /// worker result never touches disposed controls.
        /// </summary>
        private bool m_disposed = false;
        /// <summary>
        /// Guards m_disposed and tree rebuilding against disposal happening alongside an update.
        /// </summary>
        private readonly object m_dataLock = new object();

        /// <summary>
        /// Drag payload: the tree the drag started in plus the ports collected from its selection.
        /// Drop targets use Source to reject drops onto the same chassis tree.
        /// </summary>
        private class DragDropData
        {
            public readonly object Source;
            public readonly System.Collections.Hashtable Ports;

            public DragDropData(object i_source, System.Collections.Hashtable i_ports)
            {
                Source = i_source;
                Ports = i_ports;
            }
        }

        /// <summary>
        /// Projects a node info into the column values for one tree. A null result means that info
        /// is not shown in that tree, so chassis and group trees can be filled from the same info
        /// objects.
        /// </summary>
        private delegate object[] GetViewData(PortDataNodeInfo i_node);

        /// <summary>
        /// The model is wrapped first, because shallowRefresh and every handler read from
        /// m_dataModel.
        /// </summary>
        public PortSelectDlg(GenericTestModel i_test)
        {
            m_test = i_test;
            m_dataModel = new PortDataModel(m_test);

            // Fills the trees at once with whatever the model already holds; the full refresh
            // starts later, from the Load event.
            shallowRefresh();

            m_chassisTree.ExpandAll();
            m_groupTree.ExpandAll();

            // Load runs onRefresh, so the first full, slow model refresh happens on a worker
            // thread after the form appears.
            Load += new EventHandler(onRefresh);
            m_chassisTree.SelectionChanged += new EventHandler(onSelectionChange);
            m_groupTree.SelectionChanged += new EventHandler(onSelectionChange);
            m_addChassis.Click += new EventHandler(onAddChassis);
            m_removeChassis.Click += new EventHandler(onRemoveChassis);
            m_Refresh.Click += new EventHandler(onRefresh);
            m_ok.Click += new EventHandler(onOk);
            m_cancel.Click += new EventHandler(onCancel);
            m_help.Click += new EventHandler(onHelp);
            m_addPortToGroup.Click += new EventHandler(onAddPortToGroup);
            m_removePortFromGroup.Click += new EventHandler(onRemovePortFromGroup);

            // Both trees share the mouse-down and mouse-up handlers because there is only one drag
            // box, but each has its own move and drop handlers.
            m_chassisTree.MouseUp += new MouseEventHandler(onTreeMUp);
            m_chassisTree.MouseDown += new MouseEventHandler(onTreeMDown);
            m_chassisTree.MouseMove += new MouseEventHandler(onChassisTreeMMove);
            m_chassisTree.DragDrop += new DragEventHandler(onChassisTreeDragDrop);
            m_chassisTree.DragEnter += new DragEventHandler(onChassisTreeDragEnter);
            m_chassisTree.DragOver += new DragEventHandler(onChassisTreeDragOver);

            m_groupTree.MouseUp += new MouseEventHandler(onTreeMUp);
            m_groupTree.MouseDown += new MouseEventHandler(onTreeMDown);
            m_groupTree.MouseMove += new MouseEventHandler(onGroupTreeMMove);
            m_groupTree.DragDrop += new DragEventHandler(onGroupTreeDragDrop);
            m_groupTree.DragEnter += new DragEventHandler(onGroupTreeDragEnter);
            m_groupTree.DragOver += new DragEventHandler(onGroupTreeDragOver);

            // One context menu serves both trees; its handlers read SourceControl to find which
            // tree was clicked.
            m_chassisTree.ContextMenu = m_contextMenu;
            m_groupTree.ContextMenu = m_contextMenu;
            m_contextMenu.Popup += new EventHandler(onContextMenu);

            Icon = AppIcon.GetAppIcon();

            // Restores the saved window position and splitter; the current splitter value is the
            // default when no setting is stored.
            AppConfig.LoadPosition(this);
            m_splitter.SplitPosition = AppConfig.GetIntValue(kConfigSplitPos, m_splitter.SplitPosition);
            m_groupTree.OptionsMenu.EnableColumnMenu = false;
            m_chassisTree.OptionsMenu.EnableColumnMenu = false;
        }

        /// <summary>
        /// The lock and flag make saving the layout and base disposal happen once, even if Dispose
        /// is called again. Holding m_dataLock also waits for any applyUpdate that is rebuilding
        /// the trees.
        /// </summary>
        protected override void Dispose(bool i_disposing)
        {
            lock (m_dataLock)
            {
                if (!m_disposed)
                {
                    m_disposed = true;

                    AppConfig.WritePosition(this);
                    AppConfig.SetIntValue(kConfigSplitPos, m_splitter.SplitPosition);

                    base.Dispose(i_disposing);
                }
            }
        }

        /// <summary>
        /// Worker-thread body for onRefresh: the full model refresh, then a synchronous return to
        /// the UI thread to show it.
        /// </summary>
        private void asyncRefresh()
        {
            m_dataModel.Refresh();
            invokeApplyUpdate();
        }

        /// <summary>
        /// Invoke blocks the worker until applyUpdate has finished on the UI thread.
        /// </summary>
        private void invokeApplyUpdate()
        {
            try
            {
                Invoke(new ApplyUpdate(applyUpdate));
            }
            catch (InvalidOperationException)
            {
                // The form was closed while the worker ran; there is nothing left to update.
            }
        }

        /// <summary>
        /// Recomputes button states from the selections in both trees.
        /// </summary>
        private void updateControls()
        {
            TreeListMultiSelection chassisSelection = m_chassisTree.Selection;
            TreeListMultiSelection groupSelection = m_groupTree.Selection;

            // Adding needs source ports in the chassis tree and a target in the group tree.
            m_addPortToGroup.Enabled = ((chassisSelection.Count != 0) && (groupSelection.Count != 0));
            m_removePortFromGroup.Enabled = (groupSelection.Count != 0);

            m_addChassis.Enabled = true;
            // Removal needs exactly one selected node with no parent, which is a chassis root
            // node.
            m_removeChassis.Enabled = (chassisSelection.Count == 1) && (chassisSelection[0].ParentNode == null);

            // Refresh stays disabled while a background operation is running, so two workers don't
            // run at once from this button.
            m_Refresh.Enabled = !InProgress;
            m_ok.Enabled = true;
        }

        /// <summary>
        /// Runs on the UI thread after a background operation. It redraws the trees, ends the
        /// progress state, and refreshes the buttons.
        /// </summary>
        private void applyUpdate()
        {
            lock (m_dataLock)
            {
                if (!m_disposed)
                {
                    // The lock is reentrant for the same thread, so the second lock inside
                    // shallowRefresh does not block here.
                    shallowRefresh();
                    StopProgress();
                    updateControls();

                    if (m_firstRefresh)
                    {
                        m_firstRefresh = false;
                        m_chassisTree.ExpandAll();
                        m_groupTree.ExpandAll();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds both trees from the data model in place. The scroll position and focused node
        /// are saved and restored, and focus moves to a neighbour when its node disappears.
        /// </summary>
        private void shallowRefresh()
        {
            lock (m_dataLock)
            {
                if (!m_disposed)
                {
            // Guards against reentry from events raised while nodes are being added, deleted or
            // focused during the rebuild.
            if (m_refreshInProgress)
            {
                return;
            }

            using (new WaitCursor(this))
            {
                try
                {
                    // The saved focus is passed by ref through loadBranch, which replaces it when
                    // its node is deleted.
                    TreeListNode chassisFocused = m_chassisTree.FocusedNode;
                    TreeListNode groupFocused = m_groupTree.FocusedNode;

                    int chassisTopIndex = m_chassisTree.TopVisibleNodeIndex;
                    int groupTopIndex = m_groupTree.TopVisibleNodeIndex;

                    // Focus is cleared during the reload and set again afterwards, to the saved
                    // node or its replacement.
                    m_chassisTree.FocusedNode = null;
                    m_groupTree.FocusedNode = null;

                    // Set before the load and cleared in finally, so a failed load does not block
                    // later refreshes.
                    m_refreshInProgress = true;

                    loadBranch(m_chassisTree.Nodes, m_dataModel.GetChassisList(),
                               new GetViewData(getChassisListData), ref chassisFocused);
                    loadBranch(m_groupTree.Nodes, m_dataModel.GetGroupList(),
                               new GetViewData(getGroupListData), ref groupFocused);

                    // TopVisibleNodeIndex is an index, so if nodes above it were added or removed
                    // the view lands on a nearby row rather than the same node.
                    m_chassisTree.TopVisibleNodeIndex = chassisTopIndex;
                    m_groupTree.TopVisibleNodeIndex = groupTopIndex;

                    m_chassisTree.FocusedNode = chassisFocused;
                    m_groupTree.FocusedNode = groupFocused;
                }
                catch (Exception x)
                {
                    MiscUtil.ShowException(this, x);
                }
                finally
                {
                    m_refreshInProgress = false;
                }
            }
                }
            }
        }

        /// <summary>
        /// GetViewData projection for the chassis tree.
        /// </summary>
        private object[] getChassisListData(PortDataNodeInfo i_node)
        {
            return i_node.GetChassisListData();
        }

        /// <summary>
        /// GetViewData projection for the group tree.
        /// </summary>
        private object[] getGroupListData(PortDataNodeInfo i_node)
        {
            return i_node.GetGroupListData();
        }

        /// <summary>
        /// Reconciles one level of a tree with a collection of infos, then recurses. Existing nodes
        /// are matched by their Tag info and updated in place, new infos get appended nodes, and
        /// nodes whose info is gone or projects to null are deleted. Matching depends on the infos'
        /// Hashtable equality.
        /// </summary>
        private static void loadBranch(TreeListNodes i_nodes,
                                       ICollection i_infos,
                                       GetViewData i_viewData,
                                       ref TreeListNode i_focused)
        {
            try
            {
                // Maps each current node's info to its node; entries still left after the update
                // pass are stale.
                Hashtable infoToNode = new Hashtable();

                foreach (TreeListNode node in i_nodes)
                {
                    PortDataNodeInfo info = node.Tag as PortDataNodeInfo;
                    infoToNode[info] = node;
                }

                // Example: nodes tagged A and B, infos A and C, so A is updated, C is appended,
                // and B is left in the map and deleted below.
                foreach (PortDataNodeInfo info in i_infos)
                {
                    object[] values = i_viewData(info);

                    // A null projection skips the info, so an existing node for it stays in the
                    // map and is deleted.
                    if (values != null)
                    {
                        TreeListNode node = infoToNode[info] as TreeListNode;

                        // Appends under the parent of this node collection, which is null at the
                        // top level.
                        if (node == null)
                        {
                            node = i_nodes.TreeList.AppendNode(values, i_nodes.ParentNode);
                        }
                        else
                        {
                            // Removing the entry marks this node as still wanted so the deletion
                            // pass keeps it.
                            infoToNode.Remove(info);
                        }

                        // Tag, images and cells are written for new and existing nodes alike so
                        // changed data shows.
                        node.Tag = info;
                        node.ImageIndex = info.ImageIndex;
                        node.SelectImageIndex = info.ImageIndex;
                        for (int i = 0; i < values.Length; ++i)
                        {
                            node[i] = values[i];
                        }
                    }
                }

                // Deletes every node whose info was not matched.
                foreach (DictionaryEntry entry in infoToNode)
                {
                    TreeListNode node = entry.Value as TreeListNode;

                    // When the focused node is deleted, focus moves to its next sibling, else its
                    // previous sibling, else its parent.
                    if (i_focused == node)
                    {
                        i_focused = node.NextNode;

                        if (i_focused == null)
                        {
                            i_focused = node.PrevNode;
                        }

                        if (i_focused == null)
                        {
                            i_focused = node.ParentNode;
                        }
                    }

                    node.TreeList.DeleteNode(node);
                }

                // Recurses into every surviving node using its info's children, so the whole tree
                // is reconciled depth first with the same projection.
                foreach (TreeListNode node in i_nodes)
                {
                    loadBranch(node.Nodes, ((PortDataNodeInfo)node.Tag).GetChildren(), i_viewData,
                          ref i_focused);
                }

            }
            catch (Exception x)
            {
                // Errors are reported without an owner window because this method is static.
                MiscUtil.ShowException(null, x);
            }
        }

        /// <summary>
        /// Collects the ports under the given nodes into i_ports, keyed by the port info itself. A
        /// port node adds itself; any other node is searched through its children. Selecting a
        /// chassis together with one of its ports therefore still yields that port once.
        /// </summary>
        private static void getPorts(ICollection i_nodes, Hashtable i_ports)
        {
            foreach (TreeListNode node in i_nodes)
            {
                PortNodeInfo portInfo = node.Tag as PortNodeInfo;

                if (portInfo != null)
                {
                    i_ports[portInfo] = portInfo;
                }
                else
                {
                    getPorts(node.Nodes, i_ports);
                }
            }
        }

        /// <summary>
        /// Turns port infos into a vector of their PortId strings for the remote chassis calls, in
        /// the collection's enumeration order.
        /// </summary>
        private static ChassisConfig.StringVector convertPorts(ICollection i_ports)
        {
            ChassisConfig.StringVector result = new ChassisConfig.StringVector();

            foreach (PortNodeInfo port in i_ports)
            {
                result.Add(port.PortId);
            }

            return result;
        }
        private void onSelectionChange(object sender, EventArgs e)
        {
            updateControls();
        }

        /// <summary>
        /// Starts a full background refresh unless an operation is already running. StartProgress
        /// and updateControls come first so the Refresh button is disabled before the worker
        /// starts.
        /// </summary>
        private void onRefresh(object sender, EventArgs e)
        {
            if (!InProgress)
            {
                StartProgress();
                updateControls();

                Thread thread = new Thread(new ThreadStart(asyncRefresh));
                // A background thread does not keep the process alive if the dialog closes first.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Adds a chassis typed into AddChassisDlg. The name is resolved to an address over the
        /// connection, duplicates are rejected, and the chassis goes into the model and tree
        /// directly, without a full refresh.
        /// </summary>
        private void onAddChassis(object sender, EventArgs e)
        {
            AddChassisDlg dlg = new AddChassisDlg(m_test);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    string ip = string.Empty;
                    string dup = string.Empty;

                    using (new WaitCursor(this))
                    {
                        // Connects to the chassis by name and receives its address through ip.
                        m_test.chassisConfig.EstablishChassisConnection(dlg.ChassisName, ref ip);

                        // Duplicates are detected by address, so the same chassis under another
                        // name is refused; dup receives the name already in the chain.
                        if (m_dataModel.ContainsChassis(ip, ref dup))
                        {
                            MessageBox.Show(this,
                                            string.Format("Chassis with name '{0}' already exists in the chassis chain by the name '{1}'",
                                                          dlg.ChassisName, dup),
                                            "Add Chassis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // Adds the chassis to the model, then loads its contents so its
                            // children exist before the node is built.
                            ChassisNodeInfo info = m_dataModel.AddGetChassis(dlg.ChassisName, ip);
                            info.Load();

                            try
                            {
                                // Blocks any shallowRefresh triggered while the new node is built
                                // and focused.
                                m_refreshInProgress = true;

                                object[] values = info.GetChassisListData();
                                // A parent of -1 makes the new node a root of the chassis tree.
                                TreeListNode node = m_chassisTree.AppendNode(values, -1, info.ImageIndex,
                                                                             info.ImageIndex, -1);
                                node.Tag = info;
                                // The new node is passed as the focus reference; it is not deleted
                                // here, so it stays unchanged.
                                loadBranch(node.Nodes, info.GetChildren(), new GetViewData(getChassisListData),
                                           ref node);
                                node.ExpandAll();
                                m_chassisTree.FocusedNode = node;
                            }
                            finally
                            {
                                m_refreshInProgress = false;
                            }
                        }
                    }
                }
                catch (ClientException x)
                {
                    MiscUtil.ShowException(this, x);
                }
                catch (Exception x)
                {
                    MiscUtil.ShowException(this, x);
                }
            }
        }

        /// <summary>
        /// Removes the chassis of every selected node from the model. The last chassis root is
        /// selected before shallowRefresh drops the nodes of the removed chassis.
        /// </summary>
        private void onRemoveChassis(object sender, EventArgs e)
        {
            TreeListMultiSelection selection = m_chassisTree.Selection;
            TreeListNode selected = null;

            foreach (TreeListNode node in selection)
            {
                // Any selected node resolves to its root, the chassis that owns it.
                selected = node.RootNode;
                m_dataModel.RemoveChassis(selected.Tag as ChassisNodeInfo);
            }

            if (selected != null)
            {
                m_chassisTree.Selection.Clear();
                m_chassisTree.Selection.Add(selected);
                shallowRefresh();
            }
        }
        
        /// <summary>
        /// Validate that the Chassis Cable length & master Ip address are configured
        /// for slave chassis'
        /// </summary>
        public void _Validate()
        {
            // Only chassis with loaded Info are checked; for a slave, a cable length of zero or a
            // null or empty master name fails. The first failure throws, so only one problem is
            // reported at a time.
            ICollection chassisList = m_dataModel.GetChassisList();

            foreach (ChassisNodeInfo chassisElement in chassisList)
            {
                if (chassisElement.Info != null)
                {
                    if (!chassisElement.Info.master)
                    {
                        if (chassisElement.Chassis.cableLength == 0)
                            throw (new Exception(string.Format("Slave Chassis {0} needs a cable length (use Right Click, Properties)", chassisElement.Dns)));
                        if (chassisElement.Chassis.masterChassis == null || chassisElement.Chassis.masterChassis == "")
                            throw (new Exception(string.Format("Slave Chassis {0} needs a master Chassis (use Right Click, Properties)", chassisElement.Dns)));
                   }
                }
            }        
        }

        /// <summary>
        /// Validates and then writes the dialog's edits back into the test model. On failure,
        /// resetting DialogResult to None keeps the dialog open.
        /// </summary>
        private void onOk(object sender, EventArgs e)
        {
            try
            {
                _Validate();
            }
            catch(Exception ex)
            {
                MiscUtil.ShowException(this, ex);
                DialogResult = DialogResult.None;
                return;
            }

            // Write-back starts here, after validation, so a rejected OK leaves the test model
            // untouched.
            ICollection chassisList = m_dataModel.GetChassisList();

            foreach (ChassisNodeInfo chassisElement in chassisList)
            {
                ICollection cardList = chassisElement.GetFullCardList();

                // Each chassis's card list is replaced with the model's full card list.
                chassisElement.Chassis.cardList.Clear();

                foreach (CardNodeInfo cardElement in cardList)
                {
                    chassisElement.Chassis.cardList.Add(cardElement.Card);
                }
            }

            // The chain is rebuilt in the order the model lists its chassis.
            m_test.chassisConfig.chassisChain.Clear();

            foreach (ChassisNodeInfo chassisElement in chassisList)
            {
                m_test.chassisConfig.chassisChain.Add(chassisElement.Chassis);
            }

            foreach (PortGroup group in m_test.portGroupList)
            {
                // Every group's port list is cleared, including groups with no node info; for
                // those, the branch-to-NIC map is left as it was.
                group.portList.Clear();

                GroupNodeInfo groupInfo = m_dataModel.GetGroupInfo(group._ObjectId);

                if (groupInfo != null)
                {
                    // A group's children are its port infos; each is stored by PortIdHost.
                    ICollection portList = groupInfo.GetChildren();

                    foreach (PortNodeInfo portInfo in portList)
                    {
                        group.portList.Add(portInfo.PortIdHost);
                    }

										// The branch-to-NIC map is rebuilt: one entry for each NIC
										// associated with each branch.
										group.branchToNicMap.Clear();

										ICollection branches = groupInfo.GetBranches();

										foreach (BranchInfo branch in branches)
										{
											foreach (ChassisConfig.ChNic nic in branch.AssocNics)
											{
												// Entries are created in the group's own context
												// before being added to its map.
												BranchToNic branchToNic = BranchToNic._Create(group._Context);
												branchToNic.firstPluginId = branch.StackElementId;
												branchToNic.nicId = nic.nicAddress.nicId.ToString();
												// Example: chassisIp "A", cardId 2, portId 3 gives
												// the id "A;2;3".
												branchToNic.uniquePortId = string.Format("{0};{1};{2}", nic.nicAddress.chassisIp, nic.nicAddress.cardId, nic.nicAddress.portId);

												group.branchToNicMap.Add(branchToNic);
											}
										}
                }
            }
        }

        /// <summary>
        /// Assigns the ports under the chassis-tree selection to one group: the root group of the
        /// first selected group-tree node.
        /// </summary>
        private void onAddPortToGroup(object sender, EventArgs e)
        {
            TreeListMultiSelection chassisSelection = m_chassisTree.Selection;
            TreeListMultiSelection groupSelection = m_groupTree.Selection;

            if (groupSelection.Count != 0)
            {
                Hashtable ports = new Hashtable();
                // Any selected node, whether a group or a port under it, resolves to its root
                // group.
                TreeListNode rootNode = groupSelection[0].RootNode;
                GroupNodeInfo info = rootNode.Tag as GroupNodeInfo;

                // When the root carries no GroupNodeInfo, no ports are assigned, but the trees are
                // still refreshed.
                if (info != null)
                {
                    getPorts(chassisSelection, ports);
                    assignPortsToGroup(ports.Values, info);
                }

                // Refresh first, so the nodes just added exist under the root when ExpandAll runs.
                shallowRefresh();

                rootNode.ExpandAll();
            }
        }

        /// <summary>
        /// Takes every port under the group-tree selection out of its group; the group tree no
        /// longer lists them after the refresh.
        /// </summary>
        private void onRemovePortFromGroup(object sender, EventArgs e)
        {
            TreeListMultiSelection groupSelection = m_groupTree.Selection;

            Hashtable ports = new Hashtable();
            getPorts(groupSelection, ports);

            // A GroupId of 0 is the value this dialog writes to leave a port unassigned.
            foreach (PortNodeInfo port in ports.Values)
            {
                port.GroupId = 0;
            }

            shallowRefresh();
        }

        private void onCancel(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// F1 help opens the topic keyed by this form's full type name; Handled stops the request
        /// from reaching parent controls.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs e)
        {
            StackManagerHelp.Launch(this, GetType().ToString());
            e.Handled = true;
        }

        /// <summary>
        /// The Help button opens the same topic as F1.
        /// </summary>
        private void onHelp(object sender, EventArgs e)
        {
            StackManagerHelp.Launch(this, GetType().ToString());
        }

        /// <summary>
        /// Releasing the button disarms any pending drag.
        /// </summary>
        private void onTreeMUp(object sender, MouseEventArgs e)
        {
            m_dragBoxFromMouseDown = Rectangle.Empty;
        }

        /// <summary>
        /// Records the drag threshold box around the point where the left button went down.
        /// </summary>
        private void onTreeMDown(object sender, MouseEventArgs e)
        {
            // Only a left-button press arms a drag; other buttons clear the box.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                m_dragBoxFromMouseDown = Rectangle.Empty;
                return;
            }

            // Example: a DragSize of 4x4 and a press at (100, 50) give a box from (98, 48) that is
            // 4 by 4.
            Size dragSize = SystemInformation.DragSize;
            m_dragBoxFromMouseDown = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
        }

        /// <summary>
        /// Starts a drag of the chassis-tree ports once the left button is held and the pointer
        /// leaves the threshold box.
        /// </summary>
        private void onChassisTreeMMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return;
            }

            // An empty box means no press was recorded or a drag already started from this press.
            if (m_dragBoxFromMouseDown == Rectangle.Empty || m_dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                return;
            }

            // Ports are collected before the box is cleared, and the box is cleared before the
            // header test, so each press can start at most one drag.
            Hashtable ports = new Hashtable();
            getPorts(m_chassisTree.Selection, ports);

            m_dragBoxFromMouseDown = Rectangle.Empty;

            // No drag starts over the column header area or with an empty port set, so header
            // clicks and resizing still work.
            if (!isHitPointInTreeListHeader(m_chassisTree, new Point(e.X, e.Y)))
            {
                if (ports.Count != 0)
                {
                    m_chassisTree.DoDragDrop(new DragDropData(m_chassisTree, ports), DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Mirrors onChassisTreeMMove for the group tree, with the group tree recorded as the drag
        /// source.
        /// </summary>
        private void onGroupTreeMMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return;
            }

            if (m_dragBoxFromMouseDown == Rectangle.Empty || m_dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                return;
            }

            Hashtable ports = new Hashtable();
            getPorts(m_groupTree.Selection, ports);

            m_dragBoxFromMouseDown = Rectangle.Empty;

            if (!isHitPointInTreeListHeader(m_groupTree, new Point(e.X, e.Y)))
            {
                if (ports.Count != 0)
                {
                    m_groupTree.DoDragDrop(new DragDropData(m_groupTree, ports), DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// A drop from the group tree onto the chassis tree takes those ports out of their groups.
        /// A drop whose source is the chassis tree itself is refused.
        /// </summary>
        private void onChassisTreeDragDrop(object sender, DragEventArgs e)
        {
            DragDropData data = (DragDropData)e.Data.GetData(typeof(DragDropData));

            // Also refuses a drop whose data is not a DragDropData, since GetData then yields
            // null.
            if (data != null && data.Source != m_chassisTree)
            {
                foreach (PortNodeInfo port in data.Ports.Values)
                {
                    port.GroupId = 0;
                }

                shallowRefresh();
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Shows the move cursor only for port drags that come from another tree.
        /// </summary>
        private void onChassisTreeDragEnter(object sender, DragEventArgs e)
        {
            DragDropData data = (DragDropData)e.Data.GetData(typeof(DragDropData));

            if (data != null && data.Source != m_chassisTree)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void onChassisTreeDragOver(object sender, DragEventArgs e)
        {
            DragDropData data = (DragDropData)e.Data.GetData(typeof(DragDropData));

            if (data != null && data.Source != m_chassisTree)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Assigns the dropped ports to the group at the drop point, through the same type checks
        /// as the Add button. The drag coordinates are screen coordinates, so they are converted
        /// before the hit test.
        /// </summary>
        private void onGroupTreeDragDrop(object sender, DragEventArgs e)
        {
            DragDropData data = (DragDropData)e.Data.GetData(typeof(DragDropData));
            TreeListHitInfo info = m_groupTree.CalcHitInfo(m_groupTree.PointToClient(new Point(e.X, e.Y)));

            if (data != null && info.Node != null)
            {
                // Dropping on a group or on any port under it targets that root group.
                GroupNodeInfo nodeInfo = info.Node.RootNode.Tag as GroupNodeInfo;

                if (nodeInfo != null)
                {
                    assignPortsToGroup(data.Ports.Values, nodeInfo);

                    shallowRefresh();

                    info.Node.RootNode.ExpandAll();

                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Accepts any DragDropData here, including drags from the group tree itself, which lets
        /// ports move between groups; the position is checked in DragOver and on drop.
        /// </summary>
        private void onGroupTreeDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(DragDropData)) ?
                       DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>
        /// Moves focus to the node under the pointer as a drop-target cue, and refuses the drop
        /// when no node is there.
        /// </summary>
        private void onGroupTreeDragOver(object sender, DragEventArgs e)
        {
            DragDropData data = (DragDropData)e.Data.GetData(typeof(DragDropData));
            TreeListHitInfo info = m_groupTree.CalcHitInfo(m_groupTree.PointToClient(new Point(e.X, e.Y)));

            if (data != null && info.Node != null)
            {
                m_groupTree.FocusedNode = info.Node;

                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The menu is rebuilt on each popup from the tree it opened on. Port actions show whenever
        /// something is selected; chassis-only items are added when exactly one node is selected
        /// and it is a chassis.
        /// </summary>
        private void onContextMenu(object sender, EventArgs e)
        {
            TreeList selectedList = m_contextMenu.SourceControl as TreeList;
            // Clearing first means no items are left over from the other tree or from an earlier
            // selection.
            m_contextMenu.MenuItems.Clear();

            if (selectedList != null)
            {
                TreeListMultiSelection selection = selectedList.Selection;

                if (selection.Count != 0)
                {
                    MenuItem item = new MenuItem("Reboot Port(s)", new EventHandler(onRebootPorts));
                    m_contextMenu.MenuItems.Add(item);

                    item = new MenuItem("Take ownership", new EventHandler(onTakeOwnership));
                    m_contextMenu.MenuItems.Add(item);

                    item = new MenuItem("Release ownership", new EventHandler(onReleaseOwnership));
                    m_contextMenu.MenuItems.Add(item);

                    item = new MenuItem("Force Release ownership", new EventHandler(onReleaseOwnershipForce));
                    m_contextMenu.MenuItems.Add(item);

                    // The Tag is tested because only chassis nodes have base address and
                    // properties actions.
                    if ((selection.Count == 1) && (selection[0].Tag is ChassisNodeInfo))
                    {
                        ChassisNodeInfo info = selection[0].Tag as ChassisNodeInfo;
                        m_contextMenu.MenuItems.Add(new MenuItem("-"));

                        item = new MenuItem("Set base address", new EventHandler(onSetBaseAddress));
                        // Both chassis actions need the chassis Info loaded, and the handlers
                        // check it again.
                        item.Enabled = (info.Info != null);
                        m_contextMenu.MenuItems.Add(item);

                        item = new MenuItem("Properties", new EventHandler(onProperty));
                        // Properties is also unavailable while a background operation is running.
                        item.Enabled = (info.Info != null) && !InProgress;
                        m_contextMenu.MenuItems.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Reboots the ports under the selection of the tree the menu opened on. The tree shows
        /// them as link-down first, then the reboot runs on a worker thread whose RefreshPorts
        /// replaces that state.
        /// </summary>
        private void onRebootPorts(object sender, EventArgs e)
        {
            TreeList list = m_contextMenu.SourceControl as TreeList;

            if (list == null)
            {
                return;
            }

            Hashtable ports = new Hashtable();
            getPorts(list.Selection, ports);

            if (ports.Count == 0)
            {
                return;
            }

            // The link-down state is set locally and shown before the worker starts, so the user
            // sees it during the reboot.
            foreach (PortNodeInfo port in ports.Values)
            {
                port.LinkState = ChassisConfig.eLinkState.kLinkDown;
            }

            shallowRefresh();

            // The worker gets its own port table; its methods handle errors and the return to the
            // UI thread.
            AsyncPortOperations ops = new AsyncPortOperations(this, ports);

            StartProgress();
            updateControls();

            // Each port action uses the same sequence: progress and buttons are updated before the
            // thread starts, and applyUpdate ends the progress state.
            Thread thread = new Thread(new ThreadStart(ops.Reboot));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Takes ownership of the selected ports on a worker thread; returns at once when the
        /// menu's tree is unknown or no ports are selected.
        /// </summary>
        private void onTakeOwnership(object sender, EventArgs e)
        {
            TreeList list = m_contextMenu.SourceControl as TreeList;

            if (list == null)
            {
                return;
            }

            Hashtable ports = new Hashtable();
            getPorts(list.Selection, ports);

            if (ports.Count == 0)
            {
                return;
            }

            AsyncPortOperations ops = new AsyncPortOperations(this, ports);

            StartProgress();
            updateControls();

            Thread thread = new Thread(new ThreadStart(ops.TakeOwnership));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Non-forced ownership release for the selected ports, run on a worker thread.
        /// </summary>
        private void onReleaseOwnership(object sender, EventArgs e)
        {
            TreeList list = m_contextMenu.SourceControl as TreeList;

            if (list == null)
            {
                return;
            }

            Hashtable ports = new Hashtable();
            getPorts(list.Selection, ports);

            if (ports.Count == 0)
            {
                return;
            }

            AsyncPortOperations ops = new AsyncPortOperations(this, ports);

            StartProgress();
            updateControls();

            Thread thread = new Thread(new ThreadStart(ops.ReleaseOwnership));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Forced ownership release for the selected ports, run on a worker thread.
        /// </summary>
        private void onReleaseOwnershipForce(object sender, EventArgs e)
        {
            TreeList list = m_contextMenu.SourceControl as TreeList;

            if (list == null)
            {
                return;
            }

            Hashtable ports = new Hashtable();
            getPorts(list.Selection, ports);

            if (ports.Count == 0)
            {
                return;
            }

            AsyncPortOperations ops = new AsyncPortOperations(this, ports);

            StartProgress();
            updateControls();

            Thread thread = new Thread(new ThreadStart(ops.ReleaseOwnershipForce));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Sets the management address of one chassis. The dialog is shown again until the user
        /// cancels or a valid address is applied.
        /// </summary>
        private void onSetBaseAddress(object sender, EventArgs e)
        {
            TreeList list = m_contextMenu.SourceControl as TreeList;

            if (list == null)
            {
                return;
            }

            // Rechecked because the menu item can still fire after the selection has changed.
            if (list.Selection.Count != 1 || !(list.Selection[0].Tag is ChassisNodeInfo))
            {
                return;
            }

            ChassisNodeInfo info = list.Selection[0].Tag as ChassisNodeInfo;

            if (info.Info == null)
            {
                return;
            }

            // The same dialog instance is reused, so a rejected address is shown again for
            // editing.
            SetBaseAddress dlg = new SetBaseAddress();
            dlg.IpAddress = info.Info.managementIp;

            // retry starts true so the loop runs at least once; OK keeps it going, and Cancel
            // returns.
            bool retry = true;

            while (retry)
            {
                retry = dlg.ShowDialog(this) == DialogResult.OK;

                if (!retry)
                {
                    return;
                }

                using (new WaitCursor(this))
                {
                    retry = false;
                    // An address already used by another chassis in the model is rejected, and the
                    // dialog reopens.
                    ICollection chassisList = m_dataModel.GetChassisList();

                    foreach (ChassisNodeInfo chassis in chassisList)
                    {
                        // The chassis being edited is excluded, so keeping its current address is
                        // allowed.
                        if (chassis != info && chassis.Info != null && chassis.Info.managementIp == dlg.IpAddress)
                        {
                            MessageBox.Show(this, string.Format("Ip Address '{0}' already in use.", dlg.IpAddress),
                                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            retry = true;
                            break;
                        }
                    }

                    // Only a unique address reaches the remote call; the chassis is then reloaded
                    // and the trees redrawn.
                    if (!retry)
                    {
                        try
                        {
                            m_test.chassisConfig.SetBaseAddress(info.Dns, dlg.IpAddress);
                            info.Load();
                            shallowRefresh();
                        }
                        catch (ClientException x)
                        {
                            // A ClientException reopens the dialog so the user can try another
                            // address.
                            retry = true;
                            MiscUtil.ShowException(this, x);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the chain properties for all loaded chassis, with the clicked one as the focus.
        /// Edits are written back to every chassis, and then the clicked chassis's transmit delay
        /// and the chain are sent to the hardware.
        /// </summary>
        private void onProperty(object sender, EventArgs e)
        {
            TreeList list = m_contextMenu.SourceControl as TreeList;

            if (list == null)
            {
                return;
            }

            if (list.Selection.Count != 1 || !(list.Selection[0].Tag is ChassisNodeInfo))
            {
                return;
            }

            ChassisNodeInfo info = list.Selection[0].Tag as ChassisNodeInfo;

            if (info.Info == null)
            {
                return;
            }

            // One property entry is built for each chassis with loaded Info, in model order.
            ArrayList list2 = new ArrayList();
            ICollection chassisList = m_dataModel.GetChassisList();

            foreach (ChassisNodeInfo node in chassisList)
            {
                if (node.Info != null)
                {
                    // Attempt to get the chassis hardware manager version
                    string chassisHeightVersion = "";

                    // Version lookups are best effort: on a RemoteException the version stays an
                    // empty string and the dialog still opens.
                    try
                    {
                        node.m_chassisCfg.GetHardwareManagerBuildVersion(node.Dns, ref chassisHeightVersion);
                    }
                    catch (RemoteException)
                    { }

                    // Attempt to get the OS version of the main CPU
                    string ixosVersion = "";

                    try
                    {
                        m_test.chassisConfig.GetIxOSVersion(node.Dns, ref ixosVersion);
                    }
                    catch (RemoteException)
                    { }

                    // The time source maps to a flag that is true only for kGpsServer.
                    ChassisPropertyDlg.ChassisProperty property = new ChassisPropertyDlg.ChassisProperty(
                        node.Chassis.dns, node.Info.master, node.Info.timeSource == ChassisConfig.eTimeSource.kGpsServer,
                        (int)node.Chassis.cableLength, node.TransmitDelay, node.Chassis.masterChassis, ixosVersion, chassisHeightVersion);

                    list2.Add(property);
                }
            }

            // props keeps the same order as the loop above; the write-back below relies on it.
            ChassisPropertyDlg.ChassisProperty[] props = list2.ToArray(typeof(ChassisPropertyDlg.ChassisProperty)) as ChassisPropertyDlg.ChassisProperty[];

            ChassisPropertyDlg dlg = new ChassisPropertyDlg(info.Dns, props);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // i advances only for chassis with Info, so props[i] matches the entry built for
                // the same chassis, as long as the model order and the Info values have not
                // changed.
                int i = 0;

                foreach (ChassisNodeInfo node in chassisList)
                {
                    if (node.Info != null)
                    {
                        ChassisPropertyDlg.ChassisProperty prop = props[i];
                        // A master gets a cable length of 0, and _Validate requires a cable length
                        // only for slaves.
                        if (prop.Master == true)
                            node.Chassis.cableLength = 0;
                        else
                            node.Chassis.cableLength = prop.CableLength;
                        node.TransmitDelay = prop.TrasmitDelay;
                        node.Chassis.physicalChain = true;
                        node.Chassis.masterChassis = prop.MasterIp;
                        ++i;
                    }
                }

                // Only the clicked chassis's transmit delay is sent; the chain is then rebuilt
                // from the edited values. A ClientException is shown without undoing the local
                // edits.
                using (new WaitCursor(this))
                {
                    try
                    {
                        m_test.chassisConfig.SetDelayStartTransmitTime(info.Dns, info.TransmitDelay);
                        m_test.chassisConfig.CreateChassisChain();
                    }
                    catch (ClientException x)
                    {
                        MiscUtil.ShowException(this, x);
                    }
                }
            }
        }

        private bool isSupportMultiNic(ICollection i_nodes)
        {
            Hashtable ports = new Hashtable();
            getPorts(i_nodes, ports);

            foreach (PortNodeInfo node in ports.Values)
            {
                if (node.Card.Chassis.SupportMultiNic)
                {
                    return true;
                }
            }

            return false;
        }

		private void onAssociateNICs(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// Shows all collected assignment errors in one message box; an empty list shows nothing.
        /// </summary>
        private void showAssignErrors(ArrayList i_errorList)
        {
            if (i_errorList.Count > 0)
            {
                System.Text.StringBuilder msg = new System.Text.StringBuilder();
                // The message is the heading followed by each error string in list order.
                msg.AppendFormat("Unable to assign following ports:\n\n");

                foreach (string str in i_errorList)
                {
                    msg.AppendFormat(str);
                }

                MessageBox.Show(this, msg.ToString(), "Type Mismatch",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Check if src interface can be assiged to dst group.  Error can be:
        /// dst interface type is different from src     
        /// </summary>
        private bool canAssignPortToGroup(PortNodeInfo i_port, GroupNodeInfo i_dstGroup, string i_groupCardType, 
                                          ref ArrayList io_errorList)
        {
            // A port with an empty Layer1Class is always accepted. Otherwise it must match the
            // group's card type, or an error naming the port, its class, the group and the group's
            // type is added.
            if (i_port.Layer1Class != i_groupCardType && i_port.Layer1Class != string.Empty)
            {
                io_errorList.Add(ResourceConfig.Format("res.PortAssignError",
                                                        i_port.PortIdHost, i_port.Layer1Class,
                                                        i_dstGroup.Group.name, i_groupCardType));
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Assigns each port that passes the type check by setting its GroupId to the group's
        /// object id, collects every rejection, and reports them together after the loop.
        /// </summary>
        private void assignPortsToGroup(ICollection i_ports, GroupNodeInfo i_group)
        {
            ArrayList errorList = new ArrayList();
            string groupCardType = i_group.CardType;

            // A rejected port keeps its current GroupId.
            foreach (PortNodeInfo port in i_ports)
            {
                if (canAssignPortToGroup(port, i_group, groupCardType, ref errorList))
                {
                    port.GroupId = i_group.Group._ObjectId;
                }
            }

            // Error Display
            showAssignErrors(errorList);
        }

        /// <summary>
        /// True when the point falls on a column header, a header edge, the header button or the
        /// empty space beside the columns, the areas where a drag must not start.
        /// </summary>
        private bool isHitPointInTreeListHeader(TreeList i_treeList, Point i_point)
        {
            // here we trust the implementation of CalcHitInfo
            TreeListHitInfo hit = i_treeList.CalcHitInfo(i_point);

            return hit.HitInfoType == HitInfoType.ColumnEdge ||
                   hit.HitInfoType == HitInfoType.BehindColumn ||
                   hit.HitInfoType == HitInfoType.Button ||
                   hit.HitInfoType == HitInfoType.Column;
        }
  }
}
