/*
 * Exercises FilterListTable against the database: saving a list, finding its id and name, and the
 * answers for unknown names and ids. Every test is skipped unless DataStore.UseDB is true, and
 * teardown disposes the DbController instance taken in Init.
 */
using System;
using NUnit.Framework;
using valdelin.ds.ut;

namespace valdelin.ds.ut
{
   [TestFixture]
   public class Test_tbl_FilterListTable 
   {
      private FilterListTable m_tblFilterList = null;
      private DbController m_controller1 = null;
      
      [TestFixtureSetUp]
      public void Init() 
      {
         if (DataStore.UseDB)
         {
            m_controller1 = DbController.Instance();
            m_tblFilterList = new FilterListTable();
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
      public void Save() 
      {
         if (DataStore.UseDB)
         {
            // Saving the same arguments twice must return one positive id, so a second Save hands
            // back the existing row's id.
            int id = m_tblFilterList.Save(1, 2, "List1");
            Assert.IsTrue(id > 0);

            int id1 = m_tblFilterList.Save(1, 2, "List1");
            Assert.AreEqual(id, id1);
         }
      }

      [Test]
      public void GetId_forUnknownFilterList() 
      {
         if (DataStore.UseDB)
         {
            // Either answer passes: GetId returning 0 or throwing UnknownFilterListException; any
            // other exception fails the test.
            try
            {
               int filterListId = m_tblFilterList.GetId(1, "asehfkshflkas");
               Assert.AreEqual(filterListId, 0);
            }
            catch(UnknownFilterListException ex)
            {
               System.Console.WriteLine("Received Expected UnknownFilterListException" + ex.Message);
            }
            catch(System.Exception ex)
            {
               throw ex;
            }
         }
      }
      
      [Test]
      public void GetId_forKnownFilterList() 
      {
         if (DataStore.UseDB)
         {
            // Save supplies the id to compare against, since it returns the existing id when List1
            // is already present.
            int filterListId = m_tblFilterList.Save(1, 2, "List1");
            int testResultId1 = m_tblFilterList.GetId(1, "List1");
            Assert.IsTrue(testResultId1 > 0, "FilterList id must be > 0");
            Assert.AreEqual(filterListId, testResultId1, "FilterList Id didn't match");
         }
      }

      [Test]
      public void GetName_forInvalidList()
      {
         if( DataStore.UseDB )
         {
            // Id 0 stands for a list that does not exist, since Save is asserted to return ids
            // above 0; an empty name or UnknownFilterListException both pass.
            try
            {
               string name = "";
               name = m_tblFilterList.GetName( 0 );
               Assert.IsTrue( name.Length == 0 );
            }
            catch( UnknownFilterListException ex )
            {
               System.Console.WriteLine( "Received Expected UnknownFilterListException" + ex.Message );
            }
            catch( System.Exception ex )
            {
               throw ex;
            }
         }
      }

      [Test]
      public void GetName_forValidList()
      {
         if( DataStore.UseDB )
         {
            int filterListId = m_tblFilterList.Save( 1, 2, "List1" );
            string name = "";           
            name = m_tblFilterList.GetName( filterListId );
            Assert.IsTrue( name.Length > 0 );
         }
      }

   } //class Test_tbl_FilterListTable 
}
