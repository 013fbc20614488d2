using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Threading;
using System.Collections;

namespace guiFramework
{
	/// <summary>
	/// FWPlugin.
	/// </summary>
	public class FWPlugin : shared.framework.IPlugin 
	{
		Assembly m_assembly=null;
		const  string XML_TAG_PARAM = "Param";
		const  string XML_ATTR_NAME   = "name";
		const  string XML_ATTR_VALUE = "value";

		shared.framework.IFramework m_framework;
		/// <summary>
		/// Contains all command line parameter of the framework 
		/// </summary>
		Hashtable m_cmdLineParams;
		/// <summary>
		/// A Map between modules' ids and the modules, 
		/// Every module that is created will locked itself in this map.
		/// </summary>
		OrderedMap m_Modules;


		string m_name;
		string m_description;
		string m_typeName;
		
		/// <summary>
		/// Key   - module<br></br>
		/// Value - Hashtable contianing the module's parameters:<br></br>
		/// Key - parameter name<br></br>
		/// Value - parameter value<br></br>
		/// </summary>
		internal volatile OrderedMap m_modulesParams = new OrderedMap();


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="i_framework"></param>
		/// <param name="i_baseDirectory"></param>
		/// <param name="i_name"> The name of the plugin.</param>
		/// <param name="i_description">The description of the plugin.</param>
		/// <param name="i_fileName">The dll file.</param>
        /// <param name="i_cmdLineParams">The command line parameters</param>
        /// <param name="i_Modules">The modules (in addition, for every module found and instantianted, it is created)</param>
		/// <param name="i_SearchPaths">An ArryaList that stores all paths given in the wsp file.</param>
		public FWPlugin(shared.framework.IFramework i_framework, string i_baseDirectory,string i_name,string i_description,string i_fileName, Hashtable i_cmdLineParams, OrderedMap i_Modules, ArrayList i_SearchPaths)
		{
			m_framework = i_framework;
			m_name = i_name;
			m_description = i_description;
			m_Modules = i_Modules;
			m_cmdLineParams = i_cmdLineParams;
			// The [buildConfig] token in the workspace path always resolves to Release.
			i_fileName = i_fileName.Replace("[buildConfig]", "Release");
			FileInfo fileInfo=null;
			string filePath;
			// First Try to find the current path if absolute
			filePath = i_fileName;
			// Lookup order is: the path as given, then the path under the base directory, then
			// each search path in turn, first as given and then under the base directory. For
			// example, with search path "lib" and file "a.dll", "lib/a.dll" is tried and then
			// "<base>/lib/a.dll".
			if(File.Exists(filePath))
				fileInfo = new FileInfo(filePath);
			else
			{    // Second Try to find the path if relative i_baseDirectory
				filePath = Path.Combine(i_baseDirectory , i_fileName);
				if(File.Exists(filePath))
					fileInfo = new FileInfo(filePath);
				else      // No need to search the i_baseDirectory by itself, as it is the first one..
					 foreach(string path in i_SearchPaths)
					 {     // Path relative to i_baseDirectory
						 filePath = Path.Combine(path,i_fileName);
						 if(File.Exists(filePath))
						 {
							fileInfo = new FileInfo(filePath);
							break;
						 }
						 else        // Path relative to the current dicrectory
						 {
							 filePath =  Path.Combine(i_baseDirectory,filePath);
							 if(File.Exists(filePath))
							 {
								 fileInfo = new FileInfo(filePath);
								 break;
							 }
						 }
					 }
			}
			Console.Write(" Load Assembly");
			try
			{
				// If no candidate path exists, fileInfo is still null here. The resulting
				// exception is logged as " Fail" and rethrown to the caller.
				m_assembly = Assembly.LoadFrom(fileInfo.FullName);
				// Each plugin adds its own resolver. It answers only requests whose full name
				// matches its own assembly and returns null for everything else.
				AppDomain.CurrentDomain.AssemblyResolve+=new ResolveEventHandler(resolver);
				Console.WriteLine(" Success");
			}
			catch
			{
				Console.WriteLine(" Fail");
				throw;
			}
		}

		/// <summary>
		/// Given a type and module's parameters, this class creates a new module.
		/// </summary>
		/// <param name="i_type">The full type name of the module.</param>
		/// <param name="i_params">The parameters of the module.</param>
		/// <returns>The new module.</returns>
		private delegate shared.module.IModule Delegate_CreateModule(string i_type, Hashtable i_params);
		public shared.module.IModule CreateModule(string i_type, Hashtable i_params)
		{
			try
			{
				if (m_framework.InvokeRequired)
					return (shared.module.IModule)m_framework.Invoke(new Delegate_CreateModule (CreateModule),
						new object []{i_type,i_params});
				else
				{
					// The true argument makes GetType throw for an unknown type name, so a bad
					// name fails here instead of producing a null module.
					shared.module.IModule module = (shared.module.IModule)Activator.CreateInstance(m_assembly.GetType(i_type, true));
 					// The OrderedMap keeps insertion order, and that order is the order used later
 					// by InitModules, AfterModulesInitialized and Save.
 					m_modulesParams[module] =i_params; // all the parameters of the module are locked into the HashTable.
					return module;
				}
			}
			catch
			{
				Console.WriteLine("FAIL: Can not create Class Name: \""+i_type+"\"");
				throw;
			}
		}

		/// <summary>
		/// Returns all modules that are currently associated with this FWPlugin.
		/// </summary>
		/// <returns>
		/// Map.<br></br> 
		/// Key -      module.<br></br>
		/// Value -
		/// the coresponding value is a hash map of <i ><b>module's parameters:</b> </i><br></br> 
		/// Key - Parmaeter Name;<br></br> 
		/// value - the value of the nodule's parmater
		/// </returns>
		public Hashtable GetModules()
		{
		   return m_modulesParams;
		}

		/// <summary>
		///	Create module and set it's parameters from xml wsp file.
		/// </summary>
		/// <param name="i_typeElm"> The xml wsp element of a module.</param>
		/// <returns>The new module.</returns>
		internal shared.module.IModule Load(XmlElement i_typeElm)
		{
			shared.module.IModule module=null;
			// The Type element must carry a value attribute, and each Param element needs both a
			// name and a value attribute.
			m_typeName=(i_typeElm.Attributes[XML_ATTR_VALUE]).Value;
  			Hashtable moduleParams= new Hashtable();
			for (XmlNode moduleNode = i_typeElm.FirstChild; moduleNode != null; moduleNode = moduleNode.NextSibling)
				if (moduleNode.NodeType == XmlNodeType.Element)
					if (moduleNode.Name == XML_TAG_PARAM)
						moduleParams[(moduleNode.Attributes [XML_ATTR_NAME]).Value ]=
							(moduleNode.Attributes [XML_ATTR_VALUE]).Value ;
			this.CreateModule(m_typeName,moduleParams);

			return module;
		}

		/***************    Save      **********************/
	    internal void Save(XmlDocument i_xmlDoc,XmlNode i_nodePlugin)
		{

			 //	 Save Module Name
			XmlNode  nodeModuleName = i_xmlDoc.CreateNode(XmlNodeType.Element, "Name", "");
			i_nodePlugin.AppendChild(nodeModuleName);
			nodeModuleName.InnerText  = m_name;

			// save Module Description
			XmlNode  nodeModuleDes =   i_xmlDoc.CreateNode(XmlNodeType.Element, "Description", "");
			i_nodePlugin.AppendChild(nodeModuleDes);
			nodeModuleDes.InnerText  = m_description;

			// save Module File
			XmlNode  nodeModuleFile =    i_xmlDoc.CreateNode(XmlNodeType.Element, "File", "");
			i_nodePlugin.AppendChild(nodeModuleFile);
			// The resolved full path of the loaded assembly is saved, not the text that was read,
			// so a [buildConfig] token is not written back.
			nodeModuleFile.InnerText  = m_assembly.Location;

			// save Module Types
			XmlNode  nodeModuleTypes =    i_xmlDoc.CreateNode(XmlNodeType.Element, "Types", "");
			i_nodePlugin.AppendChild(nodeModuleTypes);

			for(int i=0; i<m_modulesParams.Count; i++)
			{
				shared.module.IModule module = m_modulesParams.GetKeyAt(i) as shared.module.IModule;
				Hashtable type = m_modulesParams[module] as Hashtable; 

				// Save Module Type
				XmlElement  nodeTypeElm =   (XmlElement)i_xmlDoc.CreateNode(XmlNodeType.Element, "Type", "");
                nodeModuleTypes.AppendChild(nodeTypeElm);

				//   save module type atrribute  (module type name)
				XmlAttribute typeAttrib = i_xmlDoc.CreateAttribute(XML_ATTR_VALUE);
				// The module's runtime type name is written. The last loaded type name is used
				// only when the key is not an IModule.
				typeAttrib.Value = module != null ? module.GetType().FullName : m_typeName;
				nodeTypeElm.SetAttributeNode(typeAttrib);

				// Save Module Params

				foreach (DictionaryEntry parmEntry in type)
				{
					XmlNode  nodeParamElm =   i_xmlDoc.CreateNode(XmlNodeType.Element, XML_TAG_PARAM, "");
					nodeTypeElm.AppendChild(nodeParamElm);
					string parmName= (string)parmEntry.Key;
					XmlAttribute nameAttrib = i_xmlDoc.CreateAttribute(XML_ATTR_NAME);
					nameAttrib.Value = (string)parmEntry.Key;
					((XmlElement)nodeParamElm).SetAttributeNode(nameAttrib);
					string parmVal =  (string)parmEntry.Value;
					XmlAttribute valueAttrib = i_xmlDoc.CreateAttribute(XML_ATTR_VALUE);
					valueAttrib.Value = (string)parmEntry.Value;
					((XmlElement)nodeParamElm).SetAttributeNode(valueAttrib);
				}
			}
		}

		private Assembly resolver(object sender,ResolveEventArgs args)
		{
			if (m_assembly.FullName == args.Name)
				return m_assembly;
			return null;
		}

		/// <summary>
		/// Init all modules
		/// </summary>
		internal void InitModules()
		{
			for(int i=0; i<m_modulesParams.Count; i++)
			{
				shared.module.IModule module = m_modulesParams.GetKeyAt(i) as shared.module.IModule;
				Hashtable moduleParams = m_modulesParams[module] as Hashtable; 
                
                DateTime start =  DateTime.Now;
				Console.Write("   Begin InitModule: \""+m_name+"\" ");
                try
				{
					// A false result from Init raises InitAbortException. It is rethrown through
					// Init, so no further modules in any plugin are initialized.
					if(!module.Init(m_framework,moduleParams,m_cmdLineParams ))
                        throw new InitAbortException();

                    Console.WriteLine("");
                    TimeSpan tSpan = DateTime.Now - start;
					Console.WriteLine("   End InitModule Success: \""+m_name+"\" " + tSpan.ToString());
				}
                catch(InitAbortException)
                {
                    Console.WriteLine("Exit");
                    throw;
                }
				catch
				{
					Console.WriteLine("   End InitModule FAIL !!!: \""+m_name+"\" ");
					throw;
				}

				// m_modulesParams is locked while the module is written into the map that all
				// plugins share.
				Monitor.Enter(m_modulesParams);
				try
				{
					// Modules with the same id overwrite each other in the shared map, so the one
					// initialized last stays.
					m_Modules[module.GetId()] = module;    // Keep Module Into Modules Map
				}
				finally
				{
					Monitor.Exit(m_modulesParams);
				}
			}
		}

        /// <summary>
        /// Notify the modules that requires this notification that all modules are initialized
        /// </summary>
        internal void AfterModulesInitialized()
        {
            for (int i = 0; i < m_modulesParams.Count; i++)
            {
                // Only modules that implement IModule2 get the notification. Other modules are
                // skipped.
                shared.module.IModule2 module = m_modulesParams.GetKeyAt(i) as shared.module.IModule2;
                if (module != null)
                    module.OnModulesInitialized();
            }
        }

    }

}
