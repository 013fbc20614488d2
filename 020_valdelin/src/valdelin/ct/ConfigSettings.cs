using System;
using System.Xml;

namespace valdelin.ct
{
    /// <summary>
    /// Reads single settings out of an XML configuration file, such as the server's .exe.config:
    /// an XPath names an element, and its "value" attribute is the setting.
    /// </summary>
    public class ConfigSettings
    {
        /// <summary>
        /// Path of the configuration file.
        /// </summary>
        public string dataSource = null;

        /// <summary>
        /// The "value" attribute of the first element the XPath selects, e.g.
        /// "//DbSettings//add[@key='xDb_DataProvider']"; null when nothing is selected.
        /// </summary>
        public string GetValue( string i_xpath )
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load( dataSource );

            XmlElement element = doc.SelectSingleNode( i_xpath ) as XmlElement;
            if ( element == null || !element.HasAttribute( "value" ) )
                return null;
            return element.GetAttribute( "value" );
        }
    }
}
