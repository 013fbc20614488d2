using System.Net.Sockets;
using System.IO;
using NUnit.Framework;
using valdelin.ct;
using valdelin.ds;
using Assert = NUnit.Framework.Assert;
    
namespace valdelin.tscs.ut
{
	/////////////////////////////////////////////////////////////////////////////
	// NUnit Fixture Section 
	/////////////////////////////////////////////////////////////////////////////
	
	[TestFixture]
	public class TestFixture_StatManager
	{
		GenericTestModel m_test = null;
		ViewTemplate m_viewTemplate = null;
		// Server objects are made and used inside an ExecContext, from Setup to TearDown.
		ExecContext m_execContext = null;

		private const string kStatSourceType = "UnittestStatSourceType";
		private const string kViewName = "UnittestView1";
		private const string kAppName = "valdelin-unit-test-app";


		/////////////////////////////////////////////////////////////////////////////
		// NUnit Fixture Section
		/////////////////////////////////////////////////////////////////////////////

		[SetUp]
		public void Setup()
		{
			m_execContext = new ExecContext( (ISession)null );
			// The types that view templates are read back into, as the server program registers
			// them.
			PackageManager.RegisterClass(StatSpecSkeleton._classInfo);
			PackageManager.RegisterClass(ChartAxisSkeleton._classInfo);
			PackageManager.RegisterClass(ChartXAxisSkeleton._classInfo);
			PackageManager.RegisterClass(ChartYAxisSkeleton._classInfo);
			PackageManager.RegisterClass(CsvRequestOptionsSkeleton._classInfo);

			//create the application if it does not exists already
			valdelin.ds.Application app = new valdelin.ds.Application();
			// Setup installs the application that the view template below is saved under.
			app.Install(kAppName);

			//create unit test again
			m_test = TestServerPrivate.CreateUnitTest();

			//create stat view template
			m_viewTemplate = new valdelin.ds.ViewTemplate();
			// The template store for the app is emptied first, so that Create below starts from no
			// saved templates.
			m_viewTemplate.Empty( kAppName ) ;

			//Setup stat catalog items
			{
				StatCatalogItem newItem = new StatCatalogItem();
				// The catalog item is added to the catalog before its source type is set.
				m_test.statManager.statCatalog.Add(newItem);
				newItem.statSourceType = kStatSourceType;
			}

			//Setup stat view
			{
				StatView view1 = new StatView();
				m_test.statManager.statViewer.statViewList.Add(view1);

				StatSpec statSpec = new StatSpec();
				view1.statSpecList.Add(statSpec);
				statSpec.statSourceType = kStatSourceType;

				//save the view template
				valdelin.IStatViewTemplatePackage.TemplateInfo templInfo  ;
				templInfo = new valdelin.IStatViewTemplatePackage.TemplateInfo( kStatSourceType, kViewName, true, true ) ;
				
				// The view is serialized recursively and saved under the name kViewName with the
				// same source type as the catalog item.
				m_viewTemplate.Create( kAppName, templInfo, view1.GetInternalXML(XProtocolObjectSkeleton.eSerializationDepth.kDeep, true) );
			}
		} ////Setup

		[TearDown]
		public void TearDown()
		{
			m_test = null;
			m_viewTemplate = null;
			m_execContext.Dispose();
		} //TearDown

		/// <summary>
		/// CommitCatalog adds the saved template, whose source type is in the catalog, as a view,
		/// and disables a view whose source type is not.
		/// </summary>
		[Test]
		public void CommitCatalogAppliesTemplatesAndDisablesUncatalogedViews()
		{
			StatView uncataloged = new StatView();
			m_test.statManager.statViewer.statViewList.Add(uncataloged);
			StatSpec statSpec = new StatSpec();
			uncataloged.statSpecList.Add(statSpec);
			statSpec.statSourceType = "UnittestUncatalogedType";

			m_test.statManager.CommitCatalog();

			Assert.IsNotNull( m_test.statManager.statViewer.Find(kViewName) );
			Assert.IsFalse( uncataloged.enabled );
		}

	} //class TestFixture_StatManager
} //namespace
