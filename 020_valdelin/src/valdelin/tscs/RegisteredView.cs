namespace valdelin.tscs
{
   using System;
   using System.Collections;
   using valdelin.ct;

   /// <summary>
   /// Encapsulates server side processing associated with 
   /// a RegisteredView. A RegisteredView wraps a StatView object, but specifies a greater
   /// amount of detail and is associated with a specific connection profile. The RegisteredView
   /// is responsible for requesting the collection of the proper amount and type of stats from
   /// the protocol engine hardware, and packaging and logging together that data in to the 
   /// proper order, based on the set of specific stats that were registered.
   /// </summary>
   public class RegisteredView : IDisposable
   {
      private StatView    m_statView;
      /// <summary>
      /// Indexed by registered stat index (the statSpecIndex carried in results); each entry holds
      /// the view's stat spec position, and a negative entry marks a slot not in this view.
      /// </summary>
      private ArrayList   m_registeredStats;
      /// <summary>
      /// Parallel to the view's statSpecList by position; each entry is the registered stat index,
      /// or -1 when the spec is disabled or removed.
      /// </summary>
      private ArrayList   m_viewStats;
      /// <summary>
      /// Running total of stat changes accepted; PopulateStatSetValues expects exactly this many
      /// matching values in each result set.
      /// </summary>
      private int         m_resultStatsCount;

      /// <summary>
      /// Instantiates a RegisteredView object.
      /// </summary>
      /// <param name="i_statView">Stat view wrapped by this registered view.</param>
      public RegisteredView( StatView i_statView )
      {
         m_statView = i_statView;
         m_registeredStats = new ArrayList();
         m_viewStats = new ArrayList();
         m_resultStatsCount = 0;
      }

      #region IDispose Methods

      public void Dispose()
      {
         this.Dispose(true);
      }

      protected virtual void Dispose( bool i_disposing )
      {
         if ( i_disposing )
         {
            m_statView = null;
            m_registeredStats.Clear();
            m_registeredStats = null;
            m_viewStats.Clear();
            m_viewStats = null;
         }
      }

      #endregion

      /// <summary>
      /// Gets the StatView.
      /// </summary>
      public StatView StatView
      {
         get { return m_statView; }
      }

      /// <summary>
      /// Gets the RegisteredStats list.
      /// </summary>
      public ArrayList RegisteredStats
      {
         get { return m_registeredStats; }
      }

      /// <summary>
      /// Gets the ViewStats list.
      /// </summary>
      public ArrayList ViewStats
      {
         get { return m_viewStats; }
      }

      /// <summary>
      /// Gets the result stats count.
      /// </summary>
      public int ResultStatsCount
      {
         get { return m_resultStatsCount; }
      }

      public bool Commit( RegisteredStatRequest i_request )
      {
         // The request is refreshed only when the view changed; && skips it otherwise, so an
         // unchanged view returns false.
         return RefreshStatView( i_request ) && i_request.RefreshStatRequest();
      }

      private bool RefreshStatView( RegisteredStatRequest i_request )
      {
         bool changed = false;
         int i;

         // First pass covers specs already known to this view; only the state change of each one,
         // enabled or disabled, touches the request.
         for( i = 0; i < m_viewStats.Count; i++ )
         {
            StatSpec statSpec = m_statView.statSpecList[i];
            if ( statSpec.enabled && !statSpec.removed )
            {
               if ( ( int )m_viewStats[i] < 0 )
               {
                  StatFilterGroup fg = m_statView.statFilterGroupList[i];
                  int registeredStatIndex = i_request.AddRegisteredStat( statSpec, fg );
                  // Writes into the slot the request returned, so m_registeredStats must already
                  // be long enough to hold that index.
                  m_registeredStats[registeredStatIndex] = i;
                  m_viewStats[i] = registeredStatIndex;
                  changed = true;
               }
            }
            else
            {
               int statIndex = ( int )m_viewStats[i];
               if ( statIndex >= 0 )
               {
                  i_request.RemoveRegisteredStat( statIndex );
                  m_registeredStats[statIndex] = -1;
                  // Marking -1 keeps the position so a spec enabled again later goes through the
                  // add path above.
                  m_viewStats[i] = -1;
                  changed = true;
               }
            }
         }

         // Second pass appends entries for specs added to the view since the last commit, keeping
         // m_viewStats the same length as statSpecList.
         int last = m_statView.statSpecList.Count;
         for( ; i < last; i++ )
         {
            int registeredStatIndex = -1;
            StatSpec statSpec = m_statView.statSpecList[i];
            if ( statSpec.enabled && !statSpec.removed )
            {
               StatFilterGroup fg = m_statView.statFilterGroupList[i];
               registeredStatIndex = i_request.AddRegisteredStat( statSpec, fg );
               m_registeredStats[registeredStatIndex] = i;
               changed = true;
            }
            // Added even when disabled, so position i here always lines up with statSpecList[i].
            m_viewStats.Add( registeredStatIndex );
         }

         return changed;
      }

      /// <summary>
      /// Filters the stat results provided through the CollectStats call to only those
      /// that appear in this RegisteredView, then logs/dispatches the statistics.
      /// </summary>
      public void LogStats( StatConsumerSkeleton.StatSet i_resultSet, StatManagerSkeleton.LogStatsEventEvent i_event, bool i_dbLogging )
      {
         StatConsumerSkeleton.StatSet statSet = new StatConsumerSkeleton.StatSet();
         // Changes must be populated before values, because the change pass raises
         // m_resultStatsCount, which the value pass checks.
         PopulateStatSet( ref statSet, i_resultSet );

         if ( statSet != null )
         {
            StatConsumerSkeleton.StatSetList statSetList = new StatConsumerSkeleton.StatSetList();
            statSetList.Add( statSet );

            // Database logging and display dispatch are independent; a disabled view can still be
            // logged but is never dispatched.
            if ( i_dbLogging )
            {
               /* log the stats into the database */
               m_statView.LogStats( statSetList );
            }

            /* dispatch the stats for screen and file display */
            if ( m_statView.enabled && i_event != null )
            {
               i_event.Invoke( m_statView.caption, statSetList );
            }
         }
      }

      /// <summary>
      /// Creates a set of stats from the result set, that match those that are assigned
      /// to this view.
      /// </summary>
      private void PopulateStatSet( ref StatConsumerSkeleton.StatSet io_statSet, StatConsumerSkeleton.StatSet i_resultSet )
      {     
         PopulateStatSetChanges( ref io_statSet, i_resultSet );
         PopulateStatSetValues( ref io_statSet, i_resultSet );
      }
      
      /// <summary>
      /// Creates a set of stats from the result set, that match those that are assigned
      /// to this view.
      /// </summary>
      private void PopulateStatSetChanges( ref StatConsumerSkeleton.StatSet io_statSet, StatConsumerSkeleton.StatSet i_resultSet )
      {
         io_statSet.changes = new StatConsumerSkeleton.StatChangeList();
         if ( i_resultSet.changes != null && i_resultSet.changes.Count > 0 )
         {
            // build an index array for the result stats that are in this view
            ArrayList match = new ArrayList();
            int i;
            for ( i = 0; i < i_resultSet.changes.Count; i++ )
            {
               int s = (int)i_resultSet.changes[i].statSpecIndex;
               // Results whose statSpecIndex lies beyond this view's table or maps to a negative
               // entry belong to other views and are skipped.
               if ( s < m_registeredStats.Count && ( int )m_registeredStats[s] >= 0 )
               {
                  match.Add( i );
               }
            }

            // copy the matching ones into the view
            if ( match.Count > 0 )
            {
               for ( i = 0; i < match.Count; i++ )
               {
                  int g = ( int )match[i];
                  StatConsumerSkeleton.StatChange change = new StatConsumerSkeleton.StatChange();
                  // New stats are numbered in arrival order continuing from earlier batches, e.g.
                  // with 3 seen before, the next two get 3 and 4.
                  change.newIndex = m_resultStatsCount++;
                  StatConsumerSkeleton.StatChange resultChange = i_resultSet.changes[g];

                  change.resultIndex = resultChange.resultIndex;
                  // Translates the shared registered index back to this view's own spec position,
                  // so captions and CSV labels come from this view.
                  change.statSpecIndex = ( int )m_registeredStats[(int)resultChange.statSpecIndex];
                  change.statSourceType = resultChange.statSourceType;
                  change.statName = resultChange.statName;
                  change.filterGroupCaption = resultChange.filterGroupCaption;
                  change.filterGroupToolTip = resultChange.filterGroupToolTip;

                  StatSpec statSpec = m_statView.statSpecList[(int)change.statSpecIndex];
                  change.statSpecCaption = statSpec.caption;
                  change.csvStatLabel = statSpec.csvStatLabel;
                  change.csvFunctionLabel = statSpec.csvFunctionLabel;

                  io_statSet.changes.Add( change );
               }
            }
         }
      }

      /// <summary>
      /// Creates a set of stats from the result set, that match those that are assigned
      /// to this view.
      /// </summary>
      private void PopulateStatSetValues( ref StatConsumerSkeleton.StatSet io_statSet, StatConsumerSkeleton.StatSet i_resultSet )
      {
         /* create a stats for this view, if we have some stats to populate it with */
         if ( m_resultStatsCount > 0 )
         {
            io_statSet.timestamp = i_resultSet.timestamp;
            io_statSet.stats = new StatConsumerSkeleton.StatValueList();

            /* create a match list by looking for stats in the result set that match */
            /* the stats defined in this view.                                       */
            ArrayList match = new ArrayList();
            int i, id;
            // Result values are matched by id with the same table as the changes, so each value
            // must carry its registered stat index.
            for( i = 0; i < i_resultSet.stats.Count; i++ )
            {
               id = i_resultSet.stats[i].id;
               if ( id < m_registeredStats.Count && ( int )m_registeredStats[id] >= 0 )
               {
                  match.Add( i );
               }
            }
         
            /* if the number of results does not match the expected number, something */
            /* very wrong has happened.                                               */
            if ( m_resultStatsCount != match.Count )
            {
               // Every change seen so far must have exactly one value per batch; a shortfall or
               // surplus means the result set and this view disagree.
               throw new ServerException( "Invalid number of results received for StatView ", m_statView.caption, match.Count );
            }
         
            /* copy the matching stats into the stat set */
            for ( i = 0; i < m_resultStatsCount; i++ )
            {
               // Values keep the result set's order, so the i-th copied value is the i-th matching
               // one, not one looked up by newIndex.
               io_statSet.stats.Add( i_resultSet.stats[( int )match[i]] );
            }
         }
      }
   }
}
