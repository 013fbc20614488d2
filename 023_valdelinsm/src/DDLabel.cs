/*
 * Label for data driven forms whose data flows one way. RefreshData copies the bound value's text
 * into Text, and PushData does nothing. Serialize and Deserialize keep the caption, plus a text
 * alignment when it is not the default top left.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace valdelin.sm
{
	/// <summary>
	/// Label of a data driven form. Without a data binding it shows its own text; with one it
	/// shows the bound value.
	/// </summary>
	public class DDLabel : System.Windows.Forms.Label, IDDControl, IDataBindingControl
	{
		/// <summary>
		/// Holds the data wrapper and binding that RefreshData reads.
		/// </summary>
		private DDControl	m_ddControl;

		public DDLabel()
			: this(new CachingProxyWrapper())
		{
		}

		public DDLabel(CachingProxyWrapper dataWrapper)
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

		/// <summary>
		/// A label does not change its data.
		/// </summary>
		public void PushData()
		{
		}

		/// <summary>
		/// Reads the label's own binding at row -1 whatever hint, binding or row is passed in.
		/// </summary>
		void IDataBindingControl.RefreshData(CachingProxyWrapper.eUpdateHint hint, string dataBinding, int rowIndex)
		{
			// Without a binding the text set in the form stays.
			if (this.dataBinding.Trim().Length == 0)
				return;

			object value = null;
			// Only the returned string is used; the value filled in by reference is not looked at.
			string text = m_ddControl.dataWrapper.GetData1(this.dataBinding, -1, ref value);
			// A null text keeps the last shown text rather than blanking the label.
			if (text != null)
			{
				Text = text;
			}
		}

		public void Serialize(XmlTextWriter writer)
		{
			writer.WriteAttributeString(DDCtrlXmlDefines.ms_textTag, Text);
			// TopLeft is the Label default, so it is left out and Deserialize keeps the default
			// when the attribute is absent.
			if (TextAlign != ContentAlignment.TopLeft)
			{
				writer.WriteAttributeString(DDCtrlXmlDefines.ms_textAlignTag, TextAlign.ToString());
			}
		}

		public void Deserialize(XmlElement element)
		{
			Text = element.GetAttribute(DDCtrlXmlDefines.ms_textTag);
			string attr = element.GetAttribute(DDCtrlXmlDefines.ms_textAlignTag);
			// GetAttribute returns an empty string for a missing attribute, so an absent alignment
			// leaves TextAlign unchanged; a name that is no ContentAlignment member makes
			// Enum.Parse throw.
			if (attr.Length > 0)
			{
				TextAlign = (ContentAlignment) Enum.Parse(typeof(ContentAlignment), attr);
			}
		}
	}
}
