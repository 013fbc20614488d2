using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Xml;

using valdelin.clcs;
using valdelin.gt;
using valdelin.scs;

namespace valdelin.sm
{
	/// <summary>
	/// Summary description for DDListBox.
	/// </summary>
	public class DDListBox : System.Windows.Forms.ListBox, IDDControl, IDataBindingControl
	{
        #region IDDControl

        [Category("Design")]
        [Description("The unique name associated with the control.")]
        public string ControlName
        {
            get { return Name; }
            set { Name = value; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public CachingProxyWrapper ProxyWrapper
        {
            get { return m_ddControl.dataWrapper; }
            set { m_ddControl.dataWrapper = value; }
        }

        //INTERFACE
        public void Init()
		{
			m_ddControl.Init();
		}
		public void SetErrorProvider(ErrorProvider errorProvider)
		{
			m_ddControl.SetErrorProvider(errorProvider);
		}
		[Category("OBSOLETE")]
		public string dataBinding
		{
			get { return m_ddControl.DataBinding; }
			set { m_ddControl.DataBinding = value; }
		}

		[Category("OBSOLETE")]
		public string enableExpression
		{
			get { return m_ddControl.enableExpression; }
			set { m_ddControl.enableExpression = value; }
		}

		[Category("OBSOLETE")]
		public string showExpression
		{
			get { return m_ddControl.showExpression; }
			set { m_ddControl.showExpression = value; }
		}

		/// <summary>
		/// Only a Choice selection is written back; otherwise the control reloads from the data so
		/// the display matches the stored value.
		/// </summary>
		public void PushData()
		{
			valdelin.scs.Schema.Choice choice = SelectedItem as valdelin.scs.Schema.Choice;
			if (choice != null)	{ m_ddControl.dataWrapper.SetData(dataBinding, -1, choice.Value); }
			else { ((IDataBindingControl)this).RefreshData(CachingProxyWrapper.eUpdateHint.kDataValueChanged, dataBinding, -1); }
		}
		#region IDataBindingControl Members

		/// <summary>
		/// The list is filled lazily on first refresh. An empty list after that means the schema
		/// has no choices, and nothing is selected.
		/// </summary>
		void IDataBindingControl.RefreshData(CachingProxyWrapper.eUpdateHint hint, string dataBinding, int rowIndex)
		{
			object extdata = null;
			if (Items.Count == 0)
			{
				PopulateList();
			}

			if (Items.Count == 0) { return; }

			string letdata = m_ddControl.dataWrapper.GetData1(this.dataBinding, -1, ref extdata);
			if (letdata == null) { return; }

			// Values not among the choices, including empty, fall back to the first item; that
			// selection is not pushed back to the data.
			m_refreshing = true;
			try
			{
			if (letdata.Length > 0 && m_ValueNamePair.Contains(letdata))
			{
				this.SelectedItem = m_ValueNamePair[letdata];
			}
			else
			{
				this.SelectedIndex = 0;
			}
			}
			finally { m_refreshing = false; }

			Enabled = (extdata != null);

			// Check to see if we need to evaluate our enable expressions
			if (enableExpression.Length > 0)
			{
				Enabled = m_ddControl.EvaluateEnableExpression();
			}
		}

		#endregion
		#endregion

		#region -Persitence-

		//PERSISTENCE
		/// <summary>
		/// Persists control to the passed in xml writer
		/// </summary>
		/// <param name="i_writer">xml writer</param>
		public void Serialize(XmlTextWriter i_writer)
		{
			// Sorted is always written, even when false.
			i_writer.WriteAttributeString(DDCtrlXmlDefines.ms_sortTag, base.Sorted.ToString());
		}
		/// <summary>
		/// Rehydrates the control from the passed in xml element
		/// </summary>
		/// <param name="i_element"></param>
		public void Deserialize(XmlElement i_element)
		{
			string attrb = i_element.GetAttribute(DDCtrlXmlDefines.ms_sortTag);
			if (attrb.Length > 0) { base.Sorted = Boolean.Parse(attrb); }

			attrb = i_element.GetAttribute(DDCtrlXmlDefines.ms_choicesProvider);
			// We are not doing this here, we work only off the schema.
		}

		#endregion

		#region -Properties-

		[Browsable(false)]
		public DDControl ddControl
		{
			get { return m_ddControl; }
		}

		#endregion

		#region -Constructors-

		public DDListBox()
			: this(new CachingProxyWrapper())
		{
		}

		public DDListBox(CachingProxyWrapper dataWrapper)
		{
			m_ddControl = new DDControl(this, dataWrapper);

			// Don't make the control snap to a whole item height
			this.IntegralHeight = false;

			// Create our list of value/name pairs
			m_ValueNamePair = new Hashtable();
		}

		#endregion

		#region -Events-

		/// <summary>
		/// Every selection change but the one RefreshData makes is pushed straight to the data.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged (e);
			if (!m_refreshing) { PushData(); }
		}
		#endregion

		#region ImplementationAssist

		/// <summary>
		/// Alternate to PopulateList() that takes a schema as a parameter
		/// </summary>
		/// <param name="schema"></param>
		private void PopulateList(Schema schema)
		{
			if (schema == null) { return; }

			if (Items.Count == 0)
			{
				// Clear my KVP list
				m_ValueNamePair.Clear();
				// Duplicate choice values are skipped, so only the first Choice for a value is
				// listed.
				foreach (Schema.Choice choice in schema.Choices)
				{
					if (!m_ValueNamePair.Contains(choice.Value))
					{
						m_ValueNamePair.Add(choice.Value, choice);
						Items.Add(choice);
					}
				}
			}
		}

		/// <summary>
		/// Look at the current schema and populate the list box.
		/// </summary>
		private void PopulateList()
		{
			if (Items.Count != 0) { return; }

			Schema schema = m_ddControl.dataWrapper.GetProperty(dataBinding);
			if (schema == null)
			{
				// No schema for the binding leaves the list empty.
				Items.Clear();
				return;
			}
			PopulateList(schema);
		}
		#endregion
		#region Data Members

		private DDControl	m_ddControl;
		private Hashtable m_ValueNamePair;							// Value/Name pair list
		private bool m_refreshing = false;							// set while RefreshData selects
		#endregion
	}
}
