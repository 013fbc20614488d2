/*
 * Manages a left-docked DevExpress navigation pane whose groups act as navigation buttons, and
 * lets a button be torn off into its own GuiForm, dragged between bars, docked back into the
 * master form or switched to. Public members called off the UI thread re-enter themselves through
 * Invoke, using the private delegate types. Mouse down arms a drag on the active tear-off group,
 * mouse move starts DoDragDrop once the pointer leaves it, and a drop or a context-menu command
 * hands the move to the static dragDrop. Both dragDrop and TearOff build a fresh group in the
 * target bar, copy the old group's state and panel into it, then remove the old group. Load and
 * Save read and write the NavBarRegion XML element.
 */
using System;
using System.Collections;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;

using guiFramework.shared.framework;
using guiFramework.shared.module;


namespace guiFramework
{
	public class FWNavBarControl : DevExpress.XtraNavBar.NavBarControl, INavBarRegion
	{	 
		#region Delegates	 
			
		/// <summary>
		/// Each delegate type matches the signature of the method it wraps, so Invoke can call that
		/// method again on the UI thread.
		/// </summary>
		private delegate void Delegate_AddNavButton(INavButton i_navButton);

 		private delegate INavButton Delegate_CreateNavButton();

	    private delegate ArrayList Delegate_GetNavButtons();

 		private delegate IntPtr Delegate_GetWrapperObj(IModule i_module); 	  

		private delegate void Delegate_RemoveNavButton(INavButton i_navButton);	 
  
		private delegate void Delegate_SelectNavButton(INavButton i_navButton);
		
		private delegate void Delegate_SetWrapperObj(IModule i_module, IntPtr  i_wrapperObj);
		 		 
		private delegate IRegion Delegate_getActiveParent();

		private delegate IGuiForm Delegate_getParentGuiForm();			  
				  
		#endregion	 
	   
		#region Data

		/// <summary>
		/// Name of the element Save writes for this region; Load expects NavBarButton children
		/// inside it.
		/// </summary>
		internal const string			XML_TAG_NAVBARREGION = "NavBarRegion";

 		/// <summary>
 		/// Owning framework form, which supplies the command manager, the master form, the list of
 		/// GuiForms, the view manager and the paint style.
 		/// </summary>
 		private GuiFrameworkForm 		m_framework;
	   					   
		/// <summary>
		/// Group armed for dragging by OnMouseDown; it is cleared when a drag starts and on every
		/// mouse up.
		/// </summary>
		private FWNavBarGroup			m_DropButton = null;
		/// <summary>
		/// While true, OnNavBarGroupActivated returns without calling the group's callback; TearOff
		/// sets it around its own ActiveGroup change.
		/// </summary>
		private bool					m_disableButtonChangedEvent = false;
  
	    /// <summary>
	    /// Region that currently holds this bar; SetActiveParent sets it and ActiveParent reads it.
	    /// </summary>
	    internal IRegion				m_activeParent; 

		/// <summary>
		/// Maps IModule keys to pointer values; a missing key reads back as zero in GetWrapperObj.
		/// </summary>
		private Hashtable				m_wrapperMap = new Hashtable(); 
		  
		#endregion
	   		 
		#region Ctor
		/// <summary>
		/// Allows only group reordering by drag, and wires the mouse, double-click, drop and
		/// activation handlers that drive tear-off and moving.
		/// </summary>
		public FWNavBarControl(GuiFrameworkForm i_framework) 
		{
			m_framework = i_framework;

			// 
			// NavBarControl
			// 
			this.Name = "NavBarControl";
			this.Dock = System.Windows.Forms.DockStyle.Left;
			this.NavigationPaneGroupClientHeight = 40;
			this.PaintStyleKind = NavBarViewKind.NavigationPane;
			this.TabIndex = 0;
			this.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.MoveGroups;
			// 
			// Events
			//
 
			this.ActiveGroupChanged += new NavBarGroupEventHandler(this.OnNavBarGroupActivated);			 
			this.MouseDown += new MouseEventHandler(this.OnMouseDown);
			this.MouseMove += new MouseEventHandler(this.OnMouseMove);
			this.MouseUp += new MouseEventHandler(this.OnMouseUp);
			this.DoubleClick += new EventHandler(this.OnDoubleClick);
			this.DragDrop += new DragEventHandler(this.OnDragDrop);
			            
            //
            // update the paint style
            //
            this.LookAndFeel.UseDefaultLookAndFeel = (m_framework.PaintStyleName == "Default");
		}
	
	    #endregion
		#region Props
		/// <summary>
		/// Returns the bar's top-level form as IGuiForm, or null if that form is not one. Off the
		/// UI thread, getParentGuiForm is invoked so the property is read again on the UI thread.
		/// </summary>
		public IGuiForm ParentGuiForm
		{
			get
			{
				if (InvokeRequired)
					return Invoke(new Delegate_getParentGuiForm(getParentGuiForm)) as IGuiForm;
				else
					return TopLevelControl as IGuiForm;
			}
		}
	  
		private IGuiForm getParentGuiForm()
		{
			return ParentGuiForm;
		}			   

		/// <summary>
		/// Same marshalling as ParentGuiForm, returning m_activeParent.
		/// </summary>
		public IRegion ActiveParent
		{
			get
			{
				if (InvokeRequired)
					return Invoke(new Delegate_getActiveParent(getActiveParent)) as IRegion;
				else
					return m_activeParent;
			}
		}
	
	    private IRegion getActiveParent()
		{
			return ActiveParent;
		}						 
     
        #endregion
		#region IRegion impl
		public void Show()
		{
		 
		}

		public void Hide()
		{
		}
		#endregion
		#region INavBarRegion impl
		  
		/// <summary>
		/// Creates a group bound to this bar but does not add it; callers add it with AddNavButton
		/// or InsertNavButton.
		/// </summary>
		public INavButton CreateNavButton()
		{
			if (InvokeRequired)
				return Invoke(new Delegate_CreateNavButton(CreateNavButton)) as INavButton;
			else
				return new FWNavBarGroup(m_framework, this);
		}

		/// <summary>
		/// Setting ActiveGroup raises ActiveGroupChanged, so the button's callback runs unless
		/// m_disableButtonChangedEvent is set; a button that is not a NavBarGroup becomes null.
		/// </summary>
		public void SelectNavButton(INavButton i_navButton)
		{
			if (InvokeRequired)
				Invoke(new Delegate_SelectNavButton(SelectNavButton), new object[]{i_navButton});
			else
				ActiveGroup = i_navButton as NavBarGroup; 		 
		}

		/// <summary>
		/// The cast throws for anything but an FWNavBarGroup. The group's ControlContainer must
		/// also be added to Controls for its panel to be hosted in the bar.
		/// </summary>
		public void AddNavButton(INavButton i_navButton)
		{
			if (InvokeRequired)
				Invoke(new Delegate_AddNavButton(AddNavButton), new object[]{i_navButton});
			else
			{
				FWNavBarGroup navBarGroup = (FWNavBarGroup) i_navButton;
				this.Groups.Add(navBarGroup);
				this.Controls.Add(navBarGroup.ControlContainer);
			}
		}

		/// <summary>
		/// Copies Groups into a new ArrayList, so callers can change the result without affecting
		/// the bar.
		/// </summary>
		public ArrayList GetNavButtons()
		{				
			if (InvokeRequired)
				return Invoke(new Delegate_GetNavButtons(GetNavButtons), new object[]{}) as ArrayList;
			else
			{   
				ArrayList navBarGroups = new ArrayList();
				foreach (INavButton navBarGroup in Groups)
					navBarGroups.Add(navBarGroup);
 			 
				return navBarGroups;
			}
		}
		#endregion
	  
		#region Event Handlers
		/// <summary>
		/// Arms a drag only for a left press inside the already active tear-off group, and only
		/// when the bar is on a secondary form or holds more than one group. As a result, the
		/// master form's single remaining button is never dragged.
		/// </summary>
		private void OnMouseDown(object sender, MouseEventArgs e) 
		{
			if (e.Button == MouseButtons.Left)
			{		  		  
				if (m_framework.m_masterGuiForm != ParentGuiForm || Groups.Count > 1)
				{
					FWNavBarGroup group = CalcHitInfo(new Point(e.X, e.Y)).Group as FWNavBarGroup; 
				 		
					if (ActiveGroup == group && group.m_tearOff && CalcHitInfo(new Point(e.X, e.Y)).InGroup)
						m_DropButton = ActiveGroup as FWNavBarGroup; 		 
				}
			}
	   }
	  
		/// <summary>
		/// Starts a move drag carrying the armed group once the pointer is over another group or
		/// over none. m_DropButton is cleared afterwards, so one press starts at most one drag.
		/// </summary>
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && m_DropButton != null)
			{
				NavBarGroup group = CalcHitInfo(new Point(e.X, e.Y)).Group; 
				   
				if (group != m_DropButton) 
				{
					DoDragDrop(m_DropButton, DragDropEffects.Move); 
					m_DropButton = null; 
				}	 
			}
		}
	  
		/// <summary>
		/// A right click on the active group builds and shows a context menu; a right click on any
		/// other group only activates that group.
		/// </summary>
		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			m_DropButton = null; 
			
			if (e.Button == MouseButtons.Right)
			{								 
				FWNavBarGroup group = CalcHitInfo(new Point(e.X, e.Y)).Group as FWNavBarGroup;  			  

				if (ActiveGroup == group)
				{
					FWCommandPopup commandPopup = ParentGuiForm.GetFormCommandManager().CreateCommandPopup() as FWCommandPopup;
													 				   
					// Tear-off is offered only for tear-off groups and only while another group
					// would remain in this bar.
					if (group.m_tearOff && Groups.Count > 1)
					{					   
						ICommand	tearOffCommand = m_framework.GetCommandManager().CreateCommand("Framework.CommandPopup.TearOff");							   
									tearOffCommand.Text = "Open in new window";
									tearOffCommand.SetOnCommand(m_framework.Id, new OnCommandEvent(OnTearOff));
						commandPopup.Add(tearOffCommand);
					} 					   
					
					// On the master form, the menu lists every button of every other form under
					// Bring back and Switch to; on any other form it offers only Dock to main
					// window.
					if (ParentGuiForm == m_framework.m_masterGuiForm)
					{
						ICommandGroup	bringBackCommands = m_framework.GetCommandManager().CreateCommandGroup("Framework.CommandGroup.BringBack"); 
						ICommandGroup	switchToCommands = m_framework.GetCommandManager().CreateCommandGroup("Framework.CommandGroup.SwitchTo"); 										   											   
						// Both groups are emptied before they are refilled with the current
						// buttons.
						bringBackCommands.RemoveAll();
						switchToCommands.RemoveAll();
										
						bringBackCommands.Text = "Bring back";
						switchToCommands.Text = "Switch to";	   

						// Both submenus are enabled only when m_guiForms holds more than one form.
						bringBackCommands.Enabled = m_framework.m_guiForms.Count > 1;
						switchToCommands.Enabled = m_framework.m_guiForms.Count > 1;
	  				  	  											 
						foreach (GuiForm guiForm in m_framework.m_guiForms)				
						{			
							if (guiForm != m_framework.m_masterGuiForm)   
							{		
								foreach (FWNavBarGroup navButton in guiForm.m_regionManager.m_navBarRegion.Groups)
								{
									// Command ids append the caption, so two buttons with equal
									// captions get the same id. Tag carries the button itself for
									// the handler.
									ICommand bringBackCommand = m_framework.GetCommandManager().CreateCommand("Framework.Command.BringBack" + navButton.Caption);
									ICommand switchToCommand = m_framework.GetCommandManager().CreateCommand("Framework.Command.SwitchTo" + navButton.Caption);
									
									bringBackCommand.Tag = navButton;    
									switchToCommand.Tag = navButton;     

									bringBackCommand.Text = navButton.Caption;
									switchToCommand.Text = navButton.Caption;
									  
									bringBackCommand.SetOnCommand(m_framework.Id, new OnCommandEvent(OnBringBack));
									switchToCommand.SetOnCommand(m_framework.Id, new OnCommandEvent(OnSwitchTo));			  		 

									bringBackCommands.Add(bringBackCommand);
									switchToCommands.Add(switchToCommand);		  
								}		   						  
							}
						}
		
						commandPopup.Add(bringBackCommands);
						commandPopup.Add(switchToCommands);
					}
					else
					{
						ICommand placeBackCommand = m_framework.GetCommandManager().CreateCommand("Framework.CommandPopup.PlaceBack");				  
								 // The tag is this bar's active group, which is the group that was
								 // right-clicked.
								 placeBackCommand.Tag = ActiveGroup;   
								 placeBackCommand.Text = "Dock to main window"; 
								 placeBackCommand.SetOnCommand(m_framework.Id, new OnCommandEvent(OnPlaceBack));
						commandPopup.Add(placeBackCommand);
					}
				
					// The mouse point is in client coordinates, while the popup is placed in
					// screen coordinates.
					Point screen = PointToScreen(new Point(e.X, e.Y));
					commandPopup.ShowPopup(screen);				   			
				}
				else if (group != null)
					ActiveGroup = group; 									
			}
		}	
		
		/// <summary>
		/// Acts on the active group of the framework's active GuiForm, which is not necessarily
		/// this bar.
		/// </summary>
		void OnTearOff(ICommand i_command)
		{
			TearOff(m_framework);
		}
	  
		/// <summary>
		/// Moves the tagged group into the master form's bar, right after that bar's last group.
		/// </summary>
		void OnPlaceBack(ICommand i_command)
		{
 			FWNavBarGroup dragButton = i_command.Tag as FWNavBarGroup; 
		   
			FWNavBarControl navBarCtrl = m_framework.m_masterGuiForm.m_regionManager.m_navBarRegion;
				   
			FWNavBarGroup dropButton = navBarCtrl.Groups[navBarCtrl.Groups.Count-1] as FWNavBarGroup;
		   
			dragDrop(dragButton, dropButton);	
		}
		
		private void OnDoubleClick(object sender, EventArgs e)
		{
			TearOff(m_framework); 		
		}
	  
		/// <summary>
		/// The drop target is the group under the cursor, else this bar's last group; a drop onto
		/// an empty bar does nothing.
		/// </summary>
		private void OnDragDrop(object sender, DragEventArgs e)
		{
			FWNavBarGroup dragButton = e.Data.GetData(typeof(FWNavBarGroup)) as FWNavBarGroup;
			// MousePosition is in screen coordinates, so it is converted before the hit test.
			FWNavBarGroup dropButton = CalcHitInfo(PointToClient(MousePosition)).Group as FWNavBarGroup;
			if (dropButton == null && Groups.Count > 0)
				dropButton = Groups[Groups.Count-1] as FWNavBarGroup;
			
			if (dropButton != null)
				dragDrop(dragButton, dropButton); 
	    }

		/// <summary>
		/// Moves a group to the drop group's bar by creating a new group there, copying the old
		/// group's state and panel into it, and removing the old group; the source form closes if
		/// left empty. Example: dragging A from source A,B,C onto target group Y at index 2 makes B
		/// active in the source, inserts the copy at index 3, removes A and activates the copy.
		/// </summary>
		private static void dragDrop(FWNavBarGroup i_dragButton, FWNavBarGroup i_dropButton)
		{	  
			if (i_dragButton != null)
			{		  					  			
				string dragPanelId = i_dragButton.m_panel.Id; 
			 										 
				GuiForm  dragGuiForm = i_dragButton.ParentGuiForm as GuiForm;
				GuiForm  dropGuiForm = i_dropButton.ParentGuiForm as GuiForm;
				 				
				// The source form's SaveMode runs before anything is moved.
				dragGuiForm.SaveMode();          
			   
				FWNavBarControl dragNavBarCtrl = i_dragButton.ActiveParent as FWNavBarControl;
				FWNavBarControl dropNavBarCtrl = i_dropButton.ActiveParent as FWNavBarControl;
		  
				if (dragNavBarCtrl != null)
				{
					// Another group is activated before removal, so the dragged group is no longer
					// active in the source bar: the second group if the dragged one is first,
					// otherwise the first.
					if (dragNavBarCtrl.Groups.Count > 1)  //one button must always be displayed
					{
						if (i_dragButton == dragNavBarCtrl.Groups[0])
							dragNavBarCtrl.ActiveGroup = dragNavBarCtrl.Groups[1]; 
						else
							dragNavBarCtrl.ActiveGroup = dragNavBarCtrl.Groups[0];
					}
			   
					FWNavBarGroup newGroup = dropNavBarCtrl.CreateNavButton() as FWNavBarGroup;
 
					// dropPos stays -1 when the drop group is not found in the drop bar, and the
					// copy is then appended.
					int dropPos = - 1;
					if (i_dropButton != null)
					{
						for (int n=0; n < dropNavBarCtrl.Groups.Count; n++)
							if (dropNavBarCtrl.Groups[n] == i_dropButton)
							{
								dropPos = n;
								break;
							}
					}
					if (dropPos == -1)
						dropNavBarCtrl.AddNavButton(newGroup); 
					else
						dropNavBarCtrl.InsertNavButton(dropPos + 1, newGroup);

					newGroup.ImageId = i_dragButton.ImageId;
					newGroup.Caption = i_dragButton.Caption; 
					newGroup.m_tearOff = i_dragButton.m_tearOff;  
					// The map is shared by reference, so values stored through the old group stay
					// visible through the new one.
					newGroup.m_wrapperMap = i_dragButton.m_wrapperMap; 
					newGroup.m_ActiveButtonChanged = i_dragButton.m_ActiveButtonChanged;
					// The fresh group has no panel yet, so SetChild attaches it; adding the
					// panel's control to the new container takes it out of the old one.
					newGroup.SetChild(i_dragButton.m_panel, true);
					// Records the source form so that a later TearOff of this group targets it.
					newGroup.m_savedGuiForm = dragGuiForm;
					 			
					dragNavBarCtrl.RemoveNavButton(i_dragButton);
				  
					if (dragNavBarCtrl.Groups.Count == 0)			   
						dragGuiForm.Close();
      
					// Selecting the new group raises activation, which runs the copied callback.
					dropNavBarCtrl.SelectNavButton(newGroup); 				
				}			
			}	  
		}
		  
	    /// <summary>
	    /// Moves the active group of the active form into another form. The target is the group's
	    /// saved form when that differs from the current form; otherwise it is a new form 40 pixels
	    /// right and down from the current one, with the same size, caption and a cloned layout
	    /// map. Nothing happens unless the group allows tear-off and its bar has more than one
	    /// group.
	    /// </summary>
	    private static void TearOff(GuiFrameworkForm i_framework)
	    {
			GuiForm guiForm = i_framework.GetActiveGuiForm() as GuiForm;
		    FWNavBarControl localNavBarCtrl = guiForm.GetRegionManager().GetNavBarRegion() as FWNavBarControl;
		    FWNavBarGroup navButton = localNavBarCtrl.ActiveGroup as FWNavBarGroup;
	
			if (navButton.m_tearOff && localNavBarCtrl.Groups.Count > 1)  
            {
				if (localNavBarCtrl.Groups[0] == navButton)
					localNavBarCtrl.ActiveGroup = localNavBarCtrl.Groups[1]; 
				else
					localNavBarCtrl.ActiveGroup = localNavBarCtrl.Groups[0];	   
			   			 
				GuiForm newGuiForm = navButton.m_savedGuiForm;
						
				if (newGuiForm == null || newGuiForm == guiForm)
				{
					newGuiForm = i_framework.CreateGuiForm() as GuiForm;    
					newGuiForm.Show();			
					newGuiForm.Icon = i_framework.m_subFormIcon;
					// Hashtable.Clone is shallow, so the two forms share the layout values but not
					// the table.
					newGuiForm.m_layoutXmlMap = guiForm.m_layoutXmlMap.Clone() as Hashtable;												
                    newGuiForm.Location = new System.Drawing.Point(guiForm.Location.X + 40, guiForm.Location.Y + 40);
					newGuiForm.Size = guiForm.Size; 
					newGuiForm.MinimumSize = guiForm.MinimumSize; 
					newGuiForm.Caption = guiForm.Caption; 				 
				}
				else
				{
					// A reused saved form is shown again and added back to m_guiForms.
					newGuiForm.Show();
					i_framework.m_guiForms.Add(newGuiForm); 
				}

				FWNavBarControl newNavBarCtrl = newGuiForm.GetRegionManager().GetNavBarRegion() as FWNavBarControl;
				FWNavBarGroup newGroup = newNavBarCtrl.CreateNavButton() as FWNavBarGroup;
				newNavBarCtrl.AddNavButton(newGroup);
				newGroup.ImageId = navButton.ImageId;
				newGroup.Caption = navButton.Caption; 
				newGroup.m_tearOff = navButton.m_tearOff;  
				newGroup.m_ActiveButtonChanged = navButton.m_ActiveButtonChanged;
				newGroup.m_wrapperMap = navButton.m_wrapperMap; 
				newGroup.SetChild(navButton.m_panel, true);
				newGroup.m_savedGuiForm = newGuiForm;
				 			
				localNavBarCtrl.RemoveNavButton(navButton);
         
				// The bar is parented to the new form first, so the callback sees that form as the
				// bar's top-level form.
				if(newGroup.m_ActiveButtonChanged != null)
				{
					newNavBarCtrl.Parent = newGuiForm;
					newGroup.m_ActiveButtonChanged(newGroup);
				}                 
         
				newGuiForm.m_statMode = newGuiForm.m_currentMode;
				// Suppresses OnNavBarGroupActivated, since the callback has already run above.
				newNavBarCtrl.m_disableButtonChangedEvent = true;  

				newNavBarCtrl.ActiveGroup = newGroup;

				newNavBarCtrl.m_disableButtonChangedEvent = false;

                //
                // update the paint style
                //
                newNavBarCtrl.LookAndFeel.UseDefaultLookAndFeel = (i_framework.PaintStyleName == "Default");
            }					      
		} 
			   
		/// <summary>
		/// Runs the activated group's callback. Every group is assumed to be an FWNavBarGroup; any
		/// exception is written to the console and rethrown.
		/// </summary>
		void OnNavBarGroupActivated(object sender, NavBarGroupEventArgs e)
		{				
		  try
		  {
			if (m_disableButtonChangedEvent) 
				return; 
				
			NavButtonEventHandler actButtonChanged = ((FWNavBarGroup) e.Group).m_ActiveButtonChanged;

			if (actButtonChanged != null)
				actButtonChanged((FWNavBarGroup) e.Group);	 
		  }
		  catch
		  {
			System.Console.WriteLine("exception when switching modes");
			throw;
		  }
		  finally
		  {} 
		}

		/// <summary>
		/// Moves the tagged group into this bar, placed right after this bar's active group.
		/// </summary>
		void OnBringBack(ICommand i_command) 
		{
		   FWNavBarGroup dragButton = i_command.Tag as FWNavBarGroup; 
		   FWNavBarGroup dropButton = ActiveGroup as FWNavBarGroup; 	
		   
		   dragDrop(dragButton, dropButton);		
		}
	  
		/// <summary>
		/// Restores the form holding the tagged group and brings it to the front.
		/// </summary>
		void OnSwitchTo(ICommand i_command) 
		{
		   FWNavBarGroup button= i_command.Tag as FWNavBarGroup;
			     
		   GuiForm guiForm = button.ParentGuiForm as GuiForm;
		   
		   guiForm.WindowState = FormWindowState.Normal; 
		   guiForm.Activate();   						  	
		}
	  
		#endregion
		#region Save + load
	  	 
		/// <summary>
		/// Builds a group from each NavBarButton child. A loaded group whose panel id matches an
		/// existing group replaces it, and the group active before loading is restored by looking
		/// up its panel's current parent, since that group may have been replaced.
		/// </summary>
		internal void Load(XmlElement i_xmlElement)
		{
			string lastActPanelId = null; 
								 
			if (ActiveGroup != null)
				lastActPanelId = (ActiveGroup as FWNavBarGroup).m_panel.Id;
						   
			for (XmlNode node= i_xmlElement.FirstChild; node != null; node = node.NextSibling)		
			{									
				 if (node.NodeType == XmlNodeType.Element)
				 {
					 XmlElement elm = (XmlElement) node; 
						
					 if (elm.Name == FWNavBarGroup.XML_TAG_NAVBARBUTTON)
					 {
						 FWNavBarGroup group = (FWNavBarGroup) CreateNavButton();
									   group.Load((XmlElement) node); 
					  
									 // The loop ends right after a removal, so at most one
									 // existing group is replaced per loaded button and Groups is
									 // not enumerated after it changes.
									 foreach (FWNavBarGroup navBarGroup in Groups)
										if (navBarGroup.m_panel.Id == group.m_panel.Id)
										{  
											RemoveNavButton(navBarGroup);
													
											break;
										}
						 AddNavButton(group);
					 }
				 }
			}

			if(lastActPanelId != null)
				ActiveGroup = m_framework.m_ViewManager.GetPanel(lastActPanelId).ActiveParent as NavBarGroup; 
		}
	  
		/// <summary>
		/// Always appends a NavBarRegion element. With i_onlyHeader the element stays empty;
		/// otherwise each group appends its NavBarButton child in display order.
		/// </summary>
		internal void Save(XmlDocument i_xmlDoc, XmlNode i_nodeRegion, bool i_onlyHeader)
		{
			XmlElement elmNavBar = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_NAVBARREGION, "");
	   
					   i_nodeRegion.AppendChild(elmNavBar); 
					  
					   if (i_onlyHeader) 
						 return; 
	     
			foreach(FWNavBarGroup group in Groups)
				group.Save(i_xmlDoc, elmNavBar);  
		} 

		#endregion
	  
		/// <summary>
		/// Like AddNavButton but at a given index, and without marshalling, so it runs on the
		/// calling thread.
		/// </summary>
		internal void InsertNavButton(int i_index, INavButton i_navButton)
		{
			FWNavBarGroup navBarGroup = (FWNavBarGroup) i_navButton;
			this.Groups.Insert(i_index, navBarGroup);
			this.Controls.Add(navBarGroup.ControlContainer);
		}
	  
		/// <summary>
		/// Takes the group's container out of Controls, then removes the group.
		/// </summary>
		internal void RemoveNavButton(INavButton i_navButton)
		{
			if (InvokeRequired)
				Invoke(new Delegate_RemoveNavButton(RemoveNavButton), new object[]{i_navButton});
			else
			{
				FWNavBarGroup navBarGroup = (FWNavBarGroup) i_navButton;
				this.Controls.Remove(navBarGroup.ControlContainer);
				this.Groups.Remove(navBarGroup);
			}
		}

		internal void SetActiveParent(IRegion i_parent)
		{
			m_activeParent = i_parent; 
		}

		/// <summary>
		/// Marshals through the framework form's Invoke rather than this control's own.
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
     }     
}
