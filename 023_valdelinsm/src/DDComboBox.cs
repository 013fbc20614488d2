/*
 * A DevExpress combo box bound to one data path through a DDControl helper: it reads the stored
 * value and its choice list from a CachingProxyWrapper and writes the user's pick back.
 * RefreshData fills the list from the bound schema on first use, then selects the choice whose
 * Value matches the stored string. PushData runs on a selection change and when focus leaves the
 * control, and writes either the chosen Choice's Value or, when free text is allowed, the typed
 * text. Two flags stop the two directions from feeding each other: m_refreshing keeps selection
 * changes made by RefreshData from being pushed, and m_ignoreUpdate makes RefreshData return while
 * a push is running. Serialize and Deserialize store only the text-edit style, as XML attributes.
 */
using System;
using valdelin.clcs;
using valdelin.scs;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

namespace valdelin.sm
{
    /// <summary>
    /// Binding, enable expressions and the common layout attributes are handled by m_ddControl.
    /// Properties.Items and m_ValueNamePair are filled together by PopulateDropdownList(Schema).
    /// </summary>
    public class DDComboBox : ComboBoxEdit, IDDControl, IDataBindingControl
    {
        private DDControl       m_ddControl;
        /// <summary>
        /// Maps each choice's Value to its Schema.Choice, so RefreshData can turn a stored string
        /// into the item to select. When two choices share a value, the first one is kept.
        /// </summary>
        private Hashtable       m_ValueNamePair;

        /// <summary>
        /// Starts with a new CachingProxyWrapper of its own, which the ProxyWrapper property can
        /// replace later.
        /// </summary>
        public DDComboBox()
            : this(new CachingProxyWrapper())
        {
        }

        /// <summary>
        /// Optional item source. When it is set, ShowPopup replaces the list with its contents each
        /// time the popup opens.
        /// </summary>
        private System.Collections.IEnumerable m_collection = null;
        /// <summary>
        /// True while PushData writes through the wrapper in free-text mode. RefreshData returns at
        /// once while it is set, so the write cannot be answered by a refresh that overwrites the
        /// typed text.
        /// </summary>
        private bool m_ignoreUpdate = false;
        /// <summary>
        /// Set while RefreshData selects the stored value, so that the selection change it causes
        /// is not pushed back into the data.
        /// </summary>
        private bool m_refreshing = false;

        public DDComboBox(CachingProxyWrapper dataWrapper)
        {
            m_ddControl     = new DDControl(this, dataWrapper);
            m_ValueNamePair = new Hashtable();
            // Every selection change, whether from the user or from code, reaches
            // OnSelectedIndexChanged; the m_refreshing flag filters out the ones RefreshData
            // causes.
            SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
        }

        private static string ms_dropdownStyleTag   = "dropdownstyle";
        private static string ms_allowAnyText       = "allowanytext";
        /// <summary>
        /// Kept as the editor's text-edit style, not as a field. Standard reads as true and any
        /// other style reads as false; setting false picks DisableTextEditor.
        /// </summary>
        [DefaultValue(false)]
        [Category("Design")]
        [Description("If true, entered value will be stored if no match is found in choice list.")]
        public bool AllowAnyText
        {
            get
            {
                return (Properties.TextEditStyle == TextEditStyles.Standard);
            }
            set
            {
                if (value)
                {
                    Properties.TextEditStyle = TextEditStyles.Standard;
                }
                else
                {
                    Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                }
            }
        }

        [DefaultValue(false)]
        [Category("Design")]
        [Description("Collection for drop-down list.")]
        public IEnumerable Collection
        {
            get
            {
                return m_collection;
            }
            set
            {
                this.m_collection = value;
            }
        }

        [Description("The unique name associated with the control.")]
        [Category("Design")]
        public 
		string ControlName
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CachingProxyWrapper ProxyWrapper
        {
            get
            {
                return m_ddControl.dataWrapper;
            }
            // This only swaps the wrapper. The registration made when dataBinding was set stays
            // with the old wrapper.
            set
            {
                m_ddControl.dataWrapper = value;
            }
        }

        //obsolete properties
        [Category("OBSOLETE")]
        public string dataBinding
        {
            get
            {
                return m_ddControl.DataBinding;
            }
            set
            {
                m_ddControl.DataBinding = value;
            }
        }

        [Category("OBSOLETE")]
        public string enableExpression
        {
            get
            {
                return m_ddControl.enableExpression;
            }

            set
            {
                m_ddControl.enableExpression = value;
            }
        }

        [Category("OBSOLETE")]
        public string showExpression
        {
            get
            {
                return m_ddControl.showExpression;
            }

            set
            {
                m_ddControl.showExpression = value;
            }
        }

        [Browsable(false)]
        public DDControl ddControl
        {
            get
            {
                return m_ddControl;
            }
        }

        public void Init()
        {
            m_ddControl.Init();
        }

        public void SetErrorProvider(ErrorProvider errorProvider)
        {
            m_ddControl.SetErrorProvider(errorProvider);
        }

        /// <summary>
        /// RefreshData matches stored values only through m_ValueNamePair, and this method does not
        /// update that map.
        /// </summary>
        public override void ShowPopup()
        {
            if (m_collection != null)
            {
                this.Properties.Items.Clear();
                IEnumerator it = m_collection.GetEnumerator();
                while (it.MoveNext())
                {
                    object o = it.Current;
                    Properties.Items.Add(o);
                }
            }
            base.ShowPopup();
        }

        /// <summary>
        /// Called on selection change and by DDControl when focus leaves. In free-text mode it
        /// stores the selected choice's Value, or the raw text when no Choice is selected.
        /// Otherwise it stores a selected choice's Value; typed text that matches no item is
        /// discarded by reading the stored value back into the control.
        /// </summary>
        public void PushData()
        {
            string   val     = this.Text;
            // Items of any type other than Schema.Choice give null here and take the text path.
            Schema.Choice item = this.SelectedItem as Schema.Choice;

            if (AllowAnyText)
            {
                m_ignoreUpdate = true;
                if (item != null)
                {
                    m_ddControl.dataWrapper.SetData(dataBinding, -1, item.Value);
                }
                else
                {
                    m_ddControl.dataWrapper.SetData(dataBinding, -1, val);
                }
                m_ignoreUpdate = false;
                return;
            }

            if (item != null)
            {
                m_ddControl.dataWrapper.SetData(dataBinding, -1, item.Value);
                return;
            }
            ((IDataBindingControl)this).RefreshData(CachingProxyWrapper.eUpdateHint.kDataValueChanged, dataBinding, -1);
        }

        void IDataBindingControl.RefreshData(CachingProxyWrapper.eUpdateHint hint, string dataBinding, int rowIndex)
        {
            if (m_ignoreUpdate)
            {
                return;
            }
            object	obj	= null;

			// The list is filled from the bound schema only when it is empty. If there is no
			// schema, or the schema has no choices, the control is left as it is.
			if (this.Properties.Items.Count == 0) PopulateDropdownList();
			if (this.Properties.Items.Count == 0) return;

            // GetData1 returns the value as a string and fills obj through the ref parameter. A
            // null string leaves both the selection and Enabled unchanged.
            string val = m_ddControl.dataWrapper.GetData1(this.dataBinding, -1, ref obj);
            if (val == null)
            {
                return;
            }
            // The control is enabled only when the wrapper supplied an object. A non-empty enable
            // expression can then override this, and EvaluateEnableExpression returns true.
            Enabled		= (obj != null);

			if (obj != null && enableExpression.Length > 0)
            {
                Enabled = m_ddControl.EvaluateEnableExpression();
            }
			
			// Matching order: a stored value that matches a choice, then free text if
			// AllowAnyText, then the first item. An empty value always lands on index 0. If "B"
			// matches no choice and free text is off, the first item is shown; selection changes
			// made here are not pushed back into the data.
			m_refreshing = true;
			try
			{
			if (val.Length>0 && m_ValueNamePair.Contains(val))
            {
                SelectedItem = m_ValueNamePair[val];
            }
            else if (val.Length>0 && AllowAnyText)
            {
                Text = val;
            }
            else
            {
                SelectedIndex = 0;
            }
			}
			finally
			{
				m_refreshing = false;
			}
        }

        public void Serialize(XmlTextWriter i_writer)
        {
            // The style name is always written. The allowanytext attribute is written only when
            // true, so when it is missing, reading it back changes nothing.
            i_writer.WriteAttributeString(ms_dropdownStyleTag, this.Properties.TextEditStyle.ToString());
            if (AllowAnyText)
            {
                i_writer.WriteAttributeString(ms_allowAnyText, AllowAnyText.ToString());
            }
        }

        public void Deserialize(XmlElement i_element)
        {
            // This is applied before the style attribute, so a readable dropdownstyle value
            // decides the final style. An unreadable style value is ignored and keeps the style
            // set from allowanytext. Boolean.Parse throws for any text other than true or false.
            string v = i_element.GetAttribute(ms_allowAnyText);
            if (v.Length > 0)
            {
                this.AllowAnyText = Boolean.Parse(v);
            }
            v = i_element.GetAttribute(ms_dropdownStyleTag);
            if (v.Length > 0)
            {
                try
                {
                    Properties.TextEditStyle = (TextEditStyles)Enum.Parse(typeof(TextEditStyles), v);
                }
                catch { }
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_refreshing)
            {
                PushData();
            }
        }

        // does not clear item list. 
        private void PopulateDropdownList(Schema schema)
        {
            if (schema == null)
            {
                return;
            }
			
			if (this.Properties.Items.Count == 0)
			{
				m_ValueNamePair.Clear();
				foreach (Schema.Choice choice in schema.Choices)
				{
					if (m_ValueNamePair.Contains(choice.Value) == false)
					{
						this.m_ValueNamePair.Add( choice.Value,  choice);
						this.Properties.Items.Add( choice);
					}
				}
			}
        }

        /// <summary>
        /// Called from RefreshData. It does nothing once items exist, so the list is built from the
        /// schema once and then kept.
        /// </summary>
        private void PopulateDropdownList()
        {
			if (this.Properties.Items.Count > 0)
			{
				return;
			}
			
			// Get the schema (if possible)
			Schema schema = this.m_ddControl.dataWrapper.GetProperty(dataBinding);
			if (schema == null)
			{
				this.Properties.Items.Clear();
				return;
			}

			// populate the value-name pair and the combo-box item values
			this.PopulateDropdownList(schema);
        }
    }
}
