/*
 * Checks TestResultTable against the database: creating and deleting test results, reading and
 * overwriting their XML, listing them by name, user and date, and archiving. Each test is skipped
 * unless DataStore.UseDB is true. One table object is shared by all tests, and all but TestCreate
 * reset its m_id field to 0 before Create.
 */
using System;
using NUnit.Framework;
using System.Data;
using valdelin.ds.ut;

namespace valdelin.ds.ut
{  
   [TestFixture]
   public class Test_tbl_TestResultTable
   {
      private TestResultTable  m_tblTestResult = null;
      private DbController     m_controller1 = null;
      
      [TestFixtureSetUp]
      public void Init()
      {
         if ( DataStore.UseDB )
         {
            m_controller1 = DbController.Instance();
            m_tblTestResult = new TestResultTable();
         }
      }

      [TestFixtureTearDown]
      public void Dispose()
      {
         if ( ( DataStore.UseDB )&&( m_controller1 != null ) )
         {
            m_controller1.Dispose();
         }
      }

      [Test]
      public void TestCreate()
      {
         if ( DataStore.UseDB )
         {
            // The last two arguments are the XML and app XML, both empty here; the other tests
            // read these back.
            int testResultId = m_tblTestResult.Create( 1, "2.0", "unitTesting Test", "myName", "", "" );
            Assert.IsTrue( testResultId > 0 );
         }
      }

      [Test]
      public void TestDelete()
      {
         if ( DataStore.UseDB )
         {
            // The table object is shared by the fixture, so m_id is set back to 0 before Create,
            // leaving no value from another test in place.
            m_tblTestResult.m_id = 0;
            int testResultId = m_tblTestResult.Create( 1, "2.0", "unitTesting Test", "myName", "", "" );
            int rc = m_tblTestResult.Delete( testResultId );
            // Deleting the row just created is expected to return 1.
            Assert.AreEqual( 1, rc );
         }
      }

      [Test]
      public void TestGetXML()
      {
         if( DataStore.UseDB )
         {
            m_tblTestResult.m_id = 0;
            int testResultId = m_tblTestResult.Create( 1, "2.0", "unitTesting Test", "myName", "<XML></XML>", "<AppXML></AppXML>" );
            // GetXML and GetAppXML return the two XML arguments given to Create, in that order.
            string xml = m_tblTestResult.GetXML( testResultId );
            Assert.AreEqual( @"<XML></XML>", xml, "unexpected XML string" );
            xml = m_tblTestResult.GetAppXML( testResultId );
            Assert.AreEqual( @"<AppXML></AppXML>", xml, "unexpected XML string" );
         }
      }

      [Test]
      public void TestSetXML()
      {
         if( DataStore.UseDB )
         {
            m_tblTestResult.m_id = 0;
            int testResultId = m_tblTestResult.Create( 1, "2.0", "unitTesting Test", "myName", "<XML></XML>", "<AppXML></AppXML>" );
            // SetXML replaces only the XML; the app XML stays as created.
            m_tblTestResult.SetXML( testResultId, "123456789123456789123456789" );
            string xml = m_tblTestResult.GetXML( testResultId );
            Assert.AreEqual( @"123456789123456789123456789", xml, "unexpected XML string" );
            xml = m_tblTestResult.GetAppXML( testResultId );
            Assert.AreEqual( @"<AppXML></AppXML>", xml, "unexpected XML string" );
         }
      }

      [Test]
      public void TestGetList()
      {
         if ( DataStore.UseDB )
         {
            DataTable dtPrevious  = null;

            try
            {
               m_tblTestResult.m_id = 0;
               int testResultId = m_tblTestResult.Create( 1, "2.0", "unitTesting Test 985884", "myName", "<XML></XML>", "<AppXML></AppXML>" );
               // The name filter is 985884, the number in the name just created; Today through
               // DateTime.MaxValue takes in a row created now.
               dtPrevious = m_tblTestResult.GetList( 1, "985884", "myName", System.DateTime.Today, System.DateTime.MaxValue );
               long counter = 0;

               counter = dtPrevious.Rows.Count;

               Console.WriteLine( "counter={0}", counter );
               Assert.IsTrue( counter > 0 );
            }
            catch( System.Exception ex )
            {
               throw ex;
            }
            finally
            {
               // The DataTable is disposed whether the listing succeeds or throws.
               if( dtPrevious != null )
                  dtPrevious.Dispose();
            }
         }
      }

      [Test]
      public void TestArchive()
      {
         if ( DataStore.UseDB )
         {
            // An archived result is marked archived and is still read through its Archives entry.
            m_tblTestResult.m_id = 0;
            int testResultId = m_tblTestResult.Create( 1, "2.0", "unitTesting Test", "myName", "<XML></XML>", "" );
            System.Collections.ArrayList ids = new System.Collections.ArrayList();
            ids.Add( testResultId );
            // The archive object is built from the controller's archive source server and catalog
            // names, and it takes the ids to archive as an ArrayList.
            new archive( m_controller1.ArchiveSourceServerName, m_controller1.ArchiveSourceCatalogName ).ArchiveTestResults( ids );
            // 1 is the archived setting expected, and the XML given to Create must come back
            // unchanged.
            Assert.AreEqual( 1, m_tblTestResult.GetIsArchivedSetting( testResultId ) );
            Assert.AreEqual( @"<XML></XML>", m_tblTestResult.GetXML( testResultId ) );
         }
      }
   } //class Test_tbl_TestResultTable
}
