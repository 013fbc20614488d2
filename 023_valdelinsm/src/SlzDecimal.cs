/*
 * Converts decimal values to and from invariant XML text for XmlSerializeContext. The type name
 * goes into an attribute and the number into the text.
 */
using System;

namespace valdelin.sm
{
    class SlzDecimal : ITypeSerializer
    {
        #region ITypeSerializer Members

        public object Default(System.Type i_type)
        {
            return (decimal)0;
        }

        public void Serialize(System.Xml.XmlTextWriter i_writer, object i_value)
        {
            i_writer.WriteAttributeString(XmlSerializeContext.kXmlAttrType, i_value.GetType().FullName);
            // The unboxing cast needs a boxed decimal; a boxed double or int throws
            // InvalidCastException.
            i_writer.WriteString(System.Xml.XmlConvert.ToString((decimal)i_value));
        }

        public object Deserialize(System.Xml.XmlElement i_parent, object i_oldValue)
        {
            // Text that is not a plain invariant number throws FormatException.
            return System.Xml.XmlConvert.ToDecimal(i_parent.InnerText);
        }

        #endregion
    }
}
