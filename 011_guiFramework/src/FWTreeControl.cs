/*
 * Implements a WinForms tree view whose nodes are tracked by string id and owned by modules, with
 * callbacks and popups routed per module. FWTreeControl wraps its root node list in an
 * FWTreeCollection, and every FWTreeNode wraps its own children in another FWTreeCollection, so
 * each sibling level keeps its own id-to-node map. Selection, unselection, label-edit and
 * right-click events from the control are passed to callbacks registered per module or to the
 * node's command popup. Most public members check InvokeRequired and re-call themselves through
 * Invoke, so callers on worker threads end up running the body on the thread that owns the tree
 * view. Per-module native wrapper pointers are kept in hashtables on both the control and each
 * node.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using guiFramework.shared.module;
using guiFramework.shared.framework;

namespace guiFramework
{
	public class FWTreeControl : TreeView
	{
		internal const string XML_TAG_TREECONTROL = "TreeControl";
		/// <summary>
		/// Root-level collection; it shares base.Nodes, so nodes added through it appear directly
		/// under the control.
		/// </summary>
		private volatile FWTreeCollection m_FWNodes;

		/// <summary>
		/// Builds the root collection first, then sets display defaults and hooks the control's own
		/// events to the handlers below. LabelEdit is turned on here, but each edit is still
		/// screened in OnBeforeLabelEdit.
		/// </summary>
		public FWTreeControl(FWImageManager i_ImageManager)
		{
			m_FWNodes = new FWTreeCollection(this,base.Nodes,i_ImageManager);

			ImageList = i_ImageManager.m_SmallImageList;
			Size = new Size(0,0);
			ImageIndex = -1;
			Name = "m_TreeControl";
			SelectedImageIndex = -1;
			TabIndex = 1;
			LabelEdit = true;
			HideSelection = false;

			BeforeSelect += new TreeViewCancelEventHandler(OnTreeItem_BeforeSelect);
			AfterSelect += new TreeViewEventHandler(OnTreeItem_AfterSelect);
			MouseUp += new MouseEventHandler(OnMouseUp);
			AfterLabelEdit += new NodeLabelEditEventHandler(OnAfterLabelEdit);
			BeforeLabelEdit += new NodeLabelEditEventHandler(OnBeforeLabelEdit);
		}

		private delegate void Delegate_SetWrapperObj(IModule i_module, IntPtr i_wrapperObj);
		/// <summary>
		/// Stores a native pointer for the given module, overwriting any earlier one. When called
		/// from another thread, it marshals itself through Invoke and returns once the UI thread
		/// has stored it.
		/// </summary>
		public void SetWrapperObj(IModule i_module, IntPtr i_wrapperObj)
		{
			if(InvokeRequired)
			{
				Delegate_SetWrapperObj delegateFunc = new Delegate_SetWrapperObj(SetWrapperObj);
				object[] param = new object[] {i_module,i_wrapperObj};
				Invoke(delegateFunc, param);
				return;
			}

			m_wrapperMap[i_module] = i_wrapperObj;
		}

		private delegate IntPtr Delegate_GetWrapperObj(IModule i_module);
		/// <summary>
		/// Returns the pointer stored for the module. A module with no entry yields a zero pointer,
		/// because the Hashtable indexer gives null for a missing key.
		/// </summary>
		public IntPtr GetWrapperObj(IModule i_module)
		{
			if(InvokeRequired)
			{
				Delegate_GetWrapperObj delegateFunc = new Delegate_GetWrapperObj(GetWrapperObj);
				object[] param = new object[] {i_module};
				IntPtr obj = (IntPtr)Invoke(delegateFunc, param);
				return obj;
			}

			if(m_wrapperMap[i_module]==null)
				return (IntPtr)0;

			return (IntPtr)m_wrapperMap[i_module];
		}

		/// <summary>
		/// Global switch checked together with each node's Editable flag before any in-place rename
		/// starts.
		/// </summary>
		internal bool EnableRename
		{ 
			get
			{
				return m_EnableRename;
			}
			set
			{
				m_EnableRename = value;
			}
		}

		/// <summary>
		/// When false, OnMouseUp neither reselects on right-click nor shows popups.
		/// </summary>
		internal bool EnablePopup
		{ 
			get
			{
				return m_EnablePopup;
			}
			set
			{
				m_EnablePopup = value;
			}
		}

		/// <summary>
		/// Cancels the edit unless the node is Editable and renaming is enabled. The before-edit
		/// callback runs only for edits that go ahead. An FWTreeNode's Editable flag starts false,
		/// so a node is not renamable until it is set.
		/// </summary>
		private void OnBeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			FWTreeNode node = e.Node as FWTreeNode;
			e.CancelEdit = (!node.Editable || !m_EnableRename);

			if(!e.CancelEdit)
				if(m_OnBeforeLabelEdit != null)
					m_OnBeforeLabelEdit(sender, node);
		}

		/// <summary>
		/// Lets the after-edit callback accept or reject the new text; returning false cancels the
		/// edit so the label keeps its old text. Without a callback, every edit is kept.
		/// </summary>
		private void OnAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			FWTreeNode node = e.Node as FWTreeNode;
			if(m_OnAfterLabelEdit != null)
			{
				string name = e.Label;
				// Label is null when the user leaves the text unchanged or cancels, so the
				// callback then receives the node's current text.
				if(e.Label == null)
					name = node.Text;
				e.CancelEdit = !m_OnAfterLabelEdit(sender, node, name);
			}
		}

		/// <summary>
		/// Returns the selected node only if it belongs to the asking module; otherwise null, so
		/// one module cannot see another module's selection.
		/// </summary>
		internal ITreeNode GetSelected(IModule i_module)
		{
			FWTreeNode node=SelectedNode as FWTreeNode;
			if(node!=null && node.Module!=i_module)
				node=null;
			
			return node;
			
		}

		/// <summary>
		/// A node that is not an FWTreeNode ends up as null, which clears the selection.
		/// </summary>
		internal  void SetSelected(ITreeNode i_node)
		{
			SelectedNode = i_node as FWTreeNode;
		}


		/// <summary>
		/// Runs before the selection changes. It blocks selection of disabled nodes and, for a
		/// permitted change, notifies the outgoing node's module first.
		/// </summary>
		void OnTreeItem_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (!((ITreeNode)e.Node).Enabled)
			{
				// Enabled is false here, so this always cancels the change and the current
				// selection stays.
				e.Cancel = !((ITreeNode)e.Node).Enabled;
				return;
			}

			m_oldNode = ((TreeView)sender).SelectedNode as FWTreeNode;
			if (m_oldNode != null)
			{
				// The unselected callback is looked up by the module of the node losing
				// selection, and receives that outgoing node.
				OnTreeItemEvent change = (OnTreeItemEvent)m_OnTreeItemUnSelected[m_oldNode.Module];
				if (change != null)
					change(sender, m_oldNode);
			}
		}

		/// <summary>
		/// Looks up the selected callback by the module of the node that just became selected.
		/// Modules with no registered callback get a null lookup and are skipped.
		/// </summary>
		void OnTreeItem_AfterSelect(object sender, TreeViewEventArgs e)
		{
			FWTreeNode selectedNode = ((TreeView)sender).SelectedNode as FWTreeNode;

			OnTreeItemEvent change = (OnTreeItemEvent)m_OnTreeItemSelected[selectedNode.Module];
			if (change != null)
				change(sender, selectedNode);

		}

		/// <summary>
		/// Right-click first moves the selection to the node under the cursor, which fires the
		/// select handlers, then opens that node's popup at the screen mouse position. A click on
		/// empty space sets the selection to null and shows nothing.
		/// </summary>
		void OnMouseUp(object sender, MouseEventArgs e)
        { // We check that we got a right button mouse buttom
			if(EnablePopup && e.Button==MouseButtons.Right)
			{
				SelectedNode=GetNodeAt(e.X,e.Y);				
				if(SelectedNode!=null)
				{
					FWTreeNode node = SelectedNode as FWTreeNode;
					if(node.CommandPopup!=null)
						((FWCommandPopup)node.CommandPopup).ShowPopup(Control.MousePosition);
				}
			}
		}

		internal ITreeCollection GetCollection()
		{
			return m_FWNodes;
		}

		/// <summary>
		/// Hides the base Nodes with the id-tracking wrapper, so code using this type adds nodes
		/// through FWTreeCollection rather than the raw TreeNodeCollection.
		/// </summary>
		internal ITreeCollection Nodes
		{
			get
			{
				return m_FWNodes;
			}
		}

		/// <summary>
		/// One selected callback per module; registering again for the same module replaces the old
		/// one, and a null value clears it.
		/// </summary>
		internal void SetOnSelected(IModule module, OnTreeItemEvent i_onSelected)
		{
			m_OnTreeItemSelected[module]=i_onSelected;
		}

		internal void SetOnUnSelected(IModule module, OnTreeItemEvent i_onUnSelected)
		{
			m_OnTreeItemUnSelected[module]=i_onUnSelected;
		}

		/// <summary>
		/// The module argument is not used: a single after-edit callback serves the whole tree, and
		/// each call replaces the previous one. The same holds for SetOnBeforeLabelEdit.
		/// </summary>
		internal void SetOnAfterLabelEdit(IModule i_module, OnAfterLabelEdit i_OnAfterLabelEdit)
		{
			m_OnAfterLabelEdit=i_OnAfterLabelEdit;
		}

		internal void SetOnBeforeLabelEdit(IModule i_module, OnBeforeLabelEdit i_OnBeforeLabelEdit)
		{
			m_OnBeforeLabelEdit=i_OnBeforeLabelEdit;
		}



		private delegate ITreeNode Delegate_getSelectedNode1();
		private delegate void Delegate_setSelectedNode1(ITreeNode i_SelectedNode1);
		/// <summary>
		/// Selection accessor that is usable from any thread. On a worker thread it calls the
		/// private getSelectedNode1/setSelectedNode1 through Invoke; they read this property again
		/// on the UI thread, where InvokeRequired is false and the direct branch runs.
		/// </summary>
		internal ITreeNode SelectedNode1
		{
			get
			{
				if(InvokeRequired)
				{
					Delegate_getSelectedNode1 delegateFunc = new Delegate_getSelectedNode1(getSelectedNode1);
					object[] param = new object[] {};
					return (ITreeNode)Invoke(delegateFunc, param);
				}

				return (ITreeNode)SelectedNode;
			}
			set
			{
				if(InvokeRequired)
				{
					Delegate_setSelectedNode1 delegateFunc = new Delegate_setSelectedNode1(setSelectedNode1);
					object[] param = new object[] {value};
					Invoke(delegateFunc, param);
					return ;
				}

				SelectedNode = (TreeNode)value;
			}
		}

		private ITreeNode getSelectedNode1()
		{
			return SelectedNode1;
		}

		private void setSelectedNode1(ITreeNode i_SelectedNode1)
		{
			SelectedNode1 = i_SelectedNode1;
		}

		/// <summary>
		/// Thread-marshalled wrapper around TreeView.ExpandAll.
		/// </summary>
		internal void ExpandAll()
		{
			if(InvokeRequired)
			{
				ExpandAllDelegate delegateFunc = new ExpandAllDelegate(ExpandAll);
				object[] param = new object[] {};
				Invoke(delegateFunc, param);
				return ;
			}
			base.ExpandAll();
		}

		private delegate void ExpandAllDelegate();

		/// <summary>
		/// Keyed by IModule, holding OnTreeItemEvent delegates; read by the select and unselect
		/// handlers.
		/// </summary>
		private Hashtable m_OnTreeItemSelected = new Hashtable();
		private Hashtable m_OnTreeItemUnSelected = new Hashtable();
		private bool m_EnableRename = true;
		private  bool m_EnablePopup = true;
		private OnAfterLabelEdit m_OnAfterLabelEdit;
		private OnBeforeLabelEdit m_OnBeforeLabelEdit;
		/// <summary>
		/// Node that was selected when BeforeSelect last ran and was passed to the unselect
		/// callback.
		/// </summary>
		private FWTreeNode m_oldNode;
		private Hashtable m_wrapperMap = new Hashtable();

	}


	/// <summary>
	/// Ordered list of child nodes for one level of the tree, with a Hashtable from id to node. Ids
	/// are unique only within this level; a node elsewhere in the tree may use the same id.
	/// </summary>
	public class FWTreeCollection : ITreeCollection
	{

		/// <summary>
		/// The tree view is used only to test InvokeRequired and marshal calls; collection is the
		/// underlying TreeNodeCollection that receives the nodes.
		/// </summary>
		public FWTreeCollection(TreeView i_TreeView,TreeNodeCollection collection, FWImageManager i_ImageManager)
		{
			m_ImageManager=i_ImageManager;
			m_TreeView=i_TreeView;
			m_collection=collection;
		}

		/// <summary>
		/// Moves the map entry from oldId to newId. If oldId is not present, newId is mapped to
		/// null.
		/// </summary>
		internal void ChangeId(string oldId, string newId)
		{
			object id = m_childIdMap[oldId];
			m_childIdMap.Remove(oldId);
			m_childIdMap[newId]=id;

		}


		private delegate ITreeNode Delegate_AddChild(IModule module, string i_id);
		/// <summary>
		/// Adds a node with the given id at the end of this level, or returns the existing node
		/// with that id after reassigning it to the given module. Repeated calls with the same id
		/// therefore do not create duplicates, and the last caller's module takes ownership.
		/// </summary>
		public ITreeNode AddChild(IModule module, string i_id)
		{
			FWTreeNode node;
			if(m_TreeView.InvokeRequired)
			{
				Delegate_AddChild delegateFunc = new Delegate_AddChild(AddChild);
				object[] param = new object[] {module,i_id};
				return (ITreeNode)m_TreeView.Invoke(delegateFunc, param);
			}

			node=(FWTreeNode)m_childIdMap[i_id];

			if(node==null)
			{
				node = new FWTreeNode(m_TreeView, this, module,m_ImageManager,i_id);
				m_childIdMap[i_id]=node;
				m_collection.Add(node);
			}
			else
				node.Module=module;

			return node;
		}


		private delegate ITreeNode Delegate_AddChildAfterId(IModule module, string i_id, string i_afterId);
		/// <summary>
		/// Like AddChild, but a new node goes directly after the sibling with id i_afterId. For
		/// example, if that sibling is at index 2, the new node is inserted at index 3 and later
		/// siblings shift down by one.
		/// </summary>
		public ITreeNode AddChildAfterId(IModule i_module, string i_id, string i_afterId)
		{
			FWTreeNode node, tNode;
			if(m_TreeView.InvokeRequired)
			{
				Delegate_AddChildAfterId delegateFunc = new Delegate_AddChildAfterId(AddChildAfterId);
				object[] param = new object[] {i_module,i_id,i_afterId};
				return (ITreeNode)m_TreeView.Invoke(delegateFunc, param);
			}

			node=(FWTreeNode)m_childIdMap[i_id];

			if(node==null)
			{
				node = new FWTreeNode(m_TreeView, this, i_module,m_ImageManager,i_id);
				m_childIdMap[i_id]=node;
				tNode = (FWTreeNode)m_childIdMap[i_afterId];
				m_collection.Insert(tNode.Index + 1, node);
			}
			else
				node.Module=i_module;

			return node;
		}

		
		private delegate ITreeNode Delegate_AddChildFirst(IModule module,string i_id);
		/// <summary>
		/// Like AddChild, but a new node is inserted at index 0 so it becomes the first child of
		/// this level.
		/// </summary>
		public ITreeNode AddChildFirst(IModule i_module, string i_id)
		{
			FWTreeNode node;
			if(m_TreeView.InvokeRequired)
			{
				Delegate_AddChildFirst delegateFunc = new Delegate_AddChildFirst(AddChildFirst);
				object[] param = new object[] {i_module,i_id};
				return (ITreeNode)m_TreeView.Invoke(delegateFunc, param);
			}

			node=(FWTreeNode)m_childIdMap[i_id];

			if(node==null)
			{
				node = new FWTreeNode(m_TreeView, this, i_module,m_ImageManager,i_id);
				m_childIdMap[i_id]=node;
				m_collection.Insert(0, node);
			}
			else
				node.Module=i_module;
			return node;
		}

		private delegate void Delegate_RemoveChild(ITreeNode node);
		/// <summary>
		/// Removes the node from this level and from the id map, then clears the tree view and
		/// collection references of the node's own child collection, detaching that collection from
		/// the control.
		/// </summary>
		public void RemoveChild(ITreeNode node)
		{
			if(m_TreeView.InvokeRequired)
			{
				Delegate_RemoveChild delegateFunc = new Delegate_RemoveChild(RemoveChild);
				object[] param = new object[] {node};
				m_TreeView.Invoke(delegateFunc, param);
				return ;
			}
			
			m_collection.Remove((TreeNode)node);
			m_childIdMap.Remove(node.Id);
			((FWTreeCollection)((FWTreeNode)node).Nodes).m_TreeView = null;
			((FWTreeCollection)((FWTreeNode)node).Nodes).m_collection = null;
		}

		public int Count
		{
			get
			{
				return m_collection.Count;
			}
		}

		public ITreeNode GetNode(int i_index)
		{
			return (ITreeNode)m_collection[i_index];
		}

		private Hashtable m_childIdMap = new Hashtable();

		public ITreeNode this[int i_index]
		{
			get
			{
				return (ITreeNode)m_collection[i_index];
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_collection.GetEnumerator();
		}

		private delegate void Delegate_Clear();

		/// <summary>
		/// Clears both the nodes and the id map, so later adds with an earlier id create fresh
		/// nodes instead of returning removed ones.
		/// </summary>
		public void Clear()
		{
			if(m_TreeView.InvokeRequired)
			{
				Delegate_Clear delegateFunc = new Delegate_Clear(Clear);
				object[] param = new object[] {};
				m_TreeView.Invoke(delegateFunc, param);
				return ;
			}

			m_collection.Clear();
			m_childIdMap.Clear();
		}

		private volatile TreeNodeCollection m_collection;
		private TreeView m_TreeView;
		private FWImageManager m_ImageManager;
	}

	/// <summary>
	/// Tree node that carries an id, an owning module, image ids, an enabled flag and an optional
	/// popup. Its children are kept in its own FWTreeCollection, and it uses the control it was
	/// created for to marshal calls to the UI thread.
	/// </summary>
	public class FWTreeNode : TreeNode, ITreeNode
	{


		/// <summary>
		/// The child collection wraps base.Nodes with the same tree view and image manager, so
		/// grandchildren can be added by id just like root nodes.
		/// </summary>
		public FWTreeNode(TreeView i_TreeView, FWTreeCollection i_parentCollection, IModule module, FWImageManager i_ImageManager, string i_id)
		{
			m_ImageManager = i_ImageManager;
			m_TreeView = i_TreeView;
			m_parentCollection = i_parentCollection;
			m_id = i_id;
			m_module = module;

			m_FWNodes = new FWTreeCollection(m_TreeView,base.Nodes,i_ImageManager);
		}

		private delegate void Delegate_SetWrapperObj(IModule i_module, IntPtr i_wrapperObj);
		/// <summary>
		/// Same per-module pointer store as on the control, kept separately for each node; a
		/// missing entry reads back as a zero pointer.
		/// </summary>
		public void SetWrapperObj(IModule i_module, IntPtr i_wrapperObj)
		{
			if(m_TreeView.InvokeRequired)
			{
				Delegate_SetWrapperObj delegateFunc = new Delegate_SetWrapperObj(SetWrapperObj);
				object[] param = new object[] {i_module,i_wrapperObj};
				m_TreeView.Invoke(delegateFunc, param);
				return;
			}

			m_wrapperMap[i_module] = i_wrapperObj;
		}

		private delegate IntPtr Delegate_GetWrapperObj(IModule i_module);
		public IntPtr GetWrapperObj(IModule i_module)
		{
			if(m_TreeView.InvokeRequired)
			{
				Delegate_GetWrapperObj delegateFunc = new Delegate_GetWrapperObj(GetWrapperObj);
				object[] param = new object[] {i_module};
				IntPtr obj = (IntPtr)m_TreeView.Invoke(delegateFunc, param);
				return obj;
			}

			if(m_wrapperMap[i_module]==null)
				return (IntPtr)0;

			return (IntPtr)m_wrapperMap[i_module];
		}

		public ITreeCollection GetCollection()
		{
			return m_FWNodes;
		}

		public ITreeCollection Nodes
		{
			get
			{
				return m_FWNodes;
			}
		}

		/// <summary>
		/// The collection this node was added through; its id map is updated whenever Id changes.
		/// </summary>
		public ITreeCollection ParentCollection
		{
			get
			{
				return m_parentCollection;
			}
		}

		private delegate void Delegate_setId(string i_id);
		public string Id
		{
			get
			{
				return m_id;
			}
			// The parent's map is updated with the old id before m_id is overwritten; reversing
			// the two steps would make ChangeId look up the new id.
			set
			{
				if(m_TreeView.InvokeRequired)
				{
					Delegate_setId delegateFunc = new Delegate_setId(setId);
					object[] param = new object[] {value};
					m_TreeView.Invoke(delegateFunc, param);
					return ;
				}
				m_parentCollection.ChangeId(m_id,value);
				m_id=value;
			}
		}

		/// <summary>
		/// Reassigned by the Add methods when another module adds an existing id.
		/// IsModuleRegistered and the control's callback lookups use this value.
		/// </summary>
		public IModule Module
		{
			get
			{
				return m_module;
			}
			set
			{
				m_module=value;
			}

		}

		private delegate ITreeNode Delegate_getParent();
		public ITreeNode Parent
		{
			get
			{
				if(m_TreeView.InvokeRequired)
				{
					Delegate_getParent delegateFunc = new Delegate_getParent(getParent);
					object[] param = new object[] {};
					return (ITreeNode)m_TreeView.Invoke(delegateFunc, param);
				}

				return (ITreeNode)base.Parent;
			}
		}

		private delegate object Delegate_getTag();
		/// <summary>
		/// Hides TreeNode.Tag with a marshalled version; code reaching the node through a TreeNode
		/// reference uses the unmarshalled base property.
		/// </summary>
		public object Tag
		{
			get
			{
				if(m_TreeView.InvokeRequired)
				{
					Delegate_getTag delegateFunc = new Delegate_getTag(getTag);
					object[] param = new object[] {};
					return m_TreeView.Invoke(delegateFunc, param);
				}
				return base.Tag;
			}
			set
			{
				if(m_TreeView.InvokeRequired)
				{
					Delegate_setTag delegateFunc = new Delegate_setTag(setTag);
					object[] param = new object[] {value};
					m_TreeView.Invoke(delegateFunc, param);
					return ;
				}

				base.Tag = value;
			}
		}

		private delegate int Delegate_getIndex();
		public int Index
		{
			get
			{
				if(m_TreeView.InvokeRequired)
				{
					Delegate_getIndex delegateFunc = new Delegate_getIndex(getIndex);
					object[] param = new object[] {};
					return (int)m_TreeView.Invoke(delegateFunc, param);
				}
				return base.Index;
			}
		}

		// Set and get editing allowance
		public bool Editable
		{ 
			// The backing flag is never initialized, so it is false until set and new nodes refuse
			// in-place rename.
			get
			{
				return m_Editable;
			}
			set
			{
				m_Editable = value;
			}
		}

		private delegate bool Delegate_getEnabled();
		private delegate void Delegate_setEnabled(bool i_Enabled);

		private bool m_enabled = true;
		// Enable or disable tree node
		public bool Enabled
		{ 
			get
			{
				if(m_TreeView.InvokeRequired)
				{
					Delegate_getEnabled delegateFunc = new Delegate_getEnabled(getEnabled);
					object[] param = new object[] {};
					return (bool)m_TreeView.Invoke(delegateFunc, param);
				}

				return m_enabled;
			}
			// Disabling greys the text and lets BeforeSelect block selection; enabling restores
			// the tree view's foreground colour. Nodes start enabled.
			set
			{
				if(m_TreeView.InvokeRequired)
				{
					Delegate_setEnabled delegateFunc = new Delegate_setEnabled(setEnabled);
					object[] param = new object[] {value};
					m_TreeView.Invoke(delegateFunc, param);
					return ;
				}

				m_enabled = value;
				ForeColor = m_enabled ? m_TreeView.ForeColor : Color.Gray;
			}
		}

		// Set and get mark check
		private delegate bool Delegate_getChecked();
		private delegate void Delegate_setChecked(bool i_Checked);

		/// <summary>
		/// Gets or sets a value indicating whether the tree node is in the checked state.
		/// </summary>
		/// <value>
		/// true if the tree node is in the checked state; 
		/// otherwise, false. The default is false.
		/// </value>
		public bool Checked
		{ 
			get
			{
				if(m_TreeView.InvokeRequired)
				{
					Delegate_getChecked delegateFunc = new Delegate_getChecked(getChecked);
					object[] param = new object[] {};
					return (bool)m_TreeView.Invoke(delegateFunc, param);
				}
				return base.Checked;
			}
			// Checking switches both normal and selected images to CheckedImageId when one is set.
			// Unchecking restores them from ImageId and SelectedImageId, so those ids should be
			// set before a node is unchecked.
			set
			{
				if(m_TreeView.InvokeRequired)
				{
					Delegate_setChecked delegateFunc = new Delegate_setChecked(setChecked);
					object[] param = new object[] {value};
					m_TreeView.Invoke(delegateFunc, param);
					return ;
				}

				base.Checked = value;
				if (value)
				{
					if (m_CheckedImageId != null)
						SelectedImageIndex = ImageIndex = m_ImageManager.GetIndex(m_CheckedImageId);
				}
				else
				{
					ImageIndex = m_ImageManager.GetIndex(m_ImageId);
					SelectedImageIndex = m_ImageManager.GetIndex(m_SelectedImageId);
				}
			}
		}

		private delegate void Delegate_setImageId(string i_ImageId);
		public string ImageId
		{ 
			get
			{
				return m_ImageId;
			}
			// Stores the id and resolves it to an index in the shared image list through the image
			// manager.
			set
			{
				if(m_TreeView.InvokeRequired)
				{
					Delegate_setImageId delegateFunc = new Delegate_setImageId(setImageId);
					object[] param = new object[] {value};
					m_TreeView.Invoke(delegateFunc, param);
					return ;
				}

				m_ImageId = value;
				if(value=="")
					ImageIndex=-1;
				ImageIndex = m_ImageManager.GetIndex(value);
			}
		}

		private delegate void Delegate_setSelectedImageId(string i_ImageId);
		public string SelectedImageId
		{ 
			get
			{
				return m_SelectedImageId;
			}
			// Same as ImageId, but for the image shown while the node is selected.
			set
			{
				if(m_TreeView.InvokeRequired)
				{
					Delegate_setSelectedImageId delegateFunc = new Delegate_setSelectedImageId(setSelectedImageId);
					object[] param = new object[] {value};
					m_TreeView.Invoke(delegateFunc, param);
					return ;
				}
				m_SelectedImageId = value;
				if(value=="")
					SelectedImageIndex=-1;
				SelectedImageIndex = m_ImageManager.GetIndex(value);
			}
		}

		/// <summary>
		/// Only stored here; it takes effect the next time Checked is set to true.
		/// </summary>
		public string CheckedImageId
		{ 
			get
			{
				return m_CheckedImageId;
			}
			set
			{
				m_CheckedImageId = value;
			}
		}

		/// <summary>
		/// Shown by the control's right-click handler, which casts it to FWCommandPopup.
		/// </summary>
		public ICommandPopup CommandPopup
		{ 
			get
			{
				return m_CommandPopup;
			}
			set
			{
				m_CommandPopup=value;
			}
		}

		/// <summary>
		/// True only when the given module is the node's current owner, that is, the last one to
		/// add it.
		/// </summary>
		public bool IsModuleRegistered(IModule i_module)
		{
			return m_module == i_module;
		}

		private delegate void Delegate_BeginEdit();

		/// <summary>
		/// Starts in-place editing on the UI thread; the control's OnBeforeLabelEdit can still
		/// cancel it.
		/// </summary>
		public void BeginEdit()
		{
			if(m_TreeView.InvokeRequired)
			{
				Delegate_BeginEdit delegateFunc = new Delegate_BeginEdit(BeginEdit);
				object[] param = new object[] {};
				m_TreeView.Invoke(delegateFunc, param);
				return ;
			}

			base.BeginEdit();
		}

		private delegate void Delegate_EndEdit(bool i_cancel);

		public void EndEdit(bool i_cancel)
		{
			if(m_TreeView.InvokeRequired)
			{
				Delegate_EndEdit delegateFunc = new Delegate_EndEdit(EndEdit);
				object[] param = new object[] {i_cancel};
				m_TreeView.Invoke(delegateFunc, param);
				return ;
			}

			base.EndEdit(i_cancel);
		}


		void ITreeNode.Expand()
		{
			base.Expand();

		}

		void ITreeNode.Collapse()
		{
			base.Collapse();
		}

		string ITreeNode.Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		bool ITreeNode.IsExpanded
		{
			get
			{
				return base.IsExpanded;
			}
		}

		/// <summary>
		/// Invoke targets for the marshalled property setters and getters. Each reads or writes the
		/// public property again, which on the UI thread takes the direct path.
		/// </summary>
		private void setId(string i_id)
		{
			Id = i_id;
		}

		private ITreeNode getParent()
		{
			return Parent;
		}

		private object getTag()
		{
			return Tag;
		}

		private delegate void Delegate_setTag(object i_Tag);
		private void setTag(object i_Tag)
		{
			Tag = i_Tag;
		}


		private int getIndex()
		{
			return Index;
		}




		private bool getEnabled()
		{
			return Enabled;
		}

		private void setEnabled(bool i_Enabled)
		{
			Enabled = i_Enabled;
		}

		private bool getChecked()
		{
			return Checked;
		}

		private void setChecked(bool i_Checked)
		{
			Checked = i_Checked;
		}

		private void setImageId(string i_ImageId)
		{
			ImageId = i_ImageId;
		}

		private void setSelectedImageId(string i_ImageId)
		{
			SelectedImageId = i_ImageId;
		}

		// Member variables
        private volatile FWTreeCollection m_parentCollection;
        private volatile string m_id;

        private FWTreeCollection m_FWNodes;
		private volatile IModule m_module;
		private volatile bool	m_Editable;
		private System.Windows.Forms.TreeView m_TreeView;
		private FWImageManager m_ImageManager;
		private Hashtable m_wrapperMap = new Hashtable();

		/// <summary>
		/// Image ids used to recompute image indices when the check state changes.
		/// </summary>
		protected volatile string m_ImageId;
		protected volatile string m_SelectedImageId;
		protected volatile string m_CheckedImageId;
		private volatile ICommandPopup m_CommandPopup;
	}
}
