using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Drawing;

using DevExpress.XtraBars;
using DevExpress.XtraNavBar;

using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework
{
	/// <summary>
	/// ITreeControl implementation.
	/// </summary>
	public class FWTreeForm : UserControl, ITreeControl
	{
		private System.ComponentModel.Container components = null;

		private FWTreeControl m_TreeControl=null;

		private BarManager m_BarManager=null;

		private FWBar m_Toolbar=null;

		// The System-Wide Image Manager
		// Not in use, but just keep a place-holder for now
		private FWImageManager m_ImageManager=null;

		// the toggle command of the treeform
		private ICommand m_cmd=null;

		// gets or sets the toggle command of the treeform
		internal ICommand Command
		{
			get {return m_cmd;}
			set {m_cmd = value;}
		}

		// contains all commands
		private Hashtable m_CommandMap = new Hashtable();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="i_ImageManager">The Image Manager</param>
		public FWTreeForm(FWImageManager i_ImageManager)
		{
			// Control Initialization
			m_BarManager = new BarManager();
			// The bar manager shares the small image list of the image manager, so toolbar items
			// index into that list.
			m_BarManager.Images = i_ImageManager.m_SmallImageList;
			((System.ComponentModel.ISupportInitialize)(m_BarManager)).BeginInit();
			// Layout stays suspended until the toolbar and tree are both added, and
			// ResumeLayout(false) below skips an immediate layout pass.
			this.SuspendLayout();

			// Read in Image Manager
			m_ImageManager = i_ImageManager;

			// the treeform should notice when its visible state has changed
			this.VisibleChanged += new EventHandler(OnTreeVisibleChanged);
			// Losing focus is handled like a visibility change, so the toggle command is resynced
			// whenever the tree form is left.
			this.Leave += new EventHandler(OnTreeVisibleChanged);

			// Toolbar process.				
			this.Dock = DockStyle.Fill;
			// The toolbar gets the fixed name "Global.Bar.TreeControl" and is docked at the top
			// above the tree.
			m_Toolbar = new FWBar(m_BarManager,"Global.Bar.TreeControl",0,0, false);
			m_Toolbar.DockStyle = BarDockStyle.Top;
			this.Name = "FWTreeForm";
			m_BarManager.Bars.Add(m_Toolbar);
			// The bar manager must know its host form before the tree control is added, so the
			// toolbar docks inside this control.
			m_BarManager.Form = this;
			m_BarManager.UseAltKeyForMenu = false;

			// Add Control to Form
			m_TreeControl = new FWTreeControl(i_ImageManager);
			// The tree is added after the toolbar, so with fill docking it takes only the space
			// the toolbar leaves.
			this.Controls.Add(m_TreeControl);

			((System.ComponentModel.ISupportInitialize)(m_BarManager)).EndInit();
			this.ResumeLayout(false);

			// Docking of the tree is deferred to the Load event.
			this.Load += new EventHandler(OnLoad);
		}

		/// <summary>
		/// Initialize the treesize after the windows of this panel has been loaded.
		/// </summary>
		/// <param name="sender">The parent panel</param>
		/// <param name="e">Event Argument</param>
		private void OnLoad(Object sender,EventArgs e)
		{
			// Fill docking is set only once the control has loaded, so the tree sizes itself
			// against the final panel size.
			m_TreeControl.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// The event handler for when the visible state of the treeform has changed
		/// or the treeform has lost the focus
		/// </summary>
		/// <param name="sender">The treeform</param>
		/// <param name="e">Event argument</param>
		private void OnTreeVisibleChanged(Object sender, EventArgs e)
		{
			// The check state follows the visibility of the inner tree, not of this form; without
			// a command nothing is updated.
			if (m_cmd != null)
				m_cmd.Checked = m_TreeControl.Visible;
		}

		/// <summary>
		/// Get the UserControl that implements the tree.
		/// </summary>
		internal FWTreeControl TreeControl
		{
			get {return m_TreeControl;}
		}

		/// <summary>
		/// Get the cache that stores all the node in the tree
		/// </summary>
		public ITreeCollection GetCollection()
		{
			return m_TreeControl.GetCollection();
		}

		/// <summary>
		/// Set the module that will have its OnSelected method called when
		/// an tree node is selected.
		/// </summary>
		public void SetOnSelected(IModule i_module, OnTreeItemEvent i_onSelected)
		{
			m_TreeControl.SetOnSelected(i_module, i_onSelected);
		}

		/// <summary>
		/// Set the module that will have its OnUnSelected method called when
		/// an tree node is unselected.
		/// </summary>
		public void SetOnUnSelected(IModule i_module, OnTreeItemEvent i_onUnSelected)
		{
			m_TreeControl.SetOnUnSelected(i_module, i_onUnSelected);
		}

		/// <summary>
		/// Set the module that will have its OnAfterLabelEdit method called after an node is renamed.
		/// </summary>
		public void SetOnAfterLabelEdit(IModule i_module, OnAfterLabelEdit i_OnAfterLabelEdit)
		{
			m_TreeControl.SetOnAfterLabelEdit(i_module, i_OnAfterLabelEdit);
		}

		/// <summary>
		/// Set the module that will have its OnBeforeLabelEdit method called when user try to rename an node.
		/// </summary>
		public void SetOnBeforeLabelEdit(IModule i_module, OnBeforeLabelEdit i_OnBeforeLabelEdit)
		{
			m_TreeControl.SetOnBeforeLabelEdit(i_module, i_OnBeforeLabelEdit);
		}

		/// <summary>
		/// Get/Set the node that was Selected.
		/// </summary>
		/// <value>
		/// The node that an tree has selected.
		/// </value>
		public ITreeNode SelectedNode1
		{
			get {return m_TreeControl.SelectedNode1;}
			set {m_TreeControl.SelectedNode1 = value;}
		}
	
		/// <summary>
		/// Get the root nodes of this Tree.
		/// </summary>
		/// <returns>
		/// a collection of ITreeNode object, which is all root nodes
		/// of this tree.
		/// </returns>
		public ITreeCollection Nodes
		{
			get {return m_TreeControl.Nodes;}
		}

		/// <summary>
		/// Get the node that was selected
		/// </summary>
		/// <param name="i_module">
		/// The module that set the current tree node.
		/// </param>
		/// <returns>
		/// The current node selected by a module above.
		/// Return null if there is none node selected
		/// by that module.
		/// </returns>
		public ITreeNode GetSelected(IModule i_module)
		{
			return m_TreeControl.GetSelected(i_module);
		}

		/// <summary>
		/// Set the current selected node of the tree.
		/// </summary>
		/// <param name="i_node">The node to set as selected.</param>
		public void SetSelected(ITreeNode i_node)
		{
			m_TreeControl.SetSelected(i_node);
		}
		
		/// <summary>
		/// Expand all of the root nodes and
		/// the children nodes.
		/// </summary>
		public void ExpandAll()
		{
			m_TreeControl.ExpandAll();
		}

		/// <summary>
		/// Get/Set whether to disable the module to rename the node.
		/// </summary>
		/// <value>
		/// True if a node can be renamed by any module.
		/// False if no</value>
		public bool EnableRename
		{
			get {return m_TreeControl.EnableRename;}
			set {m_TreeControl.EnableRename = value;}
		}

		/// <summary>
		/// Get/Set whether the right-click popup menu can be displayed or not.
		/// </summary>
		public bool EnablePopup
		{
			get {return m_TreeControl.EnablePopup;}
			set {m_TreeControl.EnablePopup = value;}
		}

		/// <summary>
		/// The object that attached to this tree control.
		/// </summary>
		public object Tag
		{
			get {return m_TreeControl.Tag;}
			set {m_TreeControl.Tag = value;}
		}

		/// <summary>
		/// Set the object that is associated with a given IModule.
		/// This object need to be converted to a wrapper object defined in the module.
		/// </summary>
		/// <param name="i_module">The IModule which is associated with the object</param>
		/// <param name="i_wrapperObj">The wrapper object defined by a module</param>
		public void SetWrapperObj(IModule i_module, IntPtr i_wrapperObj)
		{
			m_TreeControl.SetWrapperObj(i_module, i_wrapperObj);
		}

		/// <summary>
		/// Get the object in this control that is associated with a IModule.
		/// The returned object is a wrapper object and need to be converted to
		/// the original object.
		/// </summary>
		/// <param name="i_module">The IModule asscociated with the object</param>
		/// <returns></returns>
		public IntPtr GetWrapperObj(IModule i_module)
		{
			return m_TreeControl.GetWrapperObj(i_module);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The command is released but not disposed, since the command manager owns it.
			m_cmd = null; //will be disposed by the command manager
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns the treeform toolbar
		/// </summary>
		/// <returns>interface to toolbar</returns>
		public ICommandBar GetToolbar()
		{
			// Calls from worker threads are marshalled to the UI thread and block until the
			// toolbar is returned there.
			if (this.InvokeRequired)
			{
				GetToolbarDelegate callback = new GetToolbarDelegate(GetToolbar);
				object[] args = new object[0];
				return (ICommandBar)Invoke(callback, args);
			}

			return m_Toolbar;
		}

		/// <summary>
		/// Matches the signature of GetToolbar so it can be passed to Invoke.
		/// </summary>
		private delegate ICommandBar GetToolbarDelegate();

	}
}
