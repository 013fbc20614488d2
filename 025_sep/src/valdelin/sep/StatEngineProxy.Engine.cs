using System;
using System.Collections;
using System.Configuration;
using System.Threading;

namespace valdelin.sep
{
    /// <summary>
    /// The proxy's side of its engine: connecting to stat sources, creating requests, and turning
    /// the engine's results into StatResponseProxy objects that its thread hands to the
    /// registered callback.
    /// </summary>
    public partial class StatEngineProxy
    {
        /// <summary>
        /// The kStatType* codes a Stat's m_statType holds.
        /// </summary>
        public enum eStatTypeSingleton
        {
            kNull = kStatTypeNull,
            kDirect = kStatTypeDirect,
            kCounter = kStatTypeCounter,
            kPair = kStatTypePair,
            kString = kStatTypeString
        };

        public StatEngineProxy(String i_name)
        {
            m_stopFlag = false;
            m_connectedSourceNames = new ArrayList();
            m_mutex = new Object();
            m_statResponses = new ArrayList();
            m_statEngine = new StatEngineExt(i_name, this);

            statProcessThread = new Thread(new ThreadStart(processStats));
            statProcessThread.Name = "StatEngineProxy " + i_name;
            statProcessThread.IsBackground = true;
            statProcessThread.Start();
        }

        /// <summary>
        /// Managed sockets start their library themselves; kept for the callers.
        /// </summary>
        public static void InitializeSocketLib()
        {
        }

        /// <summary>
        /// Connects to the source named by the first node of stat paths. The settings
        /// StatSourceHost and StatSourcePort give where it is reached; without them the name is
        /// the host, on the default source port.
        /// </summary>
        public void ConnectToSource(String i_sourceName)
        {
            String host = ConfigurationManager.AppSettings["StatSourceHost"];
            String port = ConfigurationManager.AppSettings["StatSourcePort"];
            ConnectToSource((host != null) ? host : i_sourceName,
                            (port != null) ? int.Parse(port) : (int)PortInfo.kDefaultSourcePortProxy,
                            i_sourceName);
        }

        /// <summary>
        /// Waits up to ms_waitSourceMax tries for the source; one not reached yet is tried again
        /// at each read of the requests.
        /// </summary>
        public void ConnectToSource(String i_host, int i_port, String i_sourceName)
        {
            bool connected = m_statEngine.Connect(i_host, i_port, i_sourceName);
            for (int i = 0; !connected && i < ms_waitSourceMax; i++)
            {
                Thread.Sleep(ms_waitSourceDelay);
                connected = m_statEngine.Connect(i_host, i_port, i_sourceName);
            }
            lock (m_mutex)
            {
                if (connected && !m_connectedSourceNames.Contains(i_sourceName))
                    m_connectedSourceNames.Add(i_sourceName);
            }
        }

        public StatRequestProxy CreateStatRequest()
        {
            return new StatRequestProxy(m_statEngine);
        }

        /// <summary>
        /// Queues a response with the request's enabled results, and new references for the
        /// results not published before.
        /// </summary>
        public void EventStatResponse(StatRequest pRequest)
        {
            StatResponseProxy response = new StatResponseProxy();
            response.m_requestId = (int)pRequest.m_id;

            foreach (StatReference result in pRequest.GetResults())
            {
                StatResponseProxy.Stat stat = new StatResponseProxy.Stat();
                stat.m_timestamp = result.m_value.m_timestamp;
                stat.m_statType = result.m_value.m_type;
                stat.m_intValue = result.m_value.m_intValue;
                stat.m_stringValue = result.m_value.m_stringValue;
                if (0 != (result.m_type & StatReference.kTypeForeignId))
                    stat.m_iForeignId = (int)result.m_ForeignId;
                response.m_stats.Add(stat);
            }

            ArrayList newResults = pRequest.TakeNewResults();
            if (newResults.Count > 0)
            {
                response.m_newRefs = new ArrayList();
                foreach (int index in newResults)
                    response.m_newRefs.Add(new StatResponseProxy.NewRef(pRequest.GetResult(index), index));
            }

            lock (m_mutex)
            {
                m_statResponses.Add(response);
            }
        }

        /// <summary>
        /// A request that stopped has its queued responses dropped.
        /// </summary>
        public void EventRequestStateChange(StatRequest pRequest)
        {
            if (pRequest.m_started)
                return;
            lock (m_mutex)
            {
                for (int i = m_statResponses.Count - 1; i >= 0; i--)
                {
                    if (((StatResponseProxy)m_statResponses[i]).m_requestId == (int)pRequest.m_id)
                        m_statResponses.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Every ms_loopDelay hands the queued responses to the callback. A callback that throws
        /// is reported, and the thread goes on.
        /// </summary>
        private void processStats()
        {
            while (!m_stopFlag)
            {
                Thread.Sleep(ms_loopDelay);

                ArrayList responses;
                lock (m_mutex)
                {
                    if (m_statResponses.Count == 0)
                        continue;
                    responses = m_statResponses;
                    m_statResponses = new ArrayList();
                }

                CallbackDelegate callback = m_statDelegate;
                if (callback == null)
                    continue;
                try
                {
                    callback(responses);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("StatEngineProxy callback failed: " + e);
                }
            }
        }
    }
}
