using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using valdelin.clcs;

namespace valdelin.sm
{
    // ****************************************************************************
    /// <summary>
    /// A TabControl that supports our system's advanced features.
    /// </summary>
    [Serializable]
    public class DDTabControl : System.Windows.Forms.TabControl, IDDControl, IDDSubForm
    {
        private DDControl m_ddControl;
        private DDTabPageInfoList m_pageInfo;

        // ***************************************************
        /// <summary>
        /// Gets the nodes added to this control that make up the tabs.
        /// The nodes specify the file to load when the tab is selected.
        /// </summary>
        [
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Category("Design")
        ]
        public new System.Windows.Forms.TabControl.TabPageCollection TabPages
        {
            get { return base.TabPages; }
        }

        // ***************************************************
        /// <summary>
        /// Gets the DDControl helper for this control.
        /// </summary>
        [
        Browsable(false)
        ]
        public DDControl ddControl
        {
            get { return m_ddControl; }
        }

        // ***************************************************
        /// <summary>
        /// Gets or sets the name of this control.
        /// </summary>
        [
        Category("Design"),
        Description("The unique name associated with the control.")
        ]
        public string ControlName
        {
            get 
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        // ***************************************************
        /// <summary>
        /// Gets the page info list.
        /// </summary>
        [
        Browsable(false),
        ]
        public DDTabPageInfoList PageInfo
        {
            get
            {
                return m_pageInfo;
            }
        }

        // ***************************************************
        /// <summary>
        /// A logical expression applied to decide if this control is enabled
        /// </summary>
        [
        Category("OBSOLETE")
        ]
        public string enableExpression
        {
            get { return m_ddControl.enableExpression; }
            set { m_ddControl.enableExpression = value; }
        }

        // ***************************************************
        /// <summary>
        /// A logical expression applied to decide if this collection control is visible
        /// </summary>
        [
        Category("OBSOLETE")
        ]
        public string showExpression
        {
            get { return m_ddControl.showExpression; }
            set { m_ddControl.showExpression = value; }
        }

        /// <summary>
        /// Tag and attribute names shared by Serialize and Deserialize; renaming one breaks reading
        /// of previously saved layouts.
        /// </summary>
        private static string s_tabpagesTag             = "tabpages";
        private static string s_tabpageTag              = "tabpage";
        private static string s_tabpageFormNameTag      = "formFilename";
        private static string s_tabpageNameTag          = "name";
        private static string s_tabAlignmentTag         = "tabAlignment";
        private static string s_tabStyleTag             = "tabStyle";

        // ***************************************************
        public DDTabControl() : this(new CachingProxyWrapper())
        {
        }

        // ***************************************************
        /// <summary>
        /// Init constructor
        /// </summary>
        public DDTabControl(CachingProxyWrapper dataWrapper) : base()
        {
            m_ddControl  = new DDControl(this, dataWrapper);
            m_pageInfo   = new DDTabPageInfoList();
        }

        // ***************************************************
        /// <summary>
        /// Sets the error provider to be used by controls for warning notification.
        /// </summary>
        public void SetErrorProvider(System.Windows.Forms.ErrorProvider errorProvider)
        {
            // Do nothing for tab controls.
        }

        // ***************************************************
        /// <summary>
        /// Gets or sets the data wrapper to be used by all child controls.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public CachingProxyWrapper ProxyWrapper
        {
            get { return m_ddControl.dataWrapper; }
            set { m_ddControl.dataWrapper = value; }
        }

        // ***************************************************
        /// <summary>
        /// Gather data from the controls and push to the host.
        /// </summary>
        public void PushData()
        {
            // Only DDTabBasePage pages take part; plain TabPages added by other code are skipped
            // here and in the other pass-through methods.
            for(int i = 0 ; i < this.TabPages.Count ; i++)
            {
                if (this.TabPages[i] is DDTabBasePage)
                {
                    ((DDTabBasePage)this.TabPages[i]).PushData();
                }
            }
        }

        // ***************************************************
        /// <summary>
        /// Delayed initalizations.
        /// </summary>
        public void Init()
        {
            m_ddControl.Init();
        }

        // ***************************************************
        /// <summary>
        /// Save data back to the server.
        /// </summary>
        public void SaveData()
        {
            for(int i = 0 ; i < this.TabPages.Count ; i++)
            {
                if (this.TabPages[i] is DDTabBasePage)
                {
                    ((DDTabBasePage)this.TabPages[i]).SaveData();
                }
            }
        }

        // ***************************************************
        /// <summary>
        /// Refresh data in the Tab control.
        /// </summary>
        public void RefreshData()
        {
            for(int i = 0 ; i < this.TabPages.Count ; i++)
            {
                if (this.TabPages[i] is DDTabBasePage)
                {
                    ((DDTabBasePage)this.TabPages[i]).RefreshData();
                }
            }

            // Evaluate the enableExpression
            if (this.enableExpression.Length > 0)
            {
                this.Enabled = this.m_ddControl.EvaluateEnableExpression();
            }

        }

        // ***************************************************
        /// <summary>
        /// Set a Frame Data to display on form. The passed in node must be of appropriate 
        /// type that matches this form.
        /// </summary>
        public void SetData(ClientObjectBase node, bool refreshControls)
        {
            for(int i = 0 ; i < this.TabPages.Count ; i++)
            {
                if (this.TabPages[i] is DDTabBasePage)
                {
                    ((DDTabBasePage)this.TabPages[i]).SetData(node, refreshControls);
                }
            }
        }

        // ***************************************************
        /// <summary>
        /// Serializing this control.
        /// </summary>
        public void Serialize(XmlTextWriter writer)
        {
            // Only non-default values are written, so a missing attribute on load means the
            // control keeps its Top default.
            if (this.Alignment != TabAlignment.Top)
                writer.WriteAttributeString(s_tabAlignmentTag, this.Alignment.ToString());

            // Normal is the default appearance and is left out of the XML for the same reason.
            if (this.Appearance != TabAppearance.Normal)
                writer.WriteAttributeString(s_tabStyleTag, this.Appearance.ToString());

            // Write the tabpages
            writer.WriteStartElement(s_tabpagesTag);
            // Pages are written from PageInfo, not from TabPages, so tabs added at design time
            // without a matching info entry are not saved.
            foreach ( DDTabPageInfo pageInfo in this.PageInfo)
            {
                writer.WriteStartElement(s_tabpageTag);
                {
                    // Both attributes are always written, even when empty; Deserialize skips empty
                    // values and keeps the DDTabPageInfo defaults.
                    writer.WriteAttributeString(s_tabpageFormNameTag, pageInfo.FormFilename);
                    writer.WriteAttributeString(s_tabpageNameTag    , pageInfo.Text);
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        // ***************************************************
        /// <summary>
        /// Deserializing this control.
        /// </summary>
        public void Deserialize(XmlElement element)
        {
            // GetAttribute returns an empty string for a missing attribute, so the Length check
            // doubles as a presence test.
            string strVal = element.GetAttribute(s_tabAlignmentTag);
            if (strVal.Length > 0)
            {
                // Enum.Parse throws on an unknown name, and nothing here catches it, so a bad
                // alignment value aborts the whole load.
                this.Alignment = (TabAlignment) Enum.Parse(typeof(TabAlignment), strVal);
            }

            strVal = element.GetAttribute(s_tabStyleTag);
            if (strVal.Length > 0)
            {
                this.Appearance = (TabAppearance) Enum.Parse(typeof(TabAppearance), strVal);
            }

            // Find the tabpages tag
            XmlNodeList items0 = element.GetElementsByTagName(s_tabpagesTag);
            // Exactly one tabpages element is required; none or several leaves the control with no
            // pages at all.
            if (items0.Count == 1 )
            {
                XmlNodeList items1 = ((XmlElement) items0[0]).GetElementsByTagName(s_tabpageTag);

                // Look for tabpage elements
                foreach (XmlElement tabpageElement in items1)
                {
                    // A failure on one tabpage element is swallowed so the remaining pages still
                    // load.
                    try
                    {
                        DDTabPageInfo newInfo = new DDTabPageInfo();
                        
                        strVal = tabpageElement.GetAttribute(s_tabpageFormNameTag);
                        if (strVal.Length > 0)
                        {
                            newInfo.FormFilename = strVal;
                        }

                        strVal = tabpageElement.GetAttribute(s_tabpageNameTag);
                        if (strVal.Length > 0)
                        {
                            newInfo.Text = strVal;
                        }

                        this.PageInfo.Add(newInfo);
                    }
                    catch
                    {
                    }
                }

                DDTabBasePage page;

                // PageInfo is appended to, not cleared, so calling Deserialize twice adds a second
                // set of pages.
                foreach (DDTabPageInfo pageInfo in this.PageInfo)
                {
                    page = null;
                    page = new DDTabPage( m_ddControl.dataWrapper, pageInfo.FormFilename);
                    page.Text = pageInfo.Text;
                    this.TabPages.Add(page);
                }

                if (this.TabPages.Count > 0)
                {
                    // Selecting the first page raises OnSelectedIndexChanged, which activates that
                    // page with the current node.
                    this.SelectedIndex = 0;
                }
            }
        }

        // ***************************************************
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Pages that are not DDTabBasePage are shown without activation.
            DDTabBasePage tab = this.SelectedTab as DDTabBasePage;
            if (tab != null)
            {
                // The page is activated before base raises SelectedIndexChanged, so handlers see a
                // page that already has its data.
                tab.Activate(m_ddControl.dataWrapper.Proxy.Node);
            }
            base.OnSelectedIndexChanged (e);
        }

    }
}
