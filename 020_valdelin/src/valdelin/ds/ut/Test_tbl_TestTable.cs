/*
 * Checks TestTable against the database: creating, saving and deleting tests, reading and
 * overwriting their XML and app XML, and listing them. Listing is checked both straight from the
 * table and through Application by name. Each test is skipped unless DataStore.UseDB is true, and
 * the DbController instance taken in Init is disposed at teardown.
 */
using System;
using NUnit.Framework;
using System.Data;
using valdelin.ds.ut;

namespace valdelin.ds.ut
{  
   [TestFixture]
   public class Test_tbl_TestTable
   {
      private TestTable      m_tblTest      = null;
      private DbController   m_controller1  = null;
      
      [TestFixtureSetUp]
      public void Init()
      {
         if ( DataStore.UseDB )
         {
            m_controller1 = DbController.Instance();
            m_tblTest = new TestTable();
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
            // After application 1 come the name, user, XML and app XML; this XML argument is plain
            // digits, not markup.
            int testId = m_tblTest.Create( 1, "unitTesting Test", "myName", "123456789123456789123456789", "" );
            Assert.IsTrue( testId > 0 );
         }
      }

      [Test]
      public void TestSave()
      {
         if ( DataStore.UseDB )
         {
            int testId = m_tblTest.Create( 1, "unitTesting Test", "myName", "123456789123456789", "" );
            // Save rewrites the created test's name, user and XML and is expected to return 1.
            int rc = m_tblTest.Save( testId, "modifiedName", "modifiedUserName", "123456789123456789123456789", "" );
            Assert.AreEqual( 1, rc );
         }
      }

      [Test]
      public void TestDelete()
      {
         if ( DataStore.UseDB )
         {
            // Create accepts empty XML and app XML, and deleting the new id is expected to return
            // 1.
            int testId = m_tblTest.Create( 1, "unitTesting Test", "myName", "", "" );
            int rc = m_tblTest.Delete( testId );
            Assert.AreEqual( 1, rc );
         }
      }

      [Test]
      public void TestGetXML()
      {
         if( DataStore.UseDB )
         {
            int testId = m_tblTest.Create( 1, "unitTesting Test", "myName", "<XML>123456789123456789123456789</XML>", "<AppXML></AppXML>" );
            string xml = m_tblTest.GetXML( testId );
            Assert.AreEqual( @"<XML>123456789123456789123456789</XML>", xml, "unexpected XML string" );
            xml = m_tblTest.GetAppXML( testId );
            Assert.AreEqual( @"<AppXML></AppXML>", xml, "unexpected XML string" );
         }
      }

      [Test]
      public void TestSetXML()
      {
         if( DataStore.UseDB )
         {
            int testId = m_tblTest.Create( 1, "unitTesting Test", "myName", "<XML></XML>", "<AppXML></AppXML>" );
            // Only the XML changes; the app XML stays as created.
            m_tblTest.SetXML( testId, "123456789123456789123456789" );
            string xml = m_tblTest.GetXML( testId );
            Assert.AreEqual( @"123456789123456789123456789", xml, "unexpected XML string" );
            xml = m_tblTest.GetAppXML( testId );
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
               m_tblTest.Create( 1, "unitTesting Test 985884", "myName", "<XML></XML>", "<AppXML></AppXML>" );
               long counter = 0;

               // The full name, the user and the range Today through DateTime.MaxValue must select
               // at least the row just created.
               dtPrevious = m_tblTest.GetList( 1, "unitTesting Test 985884", "myName", System.DateTime.Today, System.DateTime.MaxValue );
               counter = dtPrevious.Rows.Count;

               Console.WriteLine( "counter={0}", counter );
               Assert.IsTrue ( counter > 0 );
            }
            catch( System.Exception ex )
            {
               // Writes the message, source, failing method and stack trace before rethrowing, so
               // the failure details reach the console.
               Console.WriteLine("{0} {1}\n{2}.{3}\n{4}", 0, ex.Message, ex.Source, ex.TargetSite, ex.StackTrace );
               throw ex;
            }
            finally
            {
               // Disposed in finally whether the listing passes or throws.
               if( dtPrevious != null )
                  dtPrevious.Dispose();
            }
         }
      }

      [Test]
      public void TestListThroughApplication()
      {
         if ( DataStore.UseDB )
         {
            // A test saved by name under the server's application is listed by name, user and
            // date range, and the listed id reads its XML back.
            string name = "unitTesting Test " + System.Guid.NewGuid().ToString();
            // The GUID in the name makes this run's test the only match, so the list must hold
            // exactly one entry.
            Test test = new Test();
            // Test.Create takes the application by name, where TestTable.Create takes the numeric
            // id 1.
            test.Create( "ZalraRix", name, "myName", "<XML>saved</XML>", "<AppXML></AppXML>" );
            valdelin.ISessionPackage.TestInfo[] list = new Application().GetTestList( "ZalraRix", name, "myName", System.DateTime.Today, System.DateTime.MaxValue );
            Assert.AreEqual( 1, list.Length );
            Assert.AreEqual( test.Id, list[0].id );
            Assert.AreEqual( name, list[0].testName );
            // Opening the listed id returns the XML given to Test.Create.
            Assert.AreEqual( "<XML>saved</XML>", new Test().Open( list[0].id ) );
         }
      }
   } //class Test_tbl_TestTable
}
