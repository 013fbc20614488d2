/*
 * Writes a subclass's public instance properties to XML by reflection and reads them back.
 * Serialize emits one "member" element per property, with name and type attributes, and lets the
 * serializer that XmlUdtSerializer picks for the property's type write the value inside it.
 * Deserialize walks the "member" children, looks up the property of the same name, and assigns
 * whatever that type's serializer returns.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;

namespace valdelin.ct
{
   public class Udt1Struct : IUserDefinedType
   {
      public void Serialize(SerializationContext i_context, XmlTextWriter i_xmlWriter)
      {
         Type type = GetType();

         PropertyInfo[] propertyInfos = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);

         foreach (PropertyInfo propertyInfo in propertyInfos)
         {

            ITypeSerializer serializer = XmlUdtSerializer.GetSerializer(propertyInfo.PropertyType);
            string typeName = XmlUdtSerializer.GetTypeName(propertyInfo.PropertyType);

            i_xmlWriter.WriteStartElement("member");
            i_xmlWriter.WriteAttributeString("name", propertyInfo.Name);
            i_xmlWriter.WriteAttributeString("type", typeName);

            serializer.Serialize(i_context, i_xmlWriter, propertyInfo.GetValue(this, null));

            i_xmlWriter.WriteEndElement();
         }
      }

      public void Deserialize(DeserializationContext i_context, XmlElement i_parent)
      {
         Type type = GetType();

         for (XmlElement child = XmlSerializer.GetChildElement(i_parent, "member");
              child != null; child = XmlSerializer.GetNextElement(child, "member"))
         {
            string propertyName = child.GetAttribute("name");

            PropertyInfo propertyInfo = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            // A member whose name matches no public instance property is skipped without error, so
            // extra elements in the XML are ignored.
            if (propertyInfo != null)
            {
               ITypeSerializer serializer = XmlUdtSerializer.GetSerializer(propertyInfo.PropertyType);

               // The property's current value is handed to the serializer along with the element,
               // then the result is written back through SetValue.
               object deserializedValue = serializer.Deserialize(i_context, child, propertyInfo.PropertyType, propertyInfo.GetValue(this, null));
               propertyInfo.SetValue(this, deserializedValue, null);
            }
         }
      }
   }
}
