using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using valdelin.clcs;

namespace valdelin.sm
{
	/// <summary>
	/// Summary description for DDSubForm.
	/// </summary>
	[Serializable()]
	public class DDSubForm : System.Windows.Forms.Panel, IDDControl, IDDSubForm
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
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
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
			// A local copy is taken so the null check and the call see the same reference.
			DataDrivenForm form = m_subForm;
			if (form != null)
			{
				form.PushData();
			}

		}
		//INIT
		public void Init()
		{
			m_ddControl.Init();
		}
		public string SubFormName
		{
			get { return m_subFormName; }
			set { m_subFormName = value; }
		}

		//PROPERTIES
		public string enableExpression
		{
			get { return m_ddControl.enableExpression; }
			set { m_ddControl.enableExpression = value; }
		}
		public string showExpression
		{
			get { return m_ddControl.showExpression; }
			set { m_ddControl.showExpression = value;	}
		}

        #endregion
        #region IDDSubForm

        public void SaveData()
        {
            DataDrivenForm form = m_subForm;
            if (form != null) { form.SaveData(); }
        }

        public void RefreshData()
        {
            DataDrivenForm form = m_subForm;
            if (form != null)
            {
                form.RefreshData();
            }
            // The enable expression is evaluated after the sub-form refreshes so it sees the new
            // data.
            if (enableExpression.Length > 0)
            {
                Enabled = m_ddControl.EvaluateEnableExpression();
            }
        }
		// Method will push all properties to the form's controls so all bound data controls will be updated with new data. 
		public void SetData(ClientObjectBase node, bool refreshControls)
		{
			DataDrivenForm form = m_subForm;
			if (form != null)
			{
				form.SetData(node, refreshControls);
			}
        }

        #endregion 

        #region Java Serialize
        /// <summary>
		/// Persists control to the passed in xml writer
		/// </summary>
		/// <param name="writer">xml writer</param>
		public void Serialize(XmlTextWriter writer)
		{
			// Only write out the border attribute if it is different from none
            if (BorderStyle != BorderStyle.None)
			{
                writer.WriteAttributeString(DDCtrlXmlDefines.ms_borderTag, BorderStyle.ToString());
			}

			// Only a non-empty form name is written; the border is written only when it differs
			// from None.
			if (SubFormName.Length > 0)
			{
                writer.WriteAttributeString(DDCtrlXmlDefines.ms_subFormFilename, SubFormName);
				DataDrivenForm form = m_subForm;
				if (form == null)
				{
					form = new DataDrivenForm(m_ddControl.dataWrapper);
					form.SetFormFilename(SubFormName);
				}
			}
		}
		/// <summary>
		/// Rehydrates the control from the passed in xml element
		/// </summary>
		/// <param name="element"></param>
		public void Deserialize(XmlElement element)
		{
			string attrb = element.GetAttribute(DDCtrlXmlDefines.ms_borderTag);
            if (attrb.Length > 0) { BorderStyle = (BorderStyle)Enum.Parse(typeof(BorderStyle), attrb); }

            attrb = element.GetAttribute(DDCtrlXmlDefines.ms_subFormFilename);
			// The form is loaded straight away into the panel's existing sub-form.
			if (attrb.Length > 0)
			{
				SubFormName = attrb;
				m_subForm.SetFormFilename(attrb);
				m_subForm.LoadForm();
			}

		}
		#endregion
	#region Properties and Constructors
		private DDControl m_ddControl;

		/// <summary>
		/// Constructors
		/// </summary>
		public DDSubForm()
			: this(new CachingProxyWrapper())
		{
			// Empty on purpose
		}
		public DDSubForm(CachingProxyWrapper dataWrapper)
		{
			m_ddControl = new DDControl(this, dataWrapper);

			// Create our dynamic form and add it to the panel
			m_subForm = new DataDrivenForm(dataWrapper);
			m_subForm.Dock = DockStyle.Fill;
			base.Controls.Add(m_subForm);
		}

		[Browsable(false)]
		public DDControl ddControl
		{
			get { return m_ddControl; }
		}
		#endregion

		#region Data Members and Implementation helpers

		/// <summary>
		/// Data Members
		/// </summary>
		private DataDrivenForm m_subForm = null;
		private string m_subFormName = String.Empty;
		#endregion
	}
}
