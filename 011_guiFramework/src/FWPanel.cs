using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;

using DevExpress.XtraNavBar;
using DevExpress.XtraBars.Docking;
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework
{
	/*
	 *	FWPanel
	 */
	public class FWPanel: IPanel
	{
		/// <summary>
		/// Name of the XML node in wsp file
		/// </summary>
		internal  const string XML_TAG_PANEL  = "Panel";

		/// <summary>
		/// The region that currently shows this panel. Show, Hide and HasFocus act through it, and
		/// it may be null until a region sets it.
		/// </summary>
		internal volatile IRegion m_activeParent;
		/// <summary>
		/// If Panel's region is visible.
		/// </summary>
		volatile bool m_visible=false;
		/// <summary>
		/// The panel's control.
		/// </summary>
		volatile Control m_control;
		/// <summary>
		/// The module that created the panel.
		/// </summary>
		volatile IModule m_module;
		/// <summary>
		/// Panel'd id.
		/// </summary>
		volatile string m_id;
		/// <summary>
		/// All regions that contains the panel.
		/// </summary>
		volatile ArrayList m_parents = new ArrayList();
		/// <summary>
		/// VisibleChanged event.
		/// </summary>
        volatile PanelEventHandler m_VisibleChanged;
		/// <summary>
		/// Enter event.
		/// </summary>
		internal PanelEventHandler m_Enter;
		/// <summary>
		/// Leave event.
		/// </summary>
		PanelEventHandler m_Leave;
		/// <summary>
		/// Panel resize event.
		/// </summary>
		ResizeViewHandler m_onResize;
		/// <summary>
		/// Holds wrapper objects for all modules.<br></br>
		/// Unmanaged objects.
		/// </summary>
		Hashtable m_wrapperMap = new Hashtable();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="i_control">The panel's control.</param>
		/// <param name="i_module">The module that creates the panel.</param>
		/// <param name="i_id">The id of the panel.</param>
		public FWPanel(Control i_control, IModule i_module,String i_id)
		{
			m_module = i_module;
			m_control = i_control;
			m_id = i_id;
			// Fill docking makes the control take up the whole region that hosts it, whichever
			// region that is.
			m_control.Dock = DockStyle.Fill;
			// Starting at false means the first real change to true counts as a change and raises
			// VisibleChanged.
			m_visible = false;

			//VisibleChanged event
			m_control.VisibleChanged += new EventHandler(onVisibleChanged);
		}

		public IRegion ActiveParent
		{
			get
			{
				return m_activeParent;
			}
		}

		public IGuiForm ParentGuiForm
		{
			get
			{
				// Invoke runs the getter again on the control's UI thread, where InvokeRequired is
				// false, so TopLevelControl is read on the owning thread.
				if (m_control!=null && m_control.InvokeRequired)
					return (IGuiForm)m_control.Invoke(new Delegate_getParentGuiForm(getParentGuiForm),new object[0]);
				else
					return m_control.TopLevelControl as IGuiForm;
			}
		}

		private delegate IGuiForm Delegate_getParentGuiForm();
		private IGuiForm getParentGuiForm()
		{
			return ParentGuiForm;
		}

		/// <summary>
		/// The how many regions that contains this panel.
		/// </summary>
		/// <returns>How many regions that contains this panel.</returns>
		public int ParentCount()
		{
			return m_parents.Count;
		}

		/// <summary>
		/// Returns the i_index region that contain this panel.
		/// </summary>
		/// <param name="i_index">The index of the region that contain this panel.</param>
		/// <returns>The region that contain this panel.</returns>
		private delegate IRegion Delegate_GetParent(int i_index);
		/// <summary>
		/// An index outside 0..ParentCount()-1 throws from the ArrayList. A null entry is only
		/// logged and then returned as null.
		/// </summary>
		public IRegion GetParent(int i_index)
		{
			if (m_control!=null && m_control.InvokeRequired)
				return (IRegion)m_control.Invoke(new Delegate_GetParent(GetParent),new object []{i_index});
			else
			{
				if(m_parents[i_index]==null)
					Console.WriteLine("Error: Parent Not Exist for Panel \""+m_id+"\"");
				
				return ((IRegion)m_parents[i_index]);
			}
		}

		/// <summary>
		/// Change the caption of the parents of the panel.
		/// </summary>
		/// <param name="i_caption">The new caption.</param>
		private delegate void Delegate_SetParentsCaption(string i_caption);
		public void SetParentsCaption(string i_caption)
		{
			if (m_control!=null && m_control.InvokeRequired)
				m_control.Invoke(new Delegate_SetParentsCaption(SetParentsCaption),new object []{i_caption});
			else
				foreach(IRegion inRegion in m_parents)
				{
					// Only dock regions and tab pages have a caption to set. Any other region type
					// in the list is skipped.
					if(inRegion is IDockRegion)
						((IDockRegion)inRegion).Caption = i_caption;

					else if(inRegion is ITabPage)
						((ITabPage)inRegion).Caption = i_caption;
				}
		}

		/// <summary>
		/// Do Activate.
		/// </summary>
		private delegate void Delegate_Show();
		public void Show()
		{
			if (m_control!=null && m_control.InvokeRequired)
				m_control.Invoke(new Delegate_Show(Show),new object []{});
			else
			{
				// A main region is cast to GuiForm so it can select this panel as a child, so any
				// IMainRegion used here must be a GuiForm.
				if(m_activeParent is IMainRegion)
				{
				   ((GuiForm)m_activeParent).SelectChild(this);
				}
				else if (m_activeParent != null)
				   m_activeParent.Show();
				else
				   Console.WriteLine("Error: Active Parent Not Exist for Panel \""+m_id+"\"");
			}
		}

		/// <summary>
		/// Do Hide.
		/// </summary>
		private delegate void Delegate_Hide();
		public void Hide()
		{
			if (m_control!=null && m_control.InvokeRequired)
				m_control.Invoke(new Delegate_Hide(Hide),new object []{});
			else
				if(m_activeParent is IMainRegion)
				{
				  // Inside the main region only the panel's own control is hidden. The main region
				  // itself stays visible.
				  m_control.Hide();
				}
				else if (m_activeParent != null)
				  m_activeParent.Hide();
				else
				  Console.WriteLine("Error: Active Parent Not Exist for Panel \""+m_id+"\"");
		}

		/// <summary>
		/// <br>true if the panel is visible; otherwise, <b>false</b>. </br>
		/// <br>If one of the panel's parents is Not visible the method returns false.</br>
		/// <br>When the parent becomes visible the panel sends VisibleChanged event;</br>
		/// </summary>
		/// <returns>true if the panel is visible; otherwise, false. </returns>
		public bool IsVisible()
		{
			return m_visible;
		}

		/// <summary>
		/// <b>true</b> if the panel has focus; otherwise, <b>false</b>.
		/// </summary>
		/// <returns>true if the panel has focus; otherwise, false.</returns>
		private delegate bool Delegate_HasFocus();
		public bool HasFocus()
		{
			if (m_control != null && m_control.InvokeRequired)
				return (bool)m_control.Invoke(new Delegate_HasFocus(HasFocus), new object[] { });
			else if (m_activeParent != null && m_activeParent is INavButton)
			{
				// A nav button is expected to be an FWNavBarGroup whose active parent is an
				// FWNavBarControl. Focus is then read from the DockPanel two parents above the nav
				// bar control.
				FWNavBarControl navControl = (FWNavBarControl)((FWNavBarGroup)m_activeParent).ActiveParent;
				NavBarGroup navGroup = navControl.ActiveGroup;
				// Reference comparison, because focus belongs to this panel only when its group is
				// the nav bar's active group.
				if (navGroup == m_activeParent) // only when the nav-panel is the selected group
				{
					DockPanel dock = (DockPanel)navControl.Parent.Parent;
					return dock.ContainsFocus;
				}
				else
					return false;
			}
			else
				return m_control.Focused;
		}

		/// <summary>
		/// The panel's control.
		/// </summary>
		/// <returns>The panel's control.</returns>
		public Control Ctrl
		{
			get
			{
			   return m_control;
			}
		}

		/// <summary>
		/// The module that creates the panel.
		/// </summary>
		/// <returns>The module that creates the panel.</returns>
		public IModule Module
		{
			get
			{
				return m_module;
			}
		}

		/// <summary>
		/// The id of the panel.
		/// </summary>
		/// <returns>The id of the panel.</returns>
		public string Id
		{
			get
			{
				return m_id;
			}
		}

		/// <summary>
		/// Set VisibleChanged event.
		/// </summary>
		/// <param name="i_VisibleChanged">PanelEventHandler.</param>
		private delegate void Delegate_SetVisibleChangedEvent(PanelEventHandler i_VisibleChanged);
		/// <summary>
		/// Only the first handler is kept. Later calls do nothing while one is already set.
		/// </summary>
		public void SetVisibleChangedEvent(PanelEventHandler i_VisibleChanged)
		{
			if (m_control != null && m_control.InvokeRequired)
				m_control.Invoke(new Delegate_SetVisibleChangedEvent(SetVisibleChangedEvent),
					new object []{i_VisibleChanged});
			else
                if (m_VisibleChanged == null)
                    m_VisibleChanged = i_VisibleChanged;
		}

		/// <summary>
		/// Set Enter event.
		/// </summary>
		/// <param name="i_enter">PanelEventHandler.</param>
		private delegate void Delegate_SetEnterEvent(PanelEventHandler i_enter);
		public void SetEnterEvent(PanelEventHandler i_enter)
		{
			if (m_control != null && m_control.InvokeRequired)
				m_control.Invoke(new Delegate_SetEnterEvent(SetEnterEvent),
					new object []{i_enter});
			else
				if(m_Enter==null)
				{
					// The null check on m_Enter makes sure the control's Enter event is subscribed
					// only once, together with the first handler.
					m_control.Enter += new EventHandler(OnEnter);
					m_Enter = i_enter;
				}
		}

		/// <summary>
		/// Set Leave event.
		/// </summary>
		/// <param name="i_leave">PanelEventHandler.</param>
		private delegate void Delegate_SetLeaveEvent(PanelEventHandler i_leave);
		public void SetLeaveEvent(PanelEventHandler i_leave)
		{
			if (m_control != null && m_control.InvokeRequired)
				m_control.Invoke(new Delegate_SetLeaveEvent(SetLeaveEvent),
					new object []{i_leave});
			else
				if(m_Leave==null)
				{
					// The null check on m_Leave makes sure the control's Leave event is subscribed
					// only once, together with the first handler.
					m_control.Leave += new EventHandler(OnLeave);
					m_Leave = i_leave;
				}
		}

		/// <summary>
		/// The object that nee to be kept.
		/// </summary>
		/// <returns>The object that nee to be kept.</returns>
		private delegate object Delegate_getTag();
		public object Tag
		{
			get 
			{
				 // Unlike the other members, this getter does not check m_control for null before
				 // using it.
				 if( m_control.InvokeRequired)
					 return m_control.Invoke(new Delegate_getTag(getTag),new object []{});
				 else
					 return m_control.Tag;
			}
			set 
			{
                 if (m_control.InvokeRequired)
                     m_control.Invoke(new Delegate_setTag(setTag), new object[] { value });
                 else
                     m_control.Tag = value;
			}
		}

		private delegate void Delegate_setTag(object i_Tag);
		private void setTag(object i_Tag)
		{
			Tag = i_Tag;
		}
		private object getTag()
		{
			return Tag;
		}


		/// <summary>
		/// Set panel resize event.
		/// </summary>
		/// <param name="i_onResize">ResizeViewHandler.</param>
		private delegate void Delegate_SetOnSizeEvent(ResizeViewHandler i_onResize);
		public void SetOnSizeEvent(ResizeViewHandler i_onResize)
		{
			if (m_control.InvokeRequired)
				m_control.Invoke(new Delegate_SetOnSizeEvent(SetOnSizeEvent),
					new object []{i_onResize});
			else
			{
				// Unlike Enter and Leave, resize handlers build up with +=, and onSize is
				// subscribed to the control's Resize event only on the first call.
				bool firstHandler = m_onResize==null;
				m_onResize+=i_onResize;
				if(firstHandler)
					m_control.Resize+=new EventHandler(onSize);
			}
		}

		/// <summary>
		/// Add a region to contian this panel. 
		/// </summary>
		/// <param name="i_parent"></param>
		private delegate void Delegate_AddParent(IRegion i_parent);
		public void AddParent(IRegion i_parent)
		{
			if (m_control.InvokeRequired)
				m_control.Invoke(new Delegate_AddParent(AddParent),
					new object []{i_parent});
			else
				if(!m_parents.Contains(i_parent))
				  m_parents.Add(i_parent);
		}

		/// <summary>
		/// Writes one child element, for example &lt;Panel ref="myId" show="1"/&gt; when i_show is
		/// true and show="0" when it is false.
		/// </summary>
		internal  void Save(XmlDocument i_xmlDoc,XmlNode i_nodeRegion  ,bool i_show )
		{
			XmlElement regionRefXmlElm = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_PANEL, "");
			i_nodeRegion.AppendChild(regionRefXmlElm);

			XmlAttribute xmlAttribute = i_xmlDoc.CreateAttribute("ref");
			xmlAttribute.Value = m_id;
			regionRefXmlElm.SetAttributeNode(xmlAttribute);

			XmlAttribute visibleAttribute = i_xmlDoc.CreateAttribute("show");
			visibleAttribute.Value = i_show?"1":"0";
			regionRefXmlElm.SetAttributeNode(visibleAttribute);
		}

		/// <summary>
		/// Enter event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnEnter(object sender, EventArgs e)
		{
			if(m_Enter!=null)  // Events are always assigned with the Add operator when using .NET
				m_Enter(this );
		}
		/// <summary>
		/// Leave event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLeave(object sender, EventArgs e)
		{
			if(m_Leave!=null)  // Events are always assigned with the Add operator when using .NET
					m_Leave(this );
		}
		/// <summary>
		/// Panel resize event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void onSize(object sender, EventArgs e)
		{
			 // m_onResize is always set before onSize is subscribed, because SetOnSizeEvent does
			 // both in that order.
			 m_onResize(this,  m_control.Width,m_control.Height);
		}
		/// <summary>
		/// VisibleChanged event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void onVisibleChanged(object sender, EventArgs e)
		{
			OnVisibleChanged( m_control.Visible);
		}
		/// <summary>
		/// Internal so that regions can push their own visibility into the panel. The event fires
		/// only on a real change: false to true raises it, true to true does not.
		/// </summary>
		internal void OnVisibleChanged(bool i_visible)
		{
            bool oldPanVisible = m_visible;

            m_visible = i_visible;

            if (m_VisibleChanged != null && m_visible != oldPanVisible)  // Events are always assigned with the Add operator when using .NET
				m_VisibleChanged(this );
		}


		internal void ClearParents()
		{
			// Only the list is emptied. m_activeParent is kept as it is.
			m_parents.Clear();
		}

        private delegate void Delegate_SetWrapperObj(IModule i_module, IntPtr i_wrapperObj);

        public void SetWrapperObj(IModule i_module, IntPtr i_wrapperObj)
		{
			if (m_control != null && m_control.InvokeRequired)
				m_control.Invoke(new Delegate_SetWrapperObj(SetWrapperObj),
					new object []{i_module,i_wrapperObj});
			else
				m_wrapperMap[i_module] = i_wrapperObj;
		}

        private delegate IntPtr Delegate_GetWrapperObj(IModule i_module);

        public IntPtr GetWrapperObj(IModule i_module)
        {
            if (m_control != null && m_control.InvokeRequired)
                return (IntPtr)m_control.Invoke(new Delegate_GetWrapperObj(GetWrapperObj),
                    new object[] { i_module });
            else
                if (m_wrapperMap[i_module] == null)
                  return (IntPtr) 0;
                else
                  return (IntPtr)m_wrapperMap[i_module];
        }
    }
}
