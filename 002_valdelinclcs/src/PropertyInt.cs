/*
 * Holds one 64-bit integer property of a container object, with an original value for Cancel and
 * Commit and a dirty flag that decides whether Serialize writes anything. Setting Value to a
 * different number takes the container's write lock, marks the container changed, marks the
 * property dirty and, when auto sync was requested, syncs the whole context. Deserialize replaces
 * both values from XML and clears the dirty flag.
 */
using System;
using System.Xml;

namespace valdelin.clcs
{
	public class PropertyInt : Property
	{
        public PropertyInt(String i_name, ClientObjectBase i_container, bool i_sync) : 
            this(0L, i_name, i_container, i_sync)
		{
		}

        long m_originalValue = 0L;
        long m_value = 0L;
        string m_name = String.Empty;
        /// <summary>
        /// This is a weak reference, so the property does not keep its container alive, and
        /// Container yields null once the container has been collected.
        /// </summary>
        WeakReference m_containerRef = null;
        /// <summary>
        /// Starts true, so a new property is written by its first Serialize.
        /// </summary>
        bool m_dirty = true;
        bool m_autoSync = false;

        public PropertyInt(long i_value, String i_name, ClientObjectBase i_container, bool i_sync)
        {
            m_originalValue = i_value;
            m_value = i_value;
            m_name = i_name;
            m_containerRef = new WeakReference(i_container);
            m_autoSync = i_sync;
        }

        public void Serialize(XmlWriter i_xmlWriter, bool i_deep)
        {
            if (m_dirty)
            {
                i_xmlWriter.WriteStartElement(m_name);
                i_xmlWriter.WriteAttributeString("type", "Int");
                i_xmlWriter.WriteString(XmlConvert.ToString(m_value));
                i_xmlWriter.WriteEndElement();
                // Later calls write nothing until Value changes again.
                m_dirty = false;
            }
        }

        public void Deserialize(XmlElement i_element, bool i_forceNew)
        {
            try
            {
                m_dirty = false;
                m_originalValue = m_value = Int64.Parse(i_element.InnerText);
            }
            catch
            {
                // Text that Int64.Parse rejects, such as empty, non-numeric or out-of-range text,
                // sets both values to zero.
                m_originalValue = m_value = 0L;
            }
        }

        public void Cancel()
        {
            m_value = m_originalValue;
        }

        public void Commit()
        {
            m_originalValue = m_value;
        }
		
		public long Value
		{
			get
			{
				return m_value;
			}
			set
			{
				if (m_value != value)
				{
					Container._GetWriteLock(eConcurrencyStrategy.kNormal);
					Container._SetChanged();
					m_value = value;
					m_dirty = true;
                    if (m_autoSync)
                    {
                        Container._Context.SyncAll();
                    }
                }
            }
		}

        public String Name
		{
			get
			{
                return m_name;
			}
		}
        public ClientObjectBase Container
        {
            get
            {
                return m_containerRef.Target as ClientObjectBase;
            }
        }
		
	}
}
