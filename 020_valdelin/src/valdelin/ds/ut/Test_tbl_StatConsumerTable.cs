/*
 * Checks StatConsumerTable against the database: saving consumers with and without header fields
 * XML, and reading back their ids, names and XML. Consumers are registered under 999 throughout,
 * and each test is skipped unless DataStore.UseDB is true. Init takes the DbController instance
 * and teardown disposes it.
 */
using System;
using NUnit.Framework;
using valdelin.ds.ut;

namespace valdelin.ds.ut
{
   [TestFixture]
   public class Test_tbl_StatConsumerTable 
   {
      private StatConsumerTable m_tblStatConsumer = null;
      private DbController m_controller1 = null;
      
      [TestFixtureSetUp]
      public void Init() 
      {
         if (DataStore.UseDB)
         {
            m_controller1 = DbController.Instance();
            m_tblStatConsumer = new StatConsumerTable();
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
      public void TestSave() 
      {
         if (DataStore.UseDB)
         {
            // A second Save with the same 999 and name must return the first id rather than add
            // another consumer.
            int statConsumerId = m_tblStatConsumer.Save(999, "Vw1");
            Assert.IsTrue(statConsumerId > 0);

            int statConsumerId1 = m_tblStatConsumer.Save(999, "Vw1");
            Assert.AreEqual(statConsumerId, statConsumerId1);
         }
      }
      
      [Test]
      public void TestSaveWithHeaderFieldsXml() 
      {
         if (DataStore.UseDB)
         {
            // The three-argument overload also stores header fields XML; the name Vw2 keeps it
            // apart from Vw1.
            int statConsumerId = m_tblStatConsumer.Save(999, "Vw2", "<UnitTest_HeaderFieldsXml/>");
            Assert.IsTrue(statConsumerId > 0);
         }
      }
      
      [Test]
      public void GetId_forUnregisteredConsumer() 
      {
         if (DataStore.UseDB)
         {
            // Passes if GetId returns 0 or throws UnknownStatConsumerException for a name never
            // saved; other exceptions fail the test.
            try
            {
               int consumerId = m_tblStatConsumer.GetId(999, "asehfkshflkas");
               Assert.AreEqual(consumerId, 0);
            }
            catch(UnknownStatConsumerException ex)
            {
               System.Console.WriteLine("Received Expected UnknownStatConsumerException" + ex.Message);
            }
            catch(System.Exception ex)
            {
               throw ex;
            }
         }
      }
      
      [Test]
      public void GetId_forRegisteredConsumer() 
      {
         if (DataStore.UseDB)
         {
            // Saves first, so the lookup has a row to find even when this test runs alone.
            m_tblStatConsumer.Save(999, "Vw1");
            int statConsumerId = m_tblStatConsumer.GetId(999, "Vw1");
            Assert.IsTrue(statConsumerId > 0, "Registered Consumer id must be > 0");
         }
      }
      
      [Test]
      public void GetHeaderXml_forRegisteredConsumer() 
      {
         if (DataStore.UseDB)
         {
            // A name of its own ties the XML read back to this consumer; GetHeaderFieldsXml takes
            // both 999 and the id.
            int statConsumerId = m_tblStatConsumer.Save(999, "Vw1WithHeaderXml", "<UnitTest_HeaderFieldsXml/>");
            Assert.IsTrue(statConsumerId > 0);
            string headerFieldsXml = m_tblStatConsumer.GetHeaderFieldsXml(999, statConsumerId);
            Assert.AreEqual("<UnitTest_HeaderFieldsXml/>", headerFieldsXml);
         }
      }

      [Test]
      public void GetName_forUnRegisteredConsumer()
      {
         if( DataStore.UseDB )
         {
            try
            {
               string name = "";
               // 0 is never a saved id, as Save is asserted to return ids above 0; an empty name
               // or the exception both pass.
               name = m_tblStatConsumer.GetName( 0 );
               Assert.IsTrue( name.Length == 0 );
            }
            catch( UnknownStatConsumerException ex )
            {
               System.Console.WriteLine( "Received Expected UnknownStatConsumerException" + ex.Message );
            }
            catch( System.Exception ex )
            {
               throw ex;
            }
         }
      }

      [Test]
      public void GetName_forRegisteredConsumer()
      {
         if( DataStore.UseDB )
         {
            // Save returns the id whether Vw1 is new or already there, so the name read for it
            // must be non-empty.
            int statConsumerId = m_tblStatConsumer.Save( 999, "Vw1" );
            string name = "";
            name = m_tblStatConsumer.GetName( statConsumerId );
            Assert.IsTrue( name.Length > 0 );
         }
      }
   } //class Test_tbl_StatConsumerTable 
}
