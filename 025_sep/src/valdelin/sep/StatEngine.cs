using System;
using System.Collections;
using System.Threading;

namespace valdelin.sep
{
    /// <summary>
    /// Engine side of the stat engine (the native stat engine is not here): holds the links to
    /// the stat sources and the registered requests, and polls each started request every period
    /// on its own thread, telling OnStatResponse when new results are in.
    /// </summary>
    public class StatEngine
    {
        protected const int ms_pollDelay = 50;

        protected String m_name;
        protected Hashtable m_sources = new Hashtable();
        protected ArrayList m_requests = new ArrayList();
        protected uint m_lastRequestId = 0;
        protected Thread m_pollThread;

        public StatEngine(String i_name)
        {
            m_name = i_name;
            m_pollThread = new Thread(new ThreadStart(poll));
            m_pollThread.Name = "StatEngine " + i_name;
            m_pollThread.IsBackground = true;
            m_pollThread.Start();
        }

        public String Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// Links the source name to host and port; a source already linked keeps its link.
        /// True when the source is connected.
        /// </summary>
        public bool Connect(String i_host, int i_port, String i_sourceName)
        {
            StatSourceConnection source;
            lock (m_sources)
            {
                source = (StatSourceConnection)m_sources[i_sourceName];
                if (source == null)
                {
                    source = new StatSourceConnection(i_host, i_port, i_sourceName);
                    m_sources[i_sourceName] = source;
                }
            }
            lock (source)
            {
                return source.Connect();
            }
        }

        public uint NextRequestId()
        {
            lock (this)
            {
                return ++m_lastRequestId;
            }
        }

        public void AddRequest(StatRequest i_request)
        {
            lock (m_requests)
            {
                if (!m_requests.Contains(i_request))
                    m_requests.Add(i_request);
            }
        }

        public void RemoveRequest(StatRequest i_request)
        {
            lock (m_requests)
            {
                m_requests.Remove(i_request);
            }
        }

        /// <summary>
        /// True while the request with the id is registered and started.
        /// </summary>
        public bool IsStarted(uint i_requestId)
        {
            lock (m_requests)
            {
                foreach (StatRequest request in m_requests)
                {
                    if (request.m_id == i_requestId)
                        return request.m_started;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the paths from their sources, named by each path's first node ('*' for every
        /// source). The results by path; a path no source answers has an empty list.
        /// </summary>
        public Hashtable ReadSources(ArrayList i_paths)
        {
            Hashtable results = new Hashtable();
            Hashtable pathsBySource = new Hashtable();
            ArrayList sources;
            lock (m_sources)
            {
                sources = new ArrayList(m_sources.Values);
            }
            foreach (String path in i_paths)
            {
                results[path] = new ArrayList();
                String sourceName = path.Split(StatReference.LBL_SEPERATOR)[0];
                foreach (StatSourceConnection source in sources)
                {
                    if (sourceName == "*" || sourceName == source.Name)
                    {
                        if (!pathsBySource.ContainsKey(source))
                            pathsBySource[source] = new ArrayList();
                        ((ArrayList)pathsBySource[source]).Add(path);
                    }
                }
            }
            foreach (StatSourceConnection source in pathsBySource.Keys)
            {
                lock (source)
                {
                    source.Read((ArrayList)pathsBySource[source], results);
                }
            }
            return results;
        }

        public virtual void OnStatResponse(StatRequest i_request)
        {
        }

        public virtual void OnRequestStateChange(StatRequest i_request)
        {
        }

        private void poll()
        {
            while (true)
            {
                Thread.Sleep(ms_pollDelay);
                ArrayList requests;
                lock (m_requests)
                {
                    requests = (ArrayList)m_requests.Clone();
                }
                foreach (StatRequest request in requests)
                {
                    DateTime now = DateTime.Now;
                    if (request.IsDue(now))
                    {
                        request.Poll(now);
                        OnStatResponse(request);
                    }
                }
            }
        }
    }
}
