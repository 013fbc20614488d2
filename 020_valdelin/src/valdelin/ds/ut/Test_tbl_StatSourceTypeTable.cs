/*
 * Checks StatSourceTypeTable against the database: installing a source type under application 1,
 * looking up its id and name, and listing types as a DataTable. Every test is skipped unless
 * DataStore.UseDB is true, and the DbController instance taken in Init is disposed at teardown.
 */
using System;
using NUnit.Framework;
using System.Data;
using valdelin.ds.ut;

namespace valdelin.ds.ut
{
   [TestFixture]
   public class Test_tbl_StatSourceTypeTable 
   {
      private StatSourceTypeTable m_tblStatSourceType = null;
      private DbController m_controller1 = null;
      
      [TestFixtureSetUp]
      public void Init() 
      {
         if (DataStore.UseDB)
         {
            m_controller1 = DbController.Instance();
            m_tblStatSourceType = new StatSourceTypeTable();
         }
      }

      [TestFixtureTearDown]
      public void Dispose() 
      {
         if ((DataStore.UseDB)&&(m_controller1 != null))
         {
            m_controller1.Dispose();
         }
      }
      [Test]
      public void Install() 
      {
         if (DataStore.UseDB)
         {
            // Install is expected to be repeatable: a second call with the same arguments returns
            // the first id.
            int statStatSourceTypeId = m_tblStatSourceType.Install(1, "Source1");
            Assert.IsTrue(statStatSourceTypeId > 0);

            int statStatSourceTypeId1 = m_tblStatSourceType.Install(1, "Source1");
            Assert.AreEqual(statStatSourceTypeId, statStatSourceTypeId1);
         }
      }

      [Test]
      public void GetId_forUnregisteredStatSourceType() 
      {
         if (DataStore.UseDB)
         {
            // A 0 id or UnknownStatSourceTypeException both count as the expected answer for an
            // unknown name; any other exception fails the test.
            try
            {
               int applicationId = m_tblStatSourceType.GetId(1, "asehfkshflkas");
               Assert.AreEqual(applicationId, 0);
            }
            catch(UnknownStatSourceTypeException ex)
            {
               System.Console.WriteLine("Received Expected UnknownStatSourceTypeException" + ex.Message);
            }
            catch(System.Exception ex)
            {
               throw ex;
            }
         }
      }
      
      [Test]
      public void GetId_forRegisteredStatSourceType() 
      {
         if (DataStore.UseDB)
         {
            // Installs first, so the id from GetId can be compared with the one Install returned.
            int statSourceTypeId = m_tblStatSourceType.Install(1, "Source1");
            int statSourceTypeId1 = m_tblStatSourceType.GetId(1, "Source1");
            Assert.IsTrue(statSourceTypeId1 > 0, "Registered Application id must be > 0");
            Assert.AreEqual(statSourceTypeId, statSourceTypeId1, "Registered Application Id didn't match");
         }
      }

      [Test]
      public void GetName_forUnregisteredStatSourceType()
      {
         if( DataStore.UseDB )
         {
            try
            {
               string name = "";
               // 0 serves as an id no installed type carries, since Install is asserted to return
               // ids above 0.
               name = m_tblStatSourceType.GetName( 0 );
               Assert.IsTrue( name.Length == 0 );
            }
            catch( UnknownStatSourceTypeException ex )
            {
               System.Console.WriteLine( "Received Expected UnknownStatSourceTypeException" + ex.Message );
            }
            catch( System.Exception ex )
            {
               throw ex;
            }
         }
      }

      [Test]
      public void GetName_forRegisteredStatSourceType()
      {
         if( DataStore.UseDB )
         {
            // Reuses Source1; Install returns its id whether or not it already exists.
            int testResultId = m_tblStatSourceType.Install( 1, "Source1" );
            string name = "";           
            name = m_tblStatSourceType.GetName( testResultId );
            Assert.IsTrue( name.Length > 0 );
         }
      }
      [Test]
      public void Test_GetList() 
      {
         if (DataStore.UseDB)
         {
            // Needs at least one source type under application 1; Install elsewhere in this
            // fixture adds one, but this test installs nothing itself.
            DataTable dt = m_tblStatSourceType.GetList(1);
            Assert.IsNotNull(dt);
            Assert.IsTrue(dt.Rows.Count > 0);
         }
      }
   } //class Test_tbl_StatSourceTypeTable 
}
