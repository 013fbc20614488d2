using System;
using System.Collections;
using valdelin.ct;
using valdelin.ds;

namespace valdelin.tscs
{
    /// <summary>
    /// A view of stats in a test: its stat specs and filter groups are registered by the
    /// StatManager of the test, and the stat sets it receives are logged into its StatConsumer
    /// of the test result in the DataStore.
    /// </summary>
    public class StatView : StatViewSkeleton
    {
        /// <summary>
        /// The DataStore consumer of this view, made when a test run starts or found again when
        /// a test result is opened; null before either.
        /// </summary>
        private valdelin.ds.StatConsumer m_dataStoreStatConsumer = null;

        /// <summary>
        /// The StatManager that registered the view for a test run; null before.
        /// </summary>
        private StatManager m_statManager = null;

        public StatView()
        {
        }

        public StatManager StatManager
        {
            get { return m_statManager; }
            set { m_statManager = value; }
        }

        public valdelin.ds.StatConsumer DataStoreStatConsumer
        {
            get { return m_dataStoreStatConsumer; }
            set { m_dataStoreStatConsumer = value; }
        }

        /// <summary>
        /// Makes the consumer of this view, named by its caption, in the given test result.
        /// </summary>
        public void CreateDataStoreStatConsumer(ref TestResult i_dataStoreTestResult)
        {
            m_dataStoreStatConsumer = i_dataStoreTestResult.CreateStatConsumer(caption, csvHeaderFieldList);
        }

        /// <summary>
        /// Logs the stat sets into the DataStore; a view without a consumer logs nothing.
        /// </summary>
        public void LogStats(StatConsumerSkeleton.StatSetList i_statSetList)
        {
            if (m_dataStoreStatConsumer != null)
            {
                m_dataStoreStatConsumer.LogStats(i_statSetList);
            }
        }

        /// <summary>
        /// The stat source types of the stat specs of this view, each once, separated by commas.
        /// </summary>
        public string GetStatSourceTypes()
        {
            ArrayList types = new ArrayList();
            for (int i = 0; i < statSpecList.Count; i++)
            {
                string type = statSpecList[i].statSourceType;
                if (!types.Contains(type))
                {
                    types.Add(type);
                }
            }
            return String.Join(",", (string[])types.ToArray(typeof(string)));
        }

        /// <summary>
        /// Adds an IStatManagerPackage.AggregatedStat for each AggregatedStat among the stat
        /// specs of this view, tagged with its vector tag.
        /// </summary>
        public void AddAggregatedStatList(ref ArrayList io_aggregatedStatList)
        {
            for (int i = 0; i < statSpecList.Count; i++)
            {
                AggregatedStat stat = statSpecList[i] as AggregatedStat;
                if (stat != null)
                {
                    io_aggregatedStatList.Add(new valdelin.IStatManagerPackage.AggregatedStat(
                        stat.VectorTag(caption), stat.statSourceType, stat.statName, getFilters(stat)));
                }
            }
        }

        /// <summary>
        /// As AddAggregatedStatList, with the stat type and the index range of each stat.
        /// </summary>
        public void AddAggregatedStatInfoList(ref ArrayList io_aggregatedStatInfoList)
        {
            for (int i = 0; i < statSpecList.Count; i++)
            {
                AggregatedStat stat = statSpecList[i] as AggregatedStat;
                if (stat != null)
                {
                    io_aggregatedStatInfoList.Add(new valdelin.IStatManagerPackage.AggregatedStatInfo(
                        stat.VectorTag(caption), stat.statSourceType, stat.statName, (int)stat.statType,
                        stat.index, stat.indexLast, getFilters(stat)));
                }
            }
        }

        private static valdelin.IStatManagerPackage.StatFilter[] getFilters(AggregatedStat i_stat)
        {
            valdelin.IStatManagerPackage.StatFilter[] filters = new valdelin.IStatManagerPackage.StatFilter[i_stat.statFilterList.Count];
            for (int i = 0; i < filters.Length; i++)
            {
                StatFilter filter = i_stat.statFilterList[i];
                string[] values = new string[filter.valueList.Count];
                for (int v = 0; v < values.Length; v++)
                {
                    values[v] = filter.valueList[v];
                }
                filters[i] = new valdelin.IStatManagerPackage.StatFilter(filter.name, values);
            }
            return filters;
        }

        private valdelin.ds.StatConsumer getDataStoreStatConsumer()
        {
            if (m_dataStoreStatConsumer == null)
            {
                throw new ServerException("Valdelin.DataStore.InvalidStatConsumer", caption);
            }
            return m_dataStoreStatConsumer;
        }

        /// <summary>
        /// The time the buffered samples of the view cover, in seconds: timeSamples updates of
        /// frequency seconds each.
        /// </summary>
        protected override void MaxViewTime_impl(out Int64 o_time)
        {
            o_time = (Int64)(timeSamples * frequency);
        }

        protected override void Commit_impl()
        {
            if (m_statManager != null)
            {
                m_statManager.CommitStatView(this);
            }
        }

        protected override void SaveAsTemplate_impl(string i_name)
        {
            valdelin.IStatViewTemplatePackage.TemplateInfo info = new valdelin.IStatViewTemplatePackage.TemplateInfo(GetStatSourceTypes(), i_name, true, true);
            valdelin.ds.ViewTemplate vt = new valdelin.ds.ViewTemplate();
            vt.Create(sessionContext.AppName, info, GetInternalXML(XProtocolObjectSkeleton.eSerializationDepth.kDeep, true));
        }

        protected override void GetStatSourceTypes_impl(out string o_statSourceTypes)
        {
            o_statSourceTypes = GetStatSourceTypes();
        }

        /// <summary>
        /// The timestamp of the first stat set of the view in the DataStore; 0 while there is
        /// none.
        /// </summary>
        protected override void GetResultStartTime_impl(out Int64 o_time)
        {
            StatConsumerSkeleton.StatSetList statSets = getDataStoreStatConsumer().GetStats(caption, 0, 0);
            o_time = (statSets != null && statSets.Count > 0) ? statSets[0].timestamp : 0;
        }

        protected override void ExportCsv_impl(string i_fileName)
        {
            getDataStoreStatConsumer().ExportCsv(i_fileName);
        }

        protected override void GetStats_impl(out StatConsumerSkeleton.StatSetList o_statSetList, Int64 i_beginTimestamp, Int64 i_endTimestamp)
        {
            o_statSetList = getDataStoreStatConsumer().GetStats(caption, i_beginTimestamp, i_endTimestamp);
        }

        public StatConsumerSkeleton.StatSetList GetStats(Int64 i_beginTimestamp, Int64 i_endTimestamp)
        {
            StatConsumerSkeleton.StatSetList statSetList;
            GetStats_impl(out statSetList, i_beginTimestamp, i_endTimestamp);
            return statSetList;
        }
    }
}
