using System;
using System.Xml;

namespace valdelin.clcs
{

	/// <summary>
	/// Typed double property; same dirty, commit and cancel rules as the string property.
	/// </summary>
	public class PropertyDouble : Property
	{
		/// <summary>
		/// Constructor, the property must be assigned to a container inside the constructor.
		/// </summary>
		/// <param name="i_name"></param>
		/// <param name="i_container"></param>
		public PropertyDouble(string i_name, ClientObjectBase i_container, bool i_sync)
			: this(0.0, i_name, i_container, i_sync)
		{
		}

		/// <summary>
		/// Constructor, the property must be assigned to a container inside the constructor.
		/// </summary>
		/// <param name="i_value"></param>
		/// <param name="i_name"></param>
		/// <param name="i_container"></param>
		public PropertyDouble(double i_value, string i_name, ClientObjectBase i_container, bool i_sync)
		{
			m_originalValue = i_value;
			m_value = i_value;
			m_name = i_name;
			// Held weakly so the property does not keep its container alive.
			m_containerRef = new WeakReference(i_container);
			m_autoSync = i_sync;
		}

		private double m_originalValue = 0;
		private double m_value = 0;
		private string m_name = string.Empty;

		private WeakReference m_containerRef = null;

		/// <summary>
		/// Starts dirty so a new property is written on the first serialization.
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
			if (m_dirty)
			{
				i_xmlWriter.WriteStartElement(m_name);
				i_xmlWriter.WriteAttributeString("type", "Double");
				// XmlConvert writes a culture-independent form, so a decimal point is never
				// written as a comma.
				i_xmlWriter.WriteString(XmlConvert.ToString(m_value));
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
			try
			{
				// The dirty flag is cleared only after a successful parse; on failure the value
				// becomes 0 and the flag keeps its previous state.
				m_originalValue = m_value = XmlConvert.ToDouble(i_element.InnerText);
				m_dirty = false;
			}
			catch
			{
				m_originalValue = m_value = 0;
			}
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
		public double Value
		{
			get { return m_value; }
			set
			{
				// Exact comparison; NaN never equals itself, so assigning NaN again still counts
				// as a change.
				if (m_value != value)
				{
					Container._GetWriteLock(0);
					Container._SetChanged();
					m_value = value;
					m_dirty = true;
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
