/*
 * Hosts one shared panel inside a DevExpress tab page that belongs to an FWTabsRegion. The panel
 * can list several parent regions. Show makes this page the panel's active parent, hides every
 * other parent, and attaches and selects itself in the tab control. Hide only detaches the tab.
 * Load and Save read and write a "Tab" XML element and its "Panel" children. ShowMenu gathers
 * "Page" commands from the panel's other parents, so the panel can be moved between them. Public
 * members that touch controls re-invoke themselves on the owning tab control's thread when called
 * from elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using guiFramework.shared.framework;
using guiFramework.shared.module;
using System.Drawing;

namespace guiFramework
{
	/// <summary>
	/// Summary description for FWTabPage.
	/// </summary>
	public class FWTabPage : DevExpress.XtraTab.XtraTabPage, ITabPage, IRegion, IRegionPopup
	{
		#region Variables

		internal const string XML_TAG_TAB		= "Tab";

		/// <summary>
		/// The only panel this page displays. The panel's m_activeParent records which of its
		/// parent regions currently shows it.
		/// </summary>
		internal	FWPanel	m_Panel;
		private	FWViewManager m_viewManager;
		private	ICommandManager m_commandManager;
		private	Guid	m_frameworkId;
		/// <summary>
		/// Set when the page is built from XML. The region's Save writes back only pages with this
		/// flag.
		/// </summary>
		internal	bool	m_persistent = false;
		private	FWTabsRegion m_parent;

		/// <summary>
		/// Module to IntPtr map, filled by SetWrapperObj and read by GetWrapperObj.
		/// </summary>
		Hashtable m_wrapperMap = new Hashtable();
		#endregion

		public FWTabPage(FWTabsRegion i_parent, FWViewManager i_viewManager, ICommandManager i_commandManager, Guid i_frameworkId)
		{
			m_parent = i_parent;
			m_viewManager = i_viewManager;
			m_commandManager = i_commandManager;
			m_frameworkId = i_frameworkId;
			BackColor = SystemColors.Control;
		}

		#region IRegion MEMBERS

		private delegate IGuiForm Delegate_getParentGuiForm();
		private IGuiForm getParentGuiForm()
		{
			return ParentGuiForm;
		}

		public	IGuiForm ParentGuiForm
		{
			get
			{
				// When m_parent is on another thread, the getter re-enters itself there through
				// the delegate. With no m_parent it reads TopLevelControl directly. Caption, Show,
				// Hide and the other public members use the same marshalling pattern.
				if((m_parent != null) && m_parent.InvokeRequired)
					return (IGuiForm)m_parent.Invoke(new Delegate_getParentGuiForm(getParentGuiForm), new object[] { });
				else
					return  TopLevelControl as IGuiForm;
			}
		}

		public	IRegion ActiveParent
		{
			get {return null;}
		}

		private delegate void Delegate_Show();
		public	void	Show()
		{
			if(m_parent != null && m_parent.InvokeRequired)
				m_parent.Invoke(new Delegate_Show(Show), new object[] { });
			else if(m_parent != null)
			{
				if(!m_parent.Visible)
				{
					m_parent.Show();
				}

				// very important
				m_Panel.m_activeParent = this;

				// Walk every parent region of the panel. This page attaches and selects itself,
				// and every other parent is hidden.
				int	i_num = m_Panel.ParentCount();
				for( int i = 0; i < i_num; ++i )
				{
					IRegion	region = m_Panel.GetParent(i);
					if(region == this)
					{
						// A null Parent means the tab was removed by Hide or never added. It is
						// added once, and the panel's control is moved into it.
						if(Parent == null)
						{
							m_parent.TabPages.Add(this);
							Controls.Add(m_Panel.Ctrl);
						}

						m_parent.SelectedTabPage = this;
					}
					else
						region.Hide();
				}

				// Raised after the loop, and only if this page is still the panel's active parent.
				if(m_Panel != null && m_Panel.m_activeParent == this)
					m_Panel.OnVisibleChanged(true);
			}
			else
			{
				System.Console.WriteLine("Error: TabPage Show() Fail");
			}
		}
		private delegate void Delegate_Hide();
		public	void	Hide()
		{
			if(m_parent != null && m_parent.InvokeRequired)
				m_parent.Invoke(new Delegate_Hide(Hide), new object[] { });
			else if(m_parent != null)
			{
				// Removes the tab from the control only. The page stays in the region's m_pages,
				// so Save still writes it and Show can re-attach it.
				m_parent.TabPages.Remove(this);

				// Because Show sets m_activeParent before hiding sibling pages, the sibling's Hide
				// skips this call and the panel is not reported invisible.
				if(m_Panel != null && m_Panel.m_activeParent == this)
					m_Panel.OnVisibleChanged(false);
			}
			else
			{
				System.Console.WriteLine("Error: TabPage Hide() Fail");
			}
		}

		#endregion

		#region ITABPAGE MEMBERS
		private delegate string Delegate_getCaption();
		private delegate void Delegate_setCaption(String i_caption);
		private string getCaption()
		{
			return Caption;
		}
		private void setCaption(String i_caption)
		{
			Caption = i_caption;
		}
		public	String	Caption
		{
			get 
            {
				if((m_parent != null) && m_parent.InvokeRequired)
					return (string)m_parent.Invoke(new Delegate_getCaption(getCaption), new object[] { });
				else
					return Text;
            }
			set 
            {
				if((m_parent != null) && m_parent.InvokeRequired)
					m_parent.Invoke(new Delegate_setCaption(setCaption), new object[] { value });
				else
					Text = value;
            }
		}
		private	delegate	void	Delegate_SetChild(IPanel i_panel, bool i_activate);
		public	void	SetChild(IPanel i_panel, bool i_activate )
		{
			if(m_parent != null && m_parent.InvokeRequired)
				m_parent.Invoke(new Delegate_SetChild(SetChild), new object[] { i_panel, i_activate });
			else if(m_Panel == null)
			{
				m_Panel = (FWPanel)i_panel;
				Controls.Add(i_panel.Ctrl);
				if( i_activate )
					this.Show();
				else
					this.Hide();
			}
		}

		private	delegate	void	Delegate_OnPopupMenu(ICommandPopup i_popupMenu);
		public	void	OnPopupMenu(ICommandPopup i_popupMenu)
		{
			if(m_parent != null && m_parent.InvokeRequired)
				m_parent.Invoke(new Delegate_OnPopupMenu(OnPopupMenu), new object[] { i_popupMenu });
			else
			{
				// Adds a "Page" entry to a popup opened from another of the panel's parents.
				// Choosing it runs OnMainTab, which shows this page and moves the panel here.
				ICommand	i_command = m_commandManager.CreateCommand("Framework.Command.Tab");
				i_command.Text 	= "Page";
				i_command.SetOnCommand(m_frameworkId, new OnCommandEvent(OnMainTab));
				i_popupMenu.Add(i_command);
			}
		}
		#endregion

		#region METHODS

		internal	void	Load( XmlElement	i_xmlTab )
		{
			m_persistent = true;

			// Load of Tag Data
			if( i_xmlTab.Attributes["caption"] != null )
				Text = i_xmlTab.Attributes["caption"].Value;
			// "active" defaults to true. Only the value "1" counts as true.
			bool	b_activePage = true;
			if( i_xmlTab.Attributes["active"] != null )
				b_activePage = i_xmlTab.Attributes["active"].Value == "1";

			// Load of Children
			for( XmlNode  childNode = i_xmlTab.FirstChild; childNode != null; childNode = childNode.NextSibling)
			{
				if( childNode.NodeType == XmlNodeType.Element)
				{
					XmlElement childElement = (XmlElement)childNode;
					if( childElement.Name == "Panel" )
					{
						FWPanel	childPanel = (FWPanel)m_viewManager.GetPanel(childElement);
						// The page is registered with the region and added as a panel parent
						// before SetChild. SetChild calls Show, and Show attaches a page only when
						// it finds that page among the panel's parents.
						m_parent.AddTabPage(this);
						childPanel.AddParent(this);
						SetChild(childPanel, b_activePage);
						bool	b_show = true;
						// "show" also defaults to true. A value other than "1" hides the panel
						// after it has been attached.
						if( childElement.Attributes["show"] != null )
							b_show = childElement.Attributes["show"].Value == "1";
						if( !b_show ) childPanel.Hide();
					}
				}
			}
		}
		internal	void	Save( XmlDocument	i_xmlDoc, XmlNode	i_nodeTab )
		{
			// Saving Tag Data
			XmlAttribute	i_xmlCaption = i_xmlDoc.CreateAttribute("caption");
			i_xmlCaption.Value = Text;
			((XmlElement)i_nodeTab).SetAttributeNode(i_xmlCaption);
			// Saving Children
			if( m_Panel != null )
			{
				// "active" is written as "1" only when this page currently displays the panel. The
				// panel is told whether the tab is attached to the control.
				bool	b_active = m_Panel.m_activeParent == this;
				XmlAttribute	i_xmlActive = i_xmlDoc.CreateAttribute("active");
				i_xmlActive.Value = b_active ? "1" : "0";
				((XmlElement)i_nodeTab).SetAttributeNode(i_xmlActive);

				m_Panel.Save( i_xmlDoc, i_nodeTab, Parent != null );
			}

		}

		internal	IDockRegion	GetDockRegionParent()
		{
			// Returns the first IDockRegion among the panel's parents, or null if there is none.
			IDockRegion	region = null;
			int	i_num = m_Panel.ParentCount();
			for( int i = 0; i < i_num; ++i )
				if( m_Panel.GetParent(i) is IDockRegion )
				{
					region = (IDockRegion)m_Panel.GetParent(i);
					break;
				}
			return region;
		}

		internal	void	ShowMenu(	Point	i_point )
		{
			// i_point is in screen coordinates. Each other parent that implements IRegionPopup
			// adds its own commands before the popup opens.
			ICommandPopup	i_popupMenu = m_commandManager.CreateCommandPopup();
			int	i_num = m_Panel.ParentCount();
			for( int i = 0; i < i_num; ++i )
			{
				IRegion	region = m_Panel.GetParent(i);
				if( region != this )
					if( region is IRegionPopup )
						((IRegionPopup)region).OnPopupMenu(i_popupMenu);
			}
			((FWCommandPopup)i_popupMenu).ShowPopup(i_point);
		}

		private	void		OnMainTab(ICommand i_command)
		{
			Show();
		}
		#endregion

		#region IToolBase2Wrapper MEMBERS
		private delegate void Delegate_SetWrapperObj(IModule i_module, IntPtr i_wrapperObj);
		public	void	SetWrapperObj(IModule i_module, IntPtr i_wrapperObj)
		{
			if((m_parent != null) && m_parent.InvokeRequired)
				m_parent.Invoke(new Delegate_SetWrapperObj(SetWrapperObj), new object[] { i_module, i_wrapperObj });
			else
				m_wrapperMap[i_module] = i_wrapperObj;
		}

		private delegate IntPtr Delegate_GetWrapperObj(IModule i_module);
		public	IntPtr	GetWrapperObj(IModule i_module)
		{
			if((m_parent != null) && m_parent.InvokeRequired)
				return (IntPtr)m_parent.Invoke(new Delegate_GetWrapperObj(GetWrapperObj), new object[] { i_module });
			else
			{
				// A Hashtable returns null for a missing key, so a module that was never
				// registered yields IntPtr.Zero.
				if(m_wrapperMap[i_module] == null)
					return IntPtr.Zero;
				else
					return (IntPtr)m_wrapperMap[i_module];
			}
		}

		#endregion
	}
}
