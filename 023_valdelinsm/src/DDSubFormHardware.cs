using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using valdelin.clcs;

namespace valdelin.sm
{
	/// <summary>
	/// Summary description for DDSubFormHardware.
	/// </summary>
	public class DDSubFormHardware : System.Windows.Forms.Panel, IDDControl, IDDSubForm
	{
        #region IDDControl

        [Category("Design")]
        [Description("The unique name associated with the control.")]
        public string ControlName
        {
            get { return Name; }
            set { Name = value; }
        }
        // interface extentions
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        public CachingProxyWrapper ProxyWrapper
        {
            get { return m_ddControl.dataWrapper; }
            set { m_ddControl.dataWrapper = value; }
        }
        
		//ERRORPROVIDER
		public void SetErrorProvider(ErrorProvider errorProvider)
		{
		}

		//PUSHDATA
		public void PushData()
		{
			if (m_subForm != null)
			{
				m_subForm.PushData();
			}
		}
		//INIT
		public void Init()
		{
			m_ddControl.Init();
		}

        #endregion
        #region IDDSubForm
        /// <summary>
        /// Every call is forwarded to the embedded card type selector form.
        /// </summary>
        public void SaveData()		{ if (m_subForm != null) { m_subForm.SaveData(); } }
		public void RefreshData()	{ if (m_subForm != null) { m_subForm.RefreshData(); } }

		// Method will push all properties to the form's controls so all bound data controls will 
		// be updated with new data. 
		public void SetData(ClientObjectBase node, bool refreshControls)
		{
			if (m_subForm != null)
			{
				m_subForm.SetData(node, refreshControls);
			}
		}
		#endregion
		#region IDDPersist
		// Dont need to persist this control, it references form file that is the save. One of the cards
		public void Serialize(XmlTextWriter writer)            {}
		public void Deserialize(XmlElement element)            {}
		#endregion

		#region Properties and Constructors

		// Overloads
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		new public System.Windows.Forms.Control.ControlCollection Controls
		{
			get { return base.Controls; }
		}

		private DDControl m_ddControl;

		/// <summary>
		/// Constructors
		/// </summary>
		public DDSubFormHardware()
			: this(new CachingProxyWrapper())
		{
			// Empty on purpose
		}
		public DDSubFormHardware(CachingProxyWrapper dataWrapper)
		{
			m_ddControl = new DDControl(this, dataWrapper);

			// Create our dynamic form and add it to the panel
			m_subForm = new CardTypeSelectorForm(dataWrapper);
			m_subForm.Dock = DockStyle.Fill;
			// The selector form is shown as soon as it is created.
			m_subForm.Visible = true;
			Controls.Add(m_subForm);
		}

		[Browsable(false)]
		public DDControl ddControl
		{
			get	{ return m_ddControl; }
		}
		#endregion

		#region Implementation helpers

		/// <summary>
		/// Data Members
		/// </summary>
		private CardTypeSelectorForm m_subForm = null;
		#endregion
	}
}
