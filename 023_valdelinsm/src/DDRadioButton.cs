/*
 * Binds a radio button to a data item shared with other buttons by comparing text. RefreshData
 * checks the button when the item's text equals CheckedValue. A check made by the user writes
 * CheckedValue back through PushData. Each button of a group compares against its own
 * CheckedValue, so if the values differ, one item value checks at most one button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace valdelin.sm
{
	/// <summary>
	/// Radio button bound to one data item: it is checked while the item holds CheckedValue, and
	/// checking it writes CheckedValue. The buttons of one choice share the data binding.
	/// </summary>
	public class DDRadioButton : System.Windows.Forms.RadioButton, IDDControl, IDataBindingControl
	{
		/// <summary>
		/// Holds the wrapper, binding and enable expression that the properties forward to.
		/// </summary>
		private DDControl	m_ddControl;
		private string		m_checkedValue = String.Empty;
		/// <summary>
		/// Set while RefreshData sets the check state, so that the change is not written back.
		/// </summary>
		private bool		m_ignoreUpdate = false;

		public DDRadioButton()
			: this(new CachingProxyWrapper())
		{
		}

		public DDRadioButton(CachingProxyWrapper dataWrapper)
		{
			m_ddControl = new DDControl(this, dataWrapper);
		}

		[Category("Design")]
		[Description("The unique name associated with the control.")]
		public string ControlName
		{
			get { return Name; }
			set { Name = value; }
		}

		[Category("Data")]
		[Description("The value written to the data item when the button is checked.")]
		public string CheckedValue
		{
			get { return m_checkedValue; }
			set { m_checkedValue = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CachingProxyWrapper ProxyWrapper
		{
			get { return m_ddControl.dataWrapper; }
			set { m_ddControl.dataWrapper = value; }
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

		[Browsable(false)]
		public DDControl ddControl
		{
			get { return m_ddControl; }
		}

		public void Init()
		{
			m_ddControl.Init();
		}

		public void SetErrorProvider(ErrorProvider errorProvider)
		{
			m_ddControl.SetErrorProvider(errorProvider);
		}

		public void PushData()
		{
			// Only the button becoming checked writes. The one being unchecked by the same click
			// also raises OnCheckedChanged but writes nothing, so the item ends with the new
			// button's value.
			if (Checked)
			{
				m_ddControl.dataWrapper.SetData(dataBinding, -1, m_checkedValue);
			}
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			if (!m_ignoreUpdate)
			{
				PushData();
			}
		}

		/// <summary>
		/// Rereads the button's own binding whatever hint, binding or row is passed in.
		/// </summary>
		void IDataBindingControl.RefreshData(CachingProxyWrapper.eUpdateHint hint, string dataBinding, int rowIndex)
		{
			if (this.dataBinding.Trim().Length == 0)
				return;

			object value = null;
			string text = m_ddControl.dataWrapper.GetData1(this.dataBinding, -1, ref value);
			m_ignoreUpdate = true;
			// The comparison is exact string equality: with CheckedValue "2", an item text of "2"
			// checks the button but "02" does not.
			Checked = (value != null) && (text == m_checkedValue);
			m_ignoreUpdate = false;
			// A missing value disables the button; otherwise the enable expression, if set,
			// decides.
			Enabled = value != null;
			if (value != null && enableExpression.Length > 0)
			{
				Enabled = m_ddControl.EvaluateEnableExpression();
			}
		}

		public void Serialize(XmlTextWriter writer)
		{
			writer.WriteAttributeString(DDCtrlXmlDefines.ms_textTag, Text);
			// CheckedValue is saved next to the caption so that a reloaded form keeps each
			// button's value.
			writer.WriteAttributeString(DDCtrlXmlDefines.ms_checkedValueTag, m_checkedValue);
		}

		public void Deserialize(XmlElement element)
		{
			Text = element.GetAttribute(DDCtrlXmlDefines.ms_textTag);
			// GetAttribute gives an empty string when the attribute is missing, so an older saved
			// form loads without a value.
			m_checkedValue = element.GetAttribute(DDCtrlXmlDefines.ms_checkedValueTag);
		}
	}
}
