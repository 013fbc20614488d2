/*
 * Builds a registry of plugins by scanning one or more directories, separated by ';', for
 * subdirectories ending in "Plugin" that hold a plugin.manifest with a <Plugin> root. Each
 * manifest becomes a registryEntry of tag values keyed by its <Type> text. The _GetRegEntry
 * methods read entries back, with defaults for anything missing. _StackElementPluginInfo answers a
 * "name=pattern" query by turning every entry whose Type matches into an IPluginInfo, adding
 * supported cards from the manifest and compatible cards from a fixed table. The registry is
 * filled only in the constructor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections;

////////////////////////////////////////////////////////////////////////

namespace valdelin.ct
{
public class PluginDirectoryService
{
	/// <summary>
	/// Maps each plugin's Type string to its registryEntry.
	/// </summary>
	private Hashtable m_registry;

    /// <summary>
    /// Builds one "Type:Version=..,Type=..,Name=..;" segment per entry. The order follows Hashtable
    /// enumeration, not the order in which the directories were scanned.
    /// </summary>
    public string _AsString()
    {
        string s = "";
        foreach (DictionaryEntry ent in m_registry)
        {
            registryEntry re = (registryEntry)ent.Value;
            string key = (string)ent.Key;
            s += string.Format("{0}:" +
                "Version={1},Type={2},Name={3};",
                key,_GetRegEntryItem(key,"Version"),
                _GetRegEntryItem(key,"Type"),
                _GetRegEntryItem(key,"Name"));
        }
        return s;
    }
	
    /// <summary>
    /// Both helpers prefix the message with the service name and differ only in log level, warning
    /// versus trace.
    /// </summary>
    public void Warning(string i_format, params object[] i_args)
    {
        string x = "plugin directory service: ";
        Services.Log.Write(Log.eLevel.kWarning,x+i_format,i_args);
    }
    public void Debug(string i_format, params object[] i_args)
    {
        string x = "plugin directory service: ";
        Services.Log.Write(Log.eLevel.kTrace,x+i_format,i_args);
    }
    
    /// <summary>
    /// Empty segments are skipped, so "a;;b;" scans only a and b. The first directory that fails,
    /// for example one that does not exist, stops construction with the exception it threw.
    /// </summary>
    public PluginDirectoryService(string i_directoryPath)
    {
        m_registry = new registryEntry();
        char[] sep = ";".ToCharArray();    
        foreach (string path in i_directoryPath.Split(sep))
        {
            if (path.Length == 0)
            {
                continue;
            }
            try
            {
                appendDirectoryDirectory(path);
            }
            catch (ServerException e)
            {
                throw e; 
            }
            catch (Exception e)
            {
                throw e; 
            }
        }
    }

    /// <summary>
    /// Stores under i_tag whatever XmlUtil.GetSubElementText returns for that tag, passing
    /// i_default through as its fallback.
    /// </summary>
    private void setRegEntryItem(registryEntry i_regEntry,
        XmlElement i_xelement, string i_tag, string i_default)
    {
        i_regEntry[i_tag]=XmlUtil.GetSubElementText(i_xelement,i_tag,i_default);
    }
    /// <summary>
    /// Stores i_default when no i_tag element exists. Otherwise it stores a new list holding the
    /// text of each i_subtag element under the first i_tag match; the list stays empty if that
    /// match is not an element.
    /// </summary>
    private void setRegEntryListItem(registryEntry i_regEntry,XmlElement i_xelement,
        string i_tag,
        string i_subtag,
        ArrayList i_default)
    {
        XmlNodeList xl = i_xelement.GetElementsByTagName(i_tag);
        if (xl.Count == 0)
        {
            i_regEntry[i_tag] = i_default;
            return;
        }
        ArrayList vlist = new ArrayList();
        i_regEntry[i_tag] = vlist;
        if ( !(xl[0] is XmlElement) )
            return;
        XmlNodeList xll =
            ((XmlElement)xl[0]).GetElementsByTagName(i_subtag);
        foreach (XmlNode xn in xll)
        {
            string value = XmlUtil.GetText(xn);
            vlist.Add(value);
        }
    }
    public string _GetRegEntryItem(string i_tagA, string i_tagB)
    {
        return _GetRegEntryItem(i_tagA,i_tagB,null);
    }
    /// <summary>
    /// Returns i_default both when no entry has Type i_tagA and when the entry lacks i_tagB. The
    /// value is cast to string, so supportedCards has to be read through _GetRegEntryListItem.
    /// </summary>
    public string _GetRegEntryItem(string i_tagA, string i_tagB,string i_default)
    {
        registryEntry re = (registryEntry)m_registry[i_tagA];
        if (re==null)
        {
            return i_default;
        }
        string x = (string)re[i_tagB];
        if ( x==null )
        {
            return i_default;
        }
        return x;
    }
    /// <summary>
    /// Same lookup for list-valued tags. supportedCards is stored as null when a manifest lists no
    /// cards, so callers get i_default then.
    /// </summary>
    public ArrayList _GetRegEntryListItem(string i_tagA, 
            string i_tagB,
            ArrayList  i_default)
    {
        registryEntry re = (registryEntry)m_registry[i_tagA];
        if (re==null)
        {
            return i_default;
        }
        ArrayList x = (ArrayList)re[i_tagB];
        if ( x ==null )
        {
            return i_default;
        }
        return x;
    }
    //--------------------------------------------------------------------
    //--------------------------------------------------------------------
    public IPluginInfo[] _StackElementPluginInfo(string i_queryString)
    {
        // The query is split at its first '=' and only the text after it is used as a pattern, so
        // "type=Ethernet.*" gives "Ethernet.*". A null query, or one without '=', yields an empty
        // array.
        IPluginInfo[] xr = new IPluginInfo[0];
        if (i_queryString==null)
        {
            return xr;
        }
        int xeq = i_queryString.IndexOf("=");
        if (xeq<0)
        {
            return xr;
        }
        string re = i_queryString.Substring(xeq+1);
        // Sized for the case where every entry matches. Because i counts only matches, the array
        // is trimmed to i at the end; for example, 5 entries with 2 matches return 2 items.
        IPluginInfo[] xpillist = new IPluginInfo[m_registry.Count];

        int i=0;
        foreach (DictionaryEntry d in m_registry)
        {
            if (i>= xpillist.Length)
            {
                break;
            }
            string xType = (string)d.Key;
            string xpiltype = _GetRegEntryItem(xType,"Type");
            // Entries whose Type fails Stringx.RegexMatchAnchored against the pattern are left out
            // and do not advance i.
            if (! Stringx.RegexMatchAnchored( re,xpiltype))
            {
                continue;
            }
            // Comma-separated style lists are split into arrays. An entry without such a tag gives
            // the split of "UNDEFINED".
            xpillist[i].canUseBaseStyles =
                Stringx.Split(",",
                    _GetRegEntryItem(xType,"canUseBaseStyles","UNDEFINED"));
            xpillist[i].canProvideBaseStyles =
                Stringx.Split(",",
                    _GetRegEntryItem(xType,"canProvideBaseStyles","UNDEFINED"));

            // Falls back to an empty list when the manifest had no cards, so supportedCards
            // becomes an empty array rather than null.
            ArrayList scards = _GetRegEntryListItem(xType,"supportedCards",
                                                        new ArrayList());
            xpillist[i].supportedCards = new ISupportedCardInfo[scards.Count];
            scards.CopyTo(xpillist[i].supportedCards);
            xpillist[i].Type = xpiltype;
            xpillist[i].SourceLocation = _GetRegEntryItem(xType,"SourceLocation");
            xpillist[i].Name = _GetRegEntryItem(xType,"Name");
            xpillist[i].Class = _GetRegEntryItem(xType,"Class");
            xpillist[i].Version = _GetRegEntryItem(xType,"Version");

            // Copied into a new array so that each result owns its card list.
            ICardPluginInfo[] cards = fillCompatibleCardInfo(xpiltype);
            xpillist[i].CompatibleCards = new ICardPluginInfo[cards.Length];
            Array.Copy(cards,xpillist[i].CompatibleCards,cards.Length);
            i++;
        }
        IPluginInfo [] xpxlist = new IPluginInfo[i];
        Array.Copy(xpillist,xpxlist,i);
        return xpxlist;
    }
    
    // translates the plugin type string into the list of compatible cards
    // (card name and card plugin type).
    //
    // example:
    //
    // "EthernetPlugin" -----> { "Dual Phy Card", "DualPhyPlugin",
    //                           "Encrypting Load Modules(ELM)", "EthernetELMPlugin" }
    //
    private ICardPluginInfo[] fillCompatibleCardInfo(string i_type)
    {
        // Only "EthernetPlugin" has compatible cards; "ATMPlugin" and any other type get an empty
        // array, never null. The match is exact and case-sensitive.
        ICardPluginInfo[]  i_res=null;

        if ( i_type.Equals("EthernetPlugin") )
        {
            i_res = new ICardPluginInfo[2];

            i_res[0].name =
                  string.Copy("Dual Phy Card");
            i_res[0].type =
                  string.Copy("DualPhyPlugin");

            i_res[1].name =
                  string.Copy("Encrypting Load Modules(ELM)");
            i_res[1].type =
                  string.Copy("EthernetELMPlugin");


        }else if ( i_type.Equals("ATMPlugin") )
        {
            i_res = new ICardPluginInfo[0];
        }else
        {
            i_res = new ICardPluginInfo[0];
        }
        return i_res;
    }
    
    /// <summary>
    /// Scans only the immediate subdirectories, not deeper levels. A missing directory throws,
    /// while a subdirectory without the suffix or without a manifest is skipped with a warning.
    /// </summary>
    private void appendDirectoryDirectory(string i_directory)
    {
        if (!Directory.Exists(i_directory))
        {
            throw new ServerException("Valdelin.DirectoryDoesNotExist",
                i_directory);
        }
        string [] dirs = Directory.GetDirectories(i_directory);
        foreach (string directoryPath in dirs)
        {
            string path = directoryPath;
            // The path must end in "Plugin" or "plugin" with at least one character before it, so
            // ".../EthernetPlugin" qualifies and ".../Tools" is skipped.
            if ( !Stringx.RegexMatch("^.*.[Pp]lugin$",
                    path)
                  )
            {
                //ignors this directory, not a potential plugin
                Warning("Ignoring '{0}' (no 'Plugin' suffix)",path);
                continue;
            }
            string manifestPath = path + "/plugin.manifest";

            if (!File.Exists(manifestPath))
            {
                //ignors this directory
                Warning("Ignoring plugin location '{0}'. No '{1}' present",
                    path,"plugin.manifest");
                continue;
            }
            XmlDocument xdoc = null;
            try
            {
                xdoc = new XmlDocument();
                // Clearing the resolver keeps external DTDs or entities in the manifest from being
                // fetched.
                xdoc.XmlResolver = null;
                using (Stream manifestStream = File.OpenRead(manifestPath))
                {
                    xdoc.Load(manifestStream);
                }
            }catch (Exception e)
            {
                // A manifest that cannot be read or parsed is logged, then aborts the scan as
                // IllegalFileFormat, carrying the exception text.
                string et = e.ToString();
                Warning("{0}: xml read error: {1}",manifestPath,et);
                throw new ServerException("Valdelin.IllegalFileFormat",
                    path, et);
            }
            registryEntry regData = new registryEntry();
            if (xdoc.DocumentElement.Name != "Plugin")
            {
                throw new ServerException("Valdelin.IllegalFileFormat",
                    path, "Missing top level <Plugin> node.");
            }
            // SourceLocation is the plugin directory itself. Type has no default, so a manifest
            // without <Type> stores null for it.
            regData["SourceLocation"] = path;
            setRegEntryItem(regData,xdoc.DocumentElement, // <Plugin>
                "Type", null);
            setRegEntryItem(regData,xdoc.DocumentElement, // <Plugin>
                "Version", "0.0");
            setRegEntryItem(regData,xdoc.DocumentElement, // <Plugin>
                "Name", "???");
            setRegEntryItem(regData,xdoc.DocumentElement, // <Plugin>
                "Class", "???");
            setRegEntryItem(regData,xdoc.DocumentElement, // <Plugin>
                "canUseBaseStyles", "UNDEFINED");
            setRegEntryItem(regData,xdoc.DocumentElement, // <Plugin>
                "canProvideBaseStyles", "UNDEFINED");
            ArrayList supportedCardsList = null;

            // Picks every card element with a type attribute under any supportedCards element in
            // the manifest. maxInterfaces defaults to 99999 when absent.
            XmlNodeList supportedCards =
                xdoc.SelectNodes("//supportedCards/card[@type]");
            if (supportedCards.Count > 0)
            {
                supportedCardsList= new ArrayList();

                foreach (XmlNode xn in supportedCards)
                {
                    string ctype = xn.Attributes["type"].Value;
                    int maxIntfaces=GetAttributeInt(xn,"maxInterfaces",99999);
                    supportedCardsList.Add(new ISupportedCardInfo(ctype,maxIntfaces));
                }
            }
            regData["supportedCards"] = supportedCardsList;
            // Hashtable.Add throws on a null key and on a key already present, so a missing
            // <Type>, or two manifests with the same Type, stops the scan.
            m_registry.Add(regData["Type"],regData);
        }
    }
    
    /// <summary>
    /// Returns i_default only when the attribute is absent. A value that is present but not numeric
    /// makes int.Parse throw FormatException.
    /// </summary>
    protected int GetAttributeInt(XmlNode i_node, string i_attributeName, int i_default) 
    {
        XmlAttribute xa = i_node.Attributes[i_attributeName];
        if (xa == null)
        {
            return i_default;
        }
        return int.Parse(xa.Value);
    }
    
    /// <summary>
    /// Per-plugin table keyed by manifest tag names. Values are strings, except supportedCards,
    /// which is either an ArrayList of ISupportedCardInfo or null.
    /// </summary>
    private class registryEntry : Hashtable
    {
    }
}
}
