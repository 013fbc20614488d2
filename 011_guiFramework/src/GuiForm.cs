/*
 * Hosts a main window whose command bars and regions are rebuilt from XML "Layout" nodes, each
 * stored under a mode id in m_layoutXmlMap. LoadGuiForm reads a GuiForm element, stores its
 * layouts and loads the start mode. LoadMode notifies every module before and after it clears and
 * rebuilds bars and regions through the form command manager and the region manager. Save and
 * SaveMode write the current mode's layout from live state and copy the other modes from their
 * stored XML. Public members called from another thread are re-invoked on the UI thread, some
 * through this form and others through the framework form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using guiFramework.shared.framework;
using guiFramework.shared.module;
using System.Runtime.InteropServices;

namespace guiFramework
{
	public partial class GuiForm : System.Windows.Forms.Form, IGuiForm, IMainRegion, IRegion
	{
		/// <summary>
		/// Element names shared by LoadGuiForm and the Save helpers, so what is written can be read
		/// back.
		/// </summary>
		internal const string XML_TAG_GUIFORM		= "GuiForm";
		internal const string XML_TAG_STARTPOSITION = "StartPosition";
		internal const string XML_TAG_MINIMUMSIZE	= "MinimumSize";

		/// <summary>
		/// Owning framework, which supplies the modules, the view manager, the app config path and
		/// master/active form tracking.
		/// </summary>
		private volatile GuiFrameworkForm m_framework;

		internal volatile FWFormCommandManager m_formCommandManager;

		internal volatile string	 m_statMode;
		internal volatile string	 m_currentMode;
		internal volatile FWRegionManager m_regionManager = null;

		/// <summary>
		/// Maps a mode id, taken from a Layout element's "id" attribute, to that Layout XmlNode.
		/// LoadMode looks modes up here, and both saves replace the current mode's entry.
		/// </summary>
		internal Hashtable m_layoutXmlMap;
		/// <summary>
		/// Fallback bounds used by OnLoad, by GetRestoredRect when the reported bounds are
		/// off-screen or negative, and when restoring from a minimized state.
		/// </summary>
		Rectangle			m_initialDesktopBounds;
		/// <summary>
		/// Set by the first initGuiFromCommands call, so the style command groups are built only
		/// once per form.
		/// </summary>
		bool				m_initGuiFromCommands = false;
		/// <summary>
		/// Cache behind the private Location property; OnLocationChanged keeps it in step and Show
		/// reapplies it.
		/// </summary>
		Point				m_location;
		/// <summary>
		/// Together with the next field, holds the currently checked radio command of the paint and
		/// skin style groups, so the handlers can uncheck the previous choice.
		/// </summary>
		ICommand			m_lastPaintStyleCommand;
		ICommand			m_lastSkinStyleCommand;
		/// <summary>
		/// Maps each IModule to a native pointer set through SetWrapperObj.
		/// </summary>
		Hashtable			m_wrapperMap;
		//=========================================================== WIN32 bindings

		private const int SM_CYSCREEN	= 1;
		private const int SM_CXSCREEN	= 0;
		
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		static extern int GetSystemMetrics(int abc);

		/// <summary>
		/// Used by LoadMode to copy the form's current client pixels into a bitmap.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern bool BitBlt(IntPtr hdcDest,int xDest, int yDest, int wDest, int hDest, IntPtr hdcSource, int xSrc, int ySrc, int RasterOp);
			
		//================================================================================================ GUIFORM

		public IFramework GetFramework()
		{
			return m_framework;
		}

		public IFormCommandManager	GetFormCommandManager()
		{
			return m_formCommandManager;
		}

		public IRegionManager GetRegionManager()
		{
			return m_regionManager;
		}

		//========================================================================= LAYOUT MANAGEMENT
		
		internal delegate void Delegate_ResetAllModes();
		/// <summary>
		/// Re-reads the app config named by m_framework.m_currentAppConfig and reloads the start
		/// mode. Each top-level Layout element overwrites the map entry with its id, and modes
		/// found only in the map keep their old node. XmlResolver is null, so external resources
		/// referenced by the document are not resolved.
		/// </summary>
		public void ResetAllModes()
		{
			// Off the UI thread, the same method is run on this form's thread through Invoke,
			// which blocks until it finishes; the other marshalling members follow the same
			// pattern.
			if(this.InvokeRequired)
			{
				Delegate_ResetAllModes d = new Delegate_ResetAllModes(ResetAllModes);
				this.Invoke(d);
			}
			else
			{
				XmlDocument frameworkXmlDoc = new XmlDocument();
				frameworkXmlDoc.XmlResolver = null;
				frameworkXmlDoc.Load(m_framework.m_currentAppConfig);
				XmlElement frameworkNode = frameworkXmlDoc.DocumentElement;
				for(XmlNode node=frameworkNode.FirstChild;node!=null;node=node.NextSibling)
					if(node.Name=="Layout")m_layoutXmlMap[((XmlElement)node).GetAttributeNode("id").Value] = node;
				
				LoadMode(m_statMode);
			}
		}

		public string StartMode
		{
			get
			{ return m_statMode; }
		}

		public string CurrentMode
		{
			get
			{ return m_currentMode; }
		}

		internal delegate void Delegate_LoadMode(string i_mode);
		/// <summary>
		/// Rebuilds the form for i_mode, which must be a key of m_layoutXmlMap. Order matters:
		/// menus close, a snapshot covers the client area, modules get BeforeModeLoaded, old bars
		/// and regions are cleared (skipped while the framework is initializing), the Layout
		/// children are applied, style commands are set up, modules get AfterModeLoaded, updates
		/// end and the snapshot is removed.
		/// </summary>
		public void LoadMode(string i_mode)
		{
			if(this.InvokeRequired)
			{
				Delegate_LoadMode d = new Delegate_LoadMode(LoadMode);
				this.Invoke(d, new object[]{i_mode});
			}
			else
			{
				System.Console.WriteLine("LOAD MODE \""+i_mode+"\":");
				m_formCommandManager.CloseMenus();

				PictureBox pb = null;
				// Skipped when minimized or hidden. Otherwise the visible client area is copied
				// into a bitmap and shown in a PictureBox on top, which covers the intermediate
				// states of the rebuild until it is removed at the end.
				if(WindowState!=FormWindowState.Minimized && this.Visible)
				{
					Graphics	g_dest = this.CreateGraphics();
					Bitmap		bmp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, g_dest);
					Graphics	g_src = Graphics.FromImage(bmp);
					IntPtr		destDC = g_dest.GetHdc();
					IntPtr		srcDC = g_src.GetHdc();
					BitBlt(srcDC, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height, destDC, 0, 0, 0x00CC0020);
					g_dest.ReleaseHdc(destDC);
					g_src.ReleaseHdc(srcDC);
					pb = new PictureBox();
					pb.Size = this.ClientSize;
					pb.Image = bmp;
					this.Controls.Add(pb);
				}

				for(int i=0; i<m_framework.m_Modules.Count; i++)
				{
					// Modules are visited in the order of the collection's keys. IModule2
					// implementations also receive the form, while plain IModule ones receive only
					// the mode.
					IModule module = m_framework.m_Modules[m_framework.m_Modules.GetKeyAt(i)] as IModule;
					IModule2 module2 = module as IModule2;
					if(module2!=null)module2.BeforeModeLoaded(this, i_mode);
					else module.BeforeModeLoaded(i_mode);
				}

				//clear le guiform
				if(!m_framework.m_initializing)ClearAll();

				//relaod le guiform
				if(this.Visible)
				{
					// The matching EndUpdate calls below test Visible again, so the pair relies on
					// visibility not changing during the rebuild.
					m_formCommandManager.BeginUpdate();
					m_regionManager.BeginUpdate();
					this.Visible = true;
				}
				m_currentMode = i_mode;
				XmlElement layoutElement = (XmlElement)m_layoutXmlMap[i_mode];
				// Only element children named "Bars" or "RegionsLayout" are applied; other
				// elements and non-element nodes such as comments are ignored.
				for(XmlNode node=layoutElement.FirstChild;node!=null;node=node.NextSibling)
					if(node.NodeType==XmlNodeType.Element)
				{
					XmlElement element = (XmlElement)node;
					switch(element.Name)
					{
					case "Bars":
						m_formCommandManager.LoadBars(element);
						break;
					case "RegionsLayout":
						m_regionManager.Load(this, element);
						break;
					}
				}
				// Does its work only on the first load, so later mode switches keep the existing
				// style commands.
				initGuiFromCommands();

				for(int i=0; i<m_framework.m_Modules.Count; i++)
				{
					IModule module = m_framework.m_Modules[m_framework.m_Modules.GetKeyAt(i)] as IModule;
					IModule2 module2 = module as IModule2;
					if(module2!=null)module2.AfterModeLoaded(this, i_mode);
					else module.AfterModeLoaded(i_mode);
				}

				if(this.Visible)
				{
					m_regionManager.EndUpdate();
					m_formCommandManager.EndUpdate();
				}
				// Removing the snapshot reveals the rebuilt controls.
				if(pb!=null) this.Controls.Remove(pb);
				System.Console.WriteLine("Load Mode Success");
			}			
		}

		/// <summary>
		/// Tab regions hosted directly on this form are removed from its Controls first; then the
		/// region and command managers clear their own state.
		/// </summary>
		internal void ClearAll()
		{
			foreach(System.Collections.DictionaryEntry item in m_regionManager.m_RegionsMap)
			{
				IRegion region = (IRegion)item.Value;
				if(region.ActiveParent==this && region is ITabsRegion)
					this.Controls.Remove((System.Windows.Forms.Control)region);
			}
			m_regionManager.ClearAll();
			m_formCommandManager.ClearAll();
		}

		internal delegate void Delegate_SaveMode();
		/// <summary>
		/// Does nothing when no mode is loaded. For each map entry it builds a Layout node with the
		/// same id in a scratch document. The current mode's node is filled from the live bars and
		/// regions, and the others get a copy of their stored inner XML. Only the current mode's
		/// map entry is then replaced.
		/// </summary>
		public void SaveMode()
		{
			if(this.InvokeRequired)
			{
				Delegate_SaveMode d = new Delegate_SaveMode(SaveMode);
				this.Invoke(d);
			}
			else
			{
				if(m_currentMode==null || m_currentMode=="")return;
				XmlDocument frameworkXmlDoc = new XmlDocument();

				if(m_layoutXmlMap.Count>0)
				{
					XmlElement currentNode = null;
					foreach(DictionaryEntry item in m_layoutXmlMap)
					{
						XmlElement layoutNode = (XmlElement)frameworkXmlDoc.CreateNode(XmlNodeType.Element, "Layout", "");
						string mode = (string)item.Key;
						XmlAttribute idAttrib = frameworkXmlDoc.CreateAttribute("id");
						idAttrib.Value = mode;
						layoutNode.SetAttributeNode(idAttrib);
						if(mode==m_currentMode)
						{
							SaveLayout(frameworkXmlDoc, layoutNode);
							currentNode = layoutNode;
						}
						else
						{
							XmlNode savedNode = (XmlNode)item.Value;
							layoutNode.InnerXml = savedNode.InnerXml;
						}
					}
					m_layoutXmlMap[m_currentMode] = currentNode;
				}
			}
		}

		internal delegate void Delegate_SetAsMaster();
		/// <summary>
		/// LoadGuiForm compares each form against the master to decide which forms tag nav bar
		/// groups.
		/// </summary>
		public void SetAsMaster()
		{
			if(this.InvokeRequired)
			{
				Delegate_SetAsMaster d = new Delegate_SetAsMaster(SetAsMaster);
				this.Invoke(d);
			}
			else m_framework.m_masterGuiForm = this;
		}

		/// <summary>
		/// Writes the command bars first and then the region layout into the given Layout node.
		/// </summary>
		internal void SaveLayout(XmlDocument i_xmlDoc, XmlNode i_nodeLayout)
		{
			m_formCommandManager.Save(this, i_xmlDoc, i_nodeLayout);
			m_regionManager.SaveRegionLayout(this, i_xmlDoc, i_nodeLayout);
		}

		/// <summary>
		/// Appends a GuiForm element holding layoutRef (the start mode), StartPosition,
		/// MinimumSize, the nav bar region and one Layout child per stored mode. The current mode's
		/// Layout is written from live state and replaces its map entry; other modes are copied
		/// from their stored XML.
		/// </summary>
		internal void Save(XmlDocument i_xmlDoc, XmlNode i_nodeGuiForms)
		{
			XmlElement nodeGuiForm = i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_GUIFORM, "") as XmlElement;
			i_nodeGuiForms.AppendChild(nodeGuiForm);

			//layoutRef
			XmlAttribute layoutRefAttrib = i_xmlDoc.CreateAttribute("layoutRef");
			layoutRefAttrib.Value = m_statMode;
			nodeGuiForm.SetAttributeNode(layoutRefAttrib);

			SaveStartPosition(i_xmlDoc, nodeGuiForm);
			SaveMinimumSize(i_xmlDoc, nodeGuiForm);
			m_regionManager.m_navBarRegion.Save(i_xmlDoc, nodeGuiForm, false);

			if(m_layoutXmlMap.Count>0)
			{
				XmlElement currentNode = null;
				foreach(DictionaryEntry item in m_layoutXmlMap)
				{
					XmlElement layoutNode = i_xmlDoc.CreateNode(XmlNodeType.Element, "Layout", "") as XmlElement;
					nodeGuiForm.AppendChild(layoutNode);
					string mode = (string)item.Key;
					XmlAttribute idAttrib = i_xmlDoc.CreateAttribute("id");
					idAttrib.Value = mode;
					layoutNode.SetAttributeNode(idAttrib);
					if(mode==m_currentMode)
					{
						SaveLayout(i_xmlDoc, layoutNode);
						currentNode = layoutNode;
					}
					else
					{
						XmlNode savedNode = (XmlNode)item.Value;
						layoutNode.InnerXml = savedNode.InnerXml;
					}
				}
				m_layoutXmlMap[m_currentMode] = currentNode;
			}
		}

		/// <summary>
		/// Requires a "layoutRef" attribute. Its value becomes the start mode even when the element
		/// is not named GuiForm, in which case nothing else is read. Children are handled in
		/// document order, so every Layout node is stored before LoadMode runs. On any form other
		/// than the master, every nav bar group then records this form in m_savedGuiForm.
		/// </summary>
		internal void LoadGuiForm(XmlElement i_element)
		{
			if(m_layoutXmlMap==null)m_layoutXmlMap = new Hashtable();
			m_statMode = i_element.Attributes.GetNamedItem("layoutRef").Value;

			if(i_element.Name==XML_TAG_GUIFORM)
			{
				for(XmlNode node=i_element.FirstChild;node!=null;node=node.NextSibling)
				{
					switch(node.Name)
					{
					case "NavBarRegion":
						m_regionManager.m_navBarRegion.Load((XmlElement)node);
						break;
					case XML_TAG_STARTPOSITION: 
						LoadStartPosition(node as XmlElement);
						break;
					case XML_TAG_MINIMUMSIZE:
						LoadMinimumSize(node as XmlElement);
						break;
					case "Layout":
						m_layoutXmlMap[((XmlElement)node).GetAttributeNode("id").Value] = node; 
						break;
					}
				}
				LoadMode(m_statMode);
				if(this != m_framework.m_masterGuiForm)
					foreach(FWNavBarGroup group in m_regionManager.m_navBarRegion.Groups)
						group.m_savedGuiForm = this;
			}
		}

		//================================================================ CAPTION MANAGEMENT

		internal delegate string Delegate_getCaption();
		/// <summary>
		/// Reads and writes the window title, using the private getCaption and setCaption helpers
		/// when marshalling to the UI thread.
		/// </summary>
		public string Caption
		{
			get
			{
				if(this.InvokeRequired)
				{
					Delegate_getCaption d = new Delegate_getCaption(getCaption);
					return (string)this.Invoke(d);
				}
				else return this.Text;
			}
			set
			{
				if(this.InvokeRequired)
				{
					Delegate_setCaption d = new Delegate_setCaption(setCaption);
					this.Invoke(d, new object[]{value});
				}
				else this.Text = value;
			}
		}

		internal delegate void Delegate_setCaption(string i_Caption);
		private void setCaption(string i_Caption)
		{
			this.Text = i_Caption;
		}

		private string getCaption()
		{
			return this.Text;
		}

		internal delegate void Delegate_BeginUpdate();
		/// <summary>
		/// Only the region manager is suspended here; command bars are left alone, unlike in
		/// LoadMode.
		/// </summary>
		public void BeginUpdate()
		{
			if(this.InvokeRequired)
			{
				Delegate_BeginUpdate d = new Delegate_BeginUpdate(BeginUpdate);
				this.Invoke(d);
			}
			else m_regionManager.BeginUpdate();	
		}

		internal delegate void Delegate_EndUpdate();
		public void EndUpdate()
		{
			if(this.InvokeRequired)
			{
				Delegate_EndUpdate d = new Delegate_EndUpdate(EndUpdate);
				this.Invoke(d);
			}
			else m_regionManager.EndUpdate();	
		}

		//=========================================================== BM: LAYOUT_UTILITIES

		internal void LoadMinimumSize(XmlElement i_element)
		{
			// Both the width and height attributes must exist and parse as integers, otherwise
			// this throws.
			MinimumSize = new Size(Convert.ToInt32(i_element.GetAttributeNode("width").Value), Convert.ToInt32(i_element.GetAttributeNode("height").Value));
		}

		/// <summary>
		/// Writes the window state, style "Manual" and the restored bounds, so a maximized or
		/// minimized window still saves its normal size. For example, a maximized form whose
		/// restored bounds are 100,50 at 800x600 writes state="Maximized" x="100" y="50"
		/// width="800" height="600".
		/// </summary>
		private void SaveStartPosition(XmlDocument i_xmlDoc, XmlNode i_nodeLayout)
		{
			XmlElement xmlPos = (XmlElement)i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_STARTPOSITION, "");
			i_nodeLayout.AppendChild(xmlPos);
			XmlAttribute state = i_xmlDoc.CreateAttribute("state");
			xmlPos.SetAttributeNode(state);
			switch(WindowState)
			{
				case FormWindowState.Maximized: 
					state.Value = "Maximized";
					break;
				case FormWindowState.Minimized: 
					state.Value = "Minimized";
					break;
				case FormWindowState.Normal: 
					state.Value = "Normal";
					break;
			}
			XmlAttribute style = i_xmlDoc.CreateAttribute("style");
			xmlPos.SetAttributeNode(style);
			style.Value = "Manual";
			Rectangle restoredRect = GetRestoredRect();
			XmlAttribute X = i_xmlDoc.CreateAttribute("x");
			X.Value = restoredRect.X.ToString();
			xmlPos.SetAttributeNode(X);
			XmlAttribute Y = i_xmlDoc.CreateAttribute("y");
			Y.Value = restoredRect.Y.ToString();
			xmlPos.SetAttributeNode(Y);
			XmlAttribute width = i_xmlDoc.CreateAttribute("width");
			width.Value = restoredRect.Width.ToString();
			xmlPos.SetAttributeNode(width);
			XmlAttribute height = i_xmlDoc.CreateAttribute("height");
			height.Value = restoredRect.Height.ToString();
			xmlPos.SetAttributeNode(height);
		}

		/// <summary>
		/// In Normal state the current DesktopBounds are used. In any other state the bounds are
		/// read by reflection from the non-public restoredWindowBounds field of Form, so this
		/// relies on that field existing.
		/// </summary>
		private Rectangle GetRestoredRect()
		{
			Rectangle restoredRect;
			if(WindowState == FormWindowState.Normal)
				restoredRect = DesktopBounds;
			else
			{
				System.Type thisFormType = typeof(Form);
				System.Reflection.FieldInfo restoredBoundFieldInfo = thisFormType.GetField("restoredWindowBounds",
					System.Reflection.BindingFlags.NonPublic | 
					System.Reflection.BindingFlags.Instance);
				restoredRect = (Rectangle)restoredBoundFieldInfo.GetValue(this);
			}

			// X or Y at or below -32000, or a negative size, falls back to m_initialDesktopBounds.
			// For example, bounds at (-32000, -32000) save the initial bounds instead.
			if(restoredRect.X <= -32000 ||
				restoredRect.Y <= -32000 ||
				restoredRect.Width < 0 ||
				restoredRect.Height < 0)
				restoredRect = m_initialDesktopBounds;

			return restoredRect;
		}

		private void SaveMinimumSize(XmlDocument i_xmlDoc, XmlNode i_nodeLayout)
		{
			XmlElement xmlMinimumSize = (XmlElement)i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_MINIMUMSIZE, "");
			i_nodeLayout.AppendChild(xmlMinimumSize);
			XmlAttribute width = i_xmlDoc.CreateAttribute("width");
			width.Value = this.MinimumSize.Width.ToString();
			xmlMinimumSize.SetAttributeNode(width);
			XmlAttribute height = i_xmlDoc.CreateAttribute("height");
			height.Value = this.MinimumSize.Height.ToString();
			xmlMinimumSize.SetAttributeNode(height);
		}

		internal delegate void Delegate_AddPanelChild(IPanel i_panel, bool i_activate);
		/// <summary>
		/// Adds the panel's control unless a panel already parented here wraps the same control. It
		/// then registers this form as both parent and active parent and shows or hides the panel.
		/// The panel must be an FWPanel for the casts below.
		/// </summary>
		public void AddChild(IPanel i_panel, bool i_activate)
		{
			if(this.InvokeRequired)
			{
				Delegate_AddPanelChild d = new Delegate_AddPanelChild(AddChild);
				this.Invoke(d, new object[]{i_panel, i_activate});
			}
			else
			{
				bool alreadyExist = false;
				foreach(System.Collections.DictionaryEntry item in m_framework.m_ViewManager.m_PanelsMap)
				{
					IPanel panel = (IPanel)item.Value;
					if(panel.ActiveParent==this && panel.Ctrl==i_panel.Ctrl)
					{
						alreadyExist = true;
						break;
					}
				}
				if(!alreadyExist)
				{
					this.Controls.Add(i_panel.Ctrl);
					((FWPanel)i_panel).AddParent(this);
					((FWPanel)i_panel).m_activeParent = this;
					if(i_activate)i_panel.Show();
					else i_panel.Hide();
				}
			}
		}

		internal delegate void Delegate_AddRegionChild(IRegion i_region, bool i_activate);
		/// <summary>
		/// Dock regions are passed to the region manager through m_newDocRegion, which is set only
		/// around the AddPanel call. Other regions are skipped if already parented here. MDI
		/// regions update their MDI children, and any other region must be an FWTabsRegion.
		/// </summary>
		public void AddChild(IRegion i_region, bool i_activate)
		{
			if(this.InvokeRequired)
			{
				Delegate_AddRegionChild d = new Delegate_AddRegionChild(AddChild);
				this.Invoke(d, new object[]{i_region, i_activate});
			}
			else if(i_region is IDockRegion)
			{
				FWDockRegion docRegion = (FWDockRegion)i_region;

				m_regionManager.m_newDocRegion = (FWDockRegion)i_region;
				m_regionManager.AddPanel(FWDockRegion.GetDevDockingStyle(docRegion.Docking));
				m_regionManager.m_newDocRegion = null;
				docRegion.update();
			}
			else
			{
				bool alreadyExist = false;
				foreach(System.Collections.DictionaryEntry item in m_regionManager.m_RegionsMap)
				{
					IRegion region = (IRegion)item.Value;
					if(region.ActiveParent==this && region==i_region)
					{
						alreadyExist = true;
						break;
					}
				}
				if(!alreadyExist)
				{
					if(i_region is IMdiRegion)
					{
						FWMdiRegion mdiRegion = (FWMdiRegion)i_region;
						mdiRegion.updateMdiChilds(this);
					}
					else
					{
						((FWTabsRegion)i_region).AddParent(this);
						((FWTabsRegion)i_region).m_activeParent = this;
						this.Controls.Add((System.Windows.Forms.Control)i_region);
						((Control)i_region).Show();
						if(i_activate)i_region.Show();
						else i_region.Hide();
					}
				}
			}
		}

		/// <summary>
		/// The form is its own parent form and has no active parent, being the root region.
		/// </summary>
		public IGuiForm ParentGuiForm
		{
			get
			{ return this; }
		}
		public IRegion ActiveParent
		{
			get
			{ return null; }
		}

		/// <summary>
		/// Hides every region parented here, then shows i_panel's control and hides the controls of
		/// the other panels parented here.
		/// </summary>
		internal void SelectChild(IPanel i_panel)
		{
			foreach(DictionaryEntry item in m_regionManager.m_RegionsMap)
			{
				IRegion region1 = (IRegion)item.Value;
				if(region1.ActiveParent==this) region1.Hide();
			}
			foreach(DictionaryEntry item in m_framework.m_ViewManager.m_PanelsMap)
			{
				IPanel panel = (IPanel)item.Value;
				if(panel.ActiveParent==this)
				if(panel==i_panel)panel.Ctrl.Show();
				else panel.Ctrl.Hide();
			}
		}

		/// <summary>
		/// Mirror of the panel overload: hides every panel parented here, then shows i_region's
		/// control and hides the other regions parented here.
		/// </summary>
		internal void SelectChild(IRegion i_region)
		{
			foreach(DictionaryEntry item in m_framework.m_ViewManager.m_PanelsMap)
			{
				IPanel panel = (IPanel)item.Value;
				if(panel.ActiveParent==this)panel.Ctrl.Hide();
			}
			foreach(DictionaryEntry item in m_regionManager.m_RegionsMap)
			{
				IRegion region1 = (IRegion)item.Value;
				if(region1.ActiveParent==this)
				if(i_region==region1)((Control)region1).Show();
				else region1.Hide();
			}
		}

		/// <summary>
		/// Returns a new list, so callers may change it without touching the view manager's map.
		/// </summary>
		internal ArrayList GetPanelChilds()
		{
			ArrayList panelChilds = new ArrayList();
			foreach(DictionaryEntry item in m_framework.m_ViewManager.m_PanelsMap)
			{
				IPanel panel = (IPanel)item.Value;
				if(panel.ActiveParent==this)panelChilds.Add(panel);
			}
			return panelChilds;
		}

		//============================================================= FRAME MANAGEMENT

		private void OnLoad(object sender, System.EventArgs e)
		{
			this.DesktopBounds = m_initialDesktopBounds;
		}

		internal void update()
		{
			m_formCommandManager.update();
		}
		
		private void OnActivated(object sender, System.EventArgs e)
		{
			// Records this form as the framework's most recently activated form.
			m_framework.m_activeGuiForm = this;
		}

		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The framework may veto closing; a false result cancels it.
			if(!m_framework.OnGuiFormClosing(this))e.Cancel = true;
		}
		private void OnClosed(object sender, System.EventArgs e)
		{
			m_framework.OnGuiFormClosed(this);
		}

		/// <summary>
		/// Hides the base Location within this class. Setting it always updates the cache but moves
		/// the window only while it is visible; Show applies the cache later.
		/// </summary>
		private Point Location
		{
			get{ return m_location; }
			set
			{
				m_location = value;
				if(this.Visible)base.Location = value;
			}
		}

		internal delegate void Delegate_Show();
		/// <summary>
		/// Marshals through the framework form's thread. After showing, a cached X or Y at or below
		/// -32000 is reset to 0,0 before being applied. Toggling TopMost on and then off raises the
		/// window above others without leaving it pinned.
		/// </summary>
		public void Show()
		{
			if(m_framework.InvokeRequired)
			{
				Delegate_Show d = new Delegate_Show(Show);
				m_framework.Invoke(d);
			}
			else
			{
				base.Show();
				if(Location.X <= -32000 || Location.Y <= -32000)Location = new Point(0, 0);
				base.Location = Location;
				this.TopMost = true;
				this.TopMost = false;
			}
		}

		internal delegate void Delegate_Hide();
		public void Hide()
		{
			if(m_framework.InvokeRequired)
			{
				Delegate_Hide d = new Delegate_Hide(Hide);
				m_framework.Invoke(d);
			}
			else base.Hide();
		}

		internal delegate FormWindowState Delegate_getWindowState();
		internal delegate void Delegate_setWindowState(FormWindowState i_state);

		/// <summary>
		/// Hides Form.WindowState and marshals through the framework form's thread.
		/// </summary>
		public FormWindowState WindowState
		{
			get
			{
				if(m_framework.InvokeRequired) 
				{
					Delegate_getWindowState d = new Delegate_getWindowState(getWindowState);
					return (FormWindowState)m_framework.Invoke(d);
				}
				else return base.WindowState;
			}
			set
			{
				if(m_framework.InvokeRequired)
				{
					Delegate_setWindowState d = new Delegate_setWindowState(setWindowState);
					m_framework.Invoke(d, new object[]{value});
				}
				else
				{
					// When going from Minimized to Normal while DesktopBounds.X is -32000, the
					// initial bounds are applied before and after the state change so the window
					// reappears at them.
					if(base.WindowState == FormWindowState.Minimized && value == FormWindowState.Normal)
						if(this.DesktopBounds.X == -32000)
					{
						this.DesktopBounds = m_initialDesktopBounds;
						base.WindowState = value;
						this.DesktopBounds = m_initialDesktopBounds;
					}
					base.WindowState = value;
				}
			}
		}

		private void setWindowState(FormWindowState i_state)
		{
			this.WindowState = i_state;
		}
		private FormWindowState getWindowState()
		{
			return this.WindowState;
		}

		internal delegate void Delegate_SetWrapperObj(IModule i_module, IntPtr i_wrapperObj);
		public void SetWrapperObj(IModule i_module, IntPtr i_wrapperObj)
		{
			if(m_framework.InvokeRequired)
			{
				Delegate_SetWrapperObj d = new Delegate_SetWrapperObj(SetWrapperObj);
				m_framework.Invoke(d, new object[]{i_module, i_wrapperObj});
			}
			else m_wrapperMap[i_module] = i_wrapperObj;
		}
		internal delegate IntPtr Delegate_GetWrapperObj(IModule i_module);
		/// <summary>
		/// A module with no entry, or a null entry, yields IntPtr.Zero.
		/// </summary>
		public IntPtr GetWrapperObj(IModule i_module)
		{
			if(m_framework.InvokeRequired)
			{
				Delegate_GetWrapperObj d = new Delegate_GetWrapperObj(GetWrapperObj);
				return (IntPtr)m_framework.Invoke(d, new object[]{i_module});
			}
			else
			{ 
				if(m_wrapperMap[i_module]==null)return IntPtr.Zero;
				else return (IntPtr)m_wrapperMap[i_module]; 
			}
		}

		internal delegate int getCommandBarCountDelegate();
		private int getCommandBarCount()
		{
			if(m_framework.InvokeRequired)
			{
				getCommandBarCountDelegate d = new getCommandBarCountDelegate(getCommandBarCount);
				return (int)m_framework.Invoke(d);
			}
			else return this.m_formCommandManager.Bars.Count;
		}

		private void OnLocationChanged(object sender, System.EventArgs e)
		{
			m_location = base.Location;
		}

		/// <summary>
		/// Builds the "Menu Styles" and "Skin Styles" command groups, emptying each first, with one
		/// radio command per built-in name.
		/// </summary>
		private void initGuiFromCommands()
		{
			if(!m_initGuiFromCommands)
			{
				m_initGuiFromCommands = true;
				ICommandManager commandManager = m_framework.GetCommandManager();
				ICommandGroup groupPaintStyle = m_formCommandManager.CreateCommandGroup("Framework.CommandGroup.PaintStyle");
				groupPaintStyle.Text = "Menu Styles";
				groupPaintStyle.RemoveAll();
				ICommandGroup groupSkinStyle = m_formCommandManager.CreateCommandGroup("Framework.CommandGroup.SkinStyle");
				groupSkinStyle.Text = "Skin Styles";
				groupSkinStyle.RemoveAll();
				setPaintStyleCommand(groupPaintStyle, "Default");
				setPaintStyleCommand(groupPaintStyle, "OfficeXP");
				setPaintStyleCommand(groupPaintStyle, "Office2000");
				setPaintStyleCommand(groupPaintStyle, "WindowsXP");
				setPaintStyleCommand(groupPaintStyle, "Office2003");

				setSkinStyleCommand(groupSkinStyle, "Caramel");
				setSkinStyleCommand(groupSkinStyle, "The Asphalt World");
				setSkinStyleCommand(groupSkinStyle, "Liquid Sky");
				setSkinStyleCommand(groupSkinStyle, "Coffee");
				setSkinStyleCommand(groupSkinStyle, "Stardust");
				setSkinStyleCommand(groupSkinStyle, "Glass Oceans");
				setSkinStyleCommand(groupSkinStyle, "Money Twins");
			}
		}

		/// <summary>
		/// The command whose text matches the framework's current paint style starts checked and
		/// becomes m_lastPaintStyleCommand. Every command is routed to onPaintStyle under the
		/// framework's id. setSkinStyleCommand does the same for skins.
		/// </summary>
		private void setPaintStyleCommand(ICommandGroup i_group, string i_name)
		{
			ICommandManager commandManager = m_framework.GetCommandManager();
			ICommand command = commandManager.CreateCommand("Framework.Command.PaintStyle_"+i_name);
			command.Text = i_name;
			command.Style = eCommandStyle.RadioButton;
			if(m_framework.PaintStyleName == command.Text)
			{
				command.Checked = m_framework.PaintStyleName==command.Text;
				m_lastPaintStyleCommand = command;
			}
			command.SetOnCommand(m_framework.Id, new OnCommandEvent(onPaintStyle));
			i_group.Add(command);
		}
		private void setSkinStyleCommand(ICommandGroup i_group, string i_name)
		{
			ICommandManager commandManager = m_framework.GetCommandManager();
			ICommand command = commandManager.CreateCommand("Framework.Command.SkinStyle_"+i_name);
			command.Text = i_name;
			command.Style = eCommandStyle.RadioButton;
			if(m_framework.SkinName == command.Text) 
			{
				command.Checked = m_framework.SkinName==command.Text;
				m_lastSkinStyleCommand = command;
			}
			command.SetOnCommand(m_framework.Id, new OnCommandEvent(onSkinStyle));
			i_group.Add(command);
		}

		/// <summary>
		/// Unchecks the previous command, or rechecks it when the same one is chosen again, so one
		/// option in the group stays checked. It then records the choice and applies it to the
		/// framework. onSkinStyle follows the same steps for skins.
		/// </summary>
		private void onPaintStyle(ICommand i_command)
		{
			if(m_lastPaintStyleCommand!=null) 
				if(m_lastPaintStyleCommand!=i_command) m_lastPaintStyleCommand.Checked = false;
				else m_lastPaintStyleCommand.Checked = true;
			m_lastPaintStyleCommand = i_command;
			m_framework.PaintStyleName = i_command.Text;
		}
		private void onSkinStyle(ICommand i_command)
		{
			if(m_lastSkinStyleCommand!=null) 
				if(m_lastSkinStyleCommand!=i_command) m_lastSkinStyleCommand.Checked = false;
				else m_lastSkinStyleCommand.Checked = true;
			m_lastSkinStyleCommand = i_command;
			m_framework.SkinName = i_command.Text;
		}


		//========================================================================= IGuiForm implementation

		Size IGuiForm.Size
		{
			get{ return this.Size; }
			set{ this.Size = value; }
		}
		/// <summary>
		/// Uses base.Location directly, bypassing the cached private Location property.
		/// </summary>
		Point IGuiForm.Location
		{
			get{ return base.Location; }
			set{ base.Location = value; }
		}
		Size IGuiForm.MinimumSize
		{
			get{ return this.MinimumSize; }
			set{ this.MinimumSize = value; }
		}
		bool IGuiForm.CanFocus
		{
			get{ return this.CanFocus; }
		}
		/// <summary>
		/// Forwards handler registration to the form's own Load event.
		/// </summary>
		event System.EventHandler IGuiForm.Load
		{
			add{ this.Load+=value; }
			remove{ this.Load-=value; }
		}
	}
}
