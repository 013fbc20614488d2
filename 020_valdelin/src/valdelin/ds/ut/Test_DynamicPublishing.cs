/*
 * Publishes statistics to a stat view and its test result in two batches, the second adding a
 * fourth stat partway through. It then reads them back through the view to check where the added
 * stat and its change record end up. All work is skipped unless DataStore.UseDB is true.
 * SimpleView_RunTest builds the view on first use through CreateSimpleView, which calls
 * CreateTestResult when needed. Teardown disposes the view, then stops and deletes the result,
 * then disposes the application, each only if it exists.
 */
using System;
using NUnit.Framework;
using valdelin.ds.ut;
using valdelin.tscs;
using valdelin.ct;
using Assert = NUnit.Framework.Assert;

namespace valdelin.ds.ut
{
   [TestFixture]
   public class Test_DynamicPublishing
   {
      private Application m_App = null;
      private TestResult m_TestResult = null;
      /// <summary>
      /// Unit test object whose statManager holds the view list; set in CreateTestResult.
      /// </summary>
      private valdelin.tscs.Test m_test = null;
      /// <summary>
      /// The view at index 0 of that list once CreateSimpleView has run; null means it is not built
      /// yet.
      /// </summary>
      private StatView m_simpleStatView = null;
      /// <summary>
      /// Copied from DataStore.UseDB once in Init, so every method sees the same setting.
      /// </summary>
      private bool m_useDB = false;

      /// <summary>
      /// Samples per batch; the read-back checks hard-code 5 as the index where the second batch
      /// begins.
      /// </summary>
      private const long NUMBER_OF_SAMPLES = 5;
      /// <summary>
      /// Stats per sample in the first batch; each sample of the second batch carries one more.
      /// </summary>
      private const int  NUMBER_OF_STATS = 3;

      [TestFixtureSetUp]
      public void Init()
      {
         m_useDB = DataStore.UseDB;
         if( m_useDB == true )
         {
            m_App = new Application();
         }
      }
      [TestFixtureTearDown]
      public void Dispose()
      {
         // The view goes first, since its consumer was built from m_TestResult, which is stopped
         // and deleted next.
         if( m_useDB == true )
         {
            System.Console.WriteLine("Disposing() Test_ds_StatConsumer");
            if( m_simpleStatView != null )
            {
               m_simpleStatView.Dispose();
            }
            System.Console.WriteLine("m_simpleStatView.Dispose() done");
            if (m_TestResult != null)
            {
               m_TestResult.Stop();
               m_TestResult.Delete();
            }
            System.Console.WriteLine("m_TestResult.Delete() done");
            if( m_App != null )
            {
               m_App.Dispose();
               System.Console.WriteLine("m_App.Dispose() done");
            }
         }
      }

      /// <summary>
      /// Creates the test result and the unit test at most once each; repeated calls leave existing
      /// objects untouched.
      /// </summary>
      public void CreateTestResult()
      {
         if( m_useDB == true )
         {
            if (m_TestResult == null)
            {
               m_TestResult = new TestResult();
               m_TestResult.Create("ZalraRix", "Testxxx", "ut_ds_TestResult", "Xml", "appXml");
            }

            if (m_test == null)
            {
               m_test = TestServerPrivate.CreateUnitTest();
               // Monitor mode with database logging switched on for this unit test's stat manager.
               m_test.mode = (int) valdelin.tscs.Test.eMode.kMonitor;
               m_test.statManager.dbLogging=true;
            }
         }
      }
      /// <summary>
      /// Puts a fresh StatView at the front of the unit test's view list and wires it to the stat
      /// manager and the test result. It needs m_test, which is set in the same call that creates
      /// m_TestResult, so checking m_TestResult covers both.
      /// </summary>
      public void CreateSimpleView()
      {
         if( m_useDB == true )
         {
            // create a TestResult object
            if( m_TestResult == null )
            {
               CreateTestResult();
            }

            // Create a StatView object
            int previousCount = m_test.statManager.statViewer.statViewList.Count;
            m_test.statManager.statViewer.statViewList.Insert(0, new valdelin.tscs.StatView() );
            // Confirms Insert grew the list by exactly one, so index 0 is the new view.
            Assert.AreEqual( previousCount + 1, m_test.statManager.statViewer.statViewList.Count );
            m_simpleStatView = m_test.statManager.statViewer.statViewList[ 0 ];
            m_simpleStatView.caption = "DynamicPublishingTest";
            m_simpleStatView.StatManager = m_test.statManager;
            // Passed by ref, so the call can read and also replace the fixture's TestResult
            // reference that teardown later stops and deletes.
            m_simpleStatView.CreateDataStoreStatConsumer( ref m_TestResult );
         }
      }
      [Test]
      public void SimpleView_RunTest()
      {
         // The context has no session and is disposed when the block ends, after all logging and
         // reads.
         using( ExecContext ec = new ExecContext((ISession)null) )
         {
            if( m_useDB == true )
            {
               if( m_simpleStatView == null )
               {
                  CreateSimpleView();
               }

               // Test LogStats() with a small number of samples
               DateTime now              = System.DateTime.Now;
               // Subtracting the ticks from themselves gives a zero span, so timestamps start at 0
               // ms, not at the clock time.
               TimeSpan now_time_span    = new TimeSpan( now.Ticks - now.Ticks );
               TimeSpan first_time_span  = now_time_span;
               // 2000 ms between samples: the first batch is stamped 0, 2000, 4000, 6000 and 8000
               // ms, the second 10000 through 18000 ms.
               TimeSpan sample_time_span = new TimeSpan( ( TimeSpan.TicksPerMillisecond * 2000 ) );

               // Create lots of samples
               StatConsumerSkeleton.StatSetList statSetList = new StatConsumerSkeleton.StatSetList();

               int numberOfStats = NUMBER_OF_STATS;
               Console.WriteLine( "numberOfStats = {0}",  numberOfStats );


               // Ranges move up by 25 per sample and carry on into the second batch: sample 0
               // draws from [0,25), sample 1 from [25,50), and sample 6 overall from [150,175),
               // since Next excludes its upper bound.
               int randomMin = 0;
               int randomMax = 25;
               for( long x = 0; x < NUMBER_OF_SAMPLES; x++ )
               {
                  StatConsumerSkeleton.StatSet statSet = new StatConsumerSkeleton.StatSet();
                  // The timestamp is taken before the span advances, so the first sample gets 0.
                  statSet.timestamp =  now_time_span.Ticks / TimeSpan.TicksPerMillisecond ;
                  now_time_span = now_time_span.Add( sample_time_span  );

                  statSet.stats     = new StatConsumerSkeleton.StatValueList();
                  statSet.changes   = null;
                  for( int i = 0; i < numberOfStats; i++ )
                  {
                     System.Random rnd = new System.Random();
                     // Only the first sample of the first batch carries a change list, declaring
                     // all three stats once; later samples send null changes.
                     if (i == 0 && x == 0)
                     {
                        statSet.changes = new StatConsumerSkeleton.StatChangeList();
                        for (int j = 0; j < numberOfStats; j++)
                        {
                           StatConsumerSkeleton.StatChange change = new StatConsumerSkeleton.StatChange();
                           change.filterGroupCaption = "Filter*";
                           // Stat j keeps its place: its result index and new index are both j.
                           change.resultIndex  = j;
                           change.newIndex = j;
                           change.statName = "Stat" + j.ToString();
                           change.statSourceType = "StatSourceType1";
                           change.statSpecCaption    = "Stat" + j.ToString();
                           change.filterGroupToolTip = "Stat" + j.ToString();
                           change.statSpecIndex      = j;

                           change.csvFunctionLabel    = "FuncLabel" + j.ToString();
                           change.csvStatLabel        = "StatLabel" + j.ToString();

                           statSet.changes.Add(change);
                        }
                     }
                     StatConsumerSkeleton.StatValue statValue = new StatConsumerSkeleton.StatValue();
                     statValue.intValue = rnd.Next(randomMin, randomMax);
                     statSet.stats.Add(statValue);
                  }
                  statSetList.Add( statSet );

                  randomMin += 25;
                  randomMax += 25;
               }

               // The same batch goes to both the result and the view.
               m_TestResult.LogStats( statSetList );
               m_simpleStatView.LogStats( statSetList );


              System.Console.WriteLine("add a new stat in delivery at index = 1");
              statSetList = new StatConsumerSkeleton.StatSetList();
               for( long x = 0; x < NUMBER_OF_SAMPLES; x++ )
               {
                  StatConsumerSkeleton.StatSet statSet = new StatConsumerSkeleton.StatSet();
                  statSet.timestamp =  now_time_span.Ticks / TimeSpan.TicksPerMillisecond ;
                  now_time_span = now_time_span.Add( sample_time_span  );

                  statSet.stats     = new StatConsumerSkeleton.StatValueList();
                  statSet.changes   = null;
                  // Four values per sample now, one more than the first batch declared.
                  for( int i = 0; i < numberOfStats + 1; i++ )
                  {
                     System.Random rnd = new System.Random();
                     StatConsumerSkeleton.StatValue statValue = new StatConsumerSkeleton.StatValue();
                     statValue.intValue = rnd.Next(randomMin, randomMax);
                     statSet.stats.Add(statValue);
                  }
                  statSetList.Add( statSet );

                  randomMin += 25;
                  randomMax += 25;
               }

               // change addition
               StatConsumerSkeleton.StatSet anyStatSet;
               // Only the first sample of the second batch announces the new stat; the other four
               // keep null changes.
               anyStatSet = statSetList[0];
               anyStatSet.changes = new StatConsumerSkeleton.StatChangeList();
               StatConsumerSkeleton.StatChange change1 = new StatConsumerSkeleton.StatChange();
               change1.filterGroupCaption = "Filter*";
               // The change gives result index numberOfStats + 1 (4), new index 1 and
               // statSpecIndex 3; the checks below read back its name, captions, source type and
               // spec index.
               change1.resultIndex  = numberOfStats + 1;
               change1.newIndex = 1;
               change1.statName = "Dynamic_Stat1";
               change1.statSourceType = "Dynamic_StatSourceType";
               change1.statSpecCaption    = "Dynamic_statViewCaption__Dynamic_Stat1";
               change1.filterGroupToolTip = "Dynamic_statViewToolTip__Dynamic_Stat1";
               change1.statSpecIndex      = 3;

               change1.csvFunctionLabel    = "FuncLabel1";
               change1.csvStatLabel        = "StatLabel1";

               anyStatSet.changes.Add(change1);

               Assert.IsNotNull( statSetList );
               anyStatSet = statSetList[0];
               Assert.IsNotNull( anyStatSet );
               Assert.IsNotNull( anyStatSet.changes );
               System.Console.WriteLine("statSetList[0].changes.Count = {0}",  anyStatSet.changes.Count );
               Assert.AreEqual( 1, anyStatSet.changes.Count );

               System.Console.WriteLine("LogStat() with change msg");
               m_TestResult.LogStats( statSetList );
               m_simpleStatView.LogStats( statSetList );


               // now run some tests....
               // test 1.  return all samples
               StatConsumerSkeleton.StatSetList statSetList2 = m_simpleStatView.GetStats( 0, 0 );
               // A 0..0 range is expected to return every stored sample: 5 from each batch, 10 in
               // all.
               Assert.AreEqual( NUMBER_OF_SAMPLES*2, statSetList2.Count, "return all samples; NUMBER_OF_SAMPLES" );
               StatConsumerSkeleton.StatSet statSet2 = statSetList2[0];
               Assert.AreEqual( NUMBER_OF_STATS+1, statSet2.stats.Count, "return all samples; NUMBER_OF_STATS" );
               StatConsumerSkeleton.StatValue statValue2 = statSet2.stats[3];
               // The first sample read back has four values even though it was sent three; the
               // fourth is expected to hold Int64.MaxValue.
               Assert.AreEqual( System.Int64.MaxValue, statValue2.intValue );
               // Index 6 is the second sample of the second batch, which sent a real fourth value
               // drawn from [150,175).
               statSet2 = statSetList2[ 5 + 1 ];
               statValue2 = statSet2.stats[3];
               Assert.IsTrue( System.Int64.MaxValue != statValue2.intValue );

               // Changes stay with the sample that carried them: index 4 (end of the first batch)
               // and index 6 have none, and index 5 (start of the second batch) has the one added
               // above.
               statSet2 = statSetList2[ 5 - 1 ];
               Assert.AreEqual( 0, statSet2.changes.Count );
               statSet2 = statSetList2[ 5 + 1 ];
               Assert.AreEqual( 0, statSet2.changes.Count );
               statSet2 = statSetList2[ 5 ];
               Assert.AreEqual( 1, statSet2.changes.Count );
               StatConsumerSkeleton.StatChange statChange2 = statSet2.changes[0];
               Assert.AreEqual("Dynamic_Stat1", statChange2.statName );
               Assert.AreEqual("Filter*", statChange2.filterGroupCaption);
               Assert.AreEqual("Dynamic_StatSourceType", statChange2.statSourceType);
               Assert.AreEqual("Dynamic_statViewCaption__Dynamic_Stat1", statChange2.statSpecCaption);
               Assert.AreEqual("Dynamic_statViewToolTip__Dynamic_Stat1", statChange2.filterGroupToolTip);
               Assert.AreEqual("3", statChange2.statSpecIndex.ToString() );

               // test 2.  return no samples
               StatConsumerSkeleton.StatSetList statSetList3 = m_simpleStatView.GetStats( -1, -1 );
               // A -1..-1 range is expected to return no samples.
               Assert.AreEqual( 0, statSetList3.Count, "return 0 samples" );

               // test 3.  return only 3 samples
               StatConsumerSkeleton.StatSetList statSetList4 = m_simpleStatView.GetStats( first_time_span.Ticks                            / TimeSpan.TicksPerMillisecond,
                                                                                          ((first_time_span.Ticks + sample_time_span.Ticks + sample_time_span.Ticks) / TimeSpan.TicksPerMillisecond));
               // 0 ms to 0 + 2 × 2000 = 4000 ms covers the samples stamped 0, 2000 and 4000, so
               // both ends are included.
               Assert.AreEqual( 3, statSetList4.Count, "return 3 samples" );
               StatConsumerSkeleton.StatSet statSet4 = statSetList4[0];
               // These are first-batch samples, yet four values are expected, as with index 0 in
               // test 1.
               Assert.AreEqual( NUMBER_OF_STATS+1, statSet4.stats.Count, "return 3 + 1 samples; NUMBER_OF_STATS" );
            }
         }
      }
   }
}
