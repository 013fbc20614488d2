using System;
using System.Xml;

namespace valdelin.clcs
{

	/// <summary>
	/// Property referring to one nested client object. Non-polymorphic properties always have an
	/// object of the base type, created on demand; polymorphic ones may be null and may be
	/// replaced.
	/// </summary>
	public class PropertySubNode : Property
	{
		/// <summary>
		/// Constructor, the Property must be assigned to a container inside the constructor.
		/// </summary>
		/// <param name="i_name"></param>
		/// <param name="i_container"></param>
		public PropertySubNode(string i_name, ClientObjectBase i_container, Type i_type, bool i_polymorph, bool i_sync)
		{
			m_name = i_name;
			m_containerRef = new WeakReference(i_container);
			m_baseType = i_type;
			m_polymorphic = i_polymorph;
			m_autoSync = i_sync;
		}

		private ClientObjectBase m_object = null;
		private string m_name = string.Empty;

		private WeakReference m_containerRef = null;
		private Type m_baseType = null;
		private bool m_polymorphic = false;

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
				// create object if necessary
				if (m_polymorphic == false && m_object == null)
				{
					// Non-polymorphic properties create their object before writing, so they never
					// write an empty reference.
					m_object = Container._Context.CreateNewObject(m_baseType);
					m_object._SetProperty(this);
				}
				string objectType = TypeTranslator.GetTypeName(m_baseType);
				long objectId = 0;
				if (m_object != null)
				{
					// The object's own type name is used over the base type so a derived object is
					// written as itself.
					objectType = m_object._TypeName;
					objectId = m_object._ObjectId;
				}
				i_xmlWriter.WriteStartElement(m_name);
				i_xmlWriter.WriteAttributeString("type", objectType);
				// An objectid of 0 means no object is attached.
				i_xmlWriter.WriteAttributeString("objectid", XmlConvert.ToString(objectId));
				i_xmlWriter.WriteEndElement();
				m_dirty = false;
			}
		}

		/// <summary>
		/// Reads the property content from the xmlElement
		/// </summary>
		/// <param name="i_element">The XmlElement</param>
		/// <param name="i_markChanged">If set to true, the property is marked as changed after reading</param>
		public void Deserialize(XmlElement i_element, bool i_markChanged)
		{
			// clear previous object
			ClientObjectBase previousObj = m_object;
			if (previousObj != null)
			{
				// The replaced object is detached and flagged deleted before a new one is bound.
				previousObj._SetProperty(null);
				previousObj.m_deleted = true;
			}
			m_object = null;


			// create/get new object
			long objectid = Utilities.ParseLong(i_element.GetAttribute("objectid"), 0);
			string objectType = i_element.GetAttribute("type");
			XmlElement firstChild = Utilities.GetChildElement(i_element, null);
			// A nonzero id looks up or creates that object; with no id, child content alone
			// creates a new object; a missing type leaves the property empty.
			if (objectType.Length > 0 && objectid != 0)
			{
				m_object = Container._Context.CreateOrGetObject(TypeTranslator.GetType(objectType), objectid);
				m_object._SetProperty(this);
				// The object can be the one marked deleted above: it is bound again.
				m_object.m_deleted = false;
			}
			else if (objectType.Length > 0 && (firstChild != null))
			{
				m_object = Container._Context.CreateNewObject(TypeTranslator.GetType(objectType));
				m_object._SetProperty(this);
			}

			// populate object
			if (m_object != null && firstChild != null)
				m_object.Deserialize(i_element, i_markChanged);

			// Dirty only when the caller asks, so plain reads from the server are not sent back.
			m_dirty = i_markChanged;
		}

		/// <summary>
		/// Cancels the changes to the property by reverting to the last commited value
		/// </summary>
		public void Cancel()
		{
		}


		/// <summary>
		/// Commit the changes to mark the last commited storage to the current property value
		/// </summary>
		public void Commit()
		{
		}

		private void SetObject(ClientObjectBase i_object)
		{
			if (m_polymorphic)
			{
				ClientObjectBase previous = m_object;
				// Only polymorphic properties can be reassigned; on a non-polymorphic one the
				// setter does nothing.
				if (Equals(previous, i_object) == false)
				{
					Container._GetWriteLock(0);
					m_dirty = true;
					Container._SetChanged();

					if (previous != null)
					{
						previous._SetProperty(null);
						previous.m_deleted = true;
					}
					m_object = null;
					if (i_object != null)
						i_object._SetProperty(this);

					m_object = i_object;
					m_object = i_object;
					if (m_object != null)
					{
						m_object._SetProperty(this);
						// The new object is undeleted in case it was earlier detached from this or
						// another property.
						m_object.m_deleted = false;
					}
					if (m_autoSync)
						Container._Context.SyncAll();
				}
			}
		}

		/// <summary>
		/// Gets and sets the property's value
		/// </summary>
		public ClientObjectBase Value
		{
			get
			{
				// Never returns null for a non-polymorphic property.
				if ((m_polymorphic == false) && (m_object == null))
				{
					m_object = Container._Context.CreateNewObject(m_baseType);
					m_object._SetProperty(this);
				}
				return m_object;
			}
			set
			{
				SetObject(value);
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
