/*
 * Builds and maintains the navigation tree of port groups and their stack elements under one or
 * more category roots, and routes tree events to the view context. A refresh walks the remote
 * test's port group list and re-adds each node under a key made of type name and object id. It
 * then removes whichever existing children were not re-added in that pass. Each object node
 * carries a TreeNodeTag pointing to its client object, which selection, renaming and lookup read
 * back, while category roots carry a CategoryTag. Selecting a node switches the view and, when the
 * view changes, populates its hardware.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using guiFramework;
using guiFramework.shared.framework;
using guiFramework.shared.module;
using valdelin.clcs;

namespace valdelin.sm
{
	internal class TreeContext
	{
		private StackManagerPlugin		m_plugin			= null;			// Owner
		/// <summary>
		/// Maps each trimmed category name to its root node. Group categories not found here fall
		/// back to m_defaultCategoryNode.
		/// </summary>
		private Hashtable				m_categoryNodes		= new Hashtable();
		private ITreeNode				m_defaultCategoryNode = null;
		/// <summary>
		/// Set while RefreshRoot(true) runs, so that selection changes made during the rebuild do
		/// not drive the view.
		/// </summary>
		private bool					m_noEvents			= false;
		private ITreeNode[]				m_rootNodes			= new ITreeNode[0];

		private class TreeNodeTag
		{
			private ClientObjectBase	m_obj;

			public TreeNodeTag(ClientObjectBase i_obj)
			{
				m_obj	= i_obj;
			}

			public ClientObjectBase Object
			{
				get {return m_obj;}
			}
		}

		private class CategoryTag
		{
			public CategoryTag()
			{

			}
			
		}


		internal TreeContext(StackManagerPlugin i_plugin, string i_categories, string i_names)
		{
			m_plugin	= i_plugin;

			if (i_categories == null)
			{
				i_categories	= "Network.Config.Default";
				i_names			= "Network Configuration";
			}
			
			if (i_names == null)
				i_names		= "Network Configuration";

			// Categories and captions are paired by position: categories "A|B|C" with names "X|Y"
			// give C the caption Network Configuration. The first category becomes the default,
			// and a repeated name keeps its last node in the map.
			string[] names	= i_categories.Split("|".ToCharArray());
			string[] labels	= i_names.Split("|".ToCharArray());

			for (int i = 0; i < names.Length; i++)
			{
				string caption	= (i < labels.Length) ? labels[i] : "Network Configuration";
				string name		= names[i].Trim();
				caption			= caption.Trim();
				
				ITreeNode	node = FWFactory.TreeControl.Nodes.AddChild(m_plugin, name);
				node.Text	= caption;
				node.Tag	= new CategoryTag();

				if (m_defaultCategoryNode == null)
					m_defaultCategoryNode	= node;

				m_categoryNodes[name] = node;
			}
			FWFactory.TreeControl.SetOnAfterLabelEdit(m_plugin, new OnAfterLabelEdit(onAfterLabelEdit));
			FWFactory.TreeControl.SetOnSelected(m_plugin, new OnTreeItemEvent(onTreeItemClicked));
			// The Delete key handler is attached to every FWTreeControl directly inside the tree
			// form. When the tree control is not an FWTreeForm, no key handler is installed.
			FWTreeForm	form	= FWFactory.TreeControl as FWTreeForm;
			FWFactory.TreeControl.EnableRename	= true;
			if (form != null)
			{
				foreach (Control control in form.Controls)
				{
					if (control is FWTreeControl)
					{
						control.KeyUp	+= new KeyEventHandler(onKeyUp);
					}
				}
			}
		}
		public ITreeControl ITreeControl
		{
			get {return FWFactory.TreeControl;}
		}

		internal void Add(PortGroup i_group)
		{
			// The new group is placed under its category root, filled with its element nodes, and
			// then selected.
			ITreeNode category	= getCategoryNode(i_group.category);

			ITreeNode node		= category.Nodes.AddChild(m_plugin, getId(i_group));
			node.Editable		= true;
			node.Text			= i_group.name;
			node.Tag			= new TreeNodeTag(i_group);
			node.CommandPopup	= createGroupPopup(i_group);
			node.SelectedImageId= node.ImageId	= "Stack.Image.Group";
			refreshPortGroupNode(node.Nodes, i_group);
			
			FWFactory.TreeControl.SetSelected(node);
		}

		internal void RefreshRoot()
		{
			RefreshRoot(false);
		}

		internal void RefreshRoot(bool i_noEvents)
		{
			m_noEvents	= i_noEvents;
			// Nothing is rebuilt while disconnected, but the flag is still cleared afterwards.
			if (m_plugin.RemoteContext.Connected)
			{
				foreach (DictionaryEntry item in m_categoryNodes)
				{
					ITreeNode	i		= (ITreeNode)(item.Value);

					refreshCategoryNode(i.Nodes, i.Id);			// Refresh all child nodes of existing logical roots.
					i.Expand();
				}
			}
			m_noEvents	= false;
		}

		/// <summary>
		/// Snapshots the current children keyed by Id. Each refresh removes the ids it re-adds, so
		/// what remains are nodes whose objects are no longer in the lists.
		/// </summary>
		private static Hashtable getDirtyNodes(ITreeCollection i_nodes)
		{
			Hashtable	dirty = new Hashtable();

			foreach (ITreeNode child in i_nodes)
			{
				dirty[child.Id] = child;
			}
			return dirty;
		}

		private static void removeDirtyNodes(ITreeCollection i_nodes, Hashtable i_dirty)
		{
			foreach (DictionaryEntry item in i_dirty)
			{
				ITreeNode	node = (ITreeNode)(item.Value);
				node.Tag	= null;			// Make sure the node is not deleted by our auto-delete handler.
				i_nodes.RemoveChild(node);
			}
		}

		private void refreshNodes(ITreeCollection i_nodes, ClientObjectBase i_object)
		{
			if (i_object is PortGroup)
			{
				refreshPortGroupNode(i_nodes, (PortGroup)i_object);
			}
			else if (i_object is StackElementPlugin)
			{
				refreshStackElementNode(i_nodes, (StackElementPlugin)i_object);
			}
		}

		/// <summary>
		/// Ids combine type name and object id, so type name T with object id 7 gives T.7, and
		/// objects of different types with the same id do not collide.
		/// </summary>
		private static string getId(ClientObjectBase i_object)
		{
			return string.Format("{0}.{1}", i_object._TypeName, i_object._ObjectId);
		}

		/// <summary>
		/// Every port group is checked, but only those whose resolved root is this category node
		/// are added. Groups with an unknown category land under the default root.
		/// </summary>
		private void refreshCategoryNode(ITreeCollection i_nodes, string i_category)
		{
			Hashtable dirty = getDirtyNodes(i_nodes);

			int expanded = 0;

			// Go through all port groups of this category.
			foreach (PortGroup group in m_plugin.RemoteContext.Test.portGroupList)
			{
				ITreeNode root	= getCategoryNode(group.category);

				if (root.Id == i_category)
				{
					ITreeNode node		= root.Nodes.AddChild(m_plugin, getId(group));
					node.Editable		= true;
					node.Text			= group.name;
					node.Tag			= new TreeNodeTag(group);
					node.CommandPopup	= createGroupPopup(group);
					node.SelectedImageId= node.ImageId	= "Stack.Image.Group";
					refreshNodes(node.Nodes, group);

					// Only the first two groups in this category are expanded, along with their
					// direct children. The post-increment compares before counting, so the values
					// 0 and 1 pass and the third group stays collapsed.
					if (expanded++ < 2)
					{
						node.Expand();

						foreach (ITreeNode child in node.Nodes)
						{
							child.Expand();
						}
					}

					dirty.Remove(node.Id);
				}
			}

			removeDirtyNodes(i_nodes, dirty);
		}

		/// <summary>
		/// Rebuilds a group's children: the hardware stack element first, then each global element,
		/// each recursing into its own children through refreshNodes.
		/// </summary>
		private void refreshPortGroupNode(ITreeCollection i_nodes, PortGroup i_group)
		{
			Hashtable dirty = getDirtyNodes(i_nodes);

			// Go thorugh the hardware stack element.
			if (i_group.stack != null)
			{										
				ITreeNode node		= i_nodes.AddChild(m_plugin, getId(i_group.stack));
				node.Editable		= true;
				node.Text			= getStackElementText(i_group.stack);
				node.Tag			= new TreeNodeTag(i_group.stack);
				node.CommandPopup	= createElementPopup(i_group.stack);
				node.SelectedImageId= node.ImageId	= "Stack.Image.Hardware";

				dirty.Remove(node.Id);
								
				refreshNodes(node.Nodes, i_group.stack);

				// If nothing in this plugin's tree is selected yet, the hardware node becomes the
				// selection.
				if (FWFactory.TreeControl.GetSelected(m_plugin) == null)
				{
					FWFactory.TreeControl.SetSelected(node);
				}
			}

			// Go thorugh the global stack element.
			foreach (StackElementPlugin child in i_group.globalPluginList)
			{				
				ITreeNode node		= i_nodes.AddChild(m_plugin, getId(child));
				node.Editable		= true;
				node.Text			= getStackElementText(child);
				node.Tag			= new TreeNodeTag(child);
				node.CommandPopup	= createElementPopup(child);
				node.SelectedImageId= node.ImageId	= "Stack.Image.Global";
				dirty.Remove(node.Id);
								
				refreshNodes(node.Nodes, child);
			}

			removeDirtyNodes(i_nodes, dirty);
		}

		/// <summary>
		/// Recursion ends at elements whose childrenList is empty.
		/// </summary>
		private void refreshStackElementNode(ITreeCollection i_nodes, StackElementPlugin i_stackElement)
		{
			Hashtable dirty	= getDirtyNodes(i_nodes);
			foreach (StackElementPlugin child in i_stackElement.childrenList)
			{								
				ITreeNode node		= i_nodes.AddChild(m_plugin, getId(child));
				node.Editable		= true;
				node.Text			= getStackElementText(child);
				node.Tag			= new TreeNodeTag(child);
				node.CommandPopup	= createElementPopup(child);
				node.SelectedImageId= node.ImageId	= "Stack.Image.Element";
				dirty.Remove(node.Id);
								
				refreshNodes(node.Nodes, child);
			}

			removeDirtyNodes(i_nodes, dirty);
		}

		/// <summary>
		/// When the element has no comment, its plugin name is written into comment, or its type
		/// when the name is empty. The fallback is therefore computed once, and a later rename
		/// replaces it.
		/// </summary>
		private string getStackElementText(StackElementPlugin i_stackElement)
		{
			if (i_stackElement.comment.Length == 0)
			{
				StackElementPlugin.PluginInfo	pi		= null;
				// pi starts as null and is read right after this call, so DirectoryInfo must fill
				// it.
				i_stackElement.DirectoryInfo(ref pi);
				if (pi.name.Length > 0)
				{
					i_stackElement.comment	= pi.name;
				}
				else
				{
					i_stackElement.comment	= pi.type;
				}
			}
			return i_stackElement.comment;
		}

		private ITreeNode getCategoryNode(string i_category)
		{
			ITreeNode	root	= (ITreeNode)m_categoryNodes[i_category];
			if (root == null)
			{
				root			= m_defaultCategoryNode;
			}
			return root;
		}

		/// <summary>
		/// Walks up from an element node through ancestors tagged with TreeNodeTag until it reaches
		/// the node whose object is a PortGroup.
		/// </summary>
		private ITreeNode getGroupNode(ITreeNode i_node)
		{
			while(i_node != null && i_node.Tag is TreeNodeTag)
			{
				if (((TreeNodeTag)(i_node.Tag)).Object is PortGroup)
					break;

				i_node	= i_node.Parent;
			}
			return i_node;
		}

		private PortGroup getGroup(ITreeNode i_node)
		{
			i_node	= getGroupNode(i_node);
			if (i_node != null)
				return ((TreeNodeTag)(i_node.Tag)).Object as PortGroup;

			return null;
		}

		private bool onAfterLabelEdit(object i_Sender, ITreeNode i_Node, string i_Name)
		{
			// A blank or whitespace-only name is rejected by returning false. Category roots,
			// which have no TreeNodeTag, also reject renames.
			i_Name			= i_Name.Trim();
			if (i_Name.Length > 0)
			{

				TreeNodeTag		tag		= i_Node.Tag as TreeNodeTag;
				if (tag != null)
				{
					// Rename the plugin.
					if (tag.Object is PortGroup)
					{
						PortGroup		group	= (PortGroup)tag.Object;
						group.name				= i_Name;
					}
					else if (tag.Object is StackElementPlugin)
					{
						StackElementPlugin		element	= (StackElementPlugin)tag.Object;
						element.comment					= i_Name;
						// The current view is refreshed after an element rename, while a group
						// rename changes only the group's name.
						m_plugin.ViewContext.RefreshView();
					}
					return true;
				}
			}
			return false;
		}

		private void onTreeItemClicked(object i_Sender, ITreeNode i_node)
		{
			if (!m_noEvents)
			{
				m_plugin.UpdateCommandUI();

				// The view from before the selection is kept, so hardware forms are populated only
				// when the selection switches to a different group view.
				PortGroupView						currentView	= m_plugin.ViewContext.CurrentView;

				if (i_node.Tag is TreeNodeTag)
				{
					TreeNodeTag						tag			= (TreeNodeTag)i_node.Tag;

					if (tag.Object is PortGroup)
					{
						m_plugin.ViewContext.Select((PortGroup)tag.Object);
					}
					else if (tag.Object is StackElementPlugin)
					{
						// An element's group is found by walking up the tree, since the tag holds
						// only the element.
						PortGroup					group		= getGroup(i_node);
						m_plugin.ViewContext.Select(group, (StackElementPlugin)tag.Object);
					}
				}
				else
				{
					// Selecting a category root clears the displayed view.
					m_plugin.ViewContext.Select(null);
				}

				// If we selected a new StackElement we need to populate the forms.
				if (m_plugin.ViewContext.CurrentView != null &&
					(m_plugin.ViewContext.CurrentView != currentView))
				{
					m_plugin.ViewContext.CurrentView.PopulateHardware();
				}
			}
			return;
		}

		internal ClientObjectBase SelectedObject
		{
			get
			{	
				ITreeNode	node	= FWFactory.TreeControl.GetSelected(m_plugin);
				if (node != null && node.Tag is TreeNodeTag)
				{
					return ((TreeNodeTag)(node.Tag)).Object;
				}
				return null;
			}
		}

		/// <summary>
		/// Searches depth-first by object reference, so the first matching node in tree order wins;
		/// null is returned when no node matches.
		/// </summary>
		private ITreeNode findTreeNode(ITreeCollection i_nodes, ClientObjectBase i_object)
		{
			ITreeNode		rt			= null;
			foreach (ITreeNode node in i_nodes)
			{
				if (node.Tag is TreeNodeTag && ((TreeNodeTag)(node.Tag)).Object == i_object)
				{
					rt					= node;
					break;
				}
				else
				{
					rt					= findTreeNode(node.Nodes, i_object);
					if (rt != null)
						break;
				}
			}
			return rt;
		}
		
		/// <summary>
		/// Expands the found node before selecting it. An element that is not in the tree is
		/// ignored.
		/// </summary>
		internal void Select(StackElementPlugin i_node)
		{
			ITreeNode	node		= findTreeNode(FWFactory.TreeControl.Nodes, i_node);
			if (node != null)
			{
				node.Expand();
				FWFactory.TreeControl.SetSelected(node);
			}
		}

		internal string SelectedCategory
		{
			get
			{
				// Go up to the top parent of the selected node to get the category.
				ITreeNode	node		= FWFactory.TreeControl.GetSelected(m_plugin);
				while (node != null && node.Parent != null)
				{
					node				= node.Parent;
				}
				// Make sure this parent was a category node, and not one of the logical container roots.
				if (node != null && node.Tag is CategoryTag)
				{
					return node.Id;
				}
				return null;
			}
		}

		/// <summary>
		/// Group menus include m_cmdProps, which element menus lack.
		/// </summary>
		private ICommandPopup createGroupPopup(PortGroup i_group)
		{
			ICommandPopup			popup	= FWFactory.CommandManager.CreateCommandPopup();

			popup.Add(m_plugin.m_cmdImport);
			popup.Add(m_plugin.m_cmdExport);
			popup.Add(m_plugin.m_cmdRename);
			popup.Add(m_plugin.m_cmdRemove);
			popup.Add(m_plugin.m_cmdProps);
			popup.Add(m_plugin.m_cmdRefresh, true);
			return popup;
		}

		private ICommandPopup createElementPopup(StackElementPlugin i_element)
		{
			ICommandPopup			popup	= FWFactory.CommandManager.CreateCommandPopup();

			popup.Add(m_plugin.m_cmdImport);
			popup.Add(m_plugin.m_cmdExport);
			popup.Add(m_plugin.m_cmdRename);
			popup.Add(m_plugin.m_cmdRemove);
			popup.Add(m_plugin.m_cmdRefresh, true);
			
			// Turns the shared Remove command on or off each time an element popup is built: off
			// for a HardwarePlugin, on otherwise.
			m_plugin.m_cmdRemove.Enabled	= !(i_element is HardwarePlugin);			

			return popup;
		}

		private void onKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Delete)
			{
				// Delete goes through the same remove handler as the command, passing null.
				m_plugin.CmdDispatcher.OnRemove(null);
			}
		}
	}
}
