/*
 * Converts TimeSpan values to and from XML text for XmlSerializeContext, tagging the element with
 * the type name.
 */
using System;

namespace valdelin.sm
{
    class SlzTimeSpan : ITypeSerializer
    {
        #region ITypeSerializer Members

        public object Default(System.Type i_type)
        {
            return TimeSpan.Zero;
        }

        public void Serialize(System.Xml.XmlTextWriter i_writer, object i_value)
        {
            i_writer.WriteAttributeString(XmlSerializeContext.kXmlAttrType, i_value.GetType().FullName);
            // XmlConvert writes an xs:duration, so 1 hour 30 minutes becomes "PT1H30M".
            i_writer.WriteString(System.Xml.XmlConvert.ToString((TimeSpan)i_value));
        }

        public object Deserialize(System.Xml.XmlElement i_parent, object i_oldValue)
        {
            // Text not in duration form throws FormatException.
            return System.Xml.XmlConvert.ToTimeSpan(i_parent.InnerText);
        }

        #endregion
    }
}
