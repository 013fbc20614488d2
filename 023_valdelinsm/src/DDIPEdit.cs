/*
 * Shows an IP address, optionally with a prefix mask, in a text edit bound to a data wrapper, and
 * checks it with an IPParser. RefreshData reads the bound address and an optional type binding.
 * The type binding switches the filter mask between IPv4 and IPv6. It also reads an optional mask
 * binding, then shows the formatted text or an error. PushData parses the current text and writes
 * the normalized address, and the mask when a mask binding is set, back to the wrapper. Binding
 * names must be set before Init, because Init registers the type and mask bindings only when they
 * are non-empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using valdelin.clcs;
using valdelin.scs;
using valdelin.gt;


namespace valdelin.sm
{
	/// <summary>
	/// The data driven edit control.
	/// </summary>
    [Serializable()]
	public class DDIPEdit : TextEdit, IDDControl, IDataBindingControl
	{
        /// <summary>
        /// Attribute names that Serialize and Deserialize use for the type and mask binding names.
        /// </summary>
        private static string ms_ipTypeTag = "ipType";
        private static string ms_ipMaskTag = "ipmask";

        #region IDDControl

        [DescriptionAttribute("The unique name associated with the control.")]
        [Category("Design")]
        public string ControlName
        {
            get { return Name; }
            set { Name = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        public CachingProxyWrapper ProxyWrapper
        {
            get { return m_ddControl.dataWrapper; }
            set { m_ddControl.dataWrapper = value; }
        }
        [Category("OBSOLETE")]
        public string enableExpression
        {
            get { return m_ddControl.enableExpression; }
            set { m_ddControl.enableExpression = value; }
        }

        #endregion

        /// <summary>
        /// Created once in the constructor. The data wrapper, main binding, enable expression and
        /// error reporting all go through it.
        /// </summary>
        private DDControl m_ddControl;

		/// <summary>
		/// Constructor
		/// </summary>
		public DDIPEdit()
			: this(new CachingProxyWrapper())
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public DDIPEdit(CachingProxyWrapper dataWrapper)
		{
            m_ddControl = new DDControl(this, dataWrapper);
            // The parser must exist before DataBindingIPMask is assigned, because that setter
            // calls m_ipParser.IncludeMask.
            m_ipParser = new IPParser();
            // Both binding names start empty rather than null, so the Length checks in ShowMask,
            // Init, IsIPv6Type users and Serialize are valid from the start.
            m_dataBindingIPType = string.Empty;
            m_dataBindingIPMask = string.Empty;
            // Assigning through the property runs its setter. With no mask binding, the setter
            // removes a '/' from the filter and turns mask parsing off.
            DataBindingIPMask = "";

			SetParseType(IPParser.eIPType.kIPv4);
		}
		
		protected override void ChangeOccured()
		{
			base.ChangeOccured();
		}

		public void PushData()
		{
			string inval = Text;

			IPParser.eIPType parseType = IPParser.eIPType.kIPv4;
			if (IsIPv6Type()) { parseType = IPParser.eIPType.kIPv6; }

			IPParser.eParsingResult result = m_ipParser.ParseIP(inval, parseType);
			// ParseIP returns a flag set, so validity is tested by masking the kValid bit.
			if ((result & IPParser.eParsingResult.kValid) > 0)
			{
                m_ddControl.dataWrapper.SetData(dataBinding, -1, m_ipParser.ParsedIPString);
				Text = m_ipParser.ParsedIPString;

				int mask = m_ipParser.ParsedIP.Mask;
				if (DataBindingIPMask.Length > 0)
				{
					Text = string.Format("{0}/{1}", m_ipParser.ParsedIPString, mask);
                    m_ddControl.dataWrapper.SetData(DataBindingIPMask, -1, mask);
				}
			}
			else
			{
                m_ddControl.dataWrapper.SetData(dataBinding, -1, inval);
			}
		}

		/// <summary>
		/// After the main binding is set up, this control is also registered under the type and
		/// mask binding names, but only for names that are non-empty.
		/// </summary>
		public void Init()
		{
            m_ddControl.Init();
			if (m_dataBindingIPType.Length > 0)
			{
				m_ddControl.dataWrapper.RegisterControl(m_dataBindingIPType, this);
			}
			if (m_dataBindingIPMask.Length > 0)
			{
				m_ddControl.dataWrapper.RegisterControl(m_dataBindingIPMask, this);
			}
		}

        public void SetErrorProvider(ErrorProvider errorProvider)
        {
            m_ddControl.SetErrorProvider(errorProvider);
        }

        #region Properties

		[Category("OBSOLETE")]
		public string dataBinding
		{
			get { return m_ddControl.DataBinding; }
			set { m_ddControl.DataBinding = value; }
		}

		private string m_dataBindingIPType;
		[Category("OBSOLETE")]
		public string DataBindingIPType
		{
			get { return m_dataBindingIPType; }
			set { m_dataBindingIPType = value; }
		}

		private string m_dataBindingIPMask;
		[Category("OBSOLETE")]
		public string DataBindingIPMask
		{
			get { return m_dataBindingIPMask; }
			set
			{
				m_dataBindingIPMask = value;
				// Keeps FilterMask in step with ShowMask. A non-empty mask binding appends a '/'
				// if none is present, and an empty one removes the first '/'. The parser is then
				// told whether to include a mask.
				int Index = FilterMask.IndexOf('/');
				if (ShowMask && Index < 0)
				{
					FilterMask += '/';
				}
				if (!ShowMask && Index >= 0)
				{
					FilterMask = FilterMask.Remove(Index, 1);
				}
				m_ipParser.IncludeMask(ShowMask);
			}
		}
		public bool ShowMask
		{
			// Derived only from whether a mask binding name is set, not from the displayed text.
			get { return m_dataBindingIPMask.Length > 0; }
		}

		[Browsable(false)]
		public new string FilterMask
		{
			get { return base.FilterMask; }
			set { base.FilterMask = value; }
		}

		#endregion

		#region implementation
		private valdelin.gt.IPParser.eIPType m_parseType;
		private valdelin.gt.IPParser m_ipParser;

		/// <summary>
		/// Returns false and changes nothing when the type is unchanged. Otherwise it returns true
		/// after switching the filter. Any type other than kIPv4 gets the IPv6 filter.
		/// </summary>
		private bool SetParseType(IPParser.eIPType type)
		{
			if (m_parseType == type) { return false; }

			m_parseType = type;
			if (type == IPParser.eIPType.kIPv4)
			{
				FilterMask = IPParser.IPv4Filter;
			}
			else
			{
				FilterMask = IPParser.IPv6Filter;
			}
			// Reassigning the mask binding to itself reruns its setter. This puts the '/' back
			// onto the newly replaced filter, or keeps it off.
			DataBindingIPMask = DataBindingIPMask;

			return true;
		}

		/// <summary>
		/// Only a case-insensitive match with IPParser.IPv6Value counts as IPv6. A null, empty or
		/// any other value means IPv4.
		/// </summary>
		private bool IsIPv6Type()
		{
			object val = null;
			string ipType = m_ddControl.dataWrapper.GetData1(m_dataBindingIPType, -1, ref val);
			if (ipType == null) { return false; }

			if (ipType.Length > 0 && String.Compare(ipType, IPParser.IPv6Value, true) == 0)
			{
				return true;
			}

			return false;
		}







		#region IDataBindingControl members

		/// <summary>
		/// Returns untouched when the main binding yields null. Enabled follows whether GetData1
		/// produced an object, unless an enable expression overrides it. The parse type is applied
		/// before any Text is set, so the filter matches the value shown.
		/// </summary>
		void IDataBindingControl.RefreshData(CachingProxyWrapper.eUpdateHint hint, string dataBinding, int rowIndex)
		{
			object objVal = null;
			string ipdata = m_ddControl.dataWrapper.GetData1(this.dataBinding, -1, ref objVal);
			if (ipdata == null) { return; }

			Enabled = (objVal != null);
			// Check to see if we need to evaluate our enable expressions
			if (enableExpression.Length > 0)
			{
				Enabled = m_ddControl.EvaluateEnableExpression();
			}

			IPParser.eIPType parseType = IPParser.eIPType.kIPv4;
			if (IsIPv6Type()) { parseType = IPParser.eIPType.kIPv6; }
			SetParseType(parseType);

			IPParser.eParsingResult parseResult = m_ipParser.ParseIP(ipdata, parseType);
			if ((parseResult & IPParser.eParsingResult.kError) > 0)
			{
				Text = ipdata;
				m_ddControl.SetError(this, m_ipParser.ErrorResult);
				return;
			}
			// The parsed address becomes the parser's current IP before the mask is validated on
			// the same parser.
			m_ipParser.IP = m_ipParser.ParsedIP;

			// objVal is reused here and now reports whether the mask binding produced an object. A
			// null string returns before the error is cleared or Text is updated.
			string maskVal = m_ddControl.dataWrapper.GetData1(m_dataBindingIPMask, -1, ref objVal);
			if (maskVal == null) { return; }

			if (objVal != null)
			{
				// Make ip/mask in case it was passed in as ccccc.dddd.eeee.gggg IP type with single mask
				ipdata = String.Format("{0}/{1}", ipdata, maskVal);

				parseResult = m_ipParser.ValidateMask(Convert.ToInt32(maskVal));
				if ((parseResult & IPParser.eParsingResult.kError) > 0)
				{
					Text = ipdata;
					m_ddControl.SetError(this, m_ipParser.ErrorResult);
					return;
				}
			}
			// The previous error is cleared only once the address and any mask have passed.
			m_ddControl.SetError(this, "");

			// parseResult comes from ValidateMask when a mask object existed, otherwise from
			// ParseIP. kFormat selects the parser's formatted string, with the mask only when a
			// mask binding is set. Without kFormat, the raw input, possibly with "/mask" appended,
			// is shown.
			if ((parseResult & IPParser.eParsingResult.kFormat) > 0)
			{
				if (ShowMask) { Text = m_ipParser.ParsedIP.GetAddressStringWithMask(); }
				else { Text = m_ipParser.ParsedIP.GetAddressString(); }
			}
			else
			{
				Text = ipdata;
			}
		}
		#endregion


		#endregion
	#region Persistence

		
		/// <summary>
		/// Serializes the control to xml
		/// </summary>
		/// <param name="writer"></param>
		public void Serialize(XmlTextWriter writer)
		{
			// Only write out the border attribute if it is different from sunken
            if (BorderStyle != BorderStyle.Fixed3D)
            {
                writer.WriteAttributeString(DDCtrlXmlDefines.ms_borderTag, BorderStyle.ToString());
            }

            // AutoSize is written only when true, matching the border rule above.
            if (AutoSize != false)
			{
                writer.WriteAttributeString(DDCtrlXmlDefines.ms_autoSizeTag, AutoSize.ToString());
			}

			// Only write the IPMask value if not the default value
            if (DataBindingIPMask.Length > 0)
			{
				writer.WriteAttributeString(DDIPEdit.ms_ipMaskTag, DataBindingIPMask);
			}

			// Only write the IPType value if not the default value
            if (DataBindingIPType.Length > 0)
			{
				writer.WriteAttributeString(DDIPEdit.ms_ipTypeTag, DataBindingIPType);
			}
		}

		/// <summary>
		/// Restores the control from a xml element
		/// </summary>
		/// <param name="element"></param>
		public void Deserialize(XmlElement element)
		{
            // Each attribute is applied only when present and non-empty, so missing ones keep
            // their current values. Enum.Parse and bool.Parse throw on unrecognized text.
            string attrb = element.GetAttribute(DDCtrlXmlDefines.ms_borderTag);
            if (attrb.Length > 0) { BorderStyle = (BorderStyle)Enum.Parse(typeof(BorderStyle), attrb); }
            
            attrb = element.GetAttribute(DDCtrlXmlDefines.ms_autoSizeTag);
            if (attrb.Length > 0) { AutoSize = bool.Parse(attrb); }

            attrb = element.GetAttribute(DDIPEdit.ms_ipMaskTag);
            // Assigning through the property also updates the filter's '/' and the parser's mask
            // setting.
            if (attrb.Length > 0) { DataBindingIPMask = attrb; }

            attrb = element.GetAttribute(DDIPEdit.ms_ipTypeTag);
            if (attrb.Length > 0) { DataBindingIPType = attrb; }
        }

        [Browsable(false)]
        public DDControl ddControl
        {
            get { return m_ddControl; }
        }

		#endregion Persistence
    }
}
