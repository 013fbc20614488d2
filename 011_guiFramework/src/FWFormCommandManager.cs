/*
 * Builds the menu bar, the status bar and the toolbars of one GuiForm on top of a DevExpress
 * BarManager, hands modules command containers, groups and popups, and writes the layout to XML
 * and reads it back. The public entry points check InvokeRequired on the framework form and run
 * themselves again through Invoke, so bars and maps are only changed on the form's UI thread.
 * LoadBars walks a Bars element and passes each child to LoadToolbar, LoadStatusbar or
 * LoadCommands. These get their bars from GetToolBar, GetStatusBar and GetMenuBar and fill them
 * recursively. Save and SaveCommands write the same element and attribute names that the loaders
 * read, so a saved layout can be loaded again. Groups and containers are cached by id in one
 * shared map, the menu and status bars are created on first request, and ClearAll drops them.
 */
using System;
using System.Collections;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using System.Drawing;
using guiFramework.shared.framework;
using guiFramework.shared.module;
using System.Windows.Forms;

namespace guiFramework
{
    /// <summary>
    /// One instance serves one GuiForm. It is the BarManager for that form and also the
    /// IFormCommandManager that modules call.
    /// </summary>
    public class FWFormCommandManager : DevExpress.XtraBars.BarManager, guiFramework.shared.framework.IFormCommandManager
	{
		/// <summary>
		/// The owning framework form. It is used for thread checks through InvokeRequired and
		/// Invoke, for the initializing flag, the image lists, the view manager and the global bar
		/// manager that creates commands.
		/// </summary>
		private GuiFrameworkForm m_framework;

		private GuiForm m_guiForm;
		/// <summary>
		/// Keyed by id and shared by command containers and command groups, so a container and a
		/// group with the same id compete for one entry.
		/// </summary>
		private Hashtable m_commandGroupMap = new Hashtable();
		/// <summary>
		/// Created on the first GetMenuBar call and set back to null by ClearAll, so the next call
		/// builds a fresh menu bar.
		/// </summary>
		internal FWBar m_MenuBar = null;
		public FWBar m_StatusBar = null;
		/// <summary>
		/// Next dock column for toolbars requested through the public GetToolBar. It is increased
		/// on every such call, whether or not a bar is found or created.
		/// </summary>
		private int m_barCol = 0;
		private DevExpress.XtraBars.BarDockControl m_barDockControlTop = new DevExpress.XtraBars.BarDockControl();
		private DevExpress.XtraBars.BarDockControl m_barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
		private DevExpress.XtraBars.BarDockControl m_barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
		private DevExpress.XtraBars.BarDockControl m_barDockControlRight = new DevExpress.XtraBars.BarDockControl();
		/// <summary>
		/// Name of the element that Save creates under the layout node. Its children are MenuBar,
		/// StatusBar and Toolbar, the same names that LoadBars dispatches on.
		/// </summary>
		internal const string XML_TAG_BARS = "Bars";

		/// <summary>
		/// Maps each IModule to the native pointer registered through SetWrapperObj.
		/// </summary>
		private Hashtable m_wrapperMap= new Hashtable();

		/// <summary>
		/// The four dock controls are added both to the form's Controls and to this manager's
		/// DockControls, because bars can only dock on edges that the manager owns. End users
		/// cannot customize the bars.
		/// </summary>
		public FWFormCommandManager(GuiFrameworkForm i_framework, GuiForm i_guiForm, DevExpress.XtraBars.Docking.DockManager i_dockManager)
		{
			m_framework = i_framework;
			m_guiForm = i_guiForm;

			i_guiForm.Controls.Add(m_barDockControlLeft);
			i_guiForm.Controls.Add(m_barDockControlRight);
			i_guiForm.Controls.Add(m_barDockControlBottom);
			i_guiForm.Controls.Add(m_barDockControlTop);

			this.DockControls.Add(m_barDockControlTop);
			this.DockControls.Add(m_barDockControlBottom);
			this.DockControls.Add(m_barDockControlLeft);
			this.DockControls.Add(m_barDockControlRight);
			this.AllowCustomization = false;

			// set small and big image lists			
			this.Images = m_framework.m_ImageManager.m_SmallImageList;
			this.LargeImages = m_framework.m_ImageManager.m_LargeImageList;
			this.DockManager = i_dockManager;
			this.Form = i_guiForm;
			// Item ids are numbered from zero for this manager.
			this.MaxItemId = 0;

			// The form's activation events drive the auto-hide behaviour of the toolbars, see
			// onActivated and onDeactivate.
			m_guiForm.Activated += new System.EventHandler(this.onActivated);
			m_guiForm.Deactivate += new System.EventHandler(this.onDeactivate);
		}

		/// <summary>
		/// Calls update on every bar that is an FWBar and skips any other bar type in the
		/// collection.
		/// </summary>
		internal void update()
		{
			IEnumerator ie = this.Bars.GetEnumerator();

			while(ie.MoveNext())
			{
				FWBar bar = ie.Current as FWBar;

				if (bar != null)
					bar.update();
			}
		}

		/// <summary>
		/// Calls from another thread are run again synchronously on the UI thread with the same id.
		/// On the UI thread an existing container for the id is returned, and otherwise a new one
		/// is created and cached, so repeated calls with one id share one container.
		/// </summary>
		public ICommandContainer CreateCommandContainer(string i_Id)
		{
			if (m_framework.InvokeRequired)
				return (ICommandContainer) m_framework.Invoke(new Delegate_CreateCommandContainer(CreateCommandContainer),
					new object[] { i_Id });

			FWCommandContainer command = (FWCommandContainer) m_commandGroupMap[i_Id];
			if (command == null)
			{
				command = new FWCommandContainer(m_framework, this, i_Id);
				m_commandGroupMap[i_Id] = command;
			}
			return command;
		}

		/// <summary>
		/// Works like CreateCommandContainer, but the lookup uses "as". An id that is already
		/// mapped to something other than a group therefore gets a new group, and the new group
		/// replaces that entry in the map.
		/// </summary>
		public ICommandGroup CreateCommandGroup(string i_Id)
		{
			if (m_framework.InvokeRequired)
				return (ICommandGroup) m_framework.Invoke(new Delegate_CreateCommandGroup(CreateCommandGroup),
				    new object[] { i_Id });

			FWCommandGroup command = m_commandGroupMap[i_Id] as FWCommandGroup;
			if (command == null)
			{
				command = new FWCommandGroup(m_framework, this, i_Id);
				m_commandGroupMap[i_Id] = command;
			}
			return command;
		}

		/// <summary>
		/// Popups are not cached. Each call returns a new FWCommandPopup bound to this manager.
		/// </summary>
		public ICommandPopup CreateCommandPopup()
		{
			if (m_framework.InvokeRequired)
				return (ICommandPopup) m_framework.Invoke(new Delegate_CreateCommandPopup(CreateCommandPopup),
					new object[] { });

			FWCommandPopup command = new FWCommandPopup(this);
			return command;
		}

		/// <summary>
		/// Being inside module initialization only prints a warning to the console, and the bar is
		/// still returned. On the first call the bar is created at row 0, column 0, is registered
		/// as the manager's MainMenu, takes a whole row and docks at the top.
		/// </summary>
		public ICommandBar GetMenuBar()
		{
			if (m_framework.InvokeRequired)
				return (ICommandBar) m_framework.Invoke(new Delegate_GetMenuBar(GetMenuBar),
					new object[] { });

			if (m_framework.m_initializing)
				Console.WriteLine("Warning: Module is not allowed to call GetMenuBar() from IModule.Init()\n" +
					"Please add the menu commands from the XML or dynamically from IModule.AfterModeLoaded()\n" + 
					"For more information, please look at the user guide.");

			if (m_MenuBar == null)
			{
				m_MenuBar = new FWBar(this, "Global.MenuBar", 0, 0, false);
				m_MenuBar.WholeRow = true;
				MainMenu = m_MenuBar;
				m_MenuBar.DockStyle = BarDockStyle.Top;
			}
			return m_MenuBar;
		}

		/// <summary>
		/// Creates the toolbar when it is missing.
		/// </summary>
		public ICommandBar GetToolBar(string i_Category) { return GetToolBar(i_Category, true); }

		/// <summary>
		/// Public toolbars always go to row 1, docked at the top. Each call takes the next column
		/// from m_barCol, so toolbars requested one after another line up left to right: the first
		/// gets column 0, the second column 1.
		/// </summary>
		public ICommandBar GetToolBar(string i_Category, bool i_create)
		{
			if (m_framework.InvokeRequired)
				return (ICommandBar) m_framework.Invoke(new Delegate_GetToolBar(GetToolBar),
					new object[] { i_Category, i_create });

			return GetToolBar(i_Category,1, m_barCol++, eDockStyle.Top, i_create);
		}

		/// <summary>
		/// Looks for a bar with the given BarName by scanning every bar, and the last match wins.
		/// The row, column and dock style only apply when a new bar is created here, so an existing
		/// bar keeps its position. Returns null when the bar is missing and i_create is false.
		/// </summary>
		internal ICommandBar GetToolBar(string i_Category, int i_row, int i_col, eDockStyle i_style, bool i_create)
		{
			if (m_framework.m_initializing)
				Console.WriteLine("Warning: Module is not allowed to call GetToolBar() from IModule.Init()\n" +
                    "Please create the toolbar \"" + i_Category + "\" in the XML or dynamically in IModule.AfterModeLoaded(), and set its property in IModule.AfterModeLoaded()\n" +
					"For more information, please look at the user guide.");

			FWBar bar = null;

			IEnumerator ie = this.Bars.GetEnumerator();
			while(ie.MoveNext())
				if (ie.Current is FWBar && ((FWBar)(ie.Current)).BarName == i_Category)
					bar = (FWBar)ie.Current;

			if (bar == null)
			{
				if (i_create)
				{
					bar = new FWBar(this, i_Category, i_row, i_col, true);
					bar.Dock = i_style;
					// Reading Visible and assigning it back makes the new bar take on the
					// visibility that FWBar reports for it.
					bar.Visible = bar.Visible; // Force to user settings
				}
			}

			return bar;
		}

		/// <summary>
		/// Built on the first call as a hidden-options status bar at row 0, column 0 and registered
		/// as the manager's StatusBar. Like GetMenuBar, calling it during initialization only
		/// prints a warning.
		/// </summary>
		public ICommandBar GetStatusBar()
		{
			if (m_framework.InvokeRequired)
				return (ICommandBar) m_framework.Invoke(new Delegate_GetStatusBar(GetStatusBar),
					new object[] { });

			if (m_framework.m_initializing)
				Console.WriteLine("Warning: Module is not allowed to call GetStatusBar() from IModule.Init()\n" +
					"Please add the Status Bar Items from the XML or dynamically from IModule.AfterModeLoaded()\n" +
					"For more information, please look at the user guide.");

			if (m_StatusBar == null)
			{
				m_StatusBar = new FWBar(this, "Global.StatusBar", 0, 0, false);
				this.StatusBar = m_StatusBar;
				this.StatusBar.OptionsBar.Hidden = true;
			}
			return m_StatusBar;
		}

		/// <summary>
		/// Only element children are looked at, so comments and whitespace are skipped. Element
		/// names other than the three cases are ignored.
		/// </summary>
		internal void LoadBars(XmlElement i_element)
		{
			Console.WriteLine("-ICommandManager.LoadBars");
			for (XmlNode childElement = i_element.FirstChild; childElement != null; childElement = childElement.NextSibling)
			{
				if (childElement.NodeType == XmlNodeType.Element)
				{
					XmlElement element = (XmlElement) childElement;
					switch (element.Name)
					{
						case "Toolbar":
							LoadToolbar(element);
							break;
						case "StatusBar":
							LoadStatusbar(element);
							break;
						case "MenuBar":
							// The menu bar is created on demand here, so a MenuBar element in the
							// XML is enough to bring the menu into existence.
							LoadCommands(element, GetMenuBar());
							break;
					}
				}
			}
		}

		/// <summary>
		/// The ref attribute is required, and without it reading Value throws a
		/// NullReferenceException. Numeric attributes go through Convert.ToInt32, which throws a
		/// FormatException for text that is not a number.
		/// </summary>
		private void LoadToolbar(XmlElement i_element)
		{
			string refer = i_element.Attributes["ref"].Value;
			Console.WriteLine(" -LoadToolbar " + refer);

			int row = 0;
			int col = 0;
			// Defaults apply when an attribute is missing: top dock, row 0, column 0, a float box
			// at 100,200 sized 300 by 50, caption equal to the ref, and visible.
			eDockStyle style = eDockStyle.Top;
			eCanDockStyle canDock = eCanDockStyle.None;
			bool wholeRow = false;
			string caption = refer;
			bool visible = true;

			if (i_element.Attributes["dock"] != null && i_element.Attributes["dock"] != null)
			{
				string dockText = i_element.Attributes["dock"].Value;
				// A dock text that is not one of the five names leaves the style at Top.
				if (dockText == "Top")    			style = eDockStyle.Top;
				else if (dockText == "Bottom") 		style = eDockStyle.Bottom;
				else if (dockText == "Left") 			style = eDockStyle.Left;
				else if (dockText == "Right") 		style = eDockStyle.Right;
				else if (dockText == "None") 			style = eDockStyle.None;
			}

			if (i_element.Attributes["canDock"] != null && i_element.Attributes["canDock"] != null)
			{
				string canDockText = i_element.Attributes["canDock"].Value;
				// The texts are matched as substrings. "All" anywhere wins outright. Otherwise
				// each name that is found adds its flag, so "Top|Floating" gives Top plus
				// Floating, and text with no known name gives None.
				if (canDockText.IndexOf("All") != -1)			 canDock |= eCanDockStyle.All;
				else
				{
				if (canDockText.IndexOf("Top") != -1) 			 canDock |= eCanDockStyle.Top;
				if (canDockText.IndexOf("Bottom") != -1) 		 canDock |= eCanDockStyle.Bottom;
				if (canDockText.IndexOf("Left") != -1) 		     canDock |= eCanDockStyle.Left;
				if (canDockText.IndexOf("Right") != -1) 	     canDock |= eCanDockStyle.Right;
				if (canDockText.IndexOf("Floating") != -1) 	     canDock |= eCanDockStyle.Floating;
				}
			}

			if (i_element.Attributes["wholeRow"] != null)
				wholeRow = i_element.Attributes["wholeRow"].Value == "1" ? true : false;

			if (i_element.Attributes["row"] != null)
				row = Convert.ToInt32(i_element.Attributes["row"].Value);

			if (i_element.Attributes["col"] != null)
				col =  Convert.ToInt32(i_element.Attributes["col"].Value);

			int floatX = 100;
			if (i_element.Attributes["floatX"] != null)
				floatX = Convert.ToInt32(i_element.Attributes["floatX"].Value);

			int floatY = 200;
			if (i_element.Attributes["floatY"] != null)
				floatY = Convert.ToInt32(i_element.Attributes["floatY"].Value);

			int floatWidth = 300;
			if (i_element.Attributes["floatWidth"] != null)
				floatWidth = Convert.ToInt32(i_element.Attributes["floatWidth"].Value);

			int floatHeight = 50;
			if (i_element.Attributes["floatHeight"] != null)
				floatHeight = Convert.ToInt32(i_element.Attributes["floatHeight"].Value);

			if (i_element.Attributes["caption"] != null)
				caption = i_element.Attributes["caption"].Value;

			if (i_element.Attributes["show"] != null)
				visible = i_element.Attributes["show"].Value == "1" ? true : false;

			// When the toolbar already exists, the parsed dock, row and column are not applied to
			// it (see GetToolBar). RemoveAll empties its commands so that reloading does not add
			// them twice.
			FWBar bar = (FWBar) GetToolBar(refer, row, col, style, true);
			bar.RemoveAll();
			bar.Caption = caption;
			bar.Visible = visible;
			bar.FloatLocation = new Point(floatX, floatY);
			bar.FloatSize = new Size(floatWidth, floatHeight);
			// CanDock and WholeRow are only changed when their attributes are present, so a bar
			// that already exists keeps its current values otherwise.
			if (i_element.Attributes["canDock"] != null)
				bar.CanDock = canDock;
			if (i_element.Attributes["wholeRow"] != null)
				bar.WholeRow = wholeRow;
			LoadCommands(i_element, bar);
		}

		/// <summary>
		/// GetStatusBar creates m_StatusBar when needed, and the commands go straight onto that
		/// field.
		/// </summary>
		internal void LoadStatusbar(XmlElement i_element)
		{
			Console.WriteLine(" -LoadStatusbar");
			ICommandBar StatusBar = GetStatusBar();
			if (m_StatusBar != null)
				LoadCommands(i_element, m_StatusBar);
		}


		/// <summary>
		/// The index never moves. The loop ends only when Bars.Count reaches zero, which depends on
		/// each Dispose taking that bar out of the collection. Both cached bars are then cleared,
		/// so GetMenuBar and GetStatusBar build new ones.
		/// </summary>
		internal void ClearAll()
		{
			for (int nBar = 0; nBar != Bars.Count; )
				Bars[nBar].Dispose();

			m_MenuBar = null;
			m_StatusBar = null;


		}

		/// <summary>
		/// The manager is taken from i_guiForm, not from this instance. The main menu and the
		/// status bar are written first, in the order the bars are enumerated, and the other
		/// toolbars follow sorted by position.
		/// </summary>
		internal void Save(GuiForm i_guiForm, XmlDocument i_xmlDoc, XmlNode i_nodeLayout)
		{
			FWFormCommandManager factory = i_guiForm.GetFormCommandManager() as FWFormCommandManager;
			XmlNode nodeBars = i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_BARS,"");
			i_nodeLayout.AppendChild(nodeBars);

			// #1 SORT THE TOOLBARS WITH DOCKROW AND DOCKCOL
			ArrayList toolbars = new ArrayList(1000);

			// Only bars that implement ICommandBar are saved.
			foreach(Bar bar in factory.Bars)
			{
				if (bar is ICommandBar)
				{
					if (bar == factory.MainMenu)
					{
						XmlNode nodeMenu = i_xmlDoc.CreateNode(XmlNodeType.Element, "MenuBar", "");
						nodeBars.AppendChild(nodeMenu);
						SaveCommands(i_xmlDoc, nodeMenu, ((FWBar)bar).m_CommandsMap);
					}
					else if (bar == factory.StatusBar)
					{
						XmlNode nodeMenu = i_xmlDoc.CreateNode(XmlNodeType.Element, "StatusBar", "");
						nodeBars.AppendChild(nodeMenu);
						SaveCommands(i_xmlDoc, nodeMenu, ((FWBar)bar).m_CommandsMap);
					}
					else
					{
						// Sort key: dock style first, then row, then column. For example, a dock
						// value of 1 with row 2 and column 3 gives 10000 + 200 + 3 = 10203. The
						// list is kept sorted by inserting before the first larger key, so bars
						// with equal keys keep their enumeration order.
						int index = 10000 * (int) bar.DockStyle + 100 * bar.DockRow + bar.DockCol;

						bool inserted = true;
						for (int i = 0; i < toolbars.Count; i++)
						{
							if (index < ((FWBarItem) toolbars[i]).m_index)
							{
								toolbars.Insert(i, new FWBarItem(index, bar));
								inserted = false;
								break;
							}
						}
						// No larger key was found, so the bar goes at the end.
						if (inserted)
							toolbars.Add(new FWBarItem(index, bar));
					}
				}
			}

			// #2 CREATE THE TOOLBAR DEFINITION IN THE XML
			for (int iItem = 0; iItem < toolbars.Count; iItem++)
			{
				Bar bar = ((FWBarItem) toolbars[iItem]).m_bar;
				ICommandBar commandBar = (ICommandBar) bar;

				// Writes every attribute that LoadToolbar reads, so loading the result rebuilds
				// the same caption, docking, position, float box and visibility.
				XmlElement nodeToolbar = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, "Toolbar", "");
				nodeBars.AppendChild(nodeToolbar);
				
				XmlAttribute attrToolbarID = i_xmlDoc.CreateAttribute("ref");
				attrToolbarID.Value = bar.BarName;
				nodeToolbar.SetAttributeNode(attrToolbarID);

				XmlAttribute attrCaption = i_xmlDoc.CreateAttribute("caption");
				attrCaption.Value = commandBar.Caption;
				nodeToolbar.SetAttributeNode(attrCaption);

				XmlAttribute attrDock = i_xmlDoc.CreateAttribute("dock");
				attrDock.Value = GetDockStyle(commandBar.Dock);
				nodeToolbar.SetAttributeNode(attrDock);

				XmlAttribute attrCanDock = i_xmlDoc.CreateAttribute("canDock");
				attrCanDock.Value = ConvertCanDock(commandBar.CanDock);
				nodeToolbar.SetAttributeNode(attrCanDock);

				XmlAttribute attrWholeRow = i_xmlDoc.CreateAttribute("wholeRow");
				attrWholeRow.Value = commandBar.WholeRow ? "1" : "0";
				nodeToolbar.SetAttributeNode(attrWholeRow);

				XmlAttribute attrRow = i_xmlDoc.CreateAttribute("row");
				attrRow.Value = commandBar.DockRow.ToString();
				nodeToolbar.SetAttributeNode(attrRow);

				XmlAttribute attrCol = i_xmlDoc.CreateAttribute("col");
				attrCol.Value = commandBar.DockCol.ToString();
				nodeToolbar.SetAttributeNode(attrCol);

				XmlAttribute attrFloatX = i_xmlDoc.CreateAttribute("floatX");
				attrFloatX.Value = bar.FloatLocation.X.ToString();
				nodeToolbar.SetAttributeNode(attrFloatX);

				XmlAttribute attrFloatY = i_xmlDoc.CreateAttribute("floatY");
				attrFloatY.Value = bar.FloatLocation.Y.ToString();
				nodeToolbar.SetAttributeNode(attrFloatY);

				XmlAttribute attrFloatWidth = i_xmlDoc.CreateAttribute("floatWidth");
				attrFloatWidth.Value = bar.FloatSize.Width.ToString();
				nodeToolbar.SetAttributeNode(attrFloatWidth);

				XmlAttribute attrFloatHeight = i_xmlDoc.CreateAttribute("floatHeight");
				attrFloatHeight.Value = bar.FloatSize.Height.ToString();
				nodeToolbar.SetAttributeNode(attrFloatHeight);

				XmlAttribute attrShow = i_xmlDoc.CreateAttribute("show");
				attrShow.Value = commandBar.Visible ? "1" : "0";
				nodeToolbar.SetAttributeNode(attrShow);

				SaveCommands(i_xmlDoc, nodeToolbar, ((FWBar)bar).m_CommandsMap);

			}
		}

		/// <summary>
		/// Commands are written in the order of the map's keys. Each element gets ref, text,
		/// tooltip and beginGroup, plus attributes for its type. The order of the type checks
		/// decides which element name a command gets.
		/// </summary>
		internal void SaveCommands(XmlDocument i_xmlDoc, XmlNode i_nodeParent, OrderedMap i_CommandsMap)
		{
			// EXTRACT THE COMMANDS DEFINITION IN THE XML
			for (int i = 0; i < i_CommandsMap.Count; i++)
			{
				string refer =  (string) i_CommandsMap.GetKeyAt(i);
				ICommandBase command = (ICommandBase) i_CommandsMap[refer];

				// Stays null when the command matches none of the types below. In that case the
				// command is left out of the output.
				XmlElement element = null;

				XmlAttribute attrId = i_xmlDoc.CreateAttribute("ref");
				attrId.Value = command.Id;

				XmlAttribute attrText = i_xmlDoc.CreateAttribute("text");
				attrText.Value = command.Text;

				XmlAttribute attrTooltip = i_xmlDoc.CreateAttribute("tooltip");
				attrTooltip.Value = command.Tooltip;

				XmlAttribute attrBeginGroup = i_xmlDoc.CreateAttribute("beginGroup");
				// beginGroup comes from the command's link on its bar, which is where LoadCommands
				// puts it through Add.
				attrBeginGroup.Value = ((FWCommandBase) command).m_link.BeginGroup ? "1" : "0";

				if (command is ICommandStatic)
				{
					element = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, "CommandStatic", "");

					XmlAttribute attrAutoSize = i_xmlDoc.CreateAttribute("autoSize");
					// Only the None mode stores a fixed width. The content and Spring modes size
					// themselves, so they need none.
					switch (((ICommandStatic)command).AutoSize)
					{
						case eAutoSize.AutoSize:    attrAutoSize.Value = "content";
						                            break;
						case eAutoSize.None:        attrAutoSize.Value = "None";
						                            XmlAttribute attrWidth = i_xmlDoc.CreateAttribute("width");
						                            attrWidth.Value = ((ICommandStatic)command).Width.ToString();
										  			element.SetAttributeNode(attrWidth);
						                            break;
						case eAutoSize.Spring:	    attrAutoSize.Value = "Spring";
						                            break;
					}
					element.SetAttributeNode(attrAutoSize);
				}
				else if (command is ICommandProgressBar)
				{
					element = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, "CommandProgressBar", "");

					XmlAttribute attrWidth = i_xmlDoc.CreateAttribute("width");
					attrWidth.Value = ((ICommandProgressBar)command).Width.ToString();
					element.SetAttributeNode(attrWidth);

					XmlAttribute attrMinimum = i_xmlDoc.CreateAttribute("minimum");
					attrMinimum.Value = ((ICommandProgressBar)command).Minimum.ToString();
					element.SetAttributeNode(attrMinimum);

					XmlAttribute attrMaximum = i_xmlDoc.CreateAttribute("maximum");
					attrMaximum.Value = ((ICommandProgressBar)command).Maximum.ToString();
					element.SetAttributeNode(attrMaximum);
	
				}
				else if (command is ICommandEdit)
				{
					element = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, "CommandEdit", "");
						
					XmlAttribute attrWidth = i_xmlDoc.CreateAttribute("width");
					attrWidth.Value = ((ICommandEdit)command).Width.ToString();
					element.SetAttributeNode(attrWidth);
				}
				else if (command is ICommandCombo)
				{
					element = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, "CommandCombo", "");
						
					XmlAttribute attrWidth = i_xmlDoc.CreateAttribute("width");
					attrWidth.Value = ((ICommandCombo)command).Width.ToString();
					element.SetAttributeNode(attrWidth);
				}
				else if (command is ICommandGroup)
				{
					element = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, "CommandGroup", "");

					// Calls itself for the group's own commands, so nested groups come out as
					// nested CommandGroup elements.
					SaveCommands(i_xmlDoc, element, ((FWCommandGroup) command).m_CommandsMap);
				}
				else if (command is ICommandContainer)
					element = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, "CommandContainer", "");
				else if (command is ICommand)
				{
					element = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, "Command", "");
					FWCommand fwCommand = (FWCommand) command;

					XmlAttribute attrImage = i_xmlDoc.CreateAttribute("imageRef");
					attrImage.Value = command.ImageId;
					element.SetAttributeNode(attrImage);

					XmlAttribute attrCaptionOnBar = i_xmlDoc.CreateAttribute("captionOnBar");
					attrCaptionOnBar.Value = CaptionOnBar(fwCommand.CaptionOnBar);
					element.SetAttributeNode(attrCaptionOnBar);

					// Panels to activate and panels to deactivate share one ActivatePanels
					// element. The flag passed to panel.Save tells the two kinds apart.
					if (fwCommand.m_activatePanels != null || fwCommand.m_deactivatePanels != null)
					{
						XmlElement activatePanelsElement = (XmlElement) i_xmlDoc.CreateNode(XmlNodeType.Element, "ActivatePanels", "");
						element.AppendChild(activatePanelsElement);

						foreach (string panelId in fwCommand.m_activatePanels)
						{
							FWPanel panel = (FWPanel) m_framework.m_ViewManager.GetPanel(panelId);
							panel.Save(i_xmlDoc, activatePanelsElement, true);
						}

						foreach (string panelId in fwCommand.m_deactivatePanels)
						{
							FWPanel panel = (FWPanel) m_framework.m_ViewManager.GetPanel(panelId);
							panel.Save(i_xmlDoc, activatePanelsElement, false);
						}
					}
				}

				if (element != null)
				{
					element.SetAttributeNode(attrId);
					element.SetAttributeNode(attrText);
					element.SetAttributeNode(attrTooltip);
					element.SetAttributeNode(attrBeginGroup);

					i_nodeParent.AppendChild(element);
				}
			}
		}

		/// <summary>
		/// Reverse of the dock parsing in LoadToolbar. Any value not listed is written as "Top".
		/// </summary>
		private string GetDockStyle(eDockStyle i_style)
		{
			switch(i_style)
			{
				case eDockStyle.Top: return "Top";
				case eDockStyle.Bottom: return "Bottom";
				case eDockStyle.Left: return "Left";
				case eDockStyle.Right: return "Right";
				case eDockStyle.None: return "None";
				default: return "Top";
			}
		}

		/// <summary>
		/// Writes flags in the form LoadToolbar parses. For example, Top plus Left gives
		/// "Top|Left|", and the trailing separator is then cut off to leave "Top|Left". No flags
		/// gives an empty string.
		/// </summary>
		private string ConvertCanDock(eCanDockStyle i_style)
		{
			string text="";
			if (i_style == eCanDockStyle.All)
 			  text = "All";
			else
			{
				if ((i_style & eCanDockStyle.Top) != 0)     text += "Top" + "|";
				if ((i_style & eCanDockStyle.Bottom) != 0)  text += "Bottom" + "|";
				if ((i_style & eCanDockStyle.Left) != 0)    text += "Left" + "|";
				if ((i_style & eCanDockStyle.Right) != 0)   text += "Right" + "|";
				if ((i_style & eCanDockStyle.Floating) != 0) text += "Floating" + "|";
				if (text.Length > 0)
					text = text.Substring(0, text.Length - 1);
			}
			return text;
		}

		/// <summary>
		/// i_Parent can be a bar or a group, and commands are added to it in document order. Any
		/// other parent type means commands are created but not added. Each element must have a ref
		/// attribute.
		/// </summary>
		internal void LoadCommands(XmlElement i_MenuElement, object i_Parent)
		{
			for (XmlNode subElement = i_MenuElement.FirstChild; subElement != null; subElement = subElement.NextSibling)
			{
				ICommandBase command = null;
				string text = null;
				string tooltip = null;
				string imageRef = null;
				bool beginGroup = false;
				string captionOnBar = null;

				if (subElement.NodeType == XmlNodeType.Element)
				{
					XmlElement element = (XmlElement) subElement;
					string refer = element.Attributes["ref"].Value;
					Console.WriteLine("   Command " + refer);

					if (element.Attributes["text"] != null)
						text = element.Attributes["text"].Value;

					if (element.Attributes["tooltip"] != null)
						tooltip = element.Attributes["tooltip"].Value;

					if (element.Attributes["imageRef"] != null)
						imageRef = element.Attributes["imageRef"].Value;

					if (element.Attributes["beginGroup"] != null)
						beginGroup = element.Attributes["beginGroup"].Value == "1" ? true : false;

					if (element.Attributes["captionOnBar"] != null)
						captionOnBar = element.Attributes["captionOnBar"].Value;

					// The group is emptied and then filled from its child elements before its own
					// text, tooltip and image are set and before it is added to the parent.
					// Because the name matches none of the branches that follow, command stays the
					// group.
					if (element.Name == "CommandGroup")
					{
						command = CreateCommandGroup(refer);
						((ICommandGroup) command).RemoveAll();
						LoadCommands((XmlElement) subElement, (ICommandGroup) command);
					}

					if (element.Name == "CommandContainer")
						command = CreateCommandContainer(refer);
					else if (element.Name == "Command")
					{
						// Plain commands, statics and progress bars are created by the
						// framework-wide bar manager. Edits and combos are too, through
						// LoadCommandEdit and LoadCommandCombo.
						command = m_framework.m_BarManager.CreateCommand(refer);
						(command as FWCommand).LoadActivatePanels(element);
					}
					else if (element.Name == "CommandStatic")
						command = m_framework.m_BarManager.LoadCommandStatic(refer, element);
					else if (element.Name == "CommandProgressBar")
						command = m_framework.m_BarManager.LoadCommandProgressBar(refer, element);
					else if (element.Name == "CommandEdit")
						command = LoadCommandEdit(refer, element);
					else if (element.Name == "CommandCombo")
						command = LoadCommandCombo(refer, element);
				}

				if (command != null)
				{
					// Empty or missing text, tooltip and image leave the command's existing values
					// alone. captionOnBar is set whenever it is present, and only on ICommand.
					if (text != null && text != "")
						command.Text = text;

					if (tooltip != null && tooltip != "")
						command.Tooltip = tooltip;

					if (imageRef != null && imageRef != "")
						command.ImageId = imageRef;

					if (captionOnBar != null && command is ICommand)
						((ICommand) command).CaptionOnBar = CaptionOnBar(captionOnBar);

					if (i_Parent is ICommandBar)
						((ICommandBar)i_Parent).Add(command, beginGroup);
					else if (i_Parent is ICommandGroup)
						((ICommandGroup)i_Parent).Add(command, beginGroup);
				}
			}
		}

		/// <summary>
		/// The width attribute is optional. Without it the command keeps its current width.
		/// </summary>
		private ICommandEdit LoadCommandEdit(string refer, XmlElement i_element)
		{
			FWCommandEdit command = m_framework.m_BarManager.CreateCommandEdit(refer) as FWCommandEdit;

			if (i_element.Attributes["width"] != null)
				command.Width = Convert.ToInt32(i_element.Attributes["width"].Value);

			return command;
		}

		private ICommandCombo LoadCommandCombo(string refer, XmlElement i_element)
		{
			FWCommandCombo command = m_framework.m_BarManager.CreateCommandCombo(refer) as FWCommandCombo;

			if (i_element.Attributes["width"] != null)
				command.Width = Convert.ToInt32(i_element.Attributes["width"].Value);

			return command;
		}

		/// <summary>
		/// Maps the saved text to the enum. Unknown text gives None, and so does null, because the
		/// switch matches no case.
		/// </summary>
		private eCaptionOnBar CaptionOnBar(string i_captionOnBar)
		{
			eCaptionOnBar captionOnBar = eCaptionOnBar.None;
			switch(i_captionOnBar)
			{
				case "None":   captionOnBar = eCaptionOnBar.None;
						                break;
				case "Left":   captionOnBar = eCaptionOnBar.Left;
						                break;
				case "Right":  captionOnBar = eCaptionOnBar.Right;
						                break;
				case "Top":    captionOnBar = eCaptionOnBar.Top;
						                break;
				case "Bottom": captionOnBar = eCaptionOnBar.Bottom;
						                break;
			}
			return captionOnBar;
		}

		/// <summary>
		/// Reverse of the method above. Any unlisted value is written as "None".
		/// </summary>
		private string CaptionOnBar(eCaptionOnBar i_captionOnBar)
		{
			string captionOnBar = "None";
						
			switch(i_captionOnBar)
			{
				case eCaptionOnBar.None:   captionOnBar = "None";
						                break;
				case eCaptionOnBar.Left:   captionOnBar = "Left";
						                break;
				case eCaptionOnBar.Right:  captionOnBar = "Right";
						                break;
				case eCaptionOnBar.Top:    captionOnBar = "Top";
						                break;
				case eCaptionOnBar.Bottom: captionOnBar = "Bottom";
						                break;
			}
			return captionOnBar;
		}

		// show all bars that should autohide
		private void onActivated(object sender, EventArgs e)
		{
			// Only acts when the framework's command manager has AutoHideToolbars turned on. Every
			// bar in the collection is treated as an FWBar.
			if (m_framework.GetCommandManager().AutoHideToolbars)
			{
				foreach(FWBar bar in this.Bars)
				{
					bar.activate();
				}
			}
		}

		/// <summary>
		/// Counterpart of onActivated: when the form loses activation, each bar is told to
		/// deactivate.
		/// </summary>
		private void onDeactivate(object sender, EventArgs e)
		{
			if (m_framework.GetCommandManager().AutoHideToolbars)
			{
				foreach(FWBar bar in this.Bars)
				{
					bar.deactivate();
				}
			}
		}

		/// <summary>
		/// Off the UI thread the call is passed to Invoke and stores nothing here. The store
		/// happens when the method runs again on the UI thread. A second call for the same module
		/// overwrites the pointer.
		/// </summary>
		public void SetWrapperObj(IModule i_module, IntPtr i_wrapperObj)
		{
			if (m_framework.InvokeRequired)
			{
				m_framework.Invoke(new Delegate_SetWrapperObj(SetWrapperObj),
					new object[] { i_module, i_wrapperObj });
			}
			else 
				m_wrapperMap[i_module] = i_wrapperObj;
		}

		public IntPtr GetWrapperObj(IModule i_module)
		{
			if (m_framework.InvokeRequired)
				return (IntPtr) m_framework.Invoke(new Delegate_GetWrapperObj(GetWrapperObj),
					new object[] { i_module });

			// A module that was never registered gives IntPtr.Zero instead of failing the unboxing
			// cast.
			return m_wrapperMap[i_module] == null ? IntPtr.Zero : (IntPtr) m_wrapperMap[i_module];
		}

		/// <summary>
		/// Signatures used to pass the public methods to Invoke when they are called from another
		/// thread.
		/// </summary>
		private delegate ICommandContainer Delegate_CreateCommandContainer(string i_Id);
		private delegate ICommandGroup Delegate_CreateCommandGroup(string i_Id);
		private delegate ICommandPopup Delegate_CreateCommandPopup();
		private delegate ICommandBar Delegate_GetMenuBar();
		private delegate ICommandBar Delegate_GetToolBar(string i_Category, bool i_create);
		private delegate ICommandBar Delegate_GetStatusBar();
		private delegate void Delegate_SetWrapperObj(IModule i_module, IntPtr i_wrapperObj);
		private delegate IntPtr Delegate_GetWrapperObj(IModule i_module);

	}
}
