/*
 * Round-trips System.Drawing.Color for XmlSerializeContext using the colour's name, which is a
 * known name such as "Red" or hexadecimal ARGB digits for unnamed colours.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace valdelin.sm
{
    class SlzColor : ITypeSerializer
    {
        #region ITypeSerializer Members

        public object Default(System.Type i_type)
        {
            return Color.Black;
        }

        public void Serialize(System.Xml.XmlTextWriter i_writer, object i_value)
        {
            Color c = (Color)i_value;

            i_writer.WriteAttributeString(XmlSerializeContext.kXmlAttrType, i_value.GetType().FullName);
            // Color.Name gives the known name, or eight hex digits such as "ff102030" for a colour
            // built from ARGB.
            i_writer.WriteString(c.Name);
        }

        public object Deserialize(System.Xml.XmlElement i_parent, object i_oldValue)
        {
            Color c = Color.FromName(i_parent.InnerText);
            int argb;
            // A text that is not a known colour name is tried as hex ARGB. "ff102030" becomes
            // alpha ff, red 10, green 20, blue 30. Text that fails both is returned as the unknown
            // named colour.
            if (!c.IsKnownColor && int.TryParse(i_parent.InnerText, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
                c = Color.FromArgb(argb);
            return c;
        }

        #endregion
    }
}
