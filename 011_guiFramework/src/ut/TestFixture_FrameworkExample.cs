/*
 * Runs the example host executable as a separate mono process against a manifest and an
 * application XML written to a fresh temporary folder, and checks how the process ends. Each test
 * writes a manifest whose ApplicationManifest points at an application file that lists one module
 * type from this test assembly as its only plug-in. It then starts the host with XDG_CONFIG_HOME
 * set to that folder, waits up to 30 seconds, kills the host if it is still running, deletes the
 * folder and only then asserts. AbortingModule makes the start fail, and ExitingModule asks the
 * framework to exit at its first idle.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using guiFramework.shared.framework;
using guiFramework.shared.module;
using NUnit.Framework;

namespace guiFramework.ut
{
	/// <summary>
	/// The example host ends by itself, with a non-zero exit code, when a module aborts the start.
	/// </summary>
	[TestFixture]
	public class TestFixture_FrameworkExample
	{
		/// <summary>
		/// A module whose Init returns false, as the RendaBex module does when its host application
		/// fails to start.
		/// </summary>
		public class AbortingModule : IModule
		{
			/// <summary>
			/// Returning false from Init is the only behaviour this module has; every other member
			/// does nothing or returns a neutral value.
			/// </summary>
			public bool Init(IFramework i_framework, Hashtable i_params, Hashtable i_commandLines) { return false; }
			public void Ready() {}
			public bool OnPreExit() { return true; }
			public void OnExit() {}
			public Guid GetId() { return Guid.Empty; }
			public object OnMessage(Guid i_sender, string i_command, params object[] i_args) { return null; }
			public void BeforeModeLoaded(string i_mode) {}
			public void AfterModeLoaded(string i_mode) {}
		}

		/// <summary>
		/// A module that ends the host once its message loop idles, so the host saves the
		/// application XML on the way out.
		/// </summary>
		public class ExitingModule : IModule, IMessageLoop
		{
			/// <summary>
			/// Set in Init and cleared after the first Exit call, so OnIdle asks the framework to
			/// exit at most once.
			/// </summary>
			private IFramework m_framework;
			public bool Init(IFramework i_framework, Hashtable i_params, Hashtable i_commandLines) { m_framework = i_framework; return true; }
			public void Ready() {}
			public bool OnPreExit() { return true; }
			public void OnExit() {}
			public Guid GetId() { return Guid.Empty; }
			public object OnMessage(Guid i_sender, string i_command, params object[] i_args) { return null; }
			public void BeforeModeLoaded(string i_mode) {}
			public void AfterModeLoaded(string i_mode) {}
			public void OnIdle()
			{
				if (m_framework != null)
					m_framework.Exit();
				// With the reference cleared, any later idle call does nothing, even if the loop
				// idles again while the host shuts down.
				m_framework = null;
			}
		}

		[Test]
		public void AbortedStart_ExitsNonZero()
		{
			// A GUID-named folder keeps repeated or parallel runs from sharing files; it is
			// deleted before the asserts, so a failing assert leaves nothing behind.
			string dir = Path.Combine(Path.GetTempPath(), "guiFramework.ut." + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "abort.manifest"), "<Framework xmlns=\"urn:guiFrameworkManifest-schema\">" +
				"<ApplicationManifest default=\"abort.app.xml\" current=\"user/abort.app.xml\" forceDefault=\"1\" /></Framework>");
			// The plug-in File holds the full path of this test assembly, so the host needs no
			// search path to load AbortingModule.
			File.WriteAllText(Path.Combine(dir, "abort.app.xml"), "<Application xmlns=\"urn:guiFrameworkApp-schema\" layoutRef=\"Main\"><Plugins><Plugin>" +
				"<File>" + typeof(AbortingModule).Assembly.Location + "</File>" +
				"<Types><Type value=\"" + typeof(AbortingModule).FullName + "\" /></Types></Plugin></Plugins><GlobalSetting /></Application>");

			// The host executable is expected in the same folder as the test assembly; the
			// executable path and the manifest path are each quoted, so paths with spaces stay
			// single arguments.
			string exe = Path.Combine(Path.GetDirectoryName(typeof(AbortingModule).Assembly.Location), "guiFramework.example.exe");
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + Path.Combine(dir, "abort.manifest") + "\"");
			info.UseShellExecute = false;
			// Pointing XDG_CONFIG_HOME at the temporary folder keeps anything the host resolves
			// through that variable inside the folder that is deleted afterwards.
			info.EnvironmentVariables["XDG_CONFIG_HOME"] = dir;
			using (Process p = Process.Start(info))
			{
				// Waits at most 30000 ms; a host that is still running is killed so the test run
				// cannot hang, and the first assert then reports the hang.
				bool exited = p.WaitForExit(30000);
				if (!exited)
					p.Kill();
				Directory.Delete(dir, true);

				Assert.IsTrue(exited, "the host still runs");
				// Any non-zero exit code passes; ExitCode is read only once the process is known
				// to have ended.
				Assert.AreNotEqual(0, p.ExitCode);
			}
		}

		/// <summary>
		/// Uses the same setup as the abort test, but the plug-in is named by its file name only
		/// and its folder is listed under SearchPaths, so the test passes only if the host loads
		/// the module through that path, exits on idle and writes the user copy with the path still
		/// in it.
		/// </summary>
		[Test]
		public void SavedApplication_KeepsSearchPaths()
		{
			// The plug-in is named without a folder and found only through the search path.
			string dir = Path.Combine(Path.GetTempPath(), "guiFramework.ut." + Guid.NewGuid().ToString("N"));
			string utDir = Path.GetDirectoryName(typeof(ExitingModule).Assembly.Location);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "save.manifest"), "<Framework xmlns=\"urn:guiFrameworkManifest-schema\">" +
				"<ApplicationManifest default=\"save.app.xml\" current=\"user/save.app.xml\" forceDefault=\"1\" /></Framework>");
			File.WriteAllText(Path.Combine(dir, "save.app.xml"), "<Application xmlns=\"urn:guiFrameworkApp-schema\" layoutRef=\"Main\"><Plugins>" +
				"<SearchPaths><Path>" + utDir + "</Path></SearchPaths><Plugin><File>" + Path.GetFileName(typeof(ExitingModule).Assembly.Location) + "</File>" +
				"<Types><Type value=\"" + typeof(ExitingModule).FullName + "\" /></Types></Plugin></Plugins><GlobalSetting /><Layout id=\"Main\" /></Application>");

			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(utDir, "guiFramework.example.exe") + "\" \"" + Path.Combine(dir, "save.manifest") + "\"");
			info.UseShellExecute = false;
			info.EnvironmentVariables["XDG_CONFIG_HOME"] = dir;
			using (Process p = Process.Start(info))
			{
				bool exited = p.WaitForExit(30000);
				if (!exited)
					p.Kill();
				// The saved file is read before the folder is deleted; if the file is missing, the
				// result is an empty string, so the asserts below fail with their own messages
				// instead of throwing.
				string saved = File.Exists(Path.Combine(dir, "user/save.app.xml")) ? File.ReadAllText(Path.Combine(dir, "user/save.app.xml")) : "";
				Directory.Delete(dir, true);

				Assert.IsTrue(exited, "the host still runs");
				// A <GuiForms> element shows that the host wrote its layout at all; the next
				// assert checks that the search path survived the save unchanged.
				StringAssert.Contains("<GuiForms>", saved, "the host saved no layout");
				StringAssert.Contains("<Path>" + utDir + "</Path>", saved);
			}
		}
	}
}
