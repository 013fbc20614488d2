using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using valdelin.scs;

namespace valdelin.sm
{
	/// <summary>
	/// Numeric counterpart of DDTextEdit that also range-checks the loaded value against the
	/// schema's minimum and maximum.
	/// </summary>
	[Serializable()]
	public class DDLongEdit : valdelin.gt.LongEdit, IDDControl, IDataBindingControl
	{
		private DDControl   m_ddControl;
        private long m_min;
        private long m_max;
		
		//-----------------------------------------------------------------------
		public	DDLongEdit()
		: this ( new CachingProxyWrapper() )
		{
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

		//-----------------------------------------------------------------------
		public	DDLongEdit(CachingProxyWrapper dataWrapper)
		: base()
		{
			m_ddControl	=	new DDControl(this, dataWrapper);
			// With no SchemaInt for the binding, any long passes the range check.
			m_min = long.MinValue;
			m_max = long.MaxValue;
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
			object originalObject		=	null;

			//
			//	Get the field's data from database.
			//
			string fieldData			=	m_ddControl.dataWrapper.GetData1(this.dataBinding, -1, ref originalObject);
			if (null == fieldData)
				return;

			// Unlike DDTextEdit, an empty binding is not skipped here, so the read is attempted
			// with whatever name is set.
			this.Text					=	fieldData;
			base.Enabled				=	null != originalObject;

			//
			//	evaluate the enable expression.
			//
			if (null != originalObject)
			{
                // Convert.ChangeType throws for a value that is not convertible or is outside the
                // long range.
                long number = (long)Convert.ChangeType(originalObject, typeof(long));
                // Limits are taken from the schema on every refresh and persist in m_min and m_max
                // when a later lookup finds no SchemaInt.
                SchemaInt typeDef = m_ddControl.dataWrapper.GetProperty(m_ddControl.DataBinding) as SchemaInt;
                if (typeDef != null)
                {
                    m_min = typeDef.Min;
                    m_max = typeDef.Max;
                }
                // The range is inclusive; for example, with Min 1 and Max 65535, a value of 0
                // shows "Valid range is 1-65535".
                if ((number < m_min) || (number > m_max))
                {
                    m_ddControl.SetError(this, string.Format("Valid range is {0}-{1}",
                        m_min, m_max));
                }
                else
                {
                    // An empty message clears any earlier range error on this control.
                    m_ddControl.SetError(this, string.Empty);
                }
				if (enableExpression.Length > 0)
				{
                    base.Enabled = m_ddControl.EvaluateEnableExpression();
				}
			}
		}

		//
		//	Before this method is called, it is the developer's responsibility to write start element.
		//
		public	void	Serialize(XmlTextWriter writer)
		{
			// Only the common border and AutoSize attributes are saved for this control.
			DDTextEdit.SerializeCommon(this, writer);
		}

		//
		//	Before this method is called, the element is hierarchically complete meaning
		//	the attributes are completely read at the time of the call.
		//
		public	void	Deserialize(XmlElement element)
		{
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
