/*
 * Static helpers for stack manager rules and for moving configurations to and from files. Plugin
 * class strings decide whether a node is hardware, global or stackable, and that drives the delete
 * and insert checks. Node text prefers the comment, then the name, then the type. Port group and
 * element lookups go through the model using the ids in PortGroupNodeInfo. Export writes a
 * one-line comment header with the type name before the XML, and both import methods read that
 * header first. One rejects a file whose header does not match the destination type; the other
 * hands the type and XML back to the caller.
 */
using System;
using System.IO;
using valdelin.clcs;

namespace valdelin.sm
{
	public class TestServerUtil
	{
		const string	export_id = "<Comment>Ixlevik type={0}</Comment>";
		const string	m_sHardware = "Hardware";
		const string	m_sGlobal = "Global";
		const string	m_sPortGroup = "PortGroup";
		
		
		public static bool IsHardware(StackElementPlugin.PluginInfo info)
		{
			return info.pluginClass == m_sHardware;
		}
		public static bool IsGlobal(StackElementPlugin.PluginInfo info)
		{
			return info.pluginClass == m_sGlobal;
		}
		public static bool IsStackable(StackElementPlugin.PluginInfo info)
		{
			// A node is stackable when it is neither hardware nor global.
			if(IsHardware(info))
				return false;
			if(IsGlobal(info))
				return false;
				
			return true;
		}
		//-------
		public static string GetNodeText(StackElementPlugin node)
		{
			StackElementPlugin.PluginInfo info = null;
			node.DirectoryInfo(ref info);
			
			string text = node.comment;
			// An empty comment falls through to the name, and then to the type.
			if (text.Length > 0)
			    return text;

			if(info.name.Length > 0)
				return info.name;
				
			return info.type;
		}
		public static bool CanDelete(StackElementPlugin node)
		{
			StackElementPlugin.PluginInfo info = null;
			node.DirectoryInfo(ref info);

			return !IsHardware(info);
		}
		public static bool CanInsertInFront(StackElementPlugin node)
		{
			StackElementPlugin.PluginInfo info = null;
			node.DirectoryInfo(ref info);

			return IsStackable(info);
		}		

		public static bool	CanAddNodeToNode(PortGroup group, StackElementPlugin node, string newNodeType)
		{
			// A PortGroup can never be added under a node.
			if(newNodeType == m_sPortGroup)	//right now; could have more rules
				return false;
			
			PortGroup.StackElementPluginList	pluginlist = null;
			group.CandidateStackPointRefs(newNodeType, ref pluginlist);
			// The node qualifies when any candidate stack point has the same type name.
			foreach(StackElementPlugin plugin in pluginlist)
			{
				if(plugin._TypeName == node._TypeName)
					return true;
			}
			
			return false;
		}
		public static valdelin.clcs.PortGroup GetPortGroup(valdelin.clcs.GenericTestModel testServer, PortGroupNodeInfo info)
		{
			if (testServer == null || info == null)
				return null;

			try
			{
				// A failed lookup or cast ends in the catch below, and the method returns null.
				valdelin.clcs.PortGroup pg = (valdelin.clcs.PortGroup)testServer.portGroupList.Find(info.GroupId);
				return pg;
			}
			catch{}
			return null;
		}
		public static valdelin.clcs.StackElementPlugin GetNode(valdelin.clcs.GenericTestModel testServer, PortGroupNodeInfo info)
		{
			// An ElementId of 0 or less marks a bare port group, so there is no element to return.
			if (info.ElementId <= 0)
				return null;

			valdelin.clcs.PortGroup pg = GetPortGroup(testServer, info);
			if (pg == null)
				return null;

			return (valdelin.clcs.StackElementPlugin)(pg._Context.FindObject(info.ElementId));
		}

		public static void SetPortsToPortGroup(valdelin.clcs.PortGroup group, valdelin.clcs.ChassisConfig.Port[] ports)
		{
			valdelin.clcs.PropertyStringList	list = group.portList;
			// The list is emptied first, so afterwards it holds exactly the given ports in array
			// order.
			while(list.Count > 0)
			{
				list.RemoveAt(0);
			}
			foreach(valdelin.clcs.ChassisConfig.Port port in ports)
			{
				list.Add(port.uniquePortNo);
			}
		}
		///////////

		public static void ExportToXml(ClientObjectBase node, string filename, bool deep)
		{
			// Serialises only the node unless deep is requested.
			XProtocolObject.eSerializationDepth	depth = XProtocolObject.eSerializationDepth.kNode;
			if(deep == true)
				depth = XProtocolObject.eSerializationDepth.kDeep;

			string strType = node._TypeName;
						
			string strComment = string.Format(export_id, strType);
			StreamWriter SW = null;
			
            
			try
			{
			    String strXMLConfig = null;
				node._GetXml(depth, true, ref strXMLConfig);

                // CreateText overwrites an existing file. The header line goes before the XML so
                // that ImportFromXml can check the type.
                SW = File.CreateText(filename);
				SW.WriteLine(strComment);
				SW.Write(strXMLConfig);
			}
			finally
			{
				if (SW != null)
					SW.Close();
			}

			
		}
		public static void ImportFromXml(ClientObjectBase destnode, string filename)
		{
			
			string strMyType = String.Format(export_id, destnode._TypeName);

			StreamReader SR = null;
			try
			{
                SR = File.OpenText(filename);
				String strComment = SR.ReadLine();
				// The header must match exactly the one ExportToXml would write for the
				// destination type.
				if(strComment != strMyType)
				{
					//try to extract the type
					string	fromType = "Test";

					if(strComment.StartsWith("<Comment>"))
					{
						// For a header such as "<Comment>type=Abc</Comment>", the text between '='
						// and "</" gives "Abc". Otherwise "Test" is reported.
						int i = strComment.IndexOf('=');	//type
						int j = strComment.IndexOf("</");	//end ccomment
					
						if(i > 0 && j > i)
						{
							fromType = strComment.Substring(i+1, j - i - 1);				
						}
					}
								
					String strMsg = string.Format("Unable to apply {0} configuration to the {1}.", fromType, destnode._TypeName);
                    // Thrown before the XML is read, so the destination node is left untouched.
                    throw new System.IO.FileLoadException(strMsg, filename);
				}
				String strXML = SR.ReadToEnd();
				
				// The XML is imported, then the node is invalidated and prefetched so that its
				// cached values reflect it.
				destnode._ImportXml(strXML, false);
				destnode._Invalidate();
				destnode._PrefetchAll();
			}
			finally
			{
				if(SR != null)
					SR.Close();
			}

		}

        static public void ImportFromXml(string filename, ref string nodetype, ref string xmldata)
        {
            StreamReader SR = null;
            try
            {
                SR = File.OpenText(filename);
                string strComment = SR.ReadLine();

                // For "<Comment>type=Abc</Comment>", i = 9, becomes 14 after skipping "type=", and
                // j = 17, so nodetype = "Abc".
                int i = strComment.IndexOf("type=");
                int j = strComment.IndexOf("</");	//end comment

                // Without a type marker, both ref arguments are left unchanged. Read errors are
                // shown to the user rather than thrown.
                if (i > 0 && j > 0)
                {
                    i += 5;
                    nodetype = strComment.Substring(i, j - i);
                    xmldata = SR.ReadToEnd();

                }
            }
            catch (System.Exception e)
            {
                MiscUtil.ShowException(null, e);
            }

            finally
            {
                if (SR != null)
                    SR.Close();
            }
        }
    }
}
