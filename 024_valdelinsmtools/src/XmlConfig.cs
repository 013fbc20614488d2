/*
 * Stores a ConfigBase tree of named ConfigNode objects as a flat list of value elements and reads
 * that list back. LoadFromFile clears m_Root, then for each value element gets a node through
 * CreateNode with the path attribute and stores the value as an int, a byte array or a string.
 * WriteToFile walks the tree depth-first through WriteNode and writes each path as the
 * backslash-joined names below the root, which is the form LoadFromFile reads.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

using valdelin.gt;

namespace valdelin.sm.tools
{
    /// <summary>configuration values kept in an XML file, one element a value:
    ///     &lt;config version="01.00"&gt;
    ///         &lt;value path="Config" key="name" value="value" /&gt;
    ///         &lt;value path="Config" key="count" type="int" value="2" /&gt;
    ///     &lt;/config&gt;
    /// path is the node path below the root (segments separated by '\').</summary>
    public class XmlConfig : ConfigBase
    {
        /// <summary>read the values of filename; a missing or unreadable file leaves the
        /// configuration empty</summary>
        public override bool LoadFromFile(string filename)
        {
            // Reset before any check, so a failed load never keeps the values of an earlier load.
            m_Root = new ConfigNode("root");
            if (filename == null || !File.Exists(filename))
                return false;

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(filename);
            }
            catch (Exception exn)
            {
                // On a malformed file the parser's message is printed and the method returns
                // false; nothing is thrown to the caller.
                Console.WriteLine(exn.Message);
                return false;
            }

            // Only direct children of the document element are read; comments and any elements
            // other than value are skipped.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                XmlElement ele = node as XmlElement;
                if (ele == null || ele.Name != "value")
                    continue;

                ConfigNode configNode = CreateNode(ele.GetAttribute("path"));
                string key = ele.GetAttribute("key");
                string value = ele.GetAttribute("value");
                // GetAttribute returns an empty string when type is missing, so such a value is
                // stored as a string. An int value that Int32.Parse rejects throws out of this
                // method, because the try covers only the Load call.
                switch (ele.GetAttribute("type"))
                {
                    case "int":
                        configNode.SetIntValue(key, Int32.Parse(value));
                        break;
                    case "binary":
                        configNode.SetBinaryValue(key, Convert.FromBase64String(value));
                        break;
                    default:
                        configNode.SetStringValue(key, value);
                        break;
                }
            }
            return true;
        }

        /// <summary>write every value of the configuration to filename</summary>
        public override void WriteToFile(string filename)
        {
            // XmlTextWriter does not create folders, so the target file's folder is made first.
            string folder = Path.GetDirectoryName(Path.GetFullPath(filename));
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            XmlTextWriter writer = new XmlTextWriter(filename, System.Text.Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement("config");
            writer.WriteAttributeString("version", "01.00");
            foreach (string name in m_Root.ChildNodes.Keys)
                WriteNode(writer, (ConfigNode)m_Root.ChildNodes[name], name);
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
        }

        /// <summary>
        /// A node's values are written before its children. Each child's path extends the parent's,
        /// so child Net of Config is written with the path Config\Net.
        /// </summary>
        private void WriteNode(XmlTextWriter writer, ConfigNode node, string path)
        {
            foreach (string key in node.Values.Keys)
            {
                object value = node.Values[key];
                writer.WriteStartElement("value");
                writer.WriteAttributeString("path", path);
                writer.WriteAttributeString("key", key);
                // Any value that is not an int or a byte[] is cast to string and gets no type
                // attribute, which matches the default case on load.
                if (value is int)
                {
                    writer.WriteAttributeString("type", "int");
                    writer.WriteAttributeString("value", value.ToString());
                }
                else if (value is byte[])
                {
                    writer.WriteAttributeString("type", "binary");
                    writer.WriteAttributeString("value", Convert.ToBase64String((byte[])value));
                }
                else
                    writer.WriteAttributeString("value", (string)value);
                writer.WriteEndElement();
            }
            foreach (string name in node.ChildNodes.Keys)
                WriteNode(writer, (ConfigNode)node.ChildNodes[name], path + "\\" + name);
        }
    }
}
