/*
 * Starts either the launcher GUI or, with -stack, a Stack Manager window attached to an existing
 * server session. Main creates a Launcher, and internalMain first parses the command line into the
 * instance fields, then picks the mode from them. Any exception from parsing, connecting or the
 * dialogs reaches Main, which shows it and sets the exit code to -1.
 */
namespace valdelin.launcher
{
	using System;
	using valdelin.clcs;

	public class Launcher
	{
		/// <summary>
		/// These are the defaults used when an option is absent or its value is missing; a session
		/// id of 0 means none was given.
		/// </summary>
		bool m_showStackManager = false;
		string m_host = "localhost";
		int m_port = 5568;
		Int64 m_sessionId = 0;
		string[] m_licenses = new string[] {};
		
		private void parseArguments(string[] args)
		{
			for (int i = 0; i < args.Length; ++i)
			{
				// Lowercasing makes option names case-insensitive, so -Stack and --STACK both
				// match, while values are read from the untouched args array; arguments matching
				// no case are skipped.
				string currentArg = args[i].ToLower();
				switch (currentArg)
				{
					case "--stack":
					case kCmdStackManager:
						m_showStackManager = true;
						break;
					case "--licenses":
					case kCmdLicenses:
						// Options that take a value consume the next argument, and if the option
						// is the last argument the field keeps its default.
						++i;
						if (i >= args.Length)
							break;
						// A comma list such as a,b yields two licenses, and these are only passed
						// on in GUI mode.
						m_licenses = args[i].Split(",".ToCharArray());
						break;
					case "--host":
					case kCmdHost:
						++i;
						if (i >= args.Length)
							break;
						m_host = args[i];
						break;
					case "--port":
					case kCmdPort:
						++i;
						if (i >= args.Length)
							break;
						// Int32.Parse throws on a non-numeric value, and the exception ends up in
						// Main's catch.
						m_port = Int32.Parse(args[i]);
						break;
					case "--test":
					case kCmdTest:
						Console.WriteLine("Option -test is no longer used. Please use -session instead.");
						break;
					case "--session":
					case kCmdSession:
						++i;
						if (i >= args.Length)
							break;
						m_sessionId = Int64.Parse(args[i]);
						break;
				}
			}
		}

		private void internalMain(string[] args)
		{
			parseArguments(args);

			if (m_showStackManager)
			{
				// Stack mode cannot attach without a session, so it prints usage and returns with
				// the exit code left unchanged.
				if (m_sessionId == 0) // no session
				{
					showUsage();
					return;
				}
		
				ITransactionContext ctx = TransactionFactory.Factory.CreateTransactionContext();
				ctx.Init(m_host, m_port);
				// Object id 1 is cast to the test server, the session is obtained by the given id,
				// and its editable test is handed to Stack Manager.
				TestServer ts = (TestServer)ctx.FindObject(1);
				Session session = (Session)ctx.CreateOrGetObject(typeof(Session), m_sessionId);
				GenericTestModel testXml = (GenericTestModel) session.editableTest;
				valdelin.sm.StackManagerApp app = new valdelin.sm.StackManagerApp(testXml, ts);
				// The dialog result becomes the process exit code.
				System.Environment.ExitCode = (int) app.ShowDialog();
				app.Dispose();
			}
			else
			{
				System.Windows.Forms.Application.Run(new MainDialog(m_licenses));
			}
		}
		
		private static void showUsage()
		{
			Console.WriteLine("Usage: ");
			Console.WriteLine("launcher.exe [arguments]");
			Console.WriteLine("All arguments can be specified in -argument or --argument form");
			Console.WriteLine();
			Console.WriteLine("run launcher.exe with no arguments to start launcher gui.");
			Console.WriteLine();
			Console.WriteLine("-service - start launcher daemon process");
			Console.WriteLine("-usenameservice - to use name service for launcher daemon process");
			Console.WriteLine();
			Console.WriteLine("-stack - start StackManager");
			Console.WriteLine("-host    [hostname]   - specify host name for StackManager");
			Console.WriteLine("-port    [port]       - specify port for StackManager");
			Console.WriteLine("-session [sessionId]     - specify session Id (required fo StackManager)");
		}

		private const string kCmdStackManager = "-stack";
		private const string kCmdHost = "-host";
		private const string kCmdPort = "-port";
		private const string kCmdTest = "-test";
		private const string kCmdSession = "-session";
		private const string kCmdServices = "-service";
		private const string kCmdUseNameService = "-usenameservice";
		private const string kCmdLicenses = "-licenses";

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			try
			{
				Launcher l = new Launcher();
				l.internalMain(args);
			}
			catch (Exception exp)
			{
				valdelin.gt.ExceptionDialog.Show(null, exp);
				System.Environment.ExitCode = -1;
			}
		}
	}
}
