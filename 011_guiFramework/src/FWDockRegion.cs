using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars.Docking;
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework
{
	/// <summary>
	/// DockRegion contain Panel. use panel caption as tree caption 
	/// </summary>
	class FWDockRegion : IDockRegion, IRegion, IRegionPopup
	{
		internal const string XML_TAG_DOCKREGION = "DockRegion";

		// eater sizeupdate in DockHorizontal last neigbor
		static bool m_enableSizeUpdate = true;

		/// <summary>
		/// Cached width and height are applied to the dock panel by update() once a DockPanel is
		/// attached, and are returned by the getters only while m_dockPanel is null.
		/// </summary>
		private volatile int m_width;
		private volatile int m_height;
		private Guid m_frameworkId;
		private GuiFrameworkForm m_framework;
		private FWRegionManager m_regionManager;
		private ICommandManager m_commandManager;
		internal FWPanel m_Panel = null;
		internal IRegion m_RegionControl = null;

		internal DockPanel m_dockPanel = null;
		private volatile eAllowDock m_allowDock = eAllowDock.All;
		private volatile eDockButtons m_dockButtons = eDockButtons.All;
		internal bool m_persistent = false;
		private eDockingStyle m_dockStyle = eDockingStyle.Bottom;
		private eFrameStyle m_frameStyle = eFrameStyle.kDockableView;
		private bool m_keepForm = false;
		internal bool m_activeInMainOnly = false;
		internal bool m_autoHide = false;
		internal bool m_tmpActive = true;
		internal bool m_tmpShow = true;
		internal bool m_tmpFloating = false;
		/// <summary>
		/// Size of this panel relative to its parent panel, as [width fraction, height fraction].
		/// Written by OnSize and used by Show to restore the size after re-docking.
		/// </summary>
		internal double[] m_sizePercentage = new double[2];
		private Hashtable m_wrapperMap = new Hashtable();

		private FWFormView m_formView;
		private DockingStyle m_saveStyle;
		private int m_savedIndex;
		private DockPanel m_savedParent;
		private DockingStyle m_savedDock;
		private bool m_savedTabbed;
		private string m_caption;
		internal bool m_tabbed;
		private int m_oldIndex;

		private enum eFrameStyle : int
		{
			kDockableView = 0,
			kFormView = 1,
		}

		/// <summary>
		/// Subclasses the dock panel's window so that the switch button is redrawn after every
		/// WM_PAINT and WM_NCPAINT. The base WndProc runs first, so the button is painted over the
		/// panel's own drawing.
		/// </summary>
		internal class NativeDockPanel : NativeWindow 
		{
			private FWDockRegion m_DockableView;
			internal NativeDockPanel(FWDockRegion i_DockableView) 
			{
				m_DockableView = i_DockableView;
				AssignHandle(i_DockableView.m_dockPanel.Handle);
			}
			protected override void WndProc(ref Message m) 
			{
				base.WndProc(ref m);
				if(m.Msg == (int)WIN.WM_PAINT || m.Msg == (int)WIN.WM_NCPAINT)
				{
					m_DockableView.DrawButtons();
				}
					
			}
		}

		private NativeDockPanel m_nativeDockPanel;
		// draw Dock in or Out button
		private CaptionButton m_SwitchButton;
		// flowed Panel dock region
		private Size m_FloatSize;

		private Point m_floatLocation;

		/// <summary>
		/// The region has no DockPanel yet. m_dockPanel stays null until SetDockPanel or a parent's
		/// AddChild assigns one, which is why most members check it for null.
		/// </summary>
		internal FWDockRegion(GuiFrameworkForm i_framework, FWRegionManager i_regionManager, ICommandManager i_commandManager)
		{
			m_framework = i_framework;
			m_commandManager = i_commandManager;
			m_frameworkId = i_framework.Id;
			m_regionManager = i_regionManager;
		}

		#region delegate functions

		private delegate void Delegate_AddChild(IRegion i_region, bool i_activate);
		private delegate IntPtr Delegate_GetWrapperObj(IModule i_module);
		private delegate void Delegate_Hide();
		private delegate void Delegate_OnPopupMenu(ICommandPopup i_popupMenu);
		private delegate void Delegate_SetChild(IPanel i_panel, bool i_activate);
		private delegate void Delegate_SetWrapperObj(IModule i_module, IntPtr i_wrapperObj);
		private delegate void Delegate_Show();
		private delegate eDockingStyle Delegate_getDocking();
		private delegate eAllowDock Delegate_getAllowDock();
		private delegate eDockButtons Delegate_getDockButtons();
		private delegate bool Delegate_getTabbed();
		private delegate int Delegate_getWidth();
		private delegate int Delegate_getHeight();
		private delegate Point Delegate_getFloatLocation();
		private delegate Size Delegate_getFloatSize();
		private delegate void Delegate_setDocking(eDockingStyle i_dockingStyle);
		private delegate void Delegate_setAllowDock(eAllowDock i_allowDockStyle);
		private delegate void Delegate_setDockButtons(eDockButtons i_dockButtons);
		private delegate void Delegate_setTabbed(bool i_tabbed);
		private delegate void Delegate_setWidth(int i_width);
		private delegate void Delegate_setHeight(int i_height);
		private delegate void Delegate_setFloatLocation(Point i_floatLocation);
		private delegate void Delegate_setFloatSize(Size i_floatSize);
		private delegate string Delegate_getCaption();
		private delegate void Delegate_setCaption(string i_Caption);
		private delegate IGuiForm Delegate_getParentGuiForm();
		private delegate IRegion Delegate_getActiveParent();
		#endregion

		#region Property member functions
		/// <summary>
		/// get parent form thread safe
		/// </summary>
		/// <returns></returns>
		private IGuiForm getParentGuiForm()
		{
			// This is the target of the Invoke in ParentGuiForm. Calling the property again on the
			// UI thread takes the direct branch.
			return ParentGuiForm;
		}
		/// <summary>
		/// gets the parent window
		/// </summary>
		public IGuiForm ParentGuiForm
		{
			get 
			{
				if(m_framework.InvokeRequired == true)
				{
					return (IGuiForm)m_framework.Invoke(new Delegate_getParentGuiForm(getParentGuiForm));
				}
				else 
					return (m_dockPanel.ParentForm as IGuiForm);
			}
		}
		/// <summary>
		/// gets the parent window
		/// </summary>
		/// <returns></returns>
		private IRegion getActiveParent()
		{
			return ActiveParent;
		}
		/// <summary>
		/// gets the parent window
		/// </summary>
		public IRegion ActiveParent
		{
			get 
			{
				if(m_framework.InvokeRequired == true)
				{
					return (IRegion)m_framework.Invoke(new Delegate_getActiveParent(getActiveParent));
				}
				else 
				{
					// A panel with no parent panel sits directly on the form, so the active parent
					// is the form's main region. Otherwise the parent panel's Tag holds the owning
					// region.
					if(m_dockPanel.ParentPanel == null) 
						return m_dockPanel.ParentForm as IMainRegion;
					else
						return (IRegion)m_dockPanel.ParentPanel.Tag; 
				}
			}
		}

		/// <summary>
		/// set Child panel
		/// </summary>
		/// <param name="i_panel"></param>
		internal void SetChild(IPanel i_panel)
		{
			// A region holds at most one panel. A second SetChild only shows a message box and
			// keeps the first panel.
			if (m_Panel != null) 
				// already have child
				MessageBox.Show("dock region already have panel");
			else
			{
				((FWPanel)i_panel).AddParent(this);
				m_Panel = (FWPanel)i_panel;
				// For a region loaded in form style, the form view is built at once, without
				// showing it. onDockToForm(false) needs m_Panel, so it must be assigned first.
				if (m_frameStyle == eFrameStyle.kFormView)
				{
					if (null == m_formView)
						onDockToForm(false);
				}
				else
				{
					// reuse form view
					FWFormView formView = (FWFormView)m_regionManager.m_FormViewList[m_Panel];
					// The region manager keeps form views keyed by panel. If a previous owner left
					// one, the panel control is moved to a throwaway Control before the form is
					// disposed, so disposing the form does not dispose the panel.
					if (formView != null) 
					{
						// panel was containing by formview reassign to new control
						Control control = new Control();
						m_Panel.Ctrl.Parent = control;
						m_regionManager.m_FormViewList.Remove(m_Panel);
						// Detaching the title-button callback first stops the disposed form from
						// calling back into onFormToDoc.
						formView.m_onTitleBtn = null;
						formView.Dispose();
					}
				}
			}
		}
		/// <summary>
		/// set Child panel
		/// </summary>
		/// <param name="i_panel"></param>
		/// <param name="i_activate"></param>
		public void SetChild(IPanel i_panel, bool i_activate)
		{
			if(m_framework.InvokeRequired == true)
			{
				m_framework.Invoke(new Delegate_SetChild(SetChild), new object[] {i_panel, i_activate});
			}
			else
			{
				SetChild(i_panel);
				if (i_activate) Show(); else Hide();
			}
		}
		/// <summary>
		/// Add a child into a region, there are four type of region can be child
		/// if child's type is dockRegion, must not be in main region!
		/// if child's type is navbarControl, will be active in main region
		/// if child's type is iMainRegion(never set it), will be active in main region
		/// Add a child into a region, there are four type of region can be child
		/// if i_activate is true, will active it otherwise will hide
		/// </summary>
		/// <param name="i_region"></param> child 
		/// <param name="i_activate"></param> if i_activate is true, will active it otherwise will hide
		public void AddChild(IRegion i_region, bool i_activate)
		{
			if(m_framework.InvokeRequired == true)
			{
				m_framework.Invoke(new Delegate_AddChild(AddChild), new object[] {i_region, i_activate});
			}
			else
			{
				// A child dock region receives a new DockPanel under this one. m_newDocRegion is
				// set only for the length of AddPanel so the region manager can match the created
				// panel to this region, and it is cleared right after.
				if (i_region is IDockRegion)
				{
					// dock region
					m_regionManager.m_newDocRegion = (FWDockRegion)i_region;
					((FWDockRegion)i_region).m_dockPanel = m_dockPanel.AddPanel();
					m_regionManager.m_newDocRegion = null;
					((FWDockRegion)i_region).update();
				}
				else
				{
					// Only the first non-dock child is kept as the region control. Later ones are
					// ignored.
					if (m_RegionControl == null)
					{
						// navbarcontrol set it to dockregion region control
						m_RegionControl = i_region;
						m_dockPanel.ControlContainer.Controls.Add((Control)i_region);
						((FWNavBarControl)i_region).SetActiveParent(this);
					}
				}
			}
		}
		/// <summary>
		/// get docking style thread safe
		/// </summary>
		/// <returns></returns>
		private eDockingStyle getDocking()
		{
			return Docking;
		}
		/// <summary>
		/// set docking style thread safe
		/// </summary>
		/// <param name="i_dockingStyle"></param>
		private void setDocking(eDockingStyle i_dockingStyle)
		{
			Docking = i_dockingStyle;
		}
		/// <summary>
		/// gets / sets DockingType
		/// </summary>
		/// <returns></returns>
		public eDockingStyle Docking
		{
			set 
			{
				if(m_framework.InvokeRequired == true)
				{
					m_framework.Invoke(new Delegate_setDocking(setDocking), new object[] {value});
				}
				else
				{
					m_dockStyle = value;
					// Setting the style before a DockPanel exists only stores it. update() does
					// not reapply it, so it takes effect when the panel is created.
					if (m_dockPanel != null) m_dockPanel.Dock = GetDevDockingStyle(value);
				}
			}
			get 
			{
				if(m_framework.InvokeRequired == true)
				{
					return (eDockingStyle)(m_framework.Invoke(new Delegate_getDocking(getDocking)));
				}
				else
				{
					// The DevExpress style is converted to text and then parsed back. Any value
					// other than the six named ones ends up as Bottom.
					if (m_dockPanel != null) return GetDockingStyle(GetDockingStyle(m_dockPanel.Dock)); 
					else return m_dockStyle; 
				}
			}
		}
		/// <summary>
		/// get allow dock thread safe
		/// </summary>
		/// <returns></returns>
		private eAllowDock getAllowDock()
		{
			return AllowDock;
		}
		/// <summary>
		/// set allow dock thread safe
		/// </summary>
		/// <param name="i_allowDockStyle"></param>
		private void setAllowDock(eAllowDock i_allowDockStyle)
		{
			AllowDock = i_allowDockStyle;
		}
		/// <summary>
		/// gets / sets 
		/// </summary>
		public eAllowDock AllowDock
		{
			set 
			{
				if(m_framework.InvokeRequired == true)
				{
					m_framework.Invoke(new Delegate_setAllowDock(setAllowDock), new object[] {value});
				}
				else
				{
					m_allowDock = value;
					if (m_dockPanel != null)
					{
						// Each eAllowDock flag maps to one DevExpress option. The value
						// eAllowDock.All is assumed to contain all six bits.
						m_dockPanel.Options.AllowDockBottom = ((m_allowDock & eAllowDock.Bottom) !=0);
						m_dockPanel.Options.AllowDockTop = ((m_allowDock & eAllowDock.Top) !=0);
						m_dockPanel.Options.AllowDockLeft = ((m_allowDock & eAllowDock.Left) !=0);
						m_dockPanel.Options.AllowDockRight = ((m_allowDock & eAllowDock.Right) !=0);
						m_dockPanel.Options.AllowDockFill = ((m_allowDock & eAllowDock.Fill) !=0);
						m_dockPanel.Options.AllowFloating = ((m_allowDock & eAllowDock.Floating) !=0);
					}
				}
			}
			get 
			{
				if(m_framework.InvokeRequired == true)
				{
					return (eAllowDock)(m_framework.Invoke(new Delegate_getAllowDock(getAllowDock)));
				}
				else
				{
					return m_allowDock;
				}
			}
		}
		/// <summary>
		/// set dock panel
		/// </summary>
		/// <param name="i_dockPanel"></param>
		internal void SetDockPanel(DockPanel i_dockPanel)
		{
			m_dockPanel = i_dockPanel;
			m_dockPanel.Text = Caption;
			// New panels always float at 500x300 until FloatSize is set. m_FloatSize is synced so
			// the getter agrees with the panel.
			m_dockPanel.FloatSize = new Size(500, 300);
			m_FloatSize = m_dockPanel.FloatSize;

			m_SwitchButton = new DockableCaptionButton(m_dockPanel);
			m_SwitchButton.Active = true;

			m_dockPanel.MouseDown +=
				new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			m_dockPanel.MouseMove +=
				new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			m_dockPanel.MouseUp +=
				new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			m_dockPanel.LostFocus +=
				new System.EventHandler(this.OnLostFocus);
			m_dockPanel.GotFocus +=
				new System.EventHandler(this.OnGetFocus);
			
			// Dropping another FWDockRegion on this panel tabs it in here. See onDragDrop.
			m_dockPanel.AllowDrop = true; 
			m_dockPanel.DragEnter += new DragEventHandler(this.onDragEnter) ;
			m_dockPanel.DragDrop += new DragEventHandler(this.onDragDrop) ;

			m_dockPanel.VisibilityChanged += new VisibilityChangedEventHandler(OnVisibilityChanged);
			m_dockPanel.SizeChanged += new EventHandler(OnSize);
			m_dockPanel.DockChanged += new EventHandler(onDockChanged);
			
			// The handler is attached to the shared DockManager. Every region adds its own, so
			// OnEndDocking runs once per region for each drag.
			m_dockPanel.DockManager.EndDocking += new EndDockingEventHandler(OnEndDocking);

			m_dockPanel.ClosingPanel +=new DockPanelCancelEventHandler(OnClosing);

			// The handle is subclassed only once per region, even if SetDockPanel is called again.
			if (m_nativeDockPanel == null) 
				m_nativeDockPanel = new NativeDockPanel(this);
		}

		private void OnClosing(object sender, DockPanelCancelEventArgs e)
		{
			// Closing is vetoed unless the Close button flag is set, so the rule holds for every
			// way of closing, not just the button.
			if((m_dockButtons & eDockButtons.Close)==0)
				e.Cancel = true;
		}

		private void OnVisibilityChanged(object sender, VisibilityChangedEventArgs e)
		{
			// Visibility is passed on only when this region is the panel's active parent, because
			// the panel may be shared by several regions.
			if (m_Panel != null && m_Panel.m_activeParent == this)
				m_Panel.OnVisibleChanged(e.Visibility != DockVisibility.Hidden);
			
			// The auto-hide choice is recorded only while docked in dockable style. Floating
			// panels cannot auto-hide, and the Hidden state leaves the last choice unchanged.
			if (m_frameStyle == eFrameStyle.kDockableView &&
				m_dockPanel.Dock != DockingStyle.Float)
			{
				// save Auto Hide parameter
				if (m_dockPanel.Visibility == DockVisibility.AutoHide)
					m_autoHide = true;
				else if (m_dockPanel.Visibility == DockVisibility.Visible)
					m_autoHide = false;
			}
		}

		private void OnSize(object sender, System.EventArgs e)
		{
			// Show clears m_enableSizeUpdate while it restores the size, so the resize it causes
			// does not overwrite the stored ratio. The flag is static, so resizes of every region
			// are ignored during that time.
			if (m_enableSizeUpdate && m_dockPanel.ParentPanel != null)
			{
				m_oldIndex = m_dockPanel.Index;
				// Zero-sized parents are skipped to avoid division by zero. Example: a 200px panel
				// in an 800px parent stores 0.25.
				if (m_dockPanel.ParentPanel.Size.Width > 0 &&
					m_dockPanel.ParentPanel.Size.Height > 0)
				{
					m_sizePercentage = new double[2];
					m_sizePercentage[0] = m_dockPanel.Size.Width /
						m_dockPanel.ParentPanel.Size.Width;
					m_sizePercentage[1] = m_dockPanel.Size.Height /
						m_dockPanel.ParentPanel.Size.Height;
				}
			}
		}
		/// <summary>
		/// parse string to allowdock property
		/// </summary>
		/// <param name="i_allowDock"></param>
		/// <returns></returns>
		private eAllowDock GetAllowDock(string i_allowDock)
		{
			eAllowDock allowDock = 0;
			// The match is by substring. "All" anywhere wins, and unknown words are ignored. An
			// empty string gives 0, meaning docking is not allowed anywhere.
			if (i_allowDock.IndexOf("All") != -1) allowDock |= eAllowDock.All;
			else
			{
				if (i_allowDock.IndexOf("Top") != -1) allowDock |= eAllowDock.Top;
				if (i_allowDock.IndexOf("Bottom") != -1) allowDock |= eAllowDock.Bottom;
				if (i_allowDock.IndexOf("Left") != -1) allowDock |= eAllowDock.Left;
				if (i_allowDock.IndexOf("Right") != -1) allowDock |= eAllowDock.Right;
				if (i_allowDock.IndexOf("Fill") != -1) allowDock |= eAllowDock.Fill;
				if (i_allowDock.IndexOf("Floating") != -1) allowDock |= eAllowDock.Floating;
			}

			return allowDock;
		}

		private void onDragDrop(object sender, DragEventArgs e)
		{
			// Only a FWDockRegion payload is accepted. The dropped region is set to restore as a
			// Fill tab of this panel and is then shown there.
			FWDockRegion dock = ((FWDockRegion)e.Data.GetData(typeof(FWDockRegion)));
			if (dock != null) 
			{
				dock.m_dockPanel.SavedParent = m_dockPanel;
				dock.m_dockPanel.SavedDock = DockingStyle.Fill;
				dock.m_dockPanel.SavedTabbed = true;
				dock.Show();
			}
		} 

		private void onDragEnter(object sender, DragEventArgs e)
		{
			if(e.Data.GetData(typeof(FWDockRegion))!=null) 
				e.Effect = DragDropEffects.Copy;
		} 

		/// <summary>
		/// Draw the switchButtons, at this moment we have Dock in or out buttons.
		/// should be called every time when the dock changes or the dock panel is visible.
		/// </summary>
		internal void DrawButtons()
		{
			if(m_dockPanel == null)
				return;

			// The switch button is drawn only while floating.
			if (m_dockPanel.Dock == DockingStyle.Float)
			{
				m_SwitchButton.DrawButton();
			}
		}

		/// <summary>
		/// Lost the focus, set this switchButton
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLostFocus(object sender, System.EventArgs e)
		{
			if (m_dockPanel == null || m_dockPanel.Dock == DockingStyle.Float)
			{
				m_SwitchButton.Active = false;
			}
			else
				m_SwitchButton.Active = true;
		}

		/// <summary>
		/// got the focus, set this switchButton.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGetFocus(object sender, System.EventArgs e)
		{
			m_SwitchButton.Active = true;
			DrawButtons();
		}

		/// <summary>
		/// parse to string
		/// </summary>
		/// <param name="i_allowDock"></param>
		/// <returns></returns>
		private string GetAllowDock(eAllowDock i_allowDock)
		{
			// This is the inverse of GetAllowDock(string). For example, Top|Left gives "Top|Left".
			// Exactly All gives "All", and 0 gives "".
			string allowDock = "";
			if (i_allowDock == eAllowDock.All) allowDock = "All";
			else
			{
				
				if ((i_allowDock & eAllowDock.Top) != 0) allowDock += "Top|";
				if ((i_allowDock & eAllowDock.Bottom) != 0) allowDock += "Bottom|";
				if ((i_allowDock & eAllowDock.Left) != 0) allowDock += "Left|";
				if ((i_allowDock & eAllowDock.Right) != 0) allowDock += "Right|";
				if ((i_allowDock & eAllowDock.Fill) != 0) allowDock += "Fill|";
				if ((i_allowDock & eAllowDock.Floating) != 0) allowDock += "Floating|";
				if (allowDock.Length > 0) allowDock = allowDock.Substring(0, allowDock.Length-1);
			}
			return allowDock;
		}
		/// <summary>
		/// get dock buttons
		/// </summary>
		/// <returns></returns>
		private eDockButtons getDockButtons()
		{
			return DockButtons;
		}
		/// <summary>
		/// set dock buttons
		/// </summary>
		/// <param name="i_dockButtons"></param>
		private void setDockButtons(eDockButtons i_dockButtons)
		{
			DockButtons = i_dockButtons;
		}
		/// <summary>
		/// gets / sets
		/// </summary>
		public eDockButtons DockButtons
		{
			set 
			{
				if(m_framework.InvokeRequired == true)
				{
					m_framework.Invoke(new Delegate_setDockButtons(setDockButtons), new object[] {value});
				}
				else
				{
					m_dockButtons = value;
					if (m_dockPanel != null)
					{
						m_dockPanel.Options.ShowAutoHideButton = ((m_dockButtons & eDockButtons.AutoHide) !=0);
						m_dockPanel.Options.ShowCloseButton = ((m_dockButtons & eDockButtons.Close) !=0);
						m_dockPanel.Options.ShowMaximizeButton = ((m_dockButtons & eDockButtons.Maximize) !=0);
					}
				}
			}
			get 
			{
				if(m_framework.InvokeRequired == true)
				{
					return (eDockButtons)(m_framework.Invoke(new Delegate_getDockButtons(getDockButtons)));
				}
				else
				{
					return m_dockButtons;
				}
			}
		}
		/// <summary>
		/// parse string to dockbuttons
		/// </summary>
		/// <param name="i_dockButtons"></param>
		/// <returns></returns>
		private eDockButtons GetDockButtons(string i_dockButtons)
		{
			// Same substring rules as GetAllowDock(string). "All" overrides the named buttons.
			eDockButtons dockButtons = 0;
			if (i_dockButtons.IndexOf("All") != -1) dockButtons |= eDockButtons.All;
			else
			{
				if (i_dockButtons.IndexOf("AutoHide") != -1) dockButtons |= eDockButtons.AutoHide;
				if (i_dockButtons.IndexOf("Close") != -1) dockButtons |= eDockButtons.Close;
				if (i_dockButtons.IndexOf("Maximize") != -1) dockButtons |= eDockButtons.Maximize;
			}

			return dockButtons;
		}
		/// <summary>
		/// parse to string
		/// </summary>
		/// <param name="i_dockButtons"></param>
		/// <returns></returns>
		private string GetDockButtons(eDockButtons i_dockButtons)
		{
			string dockButtons = "";
			if (i_dockButtons == eDockButtons.All) dockButtons = "All";
			else
			{
				
				if ((i_dockButtons & eDockButtons.AutoHide) != 0) dockButtons += "AutoHide|";
				if ((i_dockButtons & eDockButtons.Close) != 0) dockButtons += "Close|";
				if ((i_dockButtons & eDockButtons.Maximize) != 0) dockButtons += "Maximize|";
				if (dockButtons.Length > 0) dockButtons = dockButtons.Substring(0, dockButtons.Length-1);
			}
			return dockButtons;
		}

		/// <summary>
		/// get tabbed
		/// </summary>
		/// <returns></returns>
		private bool getTabbed()
		{
			return Tabbed;
		}
		/// <summary>
		/// set tabbed
		/// </summary>
		/// <param name="i_tabbed"></param>
		private void setTabbed(bool i_tabbed)
		{
			Tabbed = i_tabbed;
		}
		/// <summary>
		/// gets / sets
		/// </summary>
		public bool Tabbed 
		{
			set 
			{
				if(m_framework.InvokeRequired == true)
				{
					m_framework.Invoke(new Delegate_setTabbed(setTabbed), new object[] {value});
				}
				else
				{
					m_tabbed = value;
					// Tabbed is cached so the value survives until a DockPanel exists. Once one
					// does, the getter reads the panel's value.
					if (m_dockPanel != null) m_dockPanel.Tabbed = m_tabbed;
				}
			}
			get 
			{
				if(m_framework.InvokeRequired == true)
				{
					return (bool)(m_framework.Invoke(new Delegate_getTabbed(getTabbed)));
				}
				else
				{
					if (m_dockPanel != null) return m_dockPanel.Tabbed;
					else return m_tabbed;
				}
			}
		}
		/// <summary>
		/// get widht of panel
		/// </summary>
		/// <returns></returns>
		private int getWidth()
		{
			return Width;
		}
		/// <summary>
		/// set width of panel
		/// </summary>
		/// <param name="i_width"></param>
		private void setWidth(int i_width)
		{
			Width = i_width;
		}
		/// <summary>
		/// gets / sets
		/// </summary>
		public int Width 
		{
			set 
			{
				if(m_framework.InvokeRequired == true)
				{
					m_framework.Invoke(new Delegate_setWidth(setWidth), new object[] {value});
				}
				else
				{
					m_width = value;
					if (m_dockPanel != null) m_dockPanel.Width = value;
				}
			}
			get 
			{
				if(m_framework.InvokeRequired == true)
				{
					return (int)(m_framework.Invoke(new Delegate_getWidth(getWidth)));
				}
				else
				{
					if (m_dockPanel != null) return m_dockPanel.Width;
					else return m_width; 
				}
			}
		}
		/// <summary>
		/// get height
		/// </summary>
		/// <returns></returns>
		private int getHeight()
		{
			return Height;
		}
		/// <summary>
		/// set height
		/// </summary>
		/// <param name="i_height"></param>
		private void setHeight(int i_height)
		{
			Height = i_height;
		}
		/// <summary>
		/// gets / sets
		/// </summary>
		public int Height 
		{
			set 
			{
				if(m_framework.InvokeRequired == true)
				{
					m_framework.Invoke(new Delegate_setHeight(setHeight), new object[] {value});
				}
				else
				{
					m_height = value;
					if (m_dockPanel != null) m_dockPanel.Height = value;
				}
			}
			get 
			{
				if(m_framework.InvokeRequired == true)
				{
					return (int)(m_framework.Invoke(new Delegate_getHeight(getHeight)));
				}
				else
				{
					if (m_dockPanel != null) return m_dockPanel.Height;
					else return m_height; 
				}
			}
		}
		/// <summary>
		/// get float location
		/// </summary>
		/// <returns></returns>
		private Point getFloatLocation()
		{
			return FloatLocation;
		}
		/// <summary>
		/// set float location
		/// </summary>
		/// <param name="i_floatLocation"></param>
		private void setFloatLocation(Point i_floatLocation)
		{
			FloatLocation = i_floatLocation;
		}
		/// <summary>
		/// gets / sets
		/// </summary>
		public Point FloatLocation 
		{
			set 
			{
				if(m_framework.InvokeRequired == true)
				{
					m_framework.Invoke(new Delegate_setFloatLocation(setFloatLocation), new object[] {value});
				}
				else
				{
					m_floatLocation = value;
					if (m_dockPanel != null) m_dockPanel.FloatLocation = value;
				}
			}
			get 
			{
				if(m_framework.InvokeRequired == true)
				{
					return (Point)(m_framework.Invoke(new Delegate_getFloatLocation(getFloatLocation)));
				}
				else
				{
					// While docked, the panel's FloatLocation is not trusted. The cached location
					// set through this property is returned instead.
					if (m_dockPanel != null && m_dockPanel.Dock == DockingStyle.Float)
						return m_dockPanel.FloatLocation; 
					else
						return m_floatLocation;
				}
			}
		}
		/// <summary>
		/// get float size
		/// </summary>
		/// <returns></returns>
		private Size getFloatSize()
		{
			return FloatSize;
		}
		/// <summary>
		/// set float size
		/// </summary>
		/// <param name="i_floatSize"></param>
		private void setFloatSize(Size i_floatSize)
		{
			FloatSize = i_floatSize;
		}
		/// <summary>
		/// gets / sets
		/// </summary>
		public Size FloatSize
		{
			set 
			{
				if(m_framework.InvokeRequired == true)
				{
					m_framework.Invoke(new Delegate_setFloatSize(setFloatSize), new object[] {value});
				}
				else
				{
					m_FloatSize = value;
					if (m_dockPanel != null) m_dockPanel.FloatSize = value;
				}
			}
			get 
			{
				if(m_framework.InvokeRequired == true)
				{
					return (Size)(m_framework.Invoke(new Delegate_getFloatSize(getFloatSize)));
				}
				else
				{
					// Always the cached value. Dragging a floating panel's size does not update
					// it.
					return m_FloatSize;
				}
			}
		}
		#endregion

		/// <summary>
		/// load frame from xml element framework.root.framework form 
		/// load attribute
		/// </summary>
		/// <param name="i_xmlElement"></param>
		internal void Load(XmlElement i_xmlElement)
		{
			// Missing attributes fall back to these defaults. Bad numbers make Convert.ToInt32
			// throw, and the values assigned before the bad one stay applied.
			eDockingStyle dock = eDockingStyle.Bottom;
			if (i_xmlElement.Attributes["dock"] != null) dock = 
					GetDockingStyle(i_xmlElement.Attributes["dock"].Value);
			string caption = "";
			if (i_xmlElement.Attributes["caption"] != null) caption = i_xmlElement.Attributes["caption"].Value;
			bool tabbed = false;
			if (i_xmlElement.Attributes["tabbed"] != null) tabbed = (i_xmlElement.Attributes["tabbed"].Value=="1");
			int width = 100;
			if (i_xmlElement.Attributes["width"] != null) width = Convert.ToInt32(i_xmlElement.Attributes["width"].Value);
			int height = 100;
			if (i_xmlElement.Attributes["height"] != null) height = Convert.ToInt32(i_xmlElement.Attributes["height"].Value);
			int floatX = 100;
			if (i_xmlElement.Attributes["floatX"] != null) floatX = Convert.ToInt32(i_xmlElement.Attributes["floatX"].Value);
			int floatY = 200;
			if (i_xmlElement.Attributes["floatY"] != null) floatY = Convert.ToInt32(i_xmlElement.Attributes["floatY"].Value);
			int floatWidth = 300;
			if (i_xmlElement.Attributes["floatWidth"] != null) floatWidth = Convert.ToInt32(i_xmlElement.Attributes["floatWidth"].Value);
			int floatHeight = 200;
			if (i_xmlElement.Attributes["floatHeight"] != null) floatHeight = Convert.ToInt32(i_xmlElement.Attributes["floatHeight"].Value);
			string allowDock = "All";
			if (i_xmlElement.Attributes["allowDock"] != null) allowDock = i_xmlElement.Attributes["allowDock"].Value;
			string dockButtons = "All";
			if (i_xmlElement.Attributes["dockButtons"] != null) dockButtons = i_xmlElement.Attributes["dockButtons"].Value;

			// Only "Form" selects form view. Any other value selects dockable view.
			if (i_xmlElement.Attributes["frameStyle"] != null) m_frameStyle = 
					i_xmlElement.Attributes["frameStyle"].Value == "Form" ? eFrameStyle.kFormView : eFrameStyle.kDockableView;
			if (i_xmlElement.Attributes["keepForm"] != null) m_keepForm = 
					(i_xmlElement.Attributes["keepForm"].Value=="1");
			if (i_xmlElement.Attributes["activeInMainOnly"] != null) m_activeInMainOnly = 
					(i_xmlElement.Attributes["activeInMainOnly"].Value=="1");
			if (i_xmlElement.Attributes["autoHide"] != null) m_autoHide =
					(i_xmlElement.Attributes["autoHide"].Value == "1");
			
			// Setters are applied after all parsing. Caption comes first so a later update() or
			// SetDockPanel picks it up.
			Caption = caption;
			Width = width;
			Height = height;
			FloatLocation = new Point(floatX, floatY);
			FloatSize = new Size(floatWidth, floatHeight);
			Docking = dock;
			Tabbed = tabbed;
			AllowDock = GetAllowDock(allowDock);
			DockButtons = GetDockButtons(dockButtons);
		}

		/// <summary>
		/// Parse String To dockingstyle
		/// </summary>
		/// <param name="i_style"></param>
		/// <returns></returns>
		private eDockingStyle GetDockingStyle(string i_style)
		{
			switch (i_style)
			{
				case "Left" : return eDockingStyle.Left;
				case "Right" : return eDockingStyle.Right;
				case "Bottom" : return eDockingStyle.Bottom;
				case "Top" : return eDockingStyle.Top;
				case "Float" : return eDockingStyle.Float;
				case "Fill" : return eDockingStyle.Fill;
				default : return eDockingStyle.Bottom;
			}
		}

		/// <summary>
		/// Parse dockingStyle To string
		/// </summary>
		/// <param name="i_style"></param>
		/// <returns></returns>
		private string GetDockingStyle(eDockingStyle i_style)
		{
			switch (i_style)
			{
				case eDockingStyle.Left : return "Left";
				case eDockingStyle.Right : return "Right";
				case eDockingStyle.Bottom : return "Bottom";
				case eDockingStyle.Top : return "Top";
				case eDockingStyle.Float : return "Float";
				case eDockingStyle.Fill : return "Fill";
				default : return "Bottom";
			}
		}
		/// <summary>
		/// Parse dockingStyle To string
		/// </summary>
		/// <param name="i_style"></param>
		/// <returns></returns>
		private string GetDockingStyle(DockingStyle i_style)
		{
			switch (i_style)
			{
				case DockingStyle.Left : return "Left";
				case DockingStyle.Right : return "Right";
				case DockingStyle.Bottom : return "Bottom";
				case DockingStyle.Top : return "Top";
				case DockingStyle.Float : return "Float";
				case DockingStyle.Fill : return "Fill";
				default : return "Bottom";
			}
		}

		/// <summary>
		/// Parse dockingStyle To string
		/// </summary>
		/// <param name="i_dockingStyle"></param>
		/// <returns></returns>
		internal static DockingStyle GetDevDockingStyle(eDockingStyle i_dockingStyle)
		{
			// Any unmapped value becomes Fill. The string overloads fall back to Bottom instead.
			DockingStyle dockingStyle = DockingStyle.Fill;
			switch (i_dockingStyle)
			{
				case eDockingStyle.Bottom : dockingStyle = DockingStyle.Bottom; break;
				case eDockingStyle.Fill : dockingStyle = DockingStyle.Fill; break;
				case eDockingStyle.Left : dockingStyle = DockingStyle.Left; break;
				case eDockingStyle.Float : dockingStyle = DockingStyle.Float; break;
				case eDockingStyle.Right : dockingStyle = DockingStyle.Right; break;
				case eDockingStyle.Top : dockingStyle = DockingStyle.Top; break;
			}
			return dockingStyle;
		}
		/// <summary>
		/// return the count of perstentent docket Panel
		/// </summary>
		/// <returns></returns>
		private int GetPersistentCount()
		{
			int persistentCount = 0;
			// Every child DockPanel's Tag must be a FWDockRegion, or the cast throws.
			for (int i=0; i<m_dockPanel.Count; i++)
			{
				DockPanel dockPanel = m_dockPanel[i];
				FWDockRegion dockRegion = (FWDockRegion)dockPanel.Tag;
				if (dockRegion.m_persistent) persistentCount++;
			}

			return persistentCount;
		}
		/// <summary>
		/// parse every region to xmlElement and set it in root.
		/// </summary>
		/// <param name="i_xmlDoc"></param>
		/// <param name="i_elmDockRegion"></param>
		internal void SaveAttributes(XmlDocument i_xmlDoc, XmlElement i_elmDockRegion)
		{
			SaveAttributes(i_xmlDoc, i_elmDockRegion, false);
		}

		/// <summary>
		/// parse every region to xmlElement and set it in root.
		/// </summary>
		/// <param name="i_xmlDoc"></param>
		/// <param name="i_elmDockRegion"></param>
		/// <param name="i_hasParent"></param>
		internal void SaveAttributes(XmlDocument i_xmlDoc, XmlElement i_elmDockRegion, bool i_hasParent)
		{
			// Nested regions skip dock and tabbed because the parent's element describes where
			// they sit.
			if (!i_hasParent)
			{
				XmlAttribute dock = i_xmlDoc.CreateAttribute("dock");
				// A floating panel is saved with its remembered docked side, so on load it comes
				// back docked.
				if (m_dockPanel.Dock == DockingStyle.Float) 
					dock.Value = GetDockingStyle(m_dockPanel.SavedDock);
				else dock.Value = GetDockingStyle(m_dockPanel.Dock);

				// Fill can only be restored when the panel sits directly on the form. A Fill
				// inside a parent panel cannot be rebuilt and is saved as Bottom.
				if (dock.Value == "Fill")
				{
					if (m_dockPanel.ParentPanel == null && m_dockPanel.SavedParent == null) 
						dock.Value = GetDockingStyle(m_dockPanel.SavedDock); 
					else
					{
						Console.WriteLine("Error: save Dock Region FAIL.");
						dock.Value = "Bottom"; 
					}
				}
				i_elmDockRegion.SetAttributeNode(dock);
				XmlAttribute tabbed = i_xmlDoc.CreateAttribute("tabbed");
				tabbed.Value = (m_tabbed == true) ? "1" : "0";
				i_elmDockRegion.SetAttributeNode(tabbed);
			}
			XmlAttribute width = i_xmlDoc.CreateAttribute("width");
			width.Value = m_dockPanel.Width.ToString();
			i_elmDockRegion.SetAttributeNode(width);
			XmlAttribute height = i_xmlDoc.CreateAttribute("height");
			height.Value = m_dockPanel.Height.ToString();
			i_elmDockRegion.SetAttributeNode(height);
			XmlAttribute floatX = i_xmlDoc.CreateAttribute("floatX");
			// In form style the position is taken from the form view, which must therefore exist.
			if (m_frameStyle == eFrameStyle.kDockableView) 
				floatX.Value = FloatLocation.X.ToString();
			else floatX.Value = m_formView.Location.X.ToString();
			i_elmDockRegion.SetAttributeNode(floatX);
			XmlAttribute floatY = i_xmlDoc.CreateAttribute("floatY");
			if (m_frameStyle == eFrameStyle.kDockableView) 
				floatY.Value = FloatLocation.Y.ToString();
			else floatY.Value = m_formView.Location.Y.ToString();
			i_elmDockRegion.SetAttributeNode(floatY);
			XmlAttribute floatWidth = i_xmlDoc.CreateAttribute("floatWidth");
			floatWidth.Value = m_dockPanel.FloatSize.Width.ToString();
			i_elmDockRegion.SetAttributeNode(floatWidth);
			XmlAttribute floatHeight = i_xmlDoc.CreateAttribute("floatHeight");
			floatHeight.Value = m_dockPanel.FloatSize.Height.ToString();
			i_elmDockRegion.SetAttributeNode(floatHeight);
			XmlAttribute allowDock = i_xmlDoc.CreateAttribute("allowDock");
			allowDock.Value = GetAllowDock(m_allowDock);
			i_elmDockRegion.SetAttributeNode(allowDock);
			XmlAttribute dockButtons = i_xmlDoc.CreateAttribute("dockButtons");
			dockButtons.Value = GetDockButtons(m_dockButtons);
			i_elmDockRegion.SetAttributeNode(dockButtons);

			i_elmDockRegion.SetAttribute("autoHide", (m_autoHide ? "1" : "0") );
		}
		/// <summary>
		/// parse every th_region's child and save it into node.
		/// </summary>
		/// <param name="i_xmlDoc"></param>
		/// <param name="i_elmDockRegion"></param>
		internal void SaveChild(XmlDocument i_xmlDoc, XmlElement i_elmDockRegion)
		{
			if (m_RegionControl != null)
			{
				((FWNavBarControl)m_RegionControl).Save(i_xmlDoc, i_elmDockRegion, true);
			}
			if (m_Panel != null)
			{
				XmlAttribute frameStyle = i_xmlDoc.CreateAttribute("frameStyle");
				frameStyle.Value = (m_frameStyle == eFrameStyle.kDockableView) ? "Dock" : "Form";
				i_elmDockRegion.SetAttributeNode(frameStyle);
				XmlAttribute keepForm = i_xmlDoc.CreateAttribute("keepForm");
				keepForm.Value = (m_keepForm == true) ? "1" : "0";
				i_elmDockRegion.SetAttributeNode(keepForm);
				XmlAttribute activeInMainOnly = i_xmlDoc.CreateAttribute("activeInMainOnly");
				activeInMainOnly.Value = (m_activeInMainOnly == true) ? "1" : "0";
				i_elmDockRegion.SetAttributeNode(activeInMainOnly);
				bool visible;

				// Visibility is read from whichever container currently holds the panel.
				if (m_frameStyle == eFrameStyle.kDockableView) 
					visible = (m_dockPanel.Visibility != DockVisibility.Hidden);
				else
					visible = m_formView.Visible;
				m_Panel.Save(i_xmlDoc, i_elmDockRegion, visible);
			}
		}
		/// <summary>
		/// Update realtime parameters for Dockpanel whill 
		/// be called by mian guventframework for dock region
		/// </summary>
		internal void update()
		{
			// update realtime parameters for Dockpanel.
			if (m_dockPanel != null)
			{
				// This pushes the values cached before the DockPanel existed onto it. Docking and
				// Tabbed are not reapplied here.
				m_dockPanel.Width = m_width;
				m_dockPanel.Height = m_height;
				m_dockPanel.FloatLocation = m_floatLocation;
				m_dockPanel.FloatSize = m_FloatSize;
				m_dockPanel.Text = m_caption;

				AllowDock = m_allowDock;
				DockButtons = m_dockButtons;
			}
		}

		/// <summary>
		/// If we dbclick the label of this dockpanel we'll turn to another style(dockable
		/// or form view)
		/// </summary>
		private void onFormToDoc()
		{
			// The form is hidden and not disposed, so it can be reused. The panel control moves
			// back into the dock container.
			m_formView.Hide();
			m_dockPanel.ControlContainer.Controls.Add(m_Panel.Ctrl);
			// The form's bounds are copied only in the Normal state. A maximized or minimized size
			// would become the float size.
			if (m_formView.WindowState == (int)FormWindowState.Normal)
			{
				m_dockPanel.FloatLocation = m_formView.Location;
				m_dockPanel.FloatSize = m_formView.Size;
			}

			m_frameStyle = eFrameStyle.kDockableView;
			// The saved restore values are written back after Show, in the same order onDockToForm
			// captured them.
			m_dockPanel.Show(); 
			m_dockPanel.SavedTabbed = m_savedTabbed;
			m_dockPanel.SavedDock = m_saveStyle;
			m_dockPanel.SavedIndex = m_savedIndex;
			m_dockPanel.SavedParent = m_savedParent;
		}

		private void OnFormVisibleChanged(object sender, EventArgs e)
		{
			if (m_Panel != null && 
				m_Panel.m_activeParent == this)
				m_Panel.OnVisibleChanged(m_Panel.Ctrl.Visible);
		}

		/// <summary>
		/// convert docking style to form style. first should be dock in framework.
		/// we can't make a floating dock region.
		/// be called by outside region or framework because Show() will do docking.
		/// if i_show, will active the form view.
		/// </summary>
		internal void onDockToForm(bool i_show)
		{
			// A region with child panels does not convert itself. It forwards the conversion to
			// its active child, which must exist, and gives it this region's float bounds.
			if (m_dockPanel.Count == 0) // no child, convert it to form view
			{
				if (m_formView == null)
				{
					// A form view left behind for the same panel is reused, and its bounds become
					// the float bounds.
					if (m_regionManager.m_FormViewList[m_Panel] != null)
					{
						m_formView = (FWFormView)m_regionManager.m_FormViewList[m_Panel];
						m_dockPanel.FloatLocation = m_formView.Location;
						m_dockPanel.FloatSize = m_formView.Size;
					}
					else
					{
						m_formView = new FWFormView();
						m_regionManager.m_FormViewList[m_Panel] = m_formView;
					}
					m_formView.Icon = m_framework.m_icon;
					m_formView.Text = m_caption;
					m_formView.m_onTitleBtn = new CallbackDelegate(onFormToDoc);
					m_formView.VisibleChanged += new EventHandler(this.OnFormVisibleChanged);
				}
				// The restore values are captured before Hide, because onFormToDoc needs them to
				// dock back to the same place.
				m_saveStyle = m_dockPanel.SavedDock;
				m_savedIndex = m_dockPanel.SavedIndex;
				m_savedParent = m_dockPanel.SavedParent;
				m_savedTabbed = m_dockPanel.SavedTabbed;
				
				// child order is important
				m_dockPanel.Hide();
				m_formView.Location = m_dockPanel.FloatLocation;
				m_formView.Size = m_dockPanel.FloatSize;
				// if the form metadock, will be called before panel is assigned
				if (m_Panel != null) m_formView.Controls.Add(m_Panel.Ctrl);
				m_frameStyle = eFrameStyle.kFormView;
				if (i_show) m_formView.Show();
			}
			else // has child, convert a child
			{
				Point floatLocation = m_dockPanel.FloatLocation;
				Size floatSize = m_dockPanel.FloatSize;
				FWDockRegion child = (FWDockRegion)m_dockPanel.ActiveChild.Tag;
				child.onDockToForm(i_show);
				child.m_formView.Location = floatLocation;
				child.m_formView.Size = floatSize;
			}
		}
		/// <summary>
		/// Show Dock region and all ancestors
		/// </summary>
		public void Show()
		{
			if(m_framework.InvokeRequired == true)
			{
				m_framework.Invoke(new Delegate_Show(Show));
			}
			else
			{
				// m_Panel must be set before Show. The panel is moved into this region, and every
				// other parent region of the panel is hidden.
				m_Panel.m_activeParent = this;
				for (int i=0; i<m_Panel.ParentCount(); i++)
				{
					IRegion region = m_Panel.GetParent(i);
					if (region == this)
					{ // this region
						if (m_frameStyle == eFrameStyle.kDockableView)
						{
							if (m_dockPanel != null) 
							{
								m_dockPanel.ControlContainer.Controls.Add(m_Panel.Ctrl);
								Size sz = m_dockPanel.Size;
								// Suppresses OnSize while Show resizes the panel. Otherwise the
								// intermediate sizes would overwrite m_sizePercentage.
								m_enableSizeUpdate = false;
								if (m_autoHide && m_dockPanel.Dock != DockingStyle.Float)
									m_dockPanel.Visibility = DockVisibility.AutoHide;
								else
									m_dockPanel.Visibility = DockVisibility.Visible;
								m_dockPanel.Show();
								if (m_dockPanel.ParentPanel != null)
								{
									// The size is restored from the stored ratios. Example: 0.25
									// of an 800px parent gives 200px. The old tab index is
									// restored too.
									m_dockPanel.Size = new Size(
										(int)(m_dockPanel.ParentPanel.Size.Width * m_sizePercentage[0]),
										(int)(m_dockPanel.ParentPanel.Size.Height * m_sizePercentage[1]));
									m_dockPanel.Index = m_oldIndex;
								}
								m_enableSizeUpdate = true;
								
								// active view
								if (m_Panel != null && m_Panel.m_activeParent == this)
									m_Panel.OnVisibleChanged(true);
							}
						}
						else
						{
							m_formView.Controls.Add(m_Panel.Ctrl);
							m_formView.Show();
						}
					}
					else
					{ // parent region
						region.Hide();
					}
				}
			}
		}
		/// <summary>
		/// store auto hide state
		/// </summary>
		public bool AutoHide
		{
			set 
			{
				m_autoHide = value;
				// A hidden or floating panel only records the flag. It is applied on the next
				// Show.
				if (m_dockPanel.Dock != DockingStyle.Float && m_dockPanel.Visibility != DockVisibility.Hidden) {
					if (m_autoHide)
						m_dockPanel.Visibility = DockVisibility.AutoHide;
					else 
						m_dockPanel.Visibility = DockVisibility.Visible;
				}
			}
			get
			{
				return m_autoHide;
			}
		}
		/// <summary>
		/// update saved panel style
		/// </summary>
		private void updatePanelSavedParams()
		{
			// Only meaningful values are remembered. A null parent, a Float dock and a false
			// tabbed state never overwrite earlier ones, so docking back always has a target.
			if(m_dockPanel.SavedParent!=null)
				m_savedParent = m_dockPanel.SavedParent;
			if(m_dockPanel.SavedDock!=DockingStyle.Float)
				m_savedDock = m_dockPanel.SavedDock;
			if(m_dockPanel.SavedTabbed==true)
				m_savedTabbed = m_dockPanel.SavedTabbed;
		}

		/// <summary>
		/// handle dock or float
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void onDockChanged(object sender, EventArgs e)
		{
			updatePanelSavedParams();
		}
		/// <summary>
		/// Hide DockRegion and all ancestors
		/// </summary>
		public void Hide()
		{
			if(m_framework.InvokeRequired == true)
			{
				m_framework.Invoke(new Delegate_Hide(Hide));
			}
			else
			{
				updatePanelSavedParams();

				if (m_frameStyle == eFrameStyle.kDockableView)
				{
				
					if (m_dockPanel != null) 
					{
						// Exceptions from DevExpress Hide are swallowed and only logged to the
						// console.
						try 
						{
							m_dockPanel.Hide();
						}
						catch
						{
							Console.WriteLine("Error: DockRegion Hide Fail");
						}
					}
				}
				else
				{
					if (m_formView != null) m_formView.Hide();
				}
			}
		}
		
		/// <summary>
		///  get title caption
		/// </summary>
		/// <returns></returns>
		private string getCaption()
		{
			return Caption;
		}
		/// <summary>
		/// set title caption
		/// </summary>
		/// <param name="i_Caption"></param>
		private void setCaption(string i_Caption)
		{
			Caption = i_Caption;
		}
		/// <summary>
		/// get / set title caption
		/// </summary>
		public string Caption
		{
			set 
			{
				if(m_framework.InvokeRequired == true)
				{
					m_framework.Invoke(new Delegate_setCaption(setCaption), new object[] {value});
				}
				else
				{
					m_caption = value;
					if (m_formView != null) m_formView.Text = value;
					if (m_dockPanel != null) m_dockPanel.Text = value;
				}
			}
			get 
			{
				if(m_framework.InvokeRequired == true)
				{
					return (string)(m_framework.Invoke(new Delegate_getCaption(getCaption)));
				}
				else
				{
					return m_caption;
				}
			}
		}
		/// <summary>
		/// switch to dockable style  on menu action
		/// </summary>
		/// <param name="i_command"></param>
		private void OnDocked(ICommand i_command)
		{
			if (m_dockPanel.Dock == DockingStyle.Float)
			{
				// A floating panel is hidden first so that the restored saved parent and side take
				// effect when Show re-docks it.
				Hide();
				if (m_savedParent != null) m_dockPanel.SavedParent = m_savedParent;
				m_dockPanel.SavedDock = m_savedDock;
			}
			// full dock
			m_dockPanel.SavedTabbed = m_savedTabbed;
			Show();
		}
		/// <summary>
		/// switch to floating style on menu action
		/// </summary>
		/// <param name="i_command"></param>
		private void OnFloating(ICommand i_command)
		{
			Show();
			// Auto-hide must be cleared first, because an auto-hidden panel cannot be made
			// floating.
			if (m_dockPanel.Visibility == DockVisibility.AutoHide)
				m_dockPanel.Visibility = DockVisibility.Visible;
			m_dockPanel.MakeFloat();
		}

		/// <summary>
		/// switch to form style on menu action
		/// </summary>
		/// <param name="i_command"></param>
		private void OnForm(ICommand i_command)
		{
			Show();
			// The panel floats before conversion so that onDockToForm takes the current float
			// bounds for the form.
			m_dockPanel.MakeFloat();
			onDockToForm(true);
		}

		/// <summary>
		/// Clear the resource of viewForm, and recreate. as Panel doesn't use formview.
		/// </summary>
		internal void Clear()
		{
			if (m_formView != null) 
			{
				m_formView.m_onTitleBtn = null;
				// check if this form will be shown again later
				if (m_frameStyle != eFrameStyle.kFormView || m_keepForm == false)
				{
					// reassign control
					Control control = new Control();
					m_Panel.Ctrl.Parent = control;
					m_regionManager.m_FormViewList.Remove(m_Panel);
					m_formView.m_onTitleBtn = null;
					m_formView.Dispose();
					m_formView = null;
				}
			}
		}
		/// <summary>
		/// mouse down on switchbutton area, show the docking system...
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(m_dockPanel == null)
				return;
			HitInfo hit = m_dockPanel.GetHitInfo(new Point(e.X, e.Y));
			if (hit.Tab != null) hit.Tab.Show();
		}
		/// <summary>
		/// mouse moves on the switchbutton area, transfer the status and show.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(m_dockPanel == null)
				return;		
			if (m_SwitchButton.Rect.Contains(e.X, e.Y)) m_SwitchButton.Hover = true;
			else m_SwitchButton.Hover = false;
			DrawButtons();
		}
		/// <summary>
		/// mouse up on switchbutton area, dock in. so the tree window will disappear.
		/// mouse up on other area and rightmouse pop out right popmenu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (m_dockPanel != null && e.Button == MouseButtons.Right)
			{
				// A right click on a container shows the menu for its active child. Every parent
				// region of that panel adds its own commands.
				FWDockRegion dock = this;
				DockPanel panel = m_dockPanel.ActiveChild;
				if (panel != null) dock = (FWDockRegion)panel.Tag;
				if (dock.m_Panel != null)
				{
					ICommandPopup popup = m_commandManager.CreateCommandPopup();
					int count = dock.m_Panel.ParentCount();
					for (int i=0; i<count; i++)
					{
						IRegion targetRegion = dock.m_Panel.GetParent(i);
						if (targetRegion is IRegionPopup)
							((IRegionPopup)targetRegion).OnPopupMenu(popup);
					}
					Point p = m_dockPanel.PointToScreen(new Point(e.X, e.Y));
					((FWCommandPopup)popup).ShowPopup(p);
				}
			}
			else if (m_dockPanel.Dock == DockingStyle.Float)
			{
				// Releasing the mouse on the floating switch button converts the panel to form
				// view.
				if (m_SwitchButton.Rect.Contains(e.X, e.Y))
				{
					m_SwitchButton.Hover = false;
					onDockToForm(true);
				}
			}
		}

		/// <summary>
		/// Notification interface for popup menus
		/// This will be called when popup the dock region popup menu.
		/// </summary>
		/// <param name="i_popupMenu"></param>
		public void OnPopupMenu(ICommandPopup i_popupMenu)
		{
			if(m_framework.InvokeRequired == true)
			{
				m_framework.Invoke(new Delegate_OnPopupMenu(OnPopupMenu), new object[] {i_popupMenu});
			}
			else
			{
				// show all menus
				if (m_dockPanel.Visibility == DockVisibility.Hidden ||
					(m_dockPanel.Visibility != DockVisibility.Hidden && m_dockPanel.Dock == DockingStyle.Float))
				{
					ICommand command = m_commandManager.CreateCommand("Framework.Command.Docked");
					command.Text = "Docked";
					command.SetOnCommand(m_frameworkId , new OnCommandEvent(OnDocked));
					i_popupMenu.Add(command);
				}
				if (m_dockPanel.Visibility == DockVisibility.Hidden ||
					(m_dockPanel.Visibility != DockVisibility.Hidden && m_dockPanel.Dock != DockingStyle.Float))
				{
					ICommand command = m_commandManager.CreateCommand("Framework.Command.Floating");
					command.Text = "Floating";
					command.SetOnCommand(m_frameworkId , new OnCommandEvent(OnFloating));
					i_popupMenu.Add(command);
				}
				ICommand command3 = m_commandManager.CreateCommand("Framework.Command.Form");
				command3.Text = "Form";
				command3.SetOnCommand(m_frameworkId , new OnCommandEvent(OnForm));
				i_popupMenu.Add(command3);
			}
			
		}
		/// <summary>
		/// map wrapper
		/// </summary>
		/// <param name="i_module"></param>
		/// <param name="i_wrapperObj"></param>
		public void SetWrapperObj(IModule i_module, IntPtr i_wrapperObj)
		{
			if(m_framework.InvokeRequired == true)
			{
				m_framework.Invoke(new Delegate_SetWrapperObj(SetWrapperObj), new object[] {i_module, i_wrapperObj});
			}
			else
				m_wrapperMap[i_module] = i_wrapperObj;
		}
		/// <summary>
		/// get wrapper
		/// </summary>
		/// <param name="i_module"></param>
		/// <returns></returns>
		public IntPtr GetWrapperObj(IModule i_module)
		{
			if(m_framework.InvokeRequired == true)
			{
				return (IntPtr)(m_framework.Invoke(new Delegate_GetWrapperObj(GetWrapperObj), new object[] {i_module}));
			}
			else
			{
				// An unknown or unmapped module returns IntPtr.Zero.
				if (m_wrapperMap[i_module] == null) 
					return IntPtr.Zero;
				else
					return (IntPtr)m_wrapperMap[i_module];
			}
		}
		/// <summary>
		/// handle end docking
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnEndDocking(object sender, EndDockingEventArgs e)
		{
			if (e.Canceled) return;
			// Panels dropped two or more levels deep are forced to float, which limits nesting to
			// one level.
			if (e.Panel.DockLevel >= 2)
			{
				e.Panel.DockTo(DockingStyle.Float);
			}
		}
	}
}
