/*
 * Extends the DevExpress DockManager into the region manager of one GuiForm: it creates dock, tabs
 * and MDI regions, rebuilds them from a RegionsLayout XML element and writes them back. Public
 * entry points check InvokeRequired and re-enter themselves through Invoke, so region work runs on
 * the framework form's thread. Tabs and MDI regions are cached by id in m_RegionsMap. Each dock
 * region is bound to its DevExpress panel through the panel's Tag, which is set on register and
 * cleared on unregister. Load and LoadDocRegion read the nested DockRegion layout that
 * SaveRegionLayout and SaveDocRegions produce, and ClearAll detaches content before the base
 * Clear.
 */
namespace guiFramework
{
    // Por causa de heranca multipla de IrRegionManager e DockManager, esta interface foi implementada na classe FWRegionManager
    public class FWRegionManager : DevExpress.XtraBars.Docking.DockManager, guiFramework.shared.framework.IRegionManager
    {
        /// <summary>
        /// Element names for the layout XML; SaveRegionLayout writes a RegionsLayout element, and
        /// Load walks the children of such an element.
        /// </summary>
        internal const string XML_TAG_LAYOUT = "Layout";
        internal const string XML_TAG_REGIONSLAYOUT = "RegionsLayout";

        /// <summary>
        /// The single nav bar of this form, created in the constructor; GetNavBarRegion returns it,
        /// and every NavBarRegion element in a dock layout loads into this same instance.
        /// </summary>
        internal volatile FWNavBarControl m_navBarRegion;
        private volatile GuiForm m_guiForm;
        private GuiFrameworkForm m_framework;
        /// <summary>
        /// Handoff slot read by OnRegisterDockPanel: a region placed here before a panel registers
        /// becomes that panel's region, and the handler sets the field back to null after each
        /// registration.
        /// </summary>
        internal FWDockRegion m_newDocRegion = null;
        /// <summary>
        /// Tabs and MDI regions keyed by id, so a repeated create call with the same id returns the
        /// stored object; SaveRegionLayout and ClearAll iterate it.
        /// </summary>
        internal OrderedMap m_RegionsMap = new OrderedMap();
        /// <summary>
        /// Keyed by FWPanel; in ClearAll, a docked panel that has an entry here keeps its control's
        /// parent, and every other docked panel's control is moved to a throwaway control.
        /// </summary>
        internal System.Collections.Hashtable m_FormViewList = new System.Collections.Hashtable();
        /// <summary>
        /// Maps each module to the IntPtr given in SetWrapperObj; it is read and written only on
        /// the framework form's thread.
        /// </summary>
        private System.Collections.Hashtable m_wrapperMap = new System.Collections.Hashtable();

        /// <summary>
        /// The owning form must be passed in as well, because dock panels are hosted on it and
        /// GetMainRegion returns it.
        /// </summary>
        public FWRegionManager(GuiFrameworkForm i_framework, GuiForm i_guiForm) : base()
        {
            m_framework = i_framework;
            m_guiForm = i_guiForm;
            // Docking is hosted on the GuiForm, so panels dock to that form's edges.
            this.Form = i_guiForm;
            this.m_navBarRegion = new FWNavBarControl(m_framework);
            // Keeps bar dock controls and the status bar above the dock panels in z-order, so
            // docked panels lay out inside them rather than covering them.
            this.TopZIndexControls.AddRange(new string[] { "DevExpress.XtraBars.BarDockControl", "System.Windows.Forms.StatusBar" });
            // These handlers keep every DevExpress panel's Tag pointing to its FWDockRegion, and
            // SaveDocRegions and ClearAll cast Tag on that basis.
            this.RegisterDockPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.OnRegisterDockPanel);
            this.UnregisterDockPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.OnUnregisterDockPanel);
        }

        /// <summary>
        /// Returns a new FWDockRegion on every call, with no caching. A call from another thread
        /// blocks on Invoke until the UI thread has built the region.
        /// </summary>
        public guiFramework.shared.framework.IDockRegion CreateDocRegion()
        {
            if (m_framework.InvokeRequired)
                return (guiFramework.shared.framework.IDockRegion) (m_framework.Invoke(new Delegate_CreateDocRegion(CreateDocRegion), new object[] { }));
            else
                return new FWDockRegion(m_framework, this, m_framework.m_BarManager);
        }

        public guiFramework.shared.framework.INavBarRegion GetNavBarRegion()
        {
            return m_navBarRegion;
        }

        /// <summary>
        /// Lazily creates the tabs region for i_id. For example, a first call with "A" builds and
        /// stores an FWTabsRegion, and a second call with "A" returns that same object without
        /// constructing another.
        /// </summary>
        public guiFramework.shared.framework.ITabsRegion CreateTabsRegion(string i_id)
        {
            if (m_framework.InvokeRequired)
                return (guiFramework.shared.framework.ITabsRegion)(m_framework.Invoke(new Delegate_CreateTabsRegion(CreateTabsRegion), new object[] { i_id }));
            else
            {
                if (m_RegionsMap[i_id] == null)
                    m_RegionsMap[i_id] = new FWTabsRegion(m_framework, m_framework.m_ViewManager, m_framework.m_BarManager, m_framework.Id, i_id);                    
                return
                    (guiFramework.shared.framework.ITabsRegion) m_RegionsMap[i_id];
            }
        }

        /// <summary>
        /// Same caching as CreateTabsRegion, but i_id is only the map key and is not passed to
        /// FWMdiRegion.
        /// </summary>
        public guiFramework.shared.framework.IMdiRegion CreateMdiRegion(string i_id)
        {
            if (m_framework.InvokeRequired)
                return (guiFramework.shared.framework.IMdiRegion)(m_framework.Invoke(new Delegate_CreateMdiRegion(CreateMdiRegion), new object[] { i_id }));
            else
            {
                if (this.m_RegionsMap[i_id] == null)
                    m_RegionsMap[i_id] = new FWMdiRegion(m_framework.m_ViewManager);
                return (guiFramework.shared.framework.IMdiRegion) this.m_RegionsMap[i_id];
            }
        }

        /// <summary>
        /// The argument is cast to FWDockRegion, so only regions made by this manager are accepted.
        /// Persistent regions, which LoadDocRegion marks when building from the layout, are not
        /// removed; the user gets a message box instead.
        /// </summary>
        public void RemoveDocRegion(guiFramework.shared.framework.IDockRegion i_region)
        {
            if (m_framework.InvokeRequired)
                m_framework.Invoke(new Delegate_RemoveDocRegion(RemoveDocRegion), new object[] {i_region});
            else
            {
                if(!((FWDockRegion)i_region).m_persistent)
                    this.RemovePanel(((FWDockRegion)i_region).m_dockPanel);
                else
                    System.Windows.Forms.MessageBox.Show("Module can not remove a persistent DockRegion"); 
            }
        }
        
        /// <summary>
        /// The GuiForm itself serves as the main region.
        /// </summary>
        public guiFramework.shared.framework.IMainRegion GetMainRegion()
        {
            return m_guiForm;
        }

        /// <summary>
        /// A registered panel with exactly two child panels gets a fresh FWDockRegion. Any other
        /// panel takes the region already waiting in m_newDocRegion.
        /// </summary>
        private void OnRegisterDockPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            if(e.Panel.Count == 2)
                m_newDocRegion = new FWDockRegion(m_framework, this, m_framework.m_BarManager);

            m_newDocRegion.SetDockPanel(e.Panel);
            // Tag is the link from the DevExpress panel back to its region, and the rest of this
            // class reads it by casting.
            e.Panel.Tag = m_newDocRegion;
            m_newDocRegion = null;
        }

        /// <summary>
        /// Clears the region's content before unlinking it, so the region releases what it held
        /// when DevExpress drops the panel.
        /// </summary>
        private void OnUnregisterDockPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            ((FWDockRegion)e.Panel.Tag).Clear();
            e.Panel.Tag = null;
        }

        /// <summary>
        /// Builds dock regions from a DockRegion element, recursing with level+1 for nested
        /// DockRegion children. i_dockRegion is the current context. With two DockRegion children A
        /// and B, A is added to the main region and becomes the context. B is then added to A, and
        /// the container region this creates takes the outer element's attributes. A third child C
        /// is added to that container through A's ActiveParent. At level 0 the panels are
        /// afterwards floated or hidden, and panels collected in removePanels are removed at every
        /// level.
        /// </summary>
        private void LoadDocRegion(guiFramework.shared.framework.IMainRegion i_mainRegion, System.Xml.XmlElement i_xmlElement, FWDockRegion i_dockRegion, int level)
        {
            // Despite its name, this list collects panels that end up Hidden.
            System.Collections.ArrayList visiblePanels = new System.Collections.ArrayList();
            System.Collections.ArrayList floatingPanels = new System.Collections.ArrayList();
            System.Collections.ArrayList removePanels = new System.Collections.ArrayList();
            for (System.Xml.XmlNode attrNode = i_xmlElement.FirstChild; attrNode != null; attrNode = attrNode.NextSibling)
            {
                if(attrNode.NodeType == System.Xml.XmlNodeType.Element)
                {
                    System.Xml.XmlElement xmlElement = (System.Xml.XmlElement) attrNode;
                    if (xmlElement.Name == "DockRegion")
                    {
                        // Every region built from the layout is marked persistent, so
                        // RemoveDocRegion refuses it and SaveDocRegions writes it back.
                        FWDockRegion dockRegion = (FWDockRegion)CreateDocRegion();
                        dockRegion.m_persistent = true;
                        dockRegion.Load((System.Xml.XmlElement) attrNode);
                        if (i_dockRegion == null)
                        {
                            i_mainRegion.AddChild(dockRegion, true);
                            i_dockRegion = dockRegion;
                        }
                        else if (i_dockRegion.m_dockPanel.ParentPanel == null)
                        {
                            i_dockRegion.AddChild(dockRegion, true);
                            FWDockRegion dockRegionParent = (FWDockRegion) i_dockRegion.ActiveParent;
                            dockRegionParent.Load(i_xmlElement);
                            dockRegionParent.m_tmpFloating = IsFloatingRegion(i_xmlElement);
                        }
                        else
                            ((guiFramework.shared.framework.IDockRegion) i_dockRegion.ActiveParent).AddChild(dockRegion, true);
                        // Flags are read from the child's own element. They are applied only after
                        // the whole tree is built, at level 0 below.
                        dockRegion.m_tmpActive = IsActiveRegion(xmlElement);
                        dockRegion.m_tmpFloating = IsFloatingRegion(xmlElement);

                        LoadDocRegion(i_mainRegion, xmlElement, dockRegion, level + 1);
                        // Reapplies the outer element's attributes to the container once it holds
                        // exactly two child panels.
                        if (i_dockRegion.m_dockPanel.ParentPanel != null && i_dockRegion.m_dockPanel.ParentPanel.Count == 2)
                            ((FWDockRegion) i_dockRegion.ActiveParent).Load(i_xmlElement);
                    } else {
                        // At top level, content that is not a DockRegion gets a region built from
                        // the outer element's attributes and added to the main region, one region
                        // for each such element.
                        if (level == 0)
                        {
                            i_dockRegion = (FWDockRegion)CreateDocRegion();
                            i_dockRegion.m_persistent = true;
                            i_dockRegion.Load(i_xmlElement);
                            i_dockRegion.m_tmpActive = IsActiveRegion(i_xmlElement);
                            i_dockRegion.m_tmpFloating = IsFloatingRegion(i_xmlElement);
                            
                            i_mainRegion.AddChild(i_dockRegion, true);
                        }
                        if (xmlElement.Name == "Panel")
                        { 
                            // A panel is placed only on the master form, unless the region is not
                            // limited to the main form. Otherwise its dock panel is queued for
                            // removal after the loop.
                            if (m_framework.m_masterGuiForm == i_mainRegion.ParentGuiForm || !i_dockRegion.m_activeInMainOnly)
                            {
                                FWPanel fwPanel = (FWPanel)m_framework.m_ViewManager.GetPanel(xmlElement);
                                i_dockRegion.m_tmpShow = IsVisiblePanel(xmlElement);
                                i_dockRegion.SetChild(fwPanel);
                                if (i_dockRegion.m_tmpActive)
                                {
                                    fwPanel.m_activeParent = i_dockRegion;
                                    // Only an active region makes itself the panel's active parent
                                    // and shows it.
                                    fwPanel.ActiveParent.Show();
                                }
                            }
                            else
                                removePanels.Add(i_dockRegion.m_dockPanel);
                        }
                        else if (xmlElement.Name == "NavBarRegion")
                        {
                            FWNavBarControl navBarRegion = (FWNavBarControl)this.GetNavBarRegion();
                            navBarRegion.Load(xmlElement);
                            i_dockRegion.AddChild(navBarRegion, true);
                            // An active region auto-hides when flagged autoHide and not floating.
                            // For example, autoHide on a Float-docked panel still yields Visible.
                            if (i_dockRegion.m_tmpActive)
								if (i_dockRegion.m_autoHide && i_dockRegion.m_dockPanel.Dock != DevExpress.XtraBars.Docking.DockingStyle.Float)
									i_dockRegion.m_dockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
								else
									i_dockRegion.m_dockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
						}
						else if (xmlElement.Name == "TabsRegion")
                        {
                            // A fixed key is used, so every tabs region nested in dock regions
                            // resolves to the same cached object through CreateTabsRegion.
                            FWTabsRegion tabsRegion = (FWTabsRegion)this.CreateTabsRegion("???4");
                            tabsRegion.Load(xmlElement);
                            i_dockRegion.AddChild(tabsRegion, true);
                        }
                        else if (xmlElement.Name == "MdiRegion")
                            System.Windows.Forms.MessageBox.Show("MDI is not supported in Doc Region");
                    }
                }
            }

            // Floating and hiding wait until level 0, when the whole tree exists, so they act on
            // the final containers.
            if(i_dockRegion.m_dockPanel != null)
            {
                if (level == 0)
                {
                    // A panel in a container with more than one child is handled through its
                    // siblings. The container floats if its region was flagged floating, and each
                    // child is hidden unless both show and active are set.
                    if(i_dockRegion.m_dockPanel.ParentPanel != null && i_dockRegion.m_dockPanel.ParentPanel.Count > 1)
                    {
                        if(((FWDockRegion)i_dockRegion.ActiveParent).m_tmpFloating)
                            floatingPanels.Add(i_dockRegion.m_dockPanel.ParentPanel);
                        for(int i=0; i< i_dockRegion.m_dockPanel.ParentPanel.Count; i++)
                        {
                            DevExpress.XtraBars.Docking.DockPanel panel = i_dockRegion.m_dockPanel.ParentPanel[i];
                            FWDockRegion fwRegion = (FWDockRegion) panel.Tag;
                            if (!(fwRegion.m_tmpShow && fwRegion.m_tmpActive))
                                visiblePanels.Add(panel);
                            if(fwRegion.m_tmpFloating)
                                floatingPanels.Add(panel);
                        }
                    }
                    else
                    {
                        if (!i_dockRegion.m_tmpShow || !i_dockRegion.m_tmpActive)
                            visiblePanels.Add(i_dockRegion.m_dockPanel);
                        if (i_dockRegion.m_tmpFloating)
                            floatingPanels.Add(i_dockRegion.m_dockPanel);
                    }
                    // Floating runs before hiding. The stored FloatLocation is read before
                    // MakeFloat and written back after it, so the saved position wins over
                    // wherever MakeFloat places the panel.
                    foreach (DevExpress.XtraBars.Docking.DockPanel panel in floatingPanels)
                    {
                        System.Drawing.Point floatLocation = ((FWDockRegion)panel.Tag).FloatLocation;
                        panel.MakeFloat();
                        panel.FloatLocation = floatLocation;
                    }
                    foreach (DevExpress.XtraBars.Docking.DockPanel panel in visiblePanels)
                        panel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                }
                foreach(DevExpress.XtraBars.Docking.DockPanel panel in removePanels)
                    this.RemovePanel(panel);
            }
        }

        /// <summary>
        /// A missing attribute counts as active. Otherwise only the exact value "1" is true, so
        /// active="true" reads as false.
        /// </summary>
        private bool IsActiveRegion(System.Xml.XmlElement i_xmlElement)
        {
            bool activeRegion = true;
            if (i_xmlElement.Attributes["active"] != null)
                activeRegion = i_xmlElement.Attributes["active"].Value == "1";
            return activeRegion;
        }
        /// <summary>
        /// A missing attribute counts as docked. Only the exact value "1" means floating.
        /// </summary>
        private bool IsFloatingRegion(System.Xml.XmlElement i_xmlElement)
        {
            bool floatingRegion = false;
            if (i_xmlElement.Attributes["floating"] != null)
                floatingRegion = i_xmlElement.Attributes["floating"].Value == "1";
            return floatingRegion;
        }
        /// <summary>
        /// A missing attribute counts as shown. Only the exact value "1" is true.
        /// </summary>
        private bool IsVisiblePanel(System.Xml.XmlElement i_xmlElement)
        {
            bool activeRegion = true;
            if (i_xmlElement.Attributes["show"] != null)
                activeRegion = i_xmlElement.Attributes["show"].Value == "1";
            return activeRegion;
        }

        /// <summary>
        /// Handles the direct children of a RegionsLayout element in document order and ignores
        /// element names it does not know. A TabsRegion element must carry an id attribute, because
        /// its value is read without a null check.
        /// </summary>
        internal void Load(guiFramework.shared.framework.IMainRegion i_mainRegion, System.Xml.XmlElement i_regionLayout)
        {
            System.Console.WriteLine("-IViewManager.Load");
            for (System.Xml.XmlNode attrNode = i_regionLayout.FirstChild; attrNode != null; attrNode = attrNode.NextSibling)
            {
                if (attrNode.NodeType == System.Xml.XmlNodeType.Element)
                {
                    System.Xml.XmlElement xmlElement = (System.Xml.XmlElement) attrNode;
                    switch (xmlElement.Name)
                    {
                        case "DockRegion":
                            System.Console.WriteLine("-IViewManager.LoadDocRegion");
                            LoadDocRegion(i_mainRegion, xmlElement, null, 0);
                            break;
                        case "TabsRegion":
                        {
                            System.Console.WriteLine("-Load Tabs Region");
                            string id = xmlElement.Attributes["id"].Value;
                            FWTabsRegion fwTabsRegion = (FWTabsRegion)CreateTabsRegion(id);
                            // The tabs region is attached before it loads its content, while the
                            // MDI region below loads first and is attached afterwards.
                            i_mainRegion.AddChild(fwTabsRegion, true);
                            fwTabsRegion.Load(xmlElement);
                            break;
                        }
                        case "MdiRegion":
                        {
                            System.Console.WriteLine("-Load MDI Region");      
                            // A fixed key, so all MDI elements share one cached MDI region.
                            FWMdiRegion fwMdiRegion = (FWMdiRegion)CreateMdiRegion("???6");
                            fwMdiRegion.Load(xmlElement);
                            i_mainRegion.AddChild(fwMdiRegion, true);
                            break;
                        }
                        case "Panel":
                        {
                            guiFramework.shared.framework.IPanel panel = m_framework.m_ViewManager.GetPanel(xmlElement);
                            i_mainRegion.AddChild(panel, true);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a RegionsLayout element under i_nodeLayout in three passes: the form's panels
        /// with their current visibility, then the tabs and MDI regions whose ActiveParent is this
        /// form, then the persistent dock regions. A tabs region with no persistent content is
        /// skipped.
        /// </summary>
        internal void SaveRegionLayout(GuiForm i_guiForm, System.Xml.XmlDocument i_xmlDoc, System.Xml.XmlNode i_nodeLayout)
        {
            System.Xml.XmlNode nodeLayoutFrm = i_xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, XML_TAG_REGIONSLAYOUT, "");
            i_nodeLayout.AppendChild(nodeLayoutFrm);

            System.Collections.ArrayList panelsChilds = i_guiForm.GetPanelChilds();
            foreach (FWPanel panel in panelsChilds)
            {
                bool visiblePanel = panel.IsVisible();
                panel.Save(i_xmlDoc, nodeLayoutFrm, visiblePanel);
            }
            foreach(System.Collections.DictionaryEntry entry in m_RegionsMap)
            {
                guiFramework.shared.framework.IRegion region = (guiFramework.shared.framework.IRegion) entry.Value;
                if(region.ActiveParent == i_guiForm)
                { 
                    if (region is guiFramework.shared.framework.IMdiRegion)
                    {
                        System.Xml.XmlNode nodeLayoutMdiRegion = i_xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "MdiRegion", "");
                        nodeLayoutFrm.AppendChild(nodeLayoutMdiRegion);
                        ((FWMdiRegion)region).Save(i_xmlDoc, nodeLayoutMdiRegion);
                    }
                    else if(region is guiFramework.shared.framework.ITabsRegion)
                    {
                        if(((FWTabsRegion)region).GetPersistentCount() > 0)
                        {
                            System.Xml.XmlNode nodeLayoutMdiRegion = i_xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "TabsRegion", "");
                            nodeLayoutFrm.AppendChild(nodeLayoutMdiRegion);
                            ((FWTabsRegion)region).Save(i_xmlDoc, nodeLayoutMdiRegion);
                        }
                    }
                }
            }

            SaveDocRegions(i_xmlDoc, nodeLayoutFrm);
        }
        /// <summary>
        /// Groups persistent dock regions under their top-level region, orders the groups by panel
        /// Index and writes one DockRegion element per group. A group with two or more members
        /// becomes an outer DockRegion with nested DockRegion children, which is the shape
        /// LoadDocRegion reads back. Non-persistent regions are skipped entirely.
        /// </summary>
        private void SaveDocRegions(System.Xml.XmlDocument i_xmlDoc, System.Xml.XmlNode i_nodeLayoutRegion)
        {
            // MigraLayout - guiFoundation - Controle de DockRegion persistentes e DockRegions de paineis (que nao devem ser salvas)
            System.Collections.Hashtable parentRegions = new System.Collections.Hashtable();
            System.Collections.ArrayList sortedRegions = new System.Collections.ArrayList();

            // MigraLayout - guiFoundation - Iterar em paineis da regiao e criar uma tabela com os pais e seus filhos
            foreach(DevExpress.XtraBars.Docking.DockPanel panel in this.Panels)
            {
                FWDockRegion fwRegion = (FWDockRegion) panel.Tag;
                if(fwRegion.m_persistent)
                {
	                // A panel with neither a saved parent nor a current parent is top-level, and
	                // it gets its own group, empty until children join it.
	                if (panel.SavedParent == null && panel.ParentPanel == null)
	                {
	                        if(parentRegions[fwRegion] == null)
	                            parentRegions[fwRegion] = new System.Collections.ArrayList();
	                }
	                else
                    {
                        FWDockRegion parentRegion;
                        // A hidden or auto-hidden panel is grouped under its saved parent, or
                        // under that parent's own parent when it has one. A currently docked child
                        // is grouped under its container, and the container's tabbed state is
                        // recorded.
                        if (panel.SavedParent != null)
                            if (panel.SavedParent.ParentPanel == null)
                                parentRegion = (FWDockRegion)panel.SavedParent.Tag;
                            else
                                parentRegion = (FWDockRegion)panel.SavedParent.ParentPanel.Tag;
                        else
                        {
                            parentRegion = (FWDockRegion)panel.ParentPanel.Tag;
                            parentRegion.m_tabbed = parentRegion.m_dockPanel.Tabbed;
                        }
                        if(parentRegions[parentRegion] == null)
                            parentRegions[parentRegion] = new System.Collections.ArrayList();
                        System.Collections.ArrayList panels = (System.Collections.ArrayList)parentRegions[parentRegion];
                        this.InsertRegionToList(panels,  fwRegion);

                        // A persistent parent joins its own group, and its tabbed flag is
                        // overwritten from the child's saved state.
                        if (parentRegion.m_persistent)
                        {
                            parentRegion.m_tabbed = panel.SavedTabbed;
                            if(!panels.Contains(parentRegion))
                                this.InsertRegionToList(panels, parentRegion);
                        }
                    }
                }
            }

            //MigraLayout - guiFoundation - Ordenar DockRegions - teoricamente nao eh mais necessario ordenar pq jah faz isso ao adicionar ao array
            foreach (System.Collections.DictionaryEntry entry in parentRegions)
            {
                FWDockRegion docRegion = (FWDockRegion)entry.Key;
                // An insertion sort by panel Index. For Hashtable keys arriving with indexes 2, 0,
                // 1, the result is [0, 1, 2], and equal indexes keep their arrival order.
                int indexMain = docRegion.m_dockPanel.Index;
                int count = 0;
                for (count = 0; count < sortedRegions.Count; count++)
                    if (((FWDockRegion)sortedRegions[count]).m_dockPanel.Index > indexMain)
                        break;
                sortedRegions.Insert(count, docRegion);
            }


            // MigraLayout - guiFoundation - Iterar em DockRegion persistente (parentRegion)
            foreach (FWDockRegion docRegion in sortedRegions)
			{
				System.Collections.ArrayList panels = (System.Collections.ArrayList)parentRegions[docRegion];

                // A lone region writes its own caption, attributes and content.
                if (panels.Count == 0)
                {
                    System.Xml.XmlElement nodeAutoHideRegion = (System.Xml.XmlElement)i_xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "DockRegion", "");
                    i_nodeLayoutRegion.AppendChild(nodeAutoHideRegion);
                    System.Xml.XmlAttribute attrAutoHideRegion = i_xmlDoc.CreateAttribute("caption");
                    attrAutoHideRegion.Value = docRegion.Caption;
                    nodeAutoHideRegion.SetAttributeNode(attrAutoHideRegion);
                    if (docRegion.m_Panel != null)
                    {
                        // Active and floating are written only when the region holds a panel.
                        // Active means the panel's active parent is this very region.
                        bool active = (docRegion.m_Panel.m_activeParent == docRegion);
                        System.Xml.XmlAttribute attrPanel = i_xmlDoc.CreateAttribute("active");
                        attrPanel.Value = active ? "1" : "0";
                        nodeAutoHideRegion.SetAttributeNode(attrPanel);
                        bool floating = docRegion.m_dockPanel.Dock == DevExpress.XtraBars.Docking.DockingStyle.Float;
                        System.Xml.XmlAttribute attrFloatLocation = i_xmlDoc.CreateAttribute("floating");
                        attrFloatLocation.Value = floating ? "1" : "0";
                        nodeAutoHideRegion.SetAttributeNode(attrFloatLocation);

                    }

                    docRegion.SaveAttributes(i_xmlDoc, nodeAutoHideRegion);
                    docRegion.SaveChild(i_xmlDoc, nodeAutoHideRegion);

				}
                else if (panels.Count == 1)
                {
                    FWDockRegion fwRegion = (FWDockRegion)panels[0];
                    System.Xml.XmlElement nodeAutoHideRegion = (System.Xml.XmlElement)i_xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "DockRegion", "");
                    i_nodeLayoutRegion.AppendChild(nodeAutoHideRegion);
                    System.Xml.XmlAttribute attrAutoHideRegion = i_xmlDoc.CreateAttribute("caption");
                    attrAutoHideRegion.Value = fwRegion.Caption;
                    nodeAutoHideRegion.SetAttributeNode(attrAutoHideRegion);
                    if (docRegion.m_Panel != null)
                    {
                        bool active = (docRegion.m_Panel.m_activeParent == docRegion);
                        System.Xml.XmlAttribute attrPanel = i_xmlDoc.CreateAttribute("active");
                        attrPanel.Value = active ? "1" : "0";
                        nodeAutoHideRegion.SetAttributeNode(attrPanel);
                        bool floating = fwRegion.m_dockPanel.Dock == DevExpress.XtraBars.Docking.DockingStyle.Float;
                        System.Xml.XmlAttribute attrFloatLocation = i_xmlDoc.CreateAttribute("floating");
                        attrFloatLocation.Value = floating ? "1" : "0";
                        nodeAutoHideRegion.SetAttributeNode(attrFloatLocation);

                    }

                    if (fwRegion.ActiveParent is guiFramework.shared.framework.IDockRegion)
                        ((FWDockRegion)fwRegion.ActiveParent).SaveAttributes(i_xmlDoc, nodeAutoHideRegion);
                    else if(fwRegion.m_dockPanel.SavedParent != null)
                        ((FWDockRegion)fwRegion.m_dockPanel.SavedParent.Tag).SaveAttributes(i_xmlDoc, nodeAutoHideRegion);
                    else
                        fwRegion.SaveAttributes(i_xmlDoc, nodeAutoHideRegion);
                    fwRegion.SaveChild(i_xmlDoc, nodeAutoHideRegion);
                }
                else
                {
                    // MigraLayout - guiFoundation - Criar DockRegion para maintenir formato e usuario nao reclamar
                    System.Xml.XmlElement nodeLayoutAutoHideRegion = (System.Xml.XmlElement)i_xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "DockRegion", "");
                    i_nodeLayoutRegion.AppendChild(nodeLayoutAutoHideRegion);
                    // The outer element carries the container's attributes and floating flag, and
                    // each member follows as a nested DockRegion with its own caption, attributes,
                    // active and floating flags.
                    docRegion.SaveAttributes(i_xmlDoc, nodeLayoutAutoHideRegion);
                    bool floating = docRegion.m_dockPanel.Dock == DevExpress.XtraBars.Docking.DockingStyle.Float;
                    System.Xml.XmlAttribute attrFL = i_xmlDoc.CreateAttribute("floating");
                    attrFL.Value = floating ? "1" : "0";
                    nodeLayoutAutoHideRegion.SetAttributeNode(attrFL);

                    // MigraLayout - guiFoundation - Iterar em paineis da regiao
                    foreach (FWDockRegion fwRegion in panels)
                    {
                        System.Xml.XmlElement nodeAutoHideRegion = (System.Xml.XmlElement)i_xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "DockRegion", "");
                        nodeLayoutAutoHideRegion.AppendChild(nodeAutoHideRegion);
                        System.Xml.XmlAttribute attrAutoHideRegion = i_xmlDoc.CreateAttribute("caption");
                        attrAutoHideRegion.Value = fwRegion.Caption;
                        nodeAutoHideRegion.SetAttributeNode(attrAutoHideRegion);
                        fwRegion.SaveAttributes(i_xmlDoc, nodeAutoHideRegion, true);
                        if (fwRegion.m_Panel != null)
                        {
                            bool active = (fwRegion.m_Panel.m_activeParent == fwRegion);
                            System.Xml.XmlAttribute attrPanel = i_xmlDoc.CreateAttribute("active");
                            attrPanel.Value = active ? "1" : "0";
                            nodeAutoHideRegion.SetAttributeNode(attrPanel);
                            bool floatingPanel = fwRegion.m_dockPanel.Dock == DevExpress.XtraBars.Docking.DockingStyle.Float;
                            System.Xml.XmlAttribute attrFloatLocation = i_xmlDoc.CreateAttribute("floating");
                            attrFloatLocation.Value = floatingPanel ? "1" : "0";
                            nodeAutoHideRegion.SetAttributeNode(attrFloatLocation);
                        }

                        fwRegion.SaveChild(i_xmlDoc, nodeAutoHideRegion);
                    }
                }
			}
        }
        // MigraLayout - guiFoundation - Inserir na lista de regioes conforme o indice do panel
        private void InsertRegionToList(System.Collections.ArrayList i_list, FWDockRegion i_dockRegion)
        {
            bool inserted = true;
            for (int i = 0; i < i_list.Count; i++)
                if (((FWDockRegion)i_list[i]).m_dockPanel.Index > i_dockRegion.m_dockPanel.Index)
                {
                    inserted = false;
                    i_list.Insert(i, i_dockRegion);
                    break;
                }
            if (inserted)
                i_list.Add(i_dockRegion);
        }

        /// <summary>
        /// Detaches everything this form shows before the base Clear removes the dock panels. The
        /// steps run in order: view manager panels parented to this form, panels held in dock
        /// regions, tabs regions, the nav bar, and then Clear.
        /// </summary>
        internal void ClearAll()
        {
            foreach(System.Collections.DictionaryEntry entry in m_framework.m_ViewManager.m_PanelsMap)
            {
                FWPanel panel = (FWPanel) entry.Value;
                if(panel.ActiveParent == m_guiForm)
                {
                    panel.Ctrl.Parent = null;
                    panel.m_activeParent = null;
                    panel.ClearParents();
                }                
            }
            foreach(DevExpress.XtraBars.Docking.DockPanel panel in this.Panels)
            {
                FWDockRegion docRegion = (FWDockRegion)panel.Tag;
                if(docRegion.m_Panel != null)
                {
                    FWPanel FWPanel = docRegion.m_Panel;
                    if (m_FormViewList[FWPanel] == null)
                    {
                        // Panels not listed in m_FormViewList move their control to a throwaway
                        // 100 by 100 control, so the control leaves the dock panel before Clear
                        // removes it.
                        System.Windows.Forms.Control controlTmp = new System.Windows.Forms.Control();
                        controlTmp.Size = new System.Drawing.Size(100, 100);
                        FWPanel.Ctrl.Parent = controlTmp;
                    }
                    FWPanel.m_activeParent = null;
                    FWPanel.ClearParents();
                }
            }
            foreach (System.Collections.DictionaryEntry entry in m_RegionsMap)
            {
                if(entry.Value is guiFramework.shared.framework.ITabsRegion)
                {
                    FWTabsRegion tabsRegion = (FWTabsRegion) entry.Value;
                    tabsRegion.Clear();
                    tabsRegion.m_activeParent = null;
                    tabsRegion.Parent = null;
                }
            }
            this.m_navBarRegion.m_activeParent = null;
            this.m_navBarRegion.Parent = null;

            // Runs last, after all content has been moved out of the dock panels.
            this.Clear();
        }

        /// <summary>
        /// The pointer is stored as given, and a second call for the same module replaces it.
        /// </summary>
        public void SetWrapperObj(guiFramework.shared.module.IModule i_module, System.IntPtr i_wrapperObj)
        {
            if (m_framework.InvokeRequired)
                m_framework.Invoke(new Delegate_SetWrapperObj(SetWrapperObj), new object[] { i_module, i_wrapperObj });
            else
                m_wrapperMap[i_module] = i_wrapperObj;
        }

        /// <summary>
        /// Returns a zero IntPtr when nothing is stored for the module.
        /// </summary>
        public System.IntPtr GetWrapperObj(guiFramework.shared.module.IModule i_module)
        {
            System.IntPtr ret;
            if (m_framework.InvokeRequired)
                ret = (System.IntPtr)m_framework.Invoke(new Delegate_GetWrapperObj(GetWrapperObj), new object[] { i_module });
            else if (m_wrapperMap[i_module] == null)
                ret = (System.IntPtr)0;
            else
                ret = (System.IntPtr)m_wrapperMap[i_module];
            return ret;
        }

        /// <summary>
        /// Signatures used only to marshal the public methods onto the framework form's thread
        /// through Invoke.
        /// </summary>
        private delegate guiFramework.shared.framework.IDockRegion Delegate_CreateDocRegion();
        private delegate guiFramework.shared.framework.IMdiRegion Delegate_CreateMdiRegion(string i_id);
        private delegate guiFramework.shared.framework.ITabsRegion Delegate_CreateTabsRegion(string i_id);
        private delegate System.IntPtr Delegate_GetWrapperObj(guiFramework.shared.module.IModule i_module);
        private delegate void Delegate_RemoveDocRegion(guiFramework.shared.framework.IDockRegion i_region);
        private delegate void Delegate_SetWrapperObj(guiFramework.shared.module.IModule i_module, System.IntPtr i_wrapperObj);
    }
}
