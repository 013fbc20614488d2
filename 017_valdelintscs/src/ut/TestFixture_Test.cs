/*
 * Each test gets a fresh unit test and its session from CreateUnitTestAndSession inside an
 * ExecContext. SetActivityModels gives the session one client-type model holding one HTTP agent,
 * and passes if no exception escapes. The import test feeds tab-separated config text to
 * ImportItsConfig and checks the port groups it builds.
 */
using NUnit.Framework;
using Assert = NUnit.Framework.Assert;
using valdelin.ds;
using valdelin.ct;
using Activity = valdelin.tscs.ActivityConfigSkeleton.Activity;
using ActivityModel = valdelin.tscs.ActivityConfigSkeleton.ActivityModel;
using ActivityModelVector = valdelin.tscs.ActivityConfigSkeleton.ActivityModelVector;
using eActivityType = valdelin.tscs.ActivityConfigSkeleton.eActivityType;
using valdelin.tscs;
	
namespace valdelin.tscs.ut
{
	/////////////////////////////////////////////////////////////////////////////
	// NUnit Fixture Section
	/////////////////////////////////////////////////////////////////////////////
	
	[TestFixture]
	public class TestFixture_Test
	{
		private GenericTestModel m_test = null;
        private Session m_session = null;
	

		/////////////////////////////////////////////////////////////////////////////
		// NUnit Fixture Section
		/////////////////////////////////////////////////////////////////////////////

		[SetUp]
		public void Setup()
		{
			using (ExecContext unused1 = new ExecContext( (ISession)null ) )
			{
                // m_test and m_session are filled by one call.
                TestServerPrivate.CreateUnitTestAndSession(out m_test, out m_session);
            }
		} //Setup

		[TearDown]
		public void TearDown()
		{
		} //TearDown


		/////////////////////////////////////////////////////////////////////////////
		// NUnit Test Section... these are each ran individually
		/////////////////////////////////////////////////////////////////////////////

		[Test]
		public void SetActivityModels()
		{
			using (ExecContext unused1 = new ExecContext( (ISession)null ) )
			{
				//Creat new agents which should be stored in the datastore.
				Activity actAgent1   = new Activity( ) ;
				actAgent1.name      = "newAgent1";          
				actAgent1.type      = eActivityType.kTypeClient;       
				actAgent1.protocol  = "HTTP";		  
				actAgent1.adapterId = "KSE";	
				

				ActivityModel actModTraffic1      = new ActivityModel();           
				actModTraffic1.name               = "traffic1";                      
				actModTraffic1.type               = eActivityType.kTypeClient; 
				// The model and the agent are both client type, and the agent goes into the
				// model's activities list.
				actModTraffic1.activities.Add(actAgent1) ; // traffic1 <= newAgent1

				ActivityModelVector haveActivityModels = new ActivityModelVector();
				haveActivityModels.Add(actModTraffic1);
				
				m_session.SetActivityModels( haveActivityModels ) ;
								
			}
		} //SetActivityModels

		/// <summary>
		/// The chassis line may come before the port lines, and the last line needs no line break.
		/// </summary>
		[Test]
		public void ImportItsWithTheChassisLineFirst()
		{
			using (ExecContext unused1 = new ExecContext( (ISession)null ) )
			{
				string[] warnings;
				// Five "key<tab>value" lines: the chassis selection comes first, then an address
				// and a mask for port 1.1.1 and for port 1.1.2. The last line has no trailing line
				// break.
				m_test.ImportItsConfig(
					" chassistree.selecteditems\t{127.0.0.1 {}}\r\n" +
					" port/1.1.1/if,1.ipAddress\t10.0.0.2\r\n" +
					" port/1.1.1/if,1.mask\t255.255.255.0\r\n" +
					" port/1.1.2/if,1.ipAddress\t10.0.1.2\r\n" +
					" port/1.1.2/if,1.mask\t255.255.0.0", out warnings);

				// Two configured ports give two port groups. The second group's name is checked
				// against the chassis from the selection line and the port from the last two
				// lines.
				Assert.AreEqual( 2, m_test.portGroupList.Count );
				Assert.AreEqual( "127.0.0.1:1.2", m_test.portGroupList[1].name );
			}
		} //ImportItsWithTheChassisLineFirst
	} //class
}//namespace
