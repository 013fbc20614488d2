/*
 * Writes manifests into a temporary folder for each test and passes them to
 * FrameworkLoader.LoadManifest, checking that a valid manifest is read and an invalid one raises
 * an exception. SetUp creates a GUID-named folder, and TearDown deletes it with its contents.
 */
using System;
using System.IO;
using NUnit.Framework;

namespace guiFramework.ut
{
	/// <summary>
	/// FrameworkLoader.LoadManifest checks a manifest against the embedded schema before it reads it.
	/// </summary>
	[TestFixture]
	public class TestFixture_FrameworkLoader
	{
		private string m_directory;

		[SetUp]
		public void SetUp()
		{
			m_directory = Path.Combine(Path.GetTempPath(), "guiFramework.ut." + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_directory);
		}

		[TearDown]
		public void TearDown()
		{
			Directory.Delete(m_directory, true);
		}

		/// <summary>
		/// Wraps the body in a Framework root in the manifest namespace and always writes to the
		/// same file name, so each test works with exactly one manifest.
		/// </summary>
		private string WriteManifest(string i_body)
		{
			string file = Path.Combine(m_directory, "test.manifest");
			File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
				"<Framework xmlns=\"urn:guiFrameworkManifest-schema\">" + i_body + "</Framework>");
			return file;
		}

		[Test]
		public void LoadManifest_GoodManifest_ReadsIt()
		{
			string file = WriteManifest(
				"<SplashScreen><File> splash.bmp </File></SplashScreen>" +
				"<ApplicationManifest default=\"app.xml\" current=\"test/app.xml\" forceDefault=\"1\" />");

			FrameworkLoader loader = new FrameworkLoader();
			loader.LoadManifest(file, null);

			// The spaces around the file name in the XML are trimmed: " splash.bmp " comes back as
			// "splash.bmp".
			Assert.AreEqual("splash.bmp", loader.Info.SplashScreenFile);
		}

		[Test]
		public void LoadManifest_MalformedManifest_Throws()
		{
			// ApplicationManifest lacks its default attribute and Plugins is no manifest element.
			string file = WriteManifest("<ApplicationManifest current=\"app.xml\" /><Plugins />");

			FrameworkLoader loader = new FrameworkLoader();

			// Assert.Throws<Exception> matches only the exact type Exception, not a subclass of
			// it.
			Assert.Throws<Exception>(delegate { loader.LoadManifest(file, null); });
		}
	}
}
