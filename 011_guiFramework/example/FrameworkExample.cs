using System;
using System.Windows.Forms;

namespace guiFramework.example
{
	/// <summary>
	/// Starts the framework from a manifest given as the first argument, e.g.
	/// "mono bin/Release/guiFramework.example.exe 011_guiFramework/example/stackmanager.manifest";
	/// further arguments are the framework's command line ("-StandAlone", "-app Name" ...).
	/// </summary>
	public class FrameworkExample
	{
		[STAThread]
		public static int Main(string[] i_args)
		{
			FrameworkLoader loader = new FrameworkLoader();
			loader.LoadManifest(i_args[0], null);

			string[] frameworkArgs = new string[i_args.Length - 1];
			Array.Copy(i_args, 1, frameworkArgs, 0, frameworkArgs.Length);
			GuiFrameworkForm framework = new GuiFrameworkForm(loader.Info, null, GuiFrameworkForm.ProcessCommandLine(frameworkArgs));
			// A start aborted by a module shows no window: end here.
			if (framework.IsClosing)
				return 1;

			Form master = framework.GetMasterGuiForm() as Form;
			if (master == null)
				return 1;
			Application.Run(master);
			return 0;
		}
	}
}
