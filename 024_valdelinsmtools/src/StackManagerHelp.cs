using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace valdelin.sm.tools
{
    /// <summary>accessory static class to provide Help services for the Stack Manager .NET
    /// application.  Help topics are mapped to pages of a compiled HTML Help file.</summary>
    public class StackManagerHelp
    {
        /// <summary>the compiled Help file constant is title of the Help file</summary>
        private const string kHelpFile = @"StackManagerUserGuide.chm";
        /// <summary>the help mapping file constant is file name of the help mapping file</summary>
        private const string kHelpMap = @"sm_HelpMap.xml";
        /// <summary>status variable; the compiled Help file status variable is path to the StackManagerUserGuide.chm
        /// HTML Help file</summary>
        static private string ms_HelpFile;
        /// <summary>status variable; the mapping of each help topic to the html string in the StackManagerUserGuide.chm
        /// HTML Help file</summary>
        static private Hashtable ms_helpMap;
        /// <summary>status variable; the compiled Help file status variable is path to the help mapping file</summary>
        static private string ms_MapFile;
        /// <summary>status variable; the Help topic XML document</summary>
        static private XmlDocument ms_xmlHelpMap;


        //   # # #    S T A T I C    S T A T I C    S T A T I C    # # #
        /// <summary>static constructor performs common setup of all help topics.  
        /// The constructor resolves the Help file paths and loads the help mapping
        /// from the embedded help map resource.</summary>
        static StackManagerHelp()
        {
            ms_HelpFile = string.Empty;
            ms_helpMap = new Hashtable();
            ms_MapFile = string.Empty;
            ms_xmlHelpMap = new XmlDocument();

            Assembly executingAssemblyLoc = Assembly.GetExecutingAssembly();
            Uri executingAssembly = new Uri(executingAssemblyLoc.CodeBase);
            string myPath = (Path.GetDirectoryName(executingAssembly.LocalPath));

            ms_HelpFile = Path.Combine(myPath + @"\..\..\data\help\", kHelpFile);
            ms_MapFile = Path.Combine(myPath, kHelpMap);

            try
            {
                // The map is read from the embedded resource, not from ms_MapFile, so edits
                // written to disk take effect only once the resource is rebuilt.
                Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(StackManagerHelp), kHelpMap);
                XmlTextReader xmlHelpMapReader = new XmlTextReader(s);
                ms_xmlHelpMap.Load(xmlHelpMapReader);
                xmlHelpMapReader.Close();

                // An empty or rootless resource leaves the map empty, and every topic then opens
                // the Help file at its default page.
                if (ms_xmlHelpMap.DocumentElement != null)
                {
                    XmlNode node = ms_xmlHelpMap.DocumentElement.FirstChild;
                    while (node != null)
                    {
                        if (node is XmlElement)
                        {
                            XmlElement ele = (XmlElement)node;
                            if (ele.Name == "Topic")
                            {
                                // Topics missing either attribute, or holding only whitespace, are
                                // skipped, and a repeated helpId keeps the last html value read.
                                string id = ele.GetAttribute("helpId").Trim();
                                string html = ele.GetAttribute("html").Trim();
                                if (id.Length > 0 && html.Length > 0)
                                {
                                    ms_helpMap[id] = html;
                                }
                            }
                        }
                        node = node.NextSibling;
                    }
                }
            }
            catch (Exception exn)
            {
                Console.WriteLine(exn);
            }
        }


        /// <summary> add a new Help topic i_helpId with an empty html mapping to the help map
        /// and save the help map to the help mapping file.</summary>
        /// <param name="i_helpId">string Help ID to be added/mapped (formated as 'Help_MouleNameOrType-Description-Version')</param>
        static private void addToMap(string i_helpId)
        {
            try
            {
                XmlNode tempHelp = ms_xmlHelpMap.CreateElement("Topic");
                ((XmlElement)tempHelp).SetAttribute("helpId", i_helpId);
                ((XmlElement)tempHelp).SetAttribute("html", "");
                // A new document gets a HelpMap root so the appended Topic has a parent.
                if (ms_xmlHelpMap.DocumentElement == null)
                    ms_xmlHelpMap.AppendChild(ms_xmlHelpMap.CreateElement("HelpMap"));

                ms_xmlHelpMap.DocumentElement.AppendChild(tempHelp);
                // The in-memory entry is empty, so Launch still opens the default page for this ID
                // until an html value is filled in.
                ms_helpMap[i_helpId] = string.Empty;
                // Clearing the read-only attribute lets the writer overwrite the file; if the file
                // does not exist this throws and nothing is saved.
                File.SetAttributes(ms_MapFile, FileAttributes.Normal);
                XmlTextWriter xmlWriter = new XmlTextWriter(ms_MapFile, Encoding.UTF8);
                xmlWriter.Formatting = Formatting.Indented;
                ms_xmlHelpMap.Save(xmlWriter);
                xmlWriter.Close();
            }
            catch (Exception exn)
            {
                Console.WriteLine(exn);
            }
        }
        /// <summary>the Launch call-back method used in PopupMenus attached to the panels 
        /// to support the "Help for this window" command</summary>
        /// <param name="sender">Object the control that launched the help request</param>
        /// <param name="helpId">string the Help ID of the command that launched the help request</param>
        static public void Launch(object sender, string helpId)
        {
            // Requests from senders that are not controls are ignored.
            if (sender is Control)
            {
                string htmlString = (string)ms_helpMap[helpId];
                // Unknown IDs and IDs mapped to an empty string both fall back to the Help file's
                // default page.
                if (htmlString == null || htmlString.Length == 0)
                {
                    // A new unshown Form serves only as the parent the Help window needs.
                    Form form = new Form();
                    Help.ShowHelp(form, ms_HelpFile);
                }
                else
                {
                    Form form = new Form();
                    Help.ShowHelp(form, ms_HelpFile, htmlString);
                }
            }
        }

    }
}
