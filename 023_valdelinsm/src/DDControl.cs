/*
 * Shared machinery for the data-driven controls. DDControl is held by a peer control and keeps its
 * binding path and expression strings. It registers the peer with a CachingProxyWrapper under that
 * path and calls the peer's PushData when the peer loses focus. DDCtrlXmlDefines supplies the XML
 * attribute names and the "x,y" pair format used when layouts are saved and loaded.
 * DDControl.Serialize writes one Control element with the common attributes and lets the peer add
 * its own through IDDControl; Deserialize reads them back in a fixed order, calling the peer's
 * reader between size and tab index.
 */
using valdelin.clcs;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace valdelin.sm
{
    /// <summary>
    /// These attribute names are shared by the controls' own Serialize and Deserialize methods.
    /// Renaming one means layouts saved under the old name no longer supply that attribute when
    /// read.
    /// </summary>
    public class DDCtrlXmlDefines
    {
        public enum eChoiceProvider
        {
            kUser,
            kMetaSchema
        }

        public static string ms_controlTag				= "Control";
        public static string ms_editorTag				= "editor";
        public static string ms_sizeTag					= "size";
		public static string ms_scrollsizeTag			= "scrollsize";
        public static string ms_textTag					= "text";
        public static string ms_textAlignTag			= "textAlign";
        public static string ms_borderTag				= "border";
        public static string ms_autoSizeTag				= "autosize";
        public static string ms_sortTag					= "sort";
        public static string ms_filterMaskTag			= "filtermask";
        public static string ms_minValueTag				= "minvalue";
        public static string ms_maxValueTag				= "maxvalue";
        public static string ms_fixedSizeTag			= "fixedsize";
        public static string ms_delimiterTag			= "delimiter";
        public static string ms_checkedValueTag			= "checkedValue";
        public static string ms_tabstopValueTag			= "tabstop";
		public static string ms_subFormFilename			= "subFormFilename";
        public static string ms_choicesProvider			= "choicesprovider";
        public static string ms_choicesTag				= "choices";
        public static string ms_choiceTag				= "choice";
        public static string ms_choiceValueTag			= "value";
        public static string ms_choiceNameTag			= "name";
        
		/// <summary>
		/// Parses "10,20" into Point(10, 20). The text must split into exactly two parts and each
		/// must parse as an int: "10" fails the pair-count check, and "10,x" makes int.Parse throw.
		/// </summary>
		public static Point ParseXY(string text)
        {
            string[] pair = text.Split(',');
            ClientException.Verify(pair.Length==2);
            return new Point(int.Parse(pair[0]), int.Parse(pair[1]));
        }

        /// <summary>
        /// Writes Width and Height in the same "w,h" form that ReadSize parses back.
        /// </summary>
        public static void WriteSize(XmlTextWriter writer, string tag, Size size)
        {
            string text = string.Format("{0},{1}", size.Width, size.Height);
            writer.WriteAttributeString(tag, text);
        }

        public static void WritePoint(XmlTextWriter writer, string tag, Point point)
        {
            string text = string.Format("{0},{1}", point.X, point.Y);
            writer.WriteAttributeString(tag, text);
        }

        /// <summary>
        /// GetAttribute returns an empty string for a missing attribute, so a missing size gives
        /// Size(0, 0) instead of an error.
        /// </summary>
        public static Size ReadSize(XmlElement element, string tag)
        {
            string t = element.GetAttribute(tag);
            if (t.Length>0) {
                return new Size(ParseXY(t));
            }
            return new Size();
        }
    }


    /// <summary>
    /// Each instance belongs to one peer control; its state lives in the fields at the end of the
    /// class.
    /// </summary>
    public class DDControl
    {
        private static string ms_controlId = "controlId";
        private static string ms_refTag = "ref";
        private static string ms_enableTag = "enable";
        private static string ms_showTag = "show";
        private static string ms_locationTag = "location";
        private static string ms_tabIndexTag = "tabIndex";
        private static string ms_anchorTag = "anchor";
        private static string ms_dockTag = "dock";

        /// <summary>
        /// Setting this disables the peer while designing and enables it otherwise, replacing any
        /// Enabled state set from data.
        /// </summary>
        public bool designMode
        {
            get
            {
                return m_designMode;
            }
            set
            {
                m_designMode = value;
                if (m_peer != null)
                {
                    m_peer.Enabled = !m_designMode;
                }
            }
        }

        public DDControl(Control i_peer, CachingProxyWrapper dataWrapper)
        {
            m_peer = i_peer;
            m_dataWrapper = dataWrapper;

            // The Leave handler is where typed edits are committed: each time the peer loses
            // focus, its PushData runs.
            m_peer.Leave += new EventHandler(leaveHandler);
        }

        public string ControlId
        {
            get
            {
                return m_controlId;
            }
            set
            {
                m_controlId = value;
            }
        }

        public string DataBinding
        {
            get
            {
                return m_dataBinding;
            }
            // Unregisters under the old path before storing the new one, then registers again, so
            // the peer stays listed under one path of the current wrapper. The first call
            // unregisters under the empty string that m_dataBinding starts with.
            set
            {
                if (m_dataWrapper != null)
                {
                    m_dataWrapper.UnregisterControl(m_dataBinding, m_peer as IDataBindingControl);
                }
                m_dataBinding = value;
                if (m_dataWrapper != null)
                {
                    m_dataWrapper.RegisterControl(m_dataBinding, m_peer as IDataBindingControl);
                }
            }
        }

        public string enableExpression
        {
            get
            {
                return m_enableExpressionString;
            }

            set
            {
                m_enableExpressionString = value;
            }
        }

        public string showExpression
        {
            get
            {
                return m_showExpression;
            }

            set
            {
                m_showExpression = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public CachingProxyWrapper dataWrapper
        {
            get
            {
                return m_dataWrapper;
            }
            // Swapping the wrapper does not move an existing registration; setting DataBinding
            // afterwards registers with the new wrapper.
            set
            {
                m_dataWrapper = value;
            }
        }

        public void SetErrorProvider(ErrorProvider errorProvider)
        {
            m_errorProvider = errorProvider;
        }

        /// <summary>
        /// Shows the message only when a provider was given and the control is enabled; otherwise
        /// the call does nothing.
        /// </summary>
        public void SetError(Control ctrl, string text)
        {
            if(m_errorProvider!=null && ctrl.Enabled)
            {
                m_errorProvider.SetError(ctrl, text);
            }
        }

        public void Init()
        {
        }

        private void unhook()
        {
        }

        private void hook()
        {
        }

        /// <summary>
        /// Sets the peer's Enabled from EvaluateEnableExpression, which returns true.
        /// </summary>
        private void OnDataChangedNotify()
        {
            if(m_peer != null)
            {
                m_peer.Enabled = EvaluateEnableExpression();
            }
        }

        /// <summary>
        /// Returns true whatever text the enable expression holds.
        /// </summary>
        public bool EvaluateEnableExpression()
        {
            return true;
        }


        /// <summary>
        /// The cast throws InvalidCastException if the peer does not implement IDDControl.
        /// </summary>
        private void leaveHandler(object i_o, EventArgs i_args)
        {
            ((IDDControl)m_peer).PushData();
        }

        public void Serialize(XmlTextWriter i_writer)
        {
            i_writer.WriteStartElement(DDCtrlXmlDefines.ms_controlTag);
            // Optional strings are written only when non-empty. Anchor is written only when it
            // differs from the default Top|Left, and dock only when it is not None. Location and
            // size are always written as "x,y".
            if (DataBinding.Length > 0)
            {
                i_writer.WriteAttributeString(ms_refTag, DataBinding);
            }
            if (ControlId.Length > 0)
            {
                i_writer.WriteAttributeString(ms_controlId, ControlId);
            }
            if (enableExpression.Length > 0)
            {
                i_writer.WriteAttributeString(ms_enableTag, enableExpression);
            }
            if (showExpression.Length > 0)
            {
                i_writer.WriteAttributeString(ms_showTag, showExpression);
            }
            i_writer.WriteAttributeString(DDCtrlXmlDefines.ms_editorTag, m_peer.GetType().ToString());
            i_writer.WriteAttributeString(ms_locationTag, string.Format("{0},{1}", m_peer.Location.X, m_peer.Location.Y));
            DDCtrlXmlDefines.WriteSize(i_writer, DDCtrlXmlDefines.ms_sizeTag, m_peer.Size);
            i_writer.WriteAttributeString(ms_tabIndexTag, m_peer.TabIndex.ToString());
            if(m_peer.Anchor != (AnchorStyles.Left|AnchorStyles.Top))
            {
                i_writer.WriteAttributeString(ms_anchorTag, m_peer.Anchor.ToString());
            }
            if(m_peer.Dock != DockStyle.None)
            {
                i_writer.WriteAttributeString(ms_dockTag, m_peer.Dock.ToString());
            }

            // call the control (internal) serializer.
            ((IDDControl)m_peer).Serialize(i_writer);

            // The element is closed only after the peer has written, so the peer's attributes land
            // on this same Control element.
            i_writer.WriteEndElement();
        }

        /// <summary>
        /// DataBinding is read first, so the peer is registered with the wrapper before anything
        /// else; missing attributes read as empty strings. Location is required, because without it
        /// ParseXY gets an empty string that splits into one part. Tab index, anchor and dock are
        /// applied after the peer's own reader and stay unchanged when missing. An anchor saved as
        /// "Top, Right" parses back as combined flags, while an unknown name makes Enum.Parse
        /// throw.
        /// </summary>
        public void Deserialize(XmlElement i_element)
        {
            DataBinding = i_element.GetAttribute(ms_refTag);
            ControlId = i_element.GetAttribute(ms_controlId);
            enableExpression = i_element.GetAttribute(ms_enableTag);
            showExpression = i_element.GetAttribute(ms_showTag);
            m_peer.Location = DDCtrlXmlDefines.ParseXY(i_element.GetAttribute(ms_locationTag));
            m_peer.Size = DDCtrlXmlDefines.ReadSize(i_element, DDCtrlXmlDefines.ms_sizeTag);

            // call the control (internal) deserializer.
            ((IDDControl)m_peer).Deserialize(i_element);

            string v = i_element.GetAttribute(ms_tabIndexTag);
            if (v.Length>0)
            {
                m_peer.TabIndex = int.Parse(v);
            }
            v = i_element.GetAttribute(ms_anchorTag);
            if (v.Length>0)
            {
                m_peer.Anchor = (AnchorStyles)Enum.Parse(typeof(AnchorStyles), v);
            }
            v = i_element.GetAttribute(ms_dockTag);
            if (v.Length>0)
            {
                m_peer.Dock = (DockStyle)Enum.Parse(typeof(DockStyle), v);
            }
        }

        /// <summary>
        /// Strings start empty so Serialize can test Length without a null check; values read back
        /// through GetAttribute keep this, since it returns empty strings rather than null.
        /// </summary>
        private string                              m_controlId = "";
        private string                              m_dataBinding = "";
        private string                              m_showExpression = "";
        private bool                                m_designMode = false;
        CachingProxyWrapper                         m_dataWrapper;
        Control                                     m_peer;
        ErrorProvider                               m_errorProvider = null;
        private string                              m_enableExpressionString = "";
    }
}
