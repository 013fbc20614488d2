using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

namespace valdelin.ct
{
   /// <summary>
   /// This is a framework class sufficient for implementation of 
   /// and interface to UDT1 class lists. Normal usage is to assume
   /// that these lists are indistinguishible from ArrayList. 
   /// </summary>
   public abstract class Udt1List : IUserDefinedType, IList
   {
      /// <summary>
      /// Property used to determine is list is read-only
      /// </summary>
      public bool IsReadOnly
      {
         get
         {
            return m_list.IsReadOnly;
         }
      }

      /// <summary>
      /// Property used to determine is list is fixed size
      /// </summary>
      public bool IsFixedSize
      {
         get
         {
            return m_list.IsFixedSize;
         }
      }

      /// <summary>
      /// Property used to determine is list is synchronized
      /// </summary>
      public bool IsSynchronized
      {
         get
         {
            return m_list.IsSynchronized;
         }
      }

      /// <summary>
      /// The number of elements in the list
      /// </summary>
      public int Count
      {
         get
         {
            return m_list.Count;
         }
      }

      /// <summary>
      /// Property used to get the underlying synvhronizer
      /// </summary>
      public object SyncRoot
      {
         get
         {
            return m_list.SyncRoot;
         }
      }

      /// <summary>
      /// The explicit IList members accept any object, and the ArrayList does no type check.
      /// Serialize and Deserialize still treat every entry as ElementType.
      /// </summary>
      object IList.this[int i_index]
      {
         get
         {
            return m_list[i_index];
         }
         set
         {
            m_list[i_index] = value;
         }
      }

      void IList.Insert(int i_index, object i_value)
      {
         m_list.Insert(i_index, i_value);
      }
      void IList.Remove(Object i_value)
      {
         m_list.Remove(i_value);
      }
      bool IList.Contains(Object i_value)
      {
         return m_list.Contains(i_value);
      }
      int IList.IndexOf(Object i_value)
      {
         return m_list.IndexOf(i_value);
      }
      int IList.Add(Object i_value)
      {
         return m_list.Add(i_value);
      }
      /// <summary>
      /// Removes an entry from the List at a specific index
      /// </summary>
      /// <param name="i_index">Integer index to remove from</param>
      public void RemoveAt(int i_index)
      {
         m_list.RemoveAt(i_index);
      }

      /// <summary>
      /// Remove all of the entries from the List
      /// </summary>
      public void Clear()
      {
         m_list.Clear();
      }
      /// <summary>
      /// Copy the entries to an array
      /// </summary>
      /// <param name="i_array">Array</param>
      /// <param name="i_index">Index in array to copy to</param>
      public void CopyTo(Array i_array, int i_index)
      {
         m_list.CopyTo(i_array, i_index);
      }
      /// <summary>
      /// Get an enumerator for the list
      /// </summary>
      /// <returns>Enumerator</returns>
      public IEnumerator GetEnumerator()
      {
         return m_list.GetEnumerator();
      }

      /// <summary>
      /// Writes one "item" element per entry, in list order. An empty list writes nothing.
      /// </summary>
      public void Serialize(SerializationContext i_context, XmlTextWriter i_xmlWriter)
      {
         // The serializer and type name come from ElementType once, not from each entry's runtime
         // type. Every item gets the same "type" attribute.
         ITypeSerializer serializer = XmlUdtSerializer.GetSerializer(ElementType);
         string type = XmlUdtSerializer.GetTypeName(ElementType);

         foreach (object obj in m_list)
         {
            i_xmlWriter.WriteStartElement("item");
            i_xmlWriter.WriteAttributeString("type", type);

            serializer.Serialize(i_context, i_xmlWriter, obj);

            i_xmlWriter.WriteEndElement();
         }
      }

      /// <summary>
      /// Replaces the whole contents with the "item" children of i_parent. A parent with no items
      /// leaves the list empty.
      /// </summary>
      public void Deserialize(DeserializationContext i_context, XmlElement i_parent)
      {
         ITypeSerializer serializer = XmlUdtSerializer.GetSerializer(ElementType);

         // Clearing first means earlier entries are never merged with the ones read here.
         m_list.Clear();

         for (XmlElement child = XmlSerializer.GetChildElement(i_parent, "item");
              child != null; child = XmlSerializer.GetNextElement(child, "item"))
         {
            // Passing null as the existing value makes each item be built fresh.
            m_list.Add(serializer.Deserialize(i_context, child, ElementType, null));
         }
      }

      /// <summary>
      /// Every IList and ICollection member delegates to this ArrayList. Subclasses may use it
      /// directly.
      /// </summary>
      protected ArrayList m_list = new ArrayList();
      /// <summary>
      /// Decides the serializer and the type name for every element, on both write and read.
      /// </summary>
      public abstract Type ElementType
      {
         get;
      }
   }
}
