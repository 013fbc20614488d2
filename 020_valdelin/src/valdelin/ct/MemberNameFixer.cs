using System;
using System.Xml;
using System.Reflection;
using System.IO;

namespace valdelin.ct
{
  /// <summary>
  /// Helps translating renamed method and signal names in XML documents.
  /// </summary>
  public class MemberNameFixer
  {
    private static System.Collections.Hashtable ms_NameMap;

    /// <summary>
    /// Name change description.
    /// </summary>
    private struct NameChange
    {
    	public readonly string m_oldClass;
    	public readonly string m_oldMember;
    	public readonly string m_newClass;
    	public readonly string m_newMember;
    
    	public NameChange(string i_oldClass,string i_oldMember,string i_newClass,string i_newMember)
    	{
    		m_oldClass = i_oldClass;
    		m_oldMember = i_oldMember;
    		m_newClass = i_newClass;
    		m_newMember = i_newMember;
    	}
    }
    
    static MemberNameFixer()
    {
    	ms_NameMap = new System.Collections.Hashtable();
    	 
			// If the resource is absent, the map stays empty and documents come back with no
			// elements renamed.
			Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(MemberNameFixer),"ct_NamesMap.xml");
			
			if(s != null)
			{
				try
				{
					XmlTextReader l_reader = new XmlTextReader(s);
					XmlDocument l_doc = new XmlDocument();
					l_doc.Load(l_reader);
					
					XmlElement l_root = l_doc.DocumentElement;
					if(l_root != null)
					{
						for(XmlNode l_child = l_root.FirstChild; l_child != null; l_child = l_child.NextSibling)
						{
							if(l_child is XmlElement)
							{
								XmlElement l_changeElement = (XmlElement)l_child;
								if(l_changeElement.Name == "change")
								{
									string l_oldClass = "";
									string l_newClass = "";
									
									string l_oldMember = l_changeElement.GetAttribute("oldName");
									string l_newMember = l_changeElement.GetAttribute("newName");
									
									// A dotted name splits into class and member: "Port.connect"
									// gives class "Port" and member "connect". An undotted name
									// keeps an empty class, which matches any parent type.
									// Anything after a second dot is dropped.
									string[] l_split = l_oldMember.Split(".".ToCharArray());
									if(l_split.Length > 1)
									{
										l_oldClass = l_split[0];
										l_oldMember = l_split[1];
									}
									
									l_split = l_newMember.Split(".".ToCharArray());
									if(l_split.Length > 1)
									{
										l_newClass = l_split[0];
										l_newMember = l_split[1];
									}
									
									// The key is the old member name only, so a later change with
									// the same member name replaces an earlier one, even for a
									// different class.
									ms_NameMap[l_oldMember] = new NameChange(l_oldClass,l_oldMember,l_newClass,l_newMember);
								}
							}
						}
					}
				}
				catch(Exception l_e)
				{
					// A malformed resource is printed to the console; entries read before the
					// error stay in the map.
					Console.WriteLine(l_e);
				}
		}
	}

    public static string FixMemberNames(string i_xml)
    {
      XmlDocument l_doc = new XmlDocument();
      // With a null resolver, no external DTDs or entities are fetched while loading.
      l_doc.XmlResolver = null;
      l_doc.LoadXml(i_xml);
      
      fixRecursive(l_doc.DocumentElement);
      
      string l_result = l_doc.InnerXml;
      
      return l_result;
    }
    
    private static XmlElement copyElementToName(XmlElement i_element,string i_tagName)
    {
			// The replacement is created in the same document, with every attribute and child
			// cloned deeply, so only the tag name differs.
			XmlElement l_doc = i_element.OwnerDocument.CreateElement(i_tagName);
			
			for(int l_i=0;l_i<i_element.Attributes.Count;++l_i)
			{
			l_doc.SetAttributeNode((XmlAttribute)i_element.Attributes[l_i].CloneNode(true));
			}
			
			for(int l_i=0;l_i<i_element.ChildNodes.Count;++l_i)
			{
			l_doc.AppendChild(i_element.ChildNodes[l_i].CloneNode(true));
			}
			
			return l_doc;
    }
    
    private static void fixRecursive(XmlElement  i_element)
    {
      if(i_element != null)
      {
        for(XmlNode l_child = i_element.FirstChild;l_child != null;l_child = l_child.NextSibling )
        {
          if(l_child is XmlElement)
          {
            XmlElement l_element = (XmlElement)l_child;
            // Children are fixed before their parent is checked, so a renamed copy already carries
            // renamed descendants.
            fixRecursive(l_element);
            if(ms_NameMap.Contains(l_element.Name))
            {
              XmlElement l_class = (XmlElement)l_element.ParentNode;
              if(l_class != null)
              {
                string l_type = l_class.GetAttribute("type");
                NameChange l_nameChange = (NameChange)ms_NameMap[l_element.Name];
                // A rename applies only when the parent's type attribute equals the recorded old
                // class, or when that class is empty.
                if(l_nameChange.m_oldClass.Length == 0 || l_type == l_nameChange.m_oldClass)
                {
                  XmlElement l_parent = l_class;
                  XmlElement l_value = copyElementToName(l_element,l_nameChange.m_newMember);
                  // ReplaceChild detaches the old element and leaves its NextSibling null, so the
                  // loop must continue from the inserted copy to reach the remaining siblings.
                  l_child = l_value; // Important. Sets the iterator properly for next pass
                  l_parent.ReplaceChild(l_value,l_element);
                }
              }
            }
          }
        }
      }
    }
  }
}
