/*
 * Group box for data driven forms. It keeps a DDControl for its name and wrapper like the other
 * controls, but it implements no data binding interface, so it never reads or writes data and only
 * saves its caption text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace valdelin.sm
{
	/// <summary>
	/// Group box of a data driven form; it frames other controls and holds no data of its own.
	/// </summary>
	public class DDGroupBox : System.Windows.Forms.GroupBox, IDDControl
	{
		private DDControl	m_ddControl;

		public DDGroupBox()
			: this(new CachingProxyWrapper())
		{
		}

		public DDGroupBox(CachingProxyWrapper dataWrapper)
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

		[Browsable(false)]
		public DDControl ddControl
		{
			get { return m_ddControl; }
		}

		public void Init()
		{
			m_ddControl.Init();
		}

		/// <summary>
		/// Left empty, as the group box has no data of its own to flag.
		/// </summary>
		public void SetErrorProvider(ErrorProvider errorProvider)
		{
		}

		/// <summary>
		/// Nothing to push, as no data is bound.
		/// </summary>
		public void PushData()
		{
		}

		public void Serialize(XmlTextWriter writer)
		{
			// The caption is the only setting saved.
			writer.WriteAttributeString(DDCtrlXmlDefines.ms_textTag, Text);
		}

		public void Deserialize(XmlElement element)
		{
			Text = element.GetAttribute(DDCtrlXmlDefines.ms_textTag);
		}
	}
}
