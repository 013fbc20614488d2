using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace valdelin.sm
{
	/// <summary>
	/// Hex text field bound to one cached data item; it saves its fixed length and delimiter
	/// together with the common text box settings.
	/// </summary>
	[Serializable()]
	public class DDHexEdit : valdelin.gt.HexEdit, IDDControl, IDataBindingControl
	{
		private DDControl   m_ddControl;

		//-----------------------------------------------------------------------
		public	DDHexEdit()
		: this ( new CachingProxyWrapper() )
		{
		}
		
		//-----------------------------------------------------------------------
		public	DDHexEdit(CachingProxyWrapper dataWrapper)
		: base()
		{
			m_ddControl	=	new DDControl(this, dataWrapper);
		}

		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CachingProxyWrapper	ProxyWrapper
		{
			get
			{
				return m_ddControl.dataWrapper;
			}
			set
			{
				m_ddControl.dataWrapper	=	value;
			}
		}

		[Category("Design")]
		[Description("The unique name associated with the control.")]
		public string ControlName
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

		/// <summary>
		/// Specifies that there was a change in the value TextBox
		/// </summary>
		protected  override void ChangeOccured()
		{
			PushData();
			base.ChangeOccured();
		}


		/// <summary>
		/// Specifies that the data need to be updated. 
		/// </summary>
		public	void	PushData()
		{
			m_ddControl.dataWrapper.SetData(this.dataBinding, -1, this.Text);
		}

		//-----------------------------------------------------------------------
		//
		//	IDDControl interface implemenation because obsolete.
		//
		//-----------------------------------------------------------------------
		public	void	Init()
		{
			m_ddControl.Init();
		}

		public	void	SetErrorProvider(System.Windows.Forms.ErrorProvider errorProvider)
		{
			m_ddControl.SetErrorProvider(errorProvider);
		}

		[Category("OBSOLETE")]
		public	string dataBinding
		{
			get
			{
				return m_ddControl.DataBinding;
			}
			set
			{
				m_ddControl.DataBinding				=	value;
			}
		}

		[Category("OBSOLETE")]
		public	string	enableExpression
		{
			get
			{
				return m_ddControl.enableExpression;
			}
			set
			{
				m_ddControl.enableExpression		=	value;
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
				m_ddControl.showExpression			=	value;
			}
		}

		//-----------------------------------------------------------------------
		//
		// IDataBindingControl interface implemenation.
		//
		//-----------------------------------------------------------------------

		/// <summary>
		/// Specifies that the data need to be updated.
		/// </summary>
		void	IDataBindingControl.RefreshData(CachingProxyWrapper.eUpdateHint hint, string dataBinding, int rowIndex)
		{
			// Same read sequence as DDTextEdit, but without the early return for an empty binding
			// name.
			object originalObject		=	null;
			//
			//	Get the field's data from database.
			//
			string fieldData			=	m_ddControl.dataWrapper.GetData1(this.dataBinding, -1, ref originalObject);
			if (null == fieldData)
				return;

			this.Text					=	fieldData;
			base.Enabled				=	null != originalObject;

			//
			//	evaluate the enable expression.
			//
			if (null != originalObject && enableExpression.Length > 0)
			{
                base.Enabled = m_ddControl.EvaluateEnableExpression();
			}
		}

		//
		//	Before this method is called, it is the developer's responsibility to write start element.
		//
		public	void	Serialize(XmlTextWriter writer)
		{
			// A fixed length of 0 and a space delimiter count as defaults and are not written.
			if (FixedLength != 0)
			{
				writer.WriteAttributeString(DDCtrlXmlDefines.ms_fixedSizeTag, 
					FixedLength.ToString());
			}
			if (Delimiter != ' ')
			{
				writer.WriteAttributeString(DDCtrlXmlDefines.ms_delimiterTag, 
					Delimiter.ToString());
			}

			DDTextEdit.SerializeCommon(this, writer);
		}

		//
		//	Before this method is called, the element is hierarchically complete meaning
		//	the attributes are completely read at the time of the call.
		//
		public	void	Deserialize(XmlElement element)
		{
			string attr = element.GetAttribute(DDCtrlXmlDefines.ms_fixedSizeTag);
			if (attr.Length > 0)
			{
				// int.Parse throws on text that is not a number; the value is applied as is,
				// without a range check.
				FixedLength = int.Parse(attr);
			}
			attr = element.GetAttribute(DDCtrlXmlDefines.ms_delimiterTag);
			if (attr.Length > 0)
			{
				// char.Parse requires exactly one character and throws otherwise.
				Delimiter = char.Parse(attr);
			}

			DDTextEdit.DeserializeCommon(this, element);
		}

		//-----------------------------------------------------------------------
		//
		//	protected data members.
		//
		//-----------------------------------------------------------------------
		[Browsable(false)]
		public	DDControl	ddControl
		{
			get
			{
				return m_ddControl;
			}
		}



	}
}
