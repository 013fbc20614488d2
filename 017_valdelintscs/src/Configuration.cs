using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace valdelin.tscs
{
    /// <summary>
    /// Loads the integer debug switches from the server's config file when the object is
    /// constructed.
    /// </summary>
    public class Configuration
    {
		// All settings are stored in this configuration file
		private const string cfgFileName = "IxValdelinTestServer.exe.config";

		//////////////////////////////////////////////////
		// Declare debug flags
		//////////////////////////////////////////////////
		public int svDebugLevel = 0;        // Debug level
		/// <summary>
		/// Each switch is 0, meaning off, until the constructor reads it.
		/// </summary>
		public int svDebugResult = 0;       // Print each result
		public int svDebugViewValue = 0;    // Print stats  
		public int svDebugViewChange = 0;   // Print changes  
		public int svDebugViewCommit = 0;   // Print changes  
		public int svDebugEvent = 0;        // Print events   
		public int svDebugCatalogUpdate = 0;// Print stat catalog updates.
		/// <summary>
		/// Flags 1 to 9 are generic developer switches with no fixed meaning.
		/// </summary>
		public int svDebugFlag1 = 0;        // For developers in SendMail & TransmitFrame
		public int svDebugFlag2 = 0;        // For developers in SendMail & TransmitFrame
		public int svDebugFlag3 = 0;        // For developers in SendMail & TransmitFrame
		public int svDebugFlag4 = 0;        // For developers in SendMail & TransmitFrame
		public int svDebugFlag5 = 0;        // For developers in SendMail & TransmitFrame
		public int svDebugFlag6 = 0;        // For developers in SendMail & TransmitFrame
		public int svDebugFlag7 = 0;        // For developers in SendMail & TransmitFrame
		public int svDebugFlag8 = 0;        // For developers in SendMail & TransmitFrame
		public int svDebugFlag9 = 0;        // For developers in SendMail & TransmitFrame


		//////////////////////////////////////////////////////////////////////////
		// IMPLEMENTATION  = = = = = = = = = = = = = = = = = = = = = = = = = = = = 
		//////////////////////////////////////////////////////////////////////////
			
		//-
        // C'tor for property configuration.
        //- 
		public Configuration() {

            String path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase),
                                                             cfgFileName);

            ct.ConfigSettings config = new ct.ConfigSettings();
                        
            Uri uri = new Uri(path);

            config.dataSource = uri.LocalPath;

            // Each value is an add element under system.diagnostics/switches, matched by name.
            // Convert.ToInt32 gives 0 for null and throws FormatException on text that is not
            // numeric.
            svDebugLevel   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugLevel']"));   
            svDebugResult   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugResult']"));  
            svDebugViewValue   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugViewValue']"));   
            svDebugViewChange   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugViewChange']"));  
            svDebugViewCommit   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugViewCommit']"));  
            svDebugEvent   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugEvent']")); 
            svDebugCatalogUpdate   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugCatalogUpdate']")); 

            svDebugFlag1   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugFlag1']")); 
            svDebugFlag2   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugFlag2']")); 
            svDebugFlag3   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugFlag3']")); 
            svDebugFlag4   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugFlag4']")); 
            svDebugFlag5   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugFlag5']")); 
            svDebugFlag6   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugFlag6']")); 
            svDebugFlag7   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugFlag7']")); 
            svDebugFlag8   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugFlag8']")); 
            svDebugFlag9   = Convert.ToInt32(config.GetValue("//system.diagnostics//switches//add[@name='svDebugFlag9']")); 
        } //Configuration (console)
    } //configuration
} //namespace
