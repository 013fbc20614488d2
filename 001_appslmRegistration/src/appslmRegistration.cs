using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;  

namespace appslmRegistration
{
	public class appslmRegistration
	{
		/// <summary>
		/// Dispatches on argument count: no arguments prints usage, one runs RegAsm, and two run
		/// gacutil once per list entry when the first is /i or /u; any other count or switch does
		/// nothing, and exceptions are shown in a message box.
		/// </summary>
		private static void Main(string[] args) 
		{
			try
			{
				switch(args.Length)
				{
					case 0: 
						Console.WriteLine(@"

Usage:

1. To register an assembly for COM Interop:
appslmRegistration <DLL name without extension>

e.g.: appslmRegistration appslm_lmu1100

2. To install all shared assemblies to the GAC (as specified on the text file):

appslmRegistration /i <file name>

e.g.: appslmRegistration /i SharedAssemblies.txt

3. To uninstall all shared assemblies from the GAC (as specified on the text file):

appslmRegistration /u <file name>

e.g.: appslmRegistration /u SharedAssemblies.txt");
						break;
					case 1: 
						Console.WriteLine(String.Format("Registering {0}",args[0]));
						// GetRuntimeDirectory returns a path ending in a separator, so the tool
						// name is appended directly.
						String regasm = String.Format("{0}RegAsm",RuntimeEnvironment.GetRuntimeDirectory());
						// For appslm_lmu1100 this yields /tlb:"<startup>\appslm_lmu1100.tlb"
						// "<startup>\appslm_lmu1100.dll", so both files sit beside the executable
						// rather than in the current directory.
						String parameters = String.Format(" /tlb:\"{0}\\{1}.tlb\" \"{0}\\{1}.dll\"",
							Application.StartupPath,args[0]);
						Process.Start(regasm,parameters);
						break;
					case 2:
						String switchArgument = args[0].Trim();
						switch(switchArgument)
						{
							case "/i":
							case "/u":
								Console.WriteLine("Installing shared assemblies to the GAC");
								// The list file is resolved relative to the executable's folder,
								// and readFile shapes each entry to suit the chosen switch.
								ArrayList assemblies = readFile(Application.StartupPath+"\\"+args[1],switchArgument);
								for(int i = 0; i < assemblies.Count; i++)
								{
									executeSwitchOnAssembly(switchArgument,(String)assemblies[i]);
								}
							break;
						}
					break;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		private static ArrayList readFile(String i_textFile, String i_switchArgument)
		{
			ArrayList list = new ArrayList();
			// Read errors are only printed, so Main receives a partial or empty list and launches
			// gacutil for fewer or no entries.
			try
			{
				StreamReader sr = new StreamReader(i_textFile);
				String line = sr.ReadLine();
				while(line != null)
				{
					// Blank lines are skipped; /i keeps a line as written, a file name relative to
					// the startup folder.
					if(line.Trim() != "")
					{
						if("/i" == i_switchArgument)
						{
							list.Add(line);
						}
						else if("/u" == i_switchArgument)
						{
							// gacutil /u takes an assembly name, so the last extension is dropped:
							// "Shared.Util.dll" becomes "Shared.Util", and a line without a period
							// stays whole.
							int indexOfPeriod = line.LastIndexOf(".");
							list.Add(indexOfPeriod >= 0 ? line.Substring(0,indexOfPeriod) : line);
						}
					}
					line = sr.ReadLine();
				}
				sr.Close();
			}
			catch(Exception e)
			{
				Console.WriteLine("Exception: " + e.Message);				
			}
			return list;
		}

		private static void executeSwitchOnAssembly(String i_switchArgument, String i_assembly)
		{
			String parameters = "";
			String gacUtil = String.Format("{0}gacutil",RuntimeEnvironment.GetRuntimeDirectory());
			
			if("/i" == i_switchArgument)
			{
				parameters = String.Format("{0} \"{1}\\{2}\" ",i_switchArgument,Application.StartupPath,i_assembly);
				// Process.Start returns once gacutil is launched, so the message below follows
				// without its result.
				Process.Start(gacUtil,parameters);
				Console.WriteLine("Installed the following assembly to the GAC : " + i_assembly);
			}
			else if("/u" == i_switchArgument)
			{
				parameters = String.Format("{0} \"{1}\"",i_switchArgument,i_assembly);
				Process.Start(gacUtil,parameters);
				Console.WriteLine("De-registered the following assembly from the GAC : " + i_assembly);
			}
		}
	}
}
