/*
 * Runs appslmRegistration.exe under mono as a child process and checks what it prints to standard
 * output. SetUp takes the test assembly's directory as the place where the tool lives and builds a
 * strong-named sample dll there; every test runs the tool from that path. The GAC test writes a
 * list file naming the sample, installs it with /i and uninstalls it with /u, and after each step
 * polls gacutil through WaitFor until the listing agrees.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Threading;

using NUnit.Framework;

namespace appslmRegistration.ut
{
	/// <summary>
	/// Runs appslmRegistration.exe as a user does: usage, RegAsm for one dll, and the GAC install and
	/// uninstall of the assemblies a list file names (through gacutil, found in the runtime directory).
	/// </summary>
	[TestFixture]
	public class TestFixture_Registration
	{
		const string kSample = "vAppslmGacSample";
		string m_dir;

		[TestFixtureSetUp]
		public void SetUp()
		{
			m_dir = Path.GetDirectoryName(typeof(TestFixture_Registration).Assembly.Location);
			BuildSample();
		}

		/// <summary>
		/// Only standard output is redirected. Reading it to the end before WaitForExit keeps a
		/// full pipe from stalling the child.
		/// </summary>
		static string Run(string i_file, string i_args)
		{
			ProcessStartInfo info = new ProcessStartInfo(i_file, i_args);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			// Lets Mono resolve paths the tool writes with backslashes or in a different case.
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process p = Process.Start(info))
			{
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return output;
			}
		}

		string RunRegistration(string i_args)
		{
			// The path is quoted so a directory with spaces stays one argument.
			return Run("mono", "\"" + Path.Combine(m_dir, "appslmRegistration.exe") + "\" " + i_args);
		}

		static bool InGac()
		{
			// Counts on gacutil's listing reporting exactly one match for the sample's name.
			return Run("gacutil", "-l " + kSample).Contains("Number of items = 1");
		}

		/// <summary>
		/// Polls up to 100 times, 300 ms apart (about 30 s). The final InGac call gives the answer,
		/// so a state reached after the last sleep still passes.
		/// </summary>
		static bool WaitFor(bool i_inGac)
		{
			for (int i = 0; i < 100 && InGac() != i_inGac; i++)
				Thread.Sleep(300);
			return InGac() == i_inGac;
		}

		/// <summary>
		/// A small strong-named assembly, as the GAC takes only those.
		/// </summary>
		void BuildSample()
		{
			AssemblyName name = new AssemblyName(kSample);
			name.Version = new Version(1, 0, 0, 0);
			// A new 1024-bit RSA key is made on each run. ExportCspBlob(true) includes the private
			// part, which signing needs.
			name.KeyPair = new StrongNameKeyPair(new RSACryptoServiceProvider(1024).ExportCspBlob(true));
			// The directory passed here is where Save writes, so the dll ends up next to the tool.
			AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, m_dir);
			// The module's file name equals the name given to Save, so the assembly is a single
			// file holding one empty type.
			builder.DefineDynamicModule(kSample, kSample + ".dll").DefineType("Sample").CreateType();
			builder.Save(kSample + ".dll");
		}

		[Test]
		public void NoArgumentsPrintsUsage()
		{
			StringAssert.Contains("appslmRegistration /i <file name>", RunRegistration(""));
		}

		[Test]
		public void DllNameReachesRegAsmWithTlbAndDllPaths()
		{
			string output = RunRegistration(kSample);
			StringAssert.Contains("Registering " + kSample, output);
			// The expected paths join m_dir and the file name with a backslash.
			StringAssert.Contains("registered '" + m_dir + "\\" + kSample + ".dll'", output);
			StringAssert.Contains("type library '" + m_dir + "\\" + kSample + ".tlb'", output);
		}

		[Test]
		public void ListFileInstallsToGacAndUninstalls()
		{
			File.WriteAllText(Path.Combine(m_dir, "appslm_ut_list.txt"), kSample + ".dll\n");

			StringAssert.Contains("Installed the following assembly to the GAC : " + kSample + ".dll",
				RunRegistration("/i appslm_ut_list.txt"));
			// The tool's message alone is not taken as proof; gacutil must list the sample too.
			Assert.IsTrue(WaitFor(true), "not installed");

			StringAssert.Contains("De-registered the following assembly from the GAC : " + kSample,
				RunRegistration("/u appslm_ut_list.txt"));
			Assert.IsTrue(WaitFor(false), "not uninstalled");
		}
	}
}
