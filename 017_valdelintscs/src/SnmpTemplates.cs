/*
 * Keeps SNMP templates as files in a "templates" folder under the plugin's data path. Each
 * template is an XML document whose root element may hold a "description" child. Rename, load,
 * save and remove pass the caller's name through GetTemplatePath, which keeps the resulting path
 * inside that folder. Listing reads the description of each file it can parse. Saving and renaming
 * parse the XML before writing, while loading and removing work on the raw file. Failures in
 * rename, load, save and remove are rethrown as ServerException, carrying only the original
 * message.
 */
namespace valdelin.tscs
{
	using System;
	using valdelin.ct;
	
	using System.Xml;

	internal class SnmpTemplates
	{
		/// <summary>
		/// Creates the folder if it is missing, so listing or writing needs no separate setup step.
		/// </summary>
		private string GetTemplateDir()
		{
			string templateDir = SnmpPluginImpl.GetDataPath() + "\\templates";
			if(!System.IO.Directory.Exists(templateDir))
				System.IO.Directory.CreateDirectory(templateDir);
			return templateDir;
		}

		private string GetTemplatePath(string i_name)
		{
			// Trailing separators are trimmed and one backslash is appended, so the prefix test
			// below cannot match a sibling folder such as "templatesX".
			string templateDir = System.IO.Path.GetFullPath(GetTemplateDir()).TrimEnd('\\', '/') + "\\";
			string templatePath = System.IO.Path.GetFullPath(templateDir + i_name);
			// A name like "..\x" resolves outside the folder and fails the prefix test. An empty
			// name resolves to the folder itself and fails the length test.
			if(!templatePath.StartsWith(templateDir, StringComparison.OrdinalIgnoreCase) || templatePath.Length == templateDir.Length)
				throw new System.ArgumentException("Invalid template name: " + i_name);
			return templatePath;
		}

		/// <summary>
		/// Only direct children of the root are searched, and the first "description" found is
		/// used. With no root element, the document is left unchanged.
		/// </summary>
		private void SetDescription(XmlDocument i_xmlDoc, string i_Description)
		{
			if(i_xmlDoc.DocumentElement != null)
			{
				// find element with name "description"
				System.Xml.XmlElement descriptionElement = null;
				for(System.Xml.XmlNode xmlNode=i_xmlDoc.DocumentElement.FirstChild;xmlNode!=null;xmlNode=xmlNode.NextSibling)
				{
					if(xmlNode.NodeType == XmlNodeType.Element)
					{
						if(((System.Xml.XmlElement)xmlNode).Name == "description")
						{
							descriptionElement = (System.Xml.XmlElement)xmlNode;
							break;
						}
					}
				}
				// if "description" doesn't exist - we will create the element in our document
				if(descriptionElement == null)
				{
					descriptionElement = i_xmlDoc.CreateElement("description");
					i_xmlDoc.DocumentElement.AppendChild(descriptionElement);
				}
				descriptionElement.InnerText = i_Description;
			}
		}

		internal SnmpPluginSkeleton.SnmpTemplates tmplGetTemplates()
		{
			SnmpPluginSkeleton.SnmpTemplates  templates;

			templates = new SnmpPluginSkeleton.SnmpTemplates();
			// Every file in the folder is tried. One that cannot be read or parsed is skipped by
			// the empty catch, so the list holds only loadable templates.
			string [] fileNames = System.IO.Directory.GetFiles(GetTemplateDir());

			foreach(string fileName in fileNames) {
				try
				{
					string tmplDescription = "";
					XmlTextReader   tmplReader;
					XmlDocument     xmlTmpl;

					tmplReader = new XmlTextReader(fileName);
					// Setting XmlResolver to null stops external entities and DTDs from being
					// fetched while the file is parsed.
					tmplReader.XmlResolver = null;
					xmlTmpl = new XmlDocument();
					xmlTmpl.Load(tmplReader);

					for (XmlNode child = xmlTmpl.DocumentElement.FirstChild; child != null; child = child.NextSibling)
					{
					if (child.NodeType == System.Xml.XmlNodeType.Element)
					{
						XmlElement element = (XmlElement)child;
						if (element.Name == "description")
						{
						tmplDescription = element.InnerText;
						break;
						}
					}
					}
					tmplReader.Close();
					System.IO.FileInfo lFileInfo = new System.IO.FileInfo(fileName);
					SnmpPluginSkeleton.SnmpTemplate template = new SnmpPluginSkeleton.SnmpTemplate();
					// This is the bare file name, which is the form the other methods accept as
					// i_name.
					template.m_Name = lFileInfo.Name;
					template.m_Description = tmplDescription;
					templates.Add(template);
				} catch {
				}
			}
			return templates;

		}

		internal void tmplRename(string i_oldName, string i_newName, string i_Description)
		{
			try
			{
				string fileOldName = GetTemplatePath(i_oldName);
				string fileNewName = GetTemplatePath(i_newName);
				XmlTextReader   tmplReader = new XmlTextReader(fileOldName);
				tmplReader.XmlResolver = null;
				XmlDocument     xmlTmpl    = new XmlDocument();

				xmlTmpl.Load(tmplReader);
				SetDescription(xmlTmpl, i_Description);
				tmplReader.Close();

				// The updated document is already held in memory, so the old file can be deleted
				// before the new one is written. An existing file under the new name is replaced.
				System.IO.File.Delete(fileOldName);

				if(System.IO.File.Exists(fileNewName) != false)
					System.IO.File.Delete(fileNewName);

				xmlTmpl.Save(fileNewName);
			}
			catch (System.Exception excp)
			{
				throw new ServerException(excp.Message,null);
			}
		}
		
		internal string tmplLoad(string i_name) 
		{
			string tmplBody;
			try
			{
				string tmplName = GetTemplatePath(i_name);
				System.IO.StreamReader sr = new System.IO.StreamReader(tmplName);
				tmplBody = sr.ReadToEnd();
				sr.Close();
			}
			catch (Exception e)
			{
				throw new ServerException(e.Message,null);
			}
			return tmplBody;
		}

		internal string tmplSave(string i_name, string i_body) 
		{
			try
			{
				string tmplName = GetTemplatePath(i_name);
				string tmplDescription = "";
				
				XmlDocument xmlDoc = new System.Xml.XmlDocument();
				xmlDoc.XmlResolver = null;
				// Parsing comes first, so a body that is not well-formed XML throws before any
				// file is touched.
				xmlDoc.LoadXml(i_body);
				for (XmlNode child = xmlDoc.DocumentElement.FirstChild; child != null; child = child.NextSibling)
				{
					if (child.NodeType == System.Xml.XmlNodeType.Element)
					{
						XmlElement element = (XmlElement)child;
						if (element.Name == "description")
						{
							tmplDescription = element.InnerText;
							break;
						}
					}
				}

				if(System.IO.File.Exists(tmplName) != false)
					System.IO.File.Delete(tmplName);
				System.IO.StreamWriter sw = new System.IO.StreamWriter(tmplName);
				sw.Write(i_body);
				sw.Close();
				return tmplDescription;
			}
			catch (Exception e)
			{
				throw new ServerException(e.Message,null);
			}
		}

		internal void tmplRemove(string i_name)
		{
			try
			{
				string tmplName = GetTemplatePath(i_name);
				System.IO.File.Delete(tmplName);
			}
			catch (Exception e)
			{
				throw new ServerException(e.Message,null);
			}
		}
	}
}
