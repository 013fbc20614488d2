/*
 * Holds small static helpers for reading XML text, loading XML strings, running XPath queries and
 * hashing text; each works on its own with no shared state.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Xml;


namespace valdelin.ct
{
    public class XmlUtil
    {
        public static string XmlEscape( string i_text )
        {
            return i_text;
        }


        /// <summary>
        /// Only direct text children count, so for "&lt;a&gt;x&lt;b&gt;y&lt;/b&gt;z&lt;/a&gt;" the
        /// result is "xz"; CDATA and whitespace nodes are skipped.
        /// </summary>
        public static string GetText( XmlNode i_element )
        {
            string ret = "";
            foreach ( XmlNode node in i_element.ChildNodes )
                if ( node.NodeType == XmlNodeType.Text )
                    ret += node.Value;
            return ret;
        }

        /*
        ================================
                GetSubElementText
        Given a xml node list, extract
        certain child node with a given
        name.  Return the default value
        if the child node doesn't exist.
        ================================
        */
        public static string GetSubElementText(
            XmlElement      i_element,
            string          i_name,
            string          i_default )
        {
            // GetElementsByTagName searches all descendants, not only direct children, so a match
            // nested deeper counts as well.
            XmlNodeList nodeList = i_element.GetElementsByTagName( i_name );

            // When nothing matches, the default is returned and must not be null.
            if ( nodeList.Count == 0 )
            {
                Assert.Verify( i_default != null );
                return i_default;
            }

            // Exactly one match is expected; the text comes from the first match only.
            Assert.Verify( nodeList.Count == 1 );

            return GetText( nodeList[0] );
        }

        /*
        ================================
                StringToDoc
        ================================
        */
        public static XmlDocument StringToDoc( String i_inputXmlText )
        {
            XmlDocument    inputXmlDoc = new XmlDocument();

            // LoadXml throws an XmlException when the text is not well-formed XML.
            inputXmlDoc.LoadXml( i_inputXmlText );

            return inputXmlDoc;
        }

        /*
        ================================
                SelectNodes
        ================================
        */
        public static XmlNodeList SelectNodes(
            String i_inputXmlText,
            String i_xPath )
        {
            XmlDocument    inputXmlDoc =
                StringToDoc( i_inputXmlText );

            return SelectNodes( inputXmlDoc, i_xPath );
        }


        /*
        ================================
                SelectNodes
        ================================
        */
        public static XmlNodeList SelectNodes(
            XmlDocument     io_xmlDoc,
            String          i_xPath )
        {
            // The XPath is evaluated relative to the document element, so "item" selects the
            // root's children named item.
            XmlNodeList nodes = io_xmlDoc.DocumentElement.SelectNodes( i_xPath );
            return nodes;
        }


        /*
        ================================
                ComputeMD5Hash
        ================================
        */
        public static byte[] ComputeMD5Hash( string i_xmlData )
        {
            // The text is encoded as UTF-8 first, so the result is always the 16-byte MD5 digest
            // of those bytes.
            UTF8Encoding    u8Encoder = new UTF8Encoding();
            byte[]          bytesData = u8Encoder.GetBytes( i_xmlData );

            MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();

            return md5Provider.ComputeHash( bytesData );
        }

    }
}
