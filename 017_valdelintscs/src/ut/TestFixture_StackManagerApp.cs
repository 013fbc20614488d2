using NUnit.Framework;
using valdelin.ct;

namespace valdelin.tscs.ut
{
	/////////////////////////////////////////////////////////////////////////////
	// NUnit Fixture Section
	/////////////////////////////////////////////////////////////////////////////

	[TestFixture]
	public class TestFixture_StackManagerApp
	{
		/// <summary>
		/// A client reads the object's properties from its XML: the directory set on one
		/// StackManagerApp comes back from another built from that XML.
		/// </summary>
		[Test]
		public void DefaultImportExportDirectoryTravelsInItsXml()
		{
			using (ExecContext unused1 = new ExecContext( (ISession)null ) )
			{
				StackManagerApp app = new StackManagerApp();
				app.defaultImportExportDirectory = "exports";

				StackManagerApp copy = new StackManagerApp();
				copy.SetInternalXML(app.GetInternalXML(XProtocolObjectSkeleton.eSerializationDepth.kDeep, false), false);

				NUnit.Framework.Assert.AreEqual("exports", copy.defaultImportExportDirectory);
			}
		}
	} //class
} //namespace
