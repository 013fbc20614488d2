/*
 * Forwards a client publisher's catalog and path requests to the StatManager as events, then
 * blocks until the matching reply arrives. Each request takes a fresh event id and is sent through
 * a StatManager event, and the caller then waits on an AutoResetEvent. The reply comes through
 * UpdateStatCatalog or ResolveAggregatedStat, which acts only if its id equals the pending one,
 * clears that id and sets the signal. The waits run inside a valdelin.ct.Unlock scope on the
 * StatManager and throw a ServerException on timeout. m_resolvedStat holds the tag and paths
 * shared between the request and its reply.
 */
using System;
using System.Threading;

namespace valdelin.tscs
{
    public class ProxyPublisher : IStatPublisher, System.IDisposable
    {
        /// <summary>
        /// 10 * 1000 ms, so a catalog reply must come within 10 seconds.
        /// </summary>
        const int m_catalogTimeout = 10 * 1000;
        /// <summary>
        /// 1000 * 1000 ms, which is 1,000,000 ms or about 16.7 minutes for a path reply.
        /// </summary>
        const int m_pathTimeout = 1000 * 1000;

        string m_name;
        StatManager m_statManager;

        // Event pairing
        int m_eventCounter = 0;
        /// <summary>
        /// Pre-increment makes the first id 1, so 0 can mean no request pending; an old id no
        /// longer matches, and its reply is ignored.
        /// </summary>
        int getNextEvent() { return ++m_eventCounter; }

        // Catalog update
        int m_catalogEventId = 0;
        AutoResetEvent m_catalogSignal = null;                                                     

        // Path resolution
        int m_pathEventId = 0;
        AutoResetEvent m_pathSignal = null;
        StatManagerSkeleton.AggregatedStatInfo m_aggregatedStat;
        valdelin.IStatManagerPackage.ResolvedStat m_resolvedStat;

        /// <summary>
        /// A publisher that a client registered with the StatManager under i_name; its catalog
        /// and path requests go out as StatManager events.
        /// </summary>
        public ProxyPublisher(string i_name, StatManager i_statManager)
        {
            m_name = i_name;
            m_statManager = i_statManager;
            m_catalogSignal = new AutoResetEvent(false);
            m_pathSignal = new AutoResetEvent(false);
            // Reused for every path request; sendEvtPath overwrites its fields and clears its
            // filters each time.
            m_aggregatedStat = new StatManagerSkeleton.AggregatedStatInfo();
            m_resolvedStat = new valdelin.IStatManagerPackage.ResolvedStat();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool i_disposing)
        {
            if (i_disposing)
            {
                // release managed resources
                m_name = null;
                m_statManager = null;
                m_catalogSignal = null;
                m_pathSignal = null;
                m_aggregatedStat = null;
                m_resolvedStat.statPaths = null;
            }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public valdelin.IStatManagerPackage.ResolvedStat ResolvedStat
        {
            get { return m_resolvedStat; }
            set { m_resolvedStat = value; }
        }

        //
        // IStatPublisher i.f.
        //
        public void PopulateStatCatalog(StatManagerSkeleton.MAIStatCatalogItemList i_statCatalog)
        {
            // The catalog items are marked later by UpdateStatCatalog, when the StatManager
            // answers the event sent here.
            sendEvtCatalog();
            waitForCatalogUpdate();
        }

        public void UpdateStatCatalog(int i_eventId, StatManagerSkeleton.MAIStatCatalogItemList i_statCatalog)
        {
            if (i_eventId == m_catalogEventId)
            {
                // Clearing the id first makes a repeated reply with the same id do nothing.
                m_catalogEventId = 0;

                int uCnt = i_statCatalog.Count;
                for (int uIx = 0; uIx < uCnt; uIx++)
                {
                    StatCatalogItem item = i_statCatalog[uIx];

                    // Only items published under this proxy's name get this proxy as their
                    // LocalPublisher; all others stay unchanged.
                    if (m_name.Equals(item.statPublisher))
                    {
                        item.LocalPublisher = this;
                    }
                }

                m_catalogSignal.Set();
            }
        }

        void sendEvtCatalog()
        {
            // The id is stored before Invoke, so a reply delivered during the Invoke call still
            // matches it.
            m_catalogEventId = getNextEvent();
            m_statManager.CatalogUpdateEvent.Invoke(m_catalogEventId, m_name);
        }

        void waitForCatalogUpdate()
        {
            using (new valdelin.ct.Unlock(m_statManager))
            {
                // The second argument is WaitHandle's exitContext flag; a false result means the
                // timeout ran out before the signal was set.
                if (!m_catalogSignal.WaitOne(m_catalogTimeout, true))
                {
                    throw new valdelin.ct.ServerException("Valdelin.TestServer.StatManager.StatRegistrationError",
                                                         m_name, "Waiting for Catalog Update TIMEOUT");
                }
            }
        }

        public void ResolveStatEnginePaths(ref valdelin.IStatManagerPackage.ResolvedStat io_resolvedStat,
                                           StatSpec                                     i_statSpec,
                                           StatFilterGroup                              i_statFilterGroup)
        {
            // The tag is copied in so that ResolveAggregatedStat can check that the reply belongs
            // to this request.
            m_resolvedStat.tag = io_resolvedStat.tag;
            // Cleared so that paths from an earlier request are never returned for this one.
            m_resolvedStat.statPaths = null;

            sendEvtPath(i_statSpec,
                        i_statFilterGroup);

            waitForPathResolution();

            // Only the paths go back through the ref parameter; the caller's tag is left as it
            // was.
            io_resolvedStat.statPaths = m_resolvedStat.statPaths;
        }

        public void ResolveAggregatedStat(int i_eventId, StatManagerSkeleton.ResolvedStat i_resolvedStat)
        {
            if (i_eventId == m_pathEventId)
            {
                m_pathEventId = 0;

                // On a tag mismatch, or on a null or empty path list, the call throws without
                // setting the signal, so the waiting caller stays blocked until the path timeout.
                if (m_resolvedStat.tag.Equals(i_resolvedStat.tag))
                {
                    if (i_resolvedStat.statPathList != null &&
                        i_resolvedStat.statPathList.Count > 0)
                    {
                        // For example, a reply with 3 paths gives an array of length 3, filled in
                        // list order.
                        m_resolvedStat.statPaths = new string[i_resolvedStat.statPathList.Count];

                        int uIdx = 0;
                        foreach (string path in i_resolvedStat.statPathList)
                        {
                            m_resolvedStat.statPaths[uIdx++] = path;
                        }
                        m_pathSignal.Set();
                    }
                    else
                    {
                        throw new valdelin.ct.ServerException("Valdelin.TestServer.StatManager.StatRegistrationError",
                                                             m_name, m_resolvedStat.tag);
                    }
                }
                else
                {
                    throw new valdelin.ct.ServerException("Valdelin.TestServer.StatManager.StatRegistrationError",
                                                         m_name, m_resolvedStat.tag);
                }
            }
        }

        void sendEvtPath(StatSpec        i_statSpec, 
                        StatFilterGroup i_statFilterGroup)
        {
            m_pathEventId = getNextEvent();

            m_aggregatedStat.tag                       = m_resolvedStat.tag;
            m_aggregatedStat.statSourceType            = i_statSpec.statSourceType;
            m_aggregatedStat.statName                  = i_statSpec.statName;
            m_aggregatedStat.statType                  = i_statSpec.statType;
            m_aggregatedStat.index                     = i_statSpec.index;
            m_aggregatedStat.indexLast                 = i_statSpec.indexLast;

            // Without this, filters from the previous request would be sent again with this one.
            m_aggregatedStat.filters.Clear();
            int uFltCnt = i_statFilterGroup.statFilterList.Count;
            for (int fltIdx = 0; fltIdx < uFltCnt; fltIdx++)
            {
                StatFilter statFilter = i_statFilterGroup.statFilterList[fltIdx];
                // Each filter is copied into a new skeleton StatFilter, together with its values
                // one by one, so the event carries its own lists.
                StatManagerSkeleton.StatFilter o_statFilter = new StatManagerSkeleton.StatFilter();
                o_statFilter.name = statFilter.name;

                int uValueCnt = statFilter.valueList.Count;
                for (int vIdx = 0; vIdx < uValueCnt; vIdx++)
                {
                    o_statFilter.valueList.Add(statFilter.valueList[vIdx]);
                }

                m_aggregatedStat.filters.Add(o_statFilter);
            }

            m_statManager.PathResolutionEvent.Invoke(m_pathEventId, m_name, m_aggregatedStat);
        }

        void waitForPathResolution()
        {
            using (new valdelin.ct.Unlock(m_statManager))
            {
                if (!m_pathSignal.WaitOne(m_pathTimeout, true))
                {
                    throw new valdelin.ct.ServerException("Valdelin.TestServer.StatManager.StatRegistrationError",
                                                         m_name, "Waiting for Path Resolution TIMEOUT");
                }
            }
        }
    }
}
