using System;
using System.Xml;

namespace valdelin.clcs
{

	/// <summary>
	/// Typed string property of a client object; keeps the current value, the last committed value
	/// and a dirty flag telling whether the next serialization must write it.
	/// </summary>
	public class PropertyString : Property
	{
		/// <summary>
		/// Constructor, the property must be assigned to a container inside the constructor.
		/// </summary>
		/// <param name="i_name"></param>
		/// <param name="i_container"></param>
		public PropertyString(string i_name, ClientObjectBase i_container, bool i_sync)
			: this(string.Empty, i_name, i_container, i_sync)
		{
		}

		/// <summary>
		/// Constructor, the property must be assigned to a container inside the constructor.
		/// </summary>
		/// <param name="i_value"></param>
		/// <param name="i_name"></param>
		/// <param name="i_container"></param>
		public PropertyString(string i_value, string i_name, ClientObjectBase i_container, bool i_sync)
		{
			m_originalValue = i_value;
			m_value = i_value;
			m_name = i_name;
			// Held weakly so the property does not keep its container alive; Container returns
			// null once the container is collected.
			m_containerRef = new WeakReference(i_container);
			m_autoSync = i_sync;
		}

		private string m_originalValue = string.Empty;
		private string m_value = string.Empty;
		private string m_name = string.Empty;

		private WeakReference m_containerRef = null;

		/// <summary>
		/// Starts dirty so a newly created property is written on the first serialization.
		/// </summary>
		private bool m_dirty = true;
		private bool m_autoSync = false;

		/// <summary>
		/// Writes the property content to the writer
		/// </summary>
		/// <param name="i_xmlWriter">The xml writer</param>
		/// <param name="i_deep">Tells if deep write of sub xml elements must be taken in account (ignored in this context)</param>
		public void Serialize(XmlWriter i_xmlWriter, bool i_deep)
		{
			// Only changed values are written, and writing clears the flag, so a second call with
			// no change in between writes nothing.
			if (m_dirty)
			{
				i_xmlWriter.WriteStartElement(m_name);
				i_xmlWriter.WriteAttributeString("type", "String");
				i_xmlWriter.WriteString(m_value);
				i_xmlWriter.WriteEndElement();
				m_dirty = false;
			}
		}

		/// <summary>
		/// Reads the property content from the xmlElement
		/// </summary>
		/// <param name="i_element">The XmlElement</param>
		/// <param name="i_forceNew">Ignored in this context</param>
		public void Deserialize(XmlElement i_element, bool i_forceNew)
		{
			// A value read from the server becomes both current and committed, so Cancel after a
			// read reverts to it.
			m_dirty = false;
			if (i_element.InnerText != null)
				m_originalValue = m_value = i_element.InnerText;
			else
				m_originalValue = m_value = string.Empty;
		}

		/// <summary>
		/// Cancels the changes to the property by reverting to the last commited value
		/// </summary>
		public void Cancel()
		{
			m_value = m_originalValue;
		}


		/// <summary>
		/// Commit the changes to mark the last commited storage to the current property value
		/// </summary>
		public void Commit()
		{
			m_originalValue = m_value;
		}

		/// <summary>
		/// Gets and sets the property's value
		/// </summary>
		public string Value
		{
			get { return m_value; }
			set
			{
				// Setting an equal value changes nothing: no lock, no change mark, no sync.
				if (m_value != value)
				{
					// The write lock is taken and the container marked changed before the value is
					// stored.
					Container._GetWriteLock(0);
					Container._SetChanged();
					m_value = value;
					m_dirty = true;
					// With auto sync every single change triggers a full sync of the context.
					if (m_autoSync)
						Container._Context.SyncAll();
				}
			}
		}

		/// <summary>
		/// Gets the property's name
		/// </summary>
		public string Name
		{
			get { return m_name; }
		}

		/// <summary>
		/// Gets the property's container
		/// </summary>
		public ClientObjectBase Container
		{
			get { return m_containerRef.Target as ClientObjectBase; }
		}
	}
}
