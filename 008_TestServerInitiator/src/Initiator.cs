/*
 * Starts the executable next to this assembly, passing along its own command-line arguments; a
 * failure to start is printed to the console instead of ending the program.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;

#endregion

namespace TestServerInitiator
{
	class Initiator
	{
		[STAThread]
		static void Main(string[] args)
		{
			string strCommandArgument = string.Empty;
			foreach (string strArg in args)
			{
				// Each argument gets a leading space, so arguments "a" and "b" become " a b".
				strCommandArgument += " " + strArg;
			}

			Process proc = new Process();
			{
				// The folder of the first module is used, so the launch does not depend on the
				// current working directory.
				string directory =
					Path.GetDirectoryName(
					Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
				proc.StartInfo.FileName = Path.Combine(directory, "IxValdelinTestServer.exe");

				proc.StartInfo.Arguments = strCommandArgument;

				try
				{
					proc.Start();
				}
				catch (Exception e)
				{
					Console.WriteLine(e.ToString());
				}
			}
		}
	}
}
