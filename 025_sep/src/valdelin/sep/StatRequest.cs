using System;
using System.Collections;

namespace valdelin.sep
{
    /// <summary>
    /// Engine side of a stat request (the native stat engine is not here): the references asked
    /// for, polled from the stat sources every period while started. Each place a reference's
    /// stat is counted becomes a result with a fixed result index; once a result exists every
    /// response carries its latest value.
    /// </summary>
    public class StatRequest
    {
        public uint m_id;
        public bool m_registered;
        public bool m_registering;
        public bool m_deregistering;
        public bool m_started;

        protected StatEngine m_engine;
        protected uint m_period = 1000;
        protected DateTime m_nextPoll = DateTime.MinValue;
        protected ArrayList m_references = new ArrayList();
        protected Hashtable m_disabledResults = new Hashtable();

        // Results by result index; the keys give the index of foreign id and result path.
        protected ArrayList m_results = new ArrayList();
        protected Hashtable m_resultIndexes = new Hashtable();
        // Result indexes not yet published as new references.
        protected ArrayList m_newResults = new ArrayList();

        public StatRequest(StatEngine i_engine, uint i_id)
        {
            m_engine = i_engine;
            m_id = i_id;
        }

        public StatRequest(StatEngine i_engine)
            : this(i_engine, i_engine.NextRequestId())
        {
        }

        public bool Register()
        {
            m_registered = true;
            m_engine.AddRequest(this);
            m_engine.OnRequestStateChange(this);
            return true;
        }

        public bool Deregister()
        {
            m_started = false;
            m_registered = false;
            m_engine.RemoveRequest(this);
            m_engine.OnRequestStateChange(this);
            return true;
        }

        public bool Start()
        {
            if (!m_registered)
                return false;
            m_started = true;
            m_nextPoll = DateTime.MinValue;
            m_engine.OnRequestStateChange(this);
            return true;
        }

        public bool Stop()
        {
            m_started = false;
            m_engine.OnRequestStateChange(this);
            return true;
        }

        public bool AddReference(StatReference i_ref)
        {
            lock (this)
            {
                m_references.Add(i_ref);
            }
            return true;
        }

        public bool RemoveReference(StatReference i_ref)
        {
            lock (this)
            {
                if (!m_references.Contains(i_ref))
                    return false;
                m_references.Remove(i_ref);
            }
            return true;
        }

        /// <summary>
        /// The index is the foreign id the results carry.
        /// </summary>
        public bool IsResultEnabled(uint i_index)
        {
            lock (this)
            {
                return !m_disabledResults.ContainsKey(i_index);
            }
        }

        public bool EnableResults(ArrayList i_indexes)
        {
            lock (this)
            {
                foreach (uint index in i_indexes)
                    m_disabledResults.Remove(index);
            }
            return true;
        }

        public bool DisableResults(ArrayList i_indexes)
        {
            lock (this)
            {
                foreach (uint index in i_indexes)
                    m_disabledResults[index] = true;
            }
            return true;
        }

        public uint GetReferencesCount()
        {
            lock (this)
            {
                return (uint)m_references.Count;
            }
        }

        public uint GetPeriod()
        {
            return m_period;
        }

        public bool SetPeriod(uint i_period)
        {
            if (0 == i_period)
                return false;
            m_period = i_period;
            return true;
        }

        /// <summary>
        /// True when the request is started and its period has passed since the last poll.
        /// </summary>
        public bool IsDue(DateTime i_now)
        {
            return m_started && i_now >= m_nextPoll;
        }

        /// <summary>
        /// Reads the request's stats from the sources and updates its results.
        /// </summary>
        public void Poll(DateTime i_now)
        {
            m_nextPoll = i_now.AddMilliseconds(m_period);

            ArrayList references;
            ArrayList paths = new ArrayList();
            lock (this)
            {
                references = (ArrayList)m_references.Clone();
            }
            foreach (StatReference reference in references)
                reference.CollectPaths(paths);

            Hashtable sourceResults = m_engine.ReadSources(paths);

            lock (this)
            {
                foreach (StatReference reference in references)
                {
                    int foreignId = (0 != (reference.m_type & StatReference.kTypeForeignId)) ? (int)reference.m_ForeignId : -1;
                    foreach (StatReference result in reference.Evaluate(sourceResults))
                    {
                        String key = foreignId + "|" + String.Join(StatReference.LBL_SEPERATOR.ToString(), result.m_statReportTokens);
                        if (m_resultIndexes.ContainsKey(key))
                        {
                            ((StatReference)m_results[(int)m_resultIndexes[key]]).m_value = result.m_value;
                        }
                        else
                        {
                            if (foreignId >= 0)
                                result.SetForeignId((uint)foreignId);
                            m_resultIndexes[key] = m_results.Count;
                            m_newResults.Add(m_results.Count);
                            m_results.Add(result);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The enabled results by result index.
        /// </summary>
        public ArrayList GetResults()
        {
            lock (this)
            {
                ArrayList results = new ArrayList();
                foreach (StatReference result in m_results)
                {
                    if (isEnabled(result))
                        results.Add(result);
                }
                return results;
            }
        }

        /// <summary>
        /// The indexes of enabled results not published before; they count as published hereafter.
        /// </summary>
        public ArrayList TakeNewResults()
        {
            lock (this)
            {
                ArrayList indexes = new ArrayList();
                for (int i = 0; i < m_newResults.Count; )
                {
                    int index = (int)m_newResults[i];
                    if (isEnabled((StatReference)m_results[index]))
                    {
                        indexes.Add(index);
                        m_newResults.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
                return indexes;
            }
        }

        public StatReference GetResult(int i_index)
        {
            lock (this)
            {
                return (StatReference)m_results[i_index];
            }
        }

        private bool isEnabled(StatReference i_result)
        {
            return 0 == (i_result.m_type & StatReference.kTypeForeignId) ||
                   !m_disabledResults.ContainsKey(i_result.m_ForeignId);
        }
    }
}
