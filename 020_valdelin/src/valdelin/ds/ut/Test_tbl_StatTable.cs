/*
 * Checks StatTable against the database: installing stats under application 1, how a stat's stored
 * database name is cleaned, and lookups of id, data type and list. Stat names are fresh GUIDs, so
 * each run installs rows that are not already present. m_knownStat1 holds the last name used and
 * is overwritten by each test that sets it. All tests are skipped unless DataStore.UseDB is true,
 * and the DbController instance is disposed at teardown.
 */
using System;
using NUnit.Framework;
using System.Data;
using valdelin.ds.ut;

namespace valdelin.ds.ut
{
   [TestFixture]
   public class Test_tbl_StatTable 
   {
      private StatTable m_tblStat = null;
      private DbController m_controller1 = null;
      private string m_knownStat1 = string.Empty;
      private string m_knownStat2 = string.Empty;
      
      [TestFixtureSetUp]
      public void Init() 
      {
         if (DataStore.UseDB)
         {
            m_controller1 = DbController.Instance();
            m_tblStat = new StatTable();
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
            // A new GUID makes the first Install create the stat, so the second call shows it
            // returns the existing id.
            m_knownStat1 = System.Guid.NewGuid().ToString();
            int statId = m_tblStat.Install(1, m_knownStat1);
            Assert.IsTrue(statId > 0);

            int statId1 = m_tblStat.Install(1, m_knownStat1);
            Assert.AreEqual(statId, statId1);
         }
      }

      [Test]
      public void CleanDbName()
      {
         if ( DataStore.UseDB )
         {
            m_knownStat1 = System.Guid.NewGuid().ToString();
            // The expected database name is the GUID, hyphens included, followed by Num_Pct_: the
            // leading $++ disappears and only that text remains of the trailing symbols.
            string expectedDbName = m_knownStat1+"Num_Pct_";

            //The Name is passed as a string "$++" + m_knownStat1 + "`~@#$%^&*()_+" like this
            m_knownStat1 = "$++" + m_knownStat1 + "`~@#$%^&*()_+";
            int statId = m_tblStat.Install( 1, m_knownStat1 );
            Assert.IsTrue( statId > 0 );

            // Reinstalling with the raw, uncleaned name still returns the first id.
            int statId1 = m_tblStat.Install( 1, m_knownStat1 );
            Assert.AreEqual( statId, statId1 );

            string actualDbName = m_tblStat.GetDbName( statId );
            Assert.AreEqual( expectedDbName, actualDbName );
         }
      }

      [Test]
      public void Install_ShortName()
      {
         if (DataStore.UseDB)
         {
            // A database name of two characters is cleaned like any other.
            int statId = m_tblStat.Install(1, System.Guid.NewGuid().ToString(), "Tx");
            // The three-argument Install gives the database name apart from the GUID stat name,
            // and GetDbName is expected to return it unchanged.
            Assert.AreEqual("Tx", m_tblStat.GetDbName(statId));
         }
      }
      
      [Test]
      public void GetId_forUnregisteredStat() 
      {
         if (DataStore.UseDB)
         {
            try
            {
               // A fresh GUID has never been installed, so GetId returning 0 or throwing
               // UnknownStatException both pass.
               int statId = m_tblStat.GetId(1, System.Guid.NewGuid().ToString());
               Assert.AreEqual(statId, 0);
            }
            catch(UnknownStatException ex)
            {
               System.Console.WriteLine("Received Expected UnknownStatException" + ex.Message);
            }
            catch(System.Exception ex)
            {
               throw ex;
            }
         }
      }
      
      [Test]
      public void GetId_forRegisteredStat() 
      {
         if (DataStore.UseDB)
         {
            m_knownStat1 = System.Guid.NewGuid().ToString();
            int testResultId = m_tblStat.Install(1, m_knownStat1);
            int testResultId1 = m_tblStat.GetId(1, m_knownStat1);
            Assert.IsTrue(testResultId1 > 0, "Registered Stat id must be > 0");
            Assert.AreEqual(testResultId, testResultId1, "Registered Stat Id didn't match");
         }
      }

      [Test]
      public void GetDataType_forUnregisteredStat() 
      {
         if (DataStore.UseDB)
         {
            try
            {
               // Passes if the call throws UnknownStatException or returns a positive data type
               // for id 0; any other exception fails the test.
               int dataTypeId = m_tblStat.GetDataType(0);
               Assert.IsTrue(dataTypeId > 0);
            }
            catch(UnknownStatException ex)
            {
               System.Console.WriteLine("Received Expected UnknownStatException" + ex.Message);
            }
            catch(System.Exception ex)
            {
               throw ex;
            }
         }
      }
      
      [Test]
      public void GetDataType_forRegisteredStat() 
      {
         if (DataStore.UseDB)
         {
            m_knownStat1 = System.Guid.NewGuid().ToString();
            int testResultId = m_tblStat.Install(1, m_knownStat1);
            // A freshly installed stat is expected to have a positive data type, though Install
            // takes no type argument.
            int dataTypeId = m_tblStat.GetDataType(testResultId);
            Assert.IsTrue(dataTypeId > 0);
         }
      }
      [Test]
      public void Test_GetList() 
      {
         if (DataStore.UseDB)
         {
            // Needs at least one stat under application 1, which the install tests in this fixture
            // create.
            DataTable dt = m_tblStat.GetList(1);
            Assert.IsNotNull(dt);
            Assert.IsTrue(dt.Rows.Count > 0);
         }
      }
   } //class Test_tbl_StatTable 
}
