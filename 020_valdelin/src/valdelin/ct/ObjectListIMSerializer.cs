/*
 * Writes each ServerObjectBase in a PropertyObjectList as one element whose body comes from the
 * serializer for the item's runtime type; the list itself adds no depth or registration.
 * Deserializing asserts, as it does for single objects.
 */
using System;
using System.Xml;

namespace valdelin.ct
{
    /// <summary>
    /// Writes each list item under an element named after its Ixlevik type, with no type attribute.
    /// </summary>
    internal class ObjectListIMSerializer : ITypeSerializer
    {
        public object Deserialize(DeserializationContext i_context, XmlElement i_element, Type i_type, object i_oldValue)
        {
            Assert.Verify(false, "Not Implemented for Interface Manager");
            return null;
        }

        public void Serialize(SerializationContext i_context, XmlTextWriter i_xmlWriter, object i_value)
        {
            PropertyObjectList objList = (PropertyObjectList)i_value;
            // The foreach casts every item to ServerObjectBase; an empty list writes nothing.
            foreach (ServerObjectBase item in objList)
            {
                Type itemType = item.GetType();
                ITypeSerializer serializer = XmlIMSerializer.GetSerializer(itemType);
                string elementName = XmlIMSerializer.GetTypeName(itemType);
                i_xmlWriter.WriteStartElement(elementName);
                serializer.Serialize(i_context, i_xmlWriter, item);
                i_xmlWriter.WriteEndElement();
            }
        }
    }
}
