/*
 * Provides a DevExpress tab control that acts as a framework region holding FWTabPage objects.
 * m_pages keeps every page added, including pages that FWTabPage.Hide has removed from the visible
 * TabPages, and Save and GetPersistentCount work from that list. Show and Hide act through the
 * m_activeParent container: a main region selects or hides this control directly, while any other
 * container is shown or hidden as a whole. Mouse handlers let the user drag the selected page's
 * dock region out of the tab strip, open a context menu with a right click, and float the dock
 * region with a double click. Calls from other threads are marshalled onto m_framework's thread.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework
{
	/// <summary>
	/// Summary description for FWTabsRegion.
	/// </summary>
	public class FWTabsRegion : DevExpress.XtraTab.XtraTabControl, ITabsRegion, IRegion
	{
		#region Variables
	    internal const string XML_TAG_TABSREGION	= "TabsRegion";

		/// <summary>
		/// Every thread check marshals through this form, not through the control itself.
		/// </summary>
		private	GuiFrameworkForm	m_framework;
		private	FWViewManager		m_viewManager;
		private	ICommandManager		m_commandManager;
		private	Guid				m_frameworkId;
		private	string				m_id;
		private	ArrayList			m_parents = new ArrayList();
		/// <summary>
		/// Show and Hide route through this field. While it is null they only log an error.
		/// </summary>
		internal	IRegion				m_activeParent;
		/// <summary>
		/// Pages are added by AddTabPage and removed by RemoveTabPage or Clear. Detaching a tab
		/// does not remove its page from this list.
		/// </summary>
		internal	ArrayList			m_pages = new ArrayList();

		/// <summary>
		/// Dock region captured on mouse down and used as the drag payload. It is cleared on mouse
		/// up and once a drag starts.
		/// </summary>
		private IDockRegion				m_DropRegion = null;
		Hashtable m_wrapperMap = new Hashtable();
		#endregion
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		public FWTabsRegion(GuiFrameworkForm i_framework, FWViewManager i_viewManager, ICommandManager i_commandManager, Guid i_frameworkId, string i_id )
		{
			m_framework = i_framework;
			m_viewManager = i_viewManager;
			m_commandManager = i_commandManager;
			m_frameworkId = i_frameworkId;
			m_id = i_id;
			Dock = DockStyle.Fill;
			AllowDrop = true;

			 MouseDown		+= new MouseEventHandler(OnMouseDown);
			 MouseMove		+= new MouseEventHandler(OnMouseMove);
			 MouseUp		+= new MouseEventHandler(OnMouseUp);

			 DoubleClick	+= new EventHandler(OnDoubleClick);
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
				if(m_framework.InvokeRequired)
					return (IGuiForm)m_framework.Invoke(new Delegate_getParentGuiForm(getParentGuiForm), new object[] { });
				else
					return  TopLevelControl as IGuiForm;
			}
		}

		private delegate IRegion Delegate_getActiveParent();
		private IRegion getActiveParent()
		{
			return ActiveParent;
		}

		public	IRegion ActiveParent
		{
			get
			{
				if (m_framework.InvokeRequired)
					return (IRegion)m_framework.Invoke(new Delegate_getActiveParent(getActiveParent), new object[] { });
				else
				{
					// Derived from the containing control. This differs from m_activeParent, which
					// Show and Hide use.
					if (Parent is IRegion)
						return (IRegion)Parent;
					return null;
				}
			}
		}
		#endregion
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region ITABSTATE MEMBERS

		private	delegate ITabPage Delegate_CreateTabPage();
		/// <summary>
		/// The new page is not yet recorded in m_pages. FWTabPage.Load calls AddTabPage for each
		/// "Panel" child it reads.
		/// </summary>
		public	ITabPage CreateTabPage()
		{
			if(m_framework.InvokeRequired)
				return (ITabPage)m_framework.Invoke(new Delegate_CreateTabPage(CreateTabPage), new object[] { });
			else
				return new FWTabPage(this, m_viewManager, m_commandManager, m_frameworkId);
		}

		private	delegate void Delegate_AddTabPage( ITabPage i_tabPage);
		public	void AddTabPage( ITabPage i_tabPage)
		{
			if(m_framework.InvokeRequired)
				m_framework.Invoke(new Delegate_AddTabPage(AddTabPage), new object[] { i_tabPage });
			else
				m_pages.Add(i_tabPage);
		}

		private	delegate void Delegate_RemoveTabPage( ITabPage i_tabPage);
		internal	void	RemoveTabPage( ITabPage i_tabPage)
		{
			if(m_framework.InvokeRequired)
				m_framework.Invoke(new Delegate_RemoveTabPage(RemoveTabPage), new object[] { i_tabPage });
			else
			{
				// Drops the page from the list and from the control's children.
				m_pages.Remove(i_tabPage);
				Controls.Remove(i_tabPage as Control);
			}
		}

		#endregion
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region IREGION MEMBERS

		private	delegate void Delegate_Show();
		public	void	Show()
		{
			if(m_framework.InvokeRequired)
				m_framework.Invoke(new Delegate_Show(Show), new object[] { });
			else if(m_activeParent != null)
			{
				// A main region selects this control as its child. For any other container, the
				// container is shown and then this control.
				if(m_activeParent is IMainRegion)
					((GuiForm)m_activeParent).SelectChild(this);
				else
				{
					m_activeParent.Show();
					base.Show();
				}
			}
			else
				System.Console.WriteLine("Error: Active Parent Not Exist for TabsRegion \"" + m_id + "\"");
		}
		private	delegate void Delegate_Hide();
		public	void	Hide()
		{
			if(m_framework.InvokeRequired)
				m_framework.Invoke(new Delegate_Hide(Hide), new object[] { });
			else if(m_activeParent != null)
			{
				// Within a main region only this control is hidden. Otherwise the whole container
				// is hidden.
				if(m_activeParent is IMainRegion)
					base.Hide();
				else
					m_activeParent.Hide();
			}
			else
				System.Console.WriteLine("Error: Active Parent Not Exist for TabsRegion \"" + m_id + "\"");
		}

		#endregion

		#region ITABSREGIONMEMBERS
		private delegate ITabPage Delegate_getSelectedPage();
		private delegate void Delegate_setSelectedPage(ITabPage i_tab);
		private ITabPage getSelectedPage()
		{
			return SelectedPage;
		}
		private void setSelectedPage(ITabPage i_tab)
		{
			SelectedPage = i_tab;
		}
		public	ITabPage	SelectedPage
		{
			get 
            {
				if(m_framework.InvokeRequired)
					return (ITabPage)m_framework.Invoke(new Delegate_getSelectedPage(getSelectedPage), new object[] { });
				else
					return (ITabPage)SelectedTabPage;
            }
			set 
			{
				if(m_framework.InvokeRequired)
					 m_framework.Invoke(new Delegate_setSelectedPage(setSelectedPage), new object[] { value });
				else
					SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)value;
			}
		}
		#endregion
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region METHODS

		internal	void	AddParent( IRegion i_parent )
		{
			// Ignores a parent that is already listed.
			if(!m_parents.Contains(i_parent))
				m_parents.Add(i_parent);
		}

		internal void Clear()
		{
			// Empties both the page list and the visible tabs.
			m_pages.Clear();
			TabPages.Clear();
		}

		internal	int	GetPersistentCount()
		{
			// Counts pages loaded from XML. For example, with three pages where two came from
			// Load, the result is 2.
			int i_num = 0;
			foreach(ITabPage i_page in m_pages)
				if( ((FWTabPage)i_page).m_persistent )
					++i_num;
			return i_num;
		}

		internal	void	Load( XmlElement	i_xmlElement )
		{
			// Load of Children
			for( XmlNode  childNode = i_xmlElement.FirstChild; childNode != null; childNode = childNode.NextSibling)
			{
				if( childNode.NodeType == XmlNodeType.Element)
				{
					XmlElement childElement = (XmlElement)childNode;
					if( childElement.Name == FWTabPage.XML_TAG_TAB )
					{
						// Each "Tab" element becomes a new page marked persistent before it loads
						// its own panels. Elements with other names are skipped.
						FWTabPage	childTabPage = (FWTabPage)CreateTabPage();
						childTabPage.m_persistent = true;
						childTabPage.Load(childElement);
					}
				}
			}
		}
		internal	void	Save( XmlDocument	i_xmlDoc, XmlNode	i_nodeTabsRegion )
		{
			XmlAttribute	i_xmlId = i_xmlDoc.CreateAttribute("id");
			i_xmlId.Value = m_id;
			((XmlElement)i_nodeTabsRegion).SetAttributeNode(i_xmlId);			
			// Writes the region id, then one "Tab" element per persistent page. Runtime-created
			// pages are left out.
			foreach(ITabPage i_page in m_pages)
				if( ((FWTabPage)i_page).m_persistent )
				{
					XmlNode	i_nodePage = i_xmlDoc.CreateNode( XmlNodeType.Element, FWTabPage.XML_TAG_TAB, "");
					i_nodeTabsRegion.AppendChild(i_nodePage);
					((FWTabPage)i_page).Save(i_xmlDoc, i_nodePage);
				}
		}

		#endregion

		#region IDockRegion MEMBERS

		private	void	OnMouseDown(object sender, MouseEventArgs e)
		{
			// Reset on every press, so a drag starts only when the selected page's panel has a
			// dock region among its parents.
			m_DropRegion = null;
			FWTabPage	i_page = (FWTabPage)SelectedTabPage;
			if((i_page != null) && (i_page.m_Panel != null))
			{
				int	i_num = i_page.m_Panel.ParentCount();
				for( int i = 0; i < i_num; ++i )
				{
					IRegion	region = i_page.m_Panel.GetParent(i);
					if(region is IDockRegion)
					{
						m_DropRegion = (IDockRegion)region;
						break;
					}
				}
			}
		}

		private	void	OnMouseMove(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left && (m_DropRegion != null))
			{
				FWTabPage	i_page = (FWTabPage)SelectedTabPage;

				Point	i_point	 = new Point(e.X, e.Y);
				Rectangle	i_rect = i_page.DisplayRectangle;
				// The hit band is the selected page's DisplayRectangle cut to 20 pixels high.
				// Moving with the left button held outside that band starts a copy drag of the
				// dock region.
				i_rect.Height = 20;
				if((i_page != null) && !i_rect.Contains(i_point) )
				{
					DoDragDrop(m_DropRegion, DragDropEffects.Copy);
					// Cleared after the drag, so one press starts at most one drag.
					m_DropRegion = null;
				}
			}
		}

		private	void	OnMouseUp(object sender, MouseEventArgs e)
		{
			// The drag candidate is cleared on every release. A right release opens the selected
			// page's menu at the screen point of the click.
			m_DropRegion = null;

			if(e.Button == MouseButtons.Right)
			{
				FWTabPage	i_page = (FWTabPage)SelectedTabPage;
				Point		i_point = PointToScreen(new Point(e.X, e.Y));
				if(i_page != null)
					i_page.ShowMenu(i_point);
			}
		}

		private	void	OnDoubleClick(object sender, EventArgs e)
		{
			FWTabPage	i_page = (FWTabPage)SelectedTabPage;
			if( i_page != null )
			{
				// Double-clicking shows the selected page's dock region and makes its dock panel
				// float. Nothing happens if the page has no dock region.
				FWDockRegion	region = (FWDockRegion)i_page.GetDockRegionParent();
				if( region != null)
				{
					region.Show();
					region.m_dockPanel.MakeFloat();
				}
			}
		}

		#endregion

		#region IToolBase2Wrapper MEMBERS
		private delegate void Delegate_SetWrapperObj(IModule i_module, IntPtr i_wrapperObj);
		public	void	SetWrapperObj(IModule i_module, IntPtr i_wrapperObj)
		{
			if(m_framework.InvokeRequired)
				m_framework.Invoke(new Delegate_SetWrapperObj(SetWrapperObj), new object[] { i_module, i_wrapperObj });
			else
				m_wrapperMap[i_module] = i_wrapperObj;
		}

		private delegate IntPtr Delegate_GetWrapperObj(IModule i_module);
		public	IntPtr	GetWrapperObj(IModule i_module)
		{
			if(m_framework.InvokeRequired)
				return (IntPtr)m_framework.Invoke(new Delegate_GetWrapperObj(GetWrapperObj), new object[] { i_module });
			else
			{
				// A module that was never registered is absent from the Hashtable and returns
				// IntPtr.Zero.
				if(m_wrapperMap[i_module] == null)
					return IntPtr.Zero;
				else
					return (IntPtr)m_wrapperMap[i_module];
			}
		}
		#endregion
	}
}
