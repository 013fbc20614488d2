using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace valdelin.sm
{
	/// <summary>
	/// Text field bound by name to one cached data item; every text change is written straight back
	/// to the data source, and a refresh reads it back.
	/// </summary>
	[Serializable()]
	public class DDTextEdit : valdelin.gt.TextEdit, IDDControl, IDataBindingControl
	{
		private DDControl   m_ddControl;

		//-----------------------------------------------------------------------
		public	DDTextEdit()
		: this ( new CachingProxyWrapper() )
		{
		}

		//-----------------------------------------------------------------------
		public	DDTextEdit(CachingProxyWrapper dataWrapper)
		: base()
		{
			// The DDControl holds the binding name, the expressions and the data wrapper, so every
			// bound property below forwards to it.
			m_ddControl	=	new DDControl(this, dataWrapper);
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

		/// <summary>
		/// Specifies that there was a change in the value TextBox
		/// </summary>
		protected  override void ChangeOccured()
		{
			// The value is pushed before the base notification, so handlers reached from the base
			// call see the data source already updated.
			PushData();
			base.ChangeOccured();
		}


		/// <summary>
		/// Specifies that the data need to be updated. 
		/// </summary>
		public	void	PushData()
		{
			// Row index -1 addresses the single bound field rather than a grid row.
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

		public	static void	SerializeCommon(TextBox ctrl, XmlTextWriter writer)
		{
            // Only values that differ from the defaults (Fixed3D border, AutoSize true) are
            // written, so a missing attribute on load means the default stays.
            if (ctrl.BorderStyle != BorderStyle.Fixed3D)
            {
                writer.WriteAttributeString(DDCtrlXmlDefines.ms_borderTag,
                    ctrl.BorderStyle.ToString());
            }

            if (ctrl.AutoSize == false)
            {
                writer.WriteAttributeString(DDCtrlXmlDefines.ms_autoSizeTag,
                    ctrl.AutoSize.ToString());
            }
            
        }

		public	static void	DeserializeCommon(TextBox ctrl, XmlElement element)
		{
			// An absent attribute comes back as an empty string, so the current setting is kept;
			// an unknown border name throws from Enum.Parse.
			string attr = element.GetAttribute(DDCtrlXmlDefines.ms_borderTag);
			if (attr.Length > 0)
			{
				ctrl.BorderStyle = (System.Windows.Forms.BorderStyle)
                    System.Enum.Parse(typeof(System.Windows.Forms.BorderStyle), attr);
            }
			attr = element.GetAttribute(DDCtrlXmlDefines.ms_autoSizeTag);
			if (attr.Length > 0)
			{
				// Throws on anything but "True" or "False" in any letter case.
				ctrl.AutoSize = bool.Parse(attr);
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
			// use that if we are specifying that no data to be bound.
			if (this.dataBinding.Trim().Length == 0)
				return ;

			// A null originalObject after the read means there is no stored value behind the
			// field, and the control is then disabled.
			object originalObject		=	null;
			//
			//	Get the field's data from database.
			//
			string fieldData			=	m_ddControl.dataWrapper.GetData1(this.dataBinding, -1, ref originalObject);
			// A null text means there is nothing to show, so the text, enabled state and
			// expression are all left as they were.
			if (null == fieldData)
				return;

			// Setting Text may raise ChangeOccured and so write the same value straight back
			// through PushData.
			this.Text					=	fieldData;
			base.Enabled				=	null != originalObject;

			//
			//	evaluate the enable expression.
			//
			if (null != originalObject && enableExpression.Length > 0)
			{
				// The enable expression is only evaluated when a value exists, so it can keep the
				// field enabled but never enable a field with no value.
				base.Enabled			=	m_ddControl.EvaluateEnableExpression();
			}
		}

		//
		//	Before this method is called, it is the developer's responsibility to write start element.
		//
		public	void	Serialize(XmlTextWriter writer)
		{
			// this is done to optimize the config file size. 
			if (FilterMask.Length > 0)
			{
				// An empty mask is not written; on load an absent attribute leaves the mask as it
				// was.
				writer.WriteAttributeString(DDCtrlXmlDefines.ms_filterMaskTag, FilterMask);
			}

			DDTextEdit.SerializeCommon(this, writer);
		}

		//
		//	Before this method is called, the element is hierarchically complete meaning
		//	the attributes are completely read at the time of the call.
		//
		public	void	Deserialize(XmlElement element)
		{
			// The filter mask is read before the common attributes, mirroring the order Serialize
			// writes them.
			string attr = element.GetAttribute(DDCtrlXmlDefines.ms_filterMaskTag);
			if (attr.Length > 0)
			{
				FilterMask = attr;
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
