/*
 * Writes a ServerObjectBase to XML by reflecting over its public instance properties marked with
 * SerializablePropertyAttribute, putting each non-null value under an element named after the
 * property and passing it to the serializer XmlIMSerializer picks. Nested objects come back
 * through this method, with the context's registry and depth limit bounding the walk. Reading back
 * is not implemented and asserts.
 */
using System;
using System.Reflection;
using System.Xml;

namespace valdelin.ct
{
    internal class ObjIMSerializer : ITypeSerializer
    {
        public object Deserialize(DeserializationContext i_context, XmlElement i_element, Type i_type, object i_oldValue)
        {
            Assert.Verify(false, "Not Implemented for Interface Manager");
            return null;
        }

        public void Serialize(SerializationContext i_context, XmlTextWriter i_xmlWriter, object i_value)
        {
            ServerObjectBase obj = (ServerObjectBase)i_value;
            if (obj == null) return;
            // A skipped object still gets the empty element its caller opened; with maxDepth 2 the
            // top object (depth 0) and its child (depth 1) are written, while a grandchild finds
            // depth 2 and stays empty.
            if (i_context.IsSerialized(obj) == false && i_context.depth < i_context.maxDepth)
            {
                i_context.depth++;
                // Registering before the properties are walked means a reference back to this
                // object is skipped instead of recursing.
                i_context.Register(obj);

                PropertyInfo[] props = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (PropertyInfo prop in props)
                {
                    if (isSerializable(prop))
                    {
                        if (i_context.includeObsolete || !isObsolete(prop))
                        {
                            ITypeSerializer serializer = XmlIMSerializer.GetSerializer(prop.PropertyType);
                            object val = prop.GetValue(obj, null);
                            if (val != null)
                            {
                                Type valueType = val.GetType();
                                i_xmlWriter.WriteStartElement(prop.Name);
                                serializer.Serialize(i_context, i_xmlWriter, val);
                                i_xmlWriter.WriteEndElement();
                            }
                        }
                    }
                }
                i_context.depth--;
            }
        }

        private static bool isSerializable(PropertyInfo i_property)
        {
            return (Attribute.GetCustomAttribute(i_property, typeof(SerializablePropertyAttribute)) != null);
        }

        private static bool isObsolete(PropertyInfo i_property)
        {
            return (Attribute.GetCustomAttribute(i_property, typeof(ObsoleteAttribute)) != null);
        }
    }
}
