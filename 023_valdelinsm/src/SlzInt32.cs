/*
 * Converts int values to and from invariant XML text for XmlSerializeContext, tagging the element
 * with the type name.
 */
using System;

namespace valdelin.sm
{
    class SlzInt32 : ITypeSerializer
    {
        #region ITypeSerializer Members

        public object Default(System.Type i_type)
        {
            return 0;
        }

        public void Serialize(System.Xml.XmlTextWriter i_writer, object i_value)
        {
            i_writer.WriteAttributeString(XmlSerializeContext.kXmlAttrType, i_value.GetType().FullName);
            // The unboxing cast needs a boxed int exactly; a boxed long or short throws
            // InvalidCastException.
            i_writer.WriteString(System.Xml.XmlConvert.ToString((int)i_value));
        }

        public object Deserialize(System.Xml.XmlElement i_parent, object i_oldValue)
        {
            // Text that is out of range or not numeric throws.
            return System.Xml.XmlConvert.ToInt32(i_parent.InnerText);
        }

        #endregion
    }
}
