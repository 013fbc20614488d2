/*
 * Implements a navigation-bar group that hosts at most one panel and carries the state needed to
 * move it between bars: a tear-off flag, an image id, the activation callback, the form it was
 * last moved to or from, and a module-to-pointer map. Public members check InvokeRequired on the
 * framework form and re-enter themselves through Invoke, so UI changes happen on that form's
 * thread. The group keeps the FWNavBarControl that created it, and ParentGuiForm finds its form
 * through that control. Load and Save map the group to a NavBarButton element with caption,
 * imageRef and tearOff attributes and an embedded panel.
 */
using System;
using System.Collections;
using System.Xml;

using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;

using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework
{
	public class FWNavBarGroup : DevExpress.XtraNavBar.NavBarGroup, INavButton
	{
		#region Delegates

		private delegate IntPtr Delegate_GetWrapperObj(IModule i_module); 	  
		  
		private delegate void Delegate_Hide();
 
		private delegate void Delegate_SetActiveButtonChanged(NavButtonEventHandler  i_ActiveButtonChanged);
 
		private delegate void Delegate_SetChild(IPanel i_panel, bool i_activate);
		 
		private delegate void Delegate_SetWrapperObj(IModule i_module, IntPtr  i_wrapperObj);

		private delegate void Delegate_Show();

		private delegate string Delegate_getImageId();

		private delegate void Delegate_setImageId(string i_ImageId);
		 
		private delegate IGuiForm Delegate_getParentGuiForm();	   
		  
		#endregion
		#region Data

		internal const string XML_TAG_NAVBARBUTTON = "NavBarButton";

		/// <summary>
		/// The bar that created this group; it is assigned only in the constructor and returned by
		/// ActiveParent.
		/// </summary>
		private volatile FWNavBarControl	m_activeParent;

		/// <summary>
		/// Set once by SetChild; it stays null until a panel is attached.
		/// </summary>
		internal volatile IPanel            m_panel = null;
		 
		/// <summary>
		/// Whether the group may be torn off or dragged out; Load reads it from the tearOff
		/// attribute.
		/// </summary>
		internal bool						m_tearOff = false;	  
	  
		private GuiFrameworkForm			m_framework;

		/// <summary>
		/// Null when the group has no image.
		/// </summary>
		internal string						m_ImageId = null;

 		/// <summary>
 		/// Form the group was last moved to or from; TearOff reuses it as the target when it
 		/// differs from the current form.
 		/// </summary>
 		internal GuiForm					m_savedGuiForm = null;
		      			    
		/// <summary>
		/// Called with this group when it becomes active in a bar.
		/// </summary>
		internal NavButtonEventHandler		m_ActiveButtonChanged = null; 
	
		/// <summary>
		/// Shared by reference between a group and the copies made of it when it moves.
		/// </summary>
		internal Hashtable					m_wrapperMap = new Hashtable(); 
		#endregion
	   	 
		#region Ctor
		/// <summary>
		/// Gives the group its own ControlContainer, which the bar adds to its controls when the
		/// group is added.
		/// </summary>
		public FWNavBarGroup(GuiFrameworkForm i_framework, FWNavBarControl i_navBarCtrl) 		 
		{
			m_framework = i_framework;

			m_activeParent = i_navBarCtrl; 

			this.ControlContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			//
			// NavBarGroup
			//
			 			
			this.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.GroupClientHeight = 40;
		}
  
		#endregion	 
		#region Props
		/// <summary>
		/// An empty or null value clears the id and both image indexes. Any other value is stored
		/// even when the image manager has no such image; in that case the shown images stay
		/// unchanged.
		/// </summary>
		public string ImageId        
		{
			get
			{							  									   
				if (m_framework.InvokeRequired)
					return (string) m_framework.Invoke(new Delegate_getImageId(getImageId), new object[] {});			 
				else
					return m_ImageId; 			
			}
        
			set
			{
				if (m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setImageId(setImageId), new object[] {value});			 	 
				else 
				{		                    		 
					if (value == "" || value == null)
					{
						m_ImageId = null; 
						this.SmallImageIndex = -1; 
						this.LargeImageIndex = -1; 
					}
					else						 
					{
						FWImageManager imageRepository = m_framework.m_ImageManager;

						if (imageRepository != null && imageRepository.GetIndex(value) >= 0)
						{
							this.SmallImage = imageRepository.GetImage(value); 
							this.LargeImage = imageRepository.GetImage(value); 
						}	   					   
			
						m_ImageId = value;		
					}
				}
			}
		}	 

		private string getImageId()
		{
			return m_ImageId;
		}

		private void setImageId(string i_ImageId)
		{
			ImageId = i_ImageId;
		}
	   
		/// <summary>
		/// Resolves to the top-level form of the creating bar, or null if that form is not an
		/// IGuiForm.
		/// </summary>
		public IGuiForm ParentGuiForm
		{
			get
			{
				if (m_framework.InvokeRequired)
					return (IGuiForm) m_framework.Invoke(new Delegate_getParentGuiForm(getParentGuiForm), new object[] {});
				else
					return m_activeParent.TopLevelControl as IGuiForm;
			}
		}      

		private IGuiForm getParentGuiForm()
		{
			return ParentGuiForm;
		}
       
		public IRegion ActiveParent
		{
			get
			{
				return m_activeParent;
			}
		}      
		#endregion
		#region IRegion impl
		public void Show()
		{		
			if (m_framework.InvokeRequired)
				m_framework.Invoke(new Delegate_Show(Show), new object[] {});			 	 
			else 
			    Visible = true;
		}
	
		public void Hide()
		{
			if (m_framework.InvokeRequired)
				m_framework.Invoke(new Delegate_Hide(Hide), new object[] {});			 	 
			else 
			    Visible = false; 
		}
		
		#endregion
		#region INavButton impl
		 
		/// <summary>
		/// Only the first call attaches a panel; later calls are ignored, and i_activate is not
		/// used. The panel must be an FWPanel, which records this group both as a parent and as its
		/// active parent.
		/// </summary>
		public void SetChild (IPanel i_panel, bool i_activate) 
		{						 
			if (m_framework.InvokeRequired)
				m_framework.Invoke(new Delegate_SetChild(SetChild), new object[]{i_panel, i_activate});
			else
			{
				if (m_panel == null)
				{   
					ControlContainer.Controls.Add(i_panel.Ctrl);
				  
					m_panel = (FWPanel) i_panel;				   
					(i_panel as FWPanel).AddParent(this); 
					(i_panel as FWPanel).m_activeParent = this;    
				}
			}
		}
			
		/// <summary>
		/// The handler is stored as given, and a null handler disables the callback.
		/// </summary>
		public void SetActiveButtonChanged(NavButtonEventHandler i_ActiveButtonChanged)
		{
			if (m_framework.InvokeRequired)
				m_framework.Invoke(new Delegate_SetActiveButtonChanged(SetActiveButtonChanged), new object[]{i_ActiveButtonChanged});
			else
				m_ActiveButtonChanged = i_ActiveButtonChanged; 			 
		}
		#endregion  	   
	   
		#region Save + load
  
		/// <summary>
		/// Missing attributes leave the defaults, and tearOff is true only for the value 1. Each
		/// Panel child is fetched from the view manager, but only the first one attaches, because
		/// SetChild ignores later panels.
		/// </summary>
		internal void Load(XmlElement i_xmlElement)
		{
			if (i_xmlElement.Attributes["caption"] != null)
				 Caption = i_xmlElement.Attributes["caption"].Value; 
			if (i_xmlElement.Attributes["imageRef"] != null)
				 this.ImageId = i_xmlElement.Attributes["imageRef"].Value;   
			if (i_xmlElement.Attributes["tearOff"] != null)
				 m_tearOff = i_xmlElement.Attributes["tearOff"].Value == "1"; 	
						
			for (XmlNode node= i_xmlElement.FirstChild; node != null; node = node.NextSibling)		
			{									
				if (node.NodeType == XmlNodeType.Element)
				{
					XmlElement elm = (XmlElement) node; 
			  				
					if (elm.Name == "Panel")
					{
						IPanel panel = ((FWViewManager) m_framework.GetViewManager()).GetPanel(elm);	   
						   
						SetChild(panel, true);
					} 	 
				}
			}
		}

		/// <summary>
		/// Appends a NavBarButton element with caption, imageRef and tearOff (1 or 0), then lets
		/// the panel write itself inside it with its third argument true.
		/// </summary>
		internal void Save(XmlDocument i_xmlDoc, XmlNode i_elmNavBar)
		{
			XmlElement panelNode = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_NAVBARBUTTON, "");
  
			  i_elmNavBar.AppendChild(panelNode); 
	 		 
			XmlAttribute caption = i_xmlDoc.CreateAttribute("caption");
						 caption.Value = Caption;
						 panelNode.SetAttributeNode(caption); 
                         
			XmlAttribute imageRef = i_xmlDoc.CreateAttribute("imageRef");
						 imageRef.Value = this.ImageId;
						 panelNode.SetAttributeNode(imageRef); 
                         
			XmlAttribute tearOff = i_xmlDoc.CreateAttribute("tearOff");
						 tearOff.Value = (m_tearOff) ? "1" : "0";
						 panelNode.SetAttributeNode(tearOff); 

						 if (m_panel != null)
							(m_panel as FWPanel).Save(i_xmlDoc, panelNode, true);     
		} 
		#endregion

		#region INavButton impl
		/// <summary>
		/// Routes the interface property to the base group's Caption.
		/// </summary>
		string INavButton.Caption
		{
			set
			{
				Caption = value; 
			}
			get
			{
				return Caption;    				
			}
		}
		#endregion
		#region IModulesWarpperObj impl

		/// <summary>
		/// Same map handling as FWNavBarControl.SetWrapperObj, but per group; a later call for the
		/// same module overwrites the earlier value.
		/// </summary>
		public void SetWrapperObj(IModule i_module, IntPtr i_wrapperObj)
		{
			if (m_framework.InvokeRequired)
				m_framework.Invoke(new Delegate_SetWrapperObj(SetWrapperObj), new object[]{i_module, i_wrapperObj});
			else
				m_wrapperMap[i_module] = i_wrapperObj;		 
		}

		/// <summary>
		/// A missing key or a null entry gives zero; any other stored value is unboxed to IntPtr.
		/// </summary>
		public IntPtr GetWrapperObj(IModule i_module)
		{
			if (m_framework.InvokeRequired)
				return (IntPtr) m_framework.Invoke(new Delegate_GetWrapperObj(GetWrapperObj), new object[]{i_module});
			else 
			{
				if (m_wrapperMap[i_module] == null)
					return (IntPtr) 0;

				return (IntPtr) m_wrapperMap[i_module];
			}
		}
	    #endregion 
	}
}
