/*
 * Writes a string as element text after a type attribute, and reads back the element's inner text
 * for XmlSerializeContext.
 */
using System;

namespace valdelin.sm
{
    class SlzString : ITypeSerializer
    {
        #region ITypeSerializer Members

        public object Default(System.Type i_type)
        {
            return String.Empty;
        }

        public void Serialize(System.Xml.XmlTextWriter i_writer, object i_value)
        {
            i_writer.WriteAttributeString(XmlSerializeContext.kXmlAttrType, i_value.GetType().FullName);
            // Null strings never reach here, because GetSerializer sends null to SlzNull.
            i_writer.WriteString(i_value.ToString());
        }

        public object Deserialize(System.Xml.XmlElement i_parent, object i_oldValue)
        {
            // An empty element gives String.Empty, and whitespace is returned as it stands.
            return i_parent.InnerText;
        }

        #endregion
    }
}
