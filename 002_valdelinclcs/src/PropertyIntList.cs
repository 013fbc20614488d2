using System;
using System.Collections;
using System.Xml;

namespace valdelin.clcs
{

	/// <summary>
	/// List of longs tracked as one property; every mutation marks the whole list dirty and the
	/// whole list is written again.
	/// </summary>
	public class PropertyIntList : CollectionBase, Property
	{
		/// <summary>
		/// Constructor, the property must be assigned to a container inside the constructor.
		/// </summary>
		/// <param name="i_name"></param>
		/// <param name="i_container"></param>
		public PropertyIntList(string i_name, ClientObjectBase i_container, bool i_sync)
		{
			m_name = i_name;
			m_containerRef = new WeakReference(i_container);
			m_autoSync = i_sync;
		}

		/// <summary>
		/// Committed copy used by Cancel; filled by Deserialize and Commit.
		/// </summary>
		private ArrayList m_originalValue = new ArrayList();
		private string m_name = string.Empty;

		private WeakReference m_containerRef = null;

		private bool m_autoSync = false;
		/// <summary>
		/// Starts dirty so even an empty new list is written once.
		/// </summary>
		private bool m_dirty = true;

		/// <summary>
		/// Writes the property content to the writer
		/// </summary>
		/// <param name="i_xmlWriter">The xml writer</param>
		/// <param name="i_deep">Tells if deep write of sub xml elements must be taken in account (ignored in this context)</param>
		public void Serialize(XmlWriter i_xmlWriter, bool i_deep)
		{
			if (m_dirty)
			{
				// The flag is cleared before writing, so an exception partway through still leaves
				// the list marked clean.
				m_dirty = false;

				i_xmlWriter.WriteStartElement(m_name);
				i_xmlWriter.WriteAttributeString("type", "IntList");
				// Each element is cast to long; values stored through the base CollectionBase
				// IList interface with another type would fail here.
				foreach (long element in this)
				{
					i_xmlWriter.WriteElementString("Int", XmlConvert.ToString(element));
				}
				i_xmlWriter.WriteEndElement();
			}
		}

		/// <summary>
		/// Reads the property content from the xmlElement
		/// </summary>
		/// <param name="i_element">The XmlElement</param>
		/// <param name="i_forceNew">Ignored in this context</param>
		public void Deserialize(XmlElement i_element, bool i_forceNew)
		{
			m_originalValue.Clear();
			m_dirty = false;
			InnerList.Clear();
			for (XmlNode node = i_element.FirstChild; node != null; node = node.NextSibling)
			{
				if (node.NodeType == XmlNodeType.Element)
				{
					XmlElement childElement = (XmlElement)node;
					if (childElement.Name == "Int")
						InnerList.Add(Utilities.ParseLong(childElement.InnerText, 0));
				}
			}
			// Copied after the loop so current and committed lists start equal.
			m_originalValue.AddRange(this);
		}

		/// <summary>
		/// Cancels the changes to the property by reverting to the last commited value
		/// </summary>
		public void Cancel()
		{
			InnerList.Clear();
			InnerList.AddRange(m_originalValue);
		}

		/// <summary>
		/// Commit the changes to mark the last commited storage to the current property value
		/// </summary>
		public void Commit()
		{
			m_originalValue.Clear();
			m_originalValue.AddRange(this);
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

		public long this[int i_index]
		{
			get { return (long)InnerList[i_index]; }
			set
			{
				// The indexer marks a change even when the new value equals the old one.
				Container._GetWriteLock(0);
				m_dirty = true;
				Container._SetChanged();
				InnerList[i_index] = value;
				if (m_autoSync)
					Container._Context.SyncAll();
			}
		}

		public int Add(long i_value)
		{
			Container._GetWriteLock(0);
			m_dirty = true;
			Container._SetChanged();
			int index = InnerList.Add(i_value);
			if (m_autoSync)
				Container._Context.SyncAll();
			return index;
		}

		public void Insert(int i_index, long i_value)
		{
			Container._GetWriteLock(0);
			m_dirty = true;
			Container._SetChanged();
			InnerList.Insert(i_index, i_value);
			if (m_autoSync)
				Container._Context.SyncAll();
		}

		public long Get(int i_index)
		{
			return (long)InnerList[i_index];
		}

		public long[] ToArray()
		{
			return (long[])InnerList.ToArray(typeof(long));
		}

		public void CopyTo(long[] i_array)
		{
			InnerList.CopyTo(i_array);
		}

		public void CopyTo(long[] i_array, int i_start)
		{
			InnerList.CopyTo(i_array, i_start);
		}

		public void CopyTo(int i_from, long[] i_array, int i_start, int i_count)
		{
			InnerList.CopyTo(i_from, i_array, i_start, i_count);
		}

		public void AddRange(long[] i_array)
		{
			Container._GetWriteLock(0);
			m_dirty = true;
			Container._SetChanged();
			InnerList.AddRange(i_array);
			if (m_autoSync)
				Container._Context.SyncAll();
		}

		public void InsertRange(int i_index, long[] i_array)
		{
			Container._GetWriteLock(0);
			m_dirty = true;
			Container._SetChanged();
			InnerList.InsertRange(i_index, i_array);
			if (m_autoSync)
				Container._Context.SyncAll();
		}

		/// <summary>
		/// Hides the base RemoveAt so removals through this type take the lock and mark the change.
		/// </summary>
		public new void RemoveAt(int i_index)
		{
			Container._GetWriteLock(0);
			m_dirty = true;
			Container._SetChanged();
			base.RemoveAt(i_index);
			if (m_autoSync)
				Container._Context.SyncAll();
		}

		public void RemoveRange(int i_index, int i_count)
		{
			Container._GetWriteLock(0);
			m_dirty = true;
			Container._SetChanged();
			InnerList.RemoveRange(i_index, i_count);
			if (m_autoSync)
				Container._Context.SyncAll();
		}

		/// <summary>
		/// Hides the base Clear for the same reason; clearing an empty list still counts as a
		/// change.
		/// </summary>
		public new void Clear()
		{
			Container._GetWriteLock(0);
			m_dirty = true;
			Container._SetChanged();
			InnerList.Clear();
			if (m_autoSync)
				Container._Context.SyncAll();
		}
	}
}
