/*
 * Stands in for null values. It writes only a type attribute set to kXmlAttrValNull, which
 * GetSerializer(string) maps back here, and it reads back null.
 */
using System;

namespace valdelin.sm
{
    class SlzNull : ITypeSerializer
    {
        #region ITypeSerializer Members

        public object Default(System.Type i_type)
        {
            return null;
        }

        public void Serialize(System.Xml.XmlTextWriter i_writer, object i_value)
        {
            // No text is written, so the element stays empty apart from the marker attribute.
            i_writer.WriteAttributeString(XmlSerializeContext.kXmlAttrType, XmlSerializeContext.kXmlAttrValNull);
        }

        public object Deserialize(System.Xml.XmlElement i_parent, object i_oldValue)
        {
            return null;
        }

        #endregion
    }
}
