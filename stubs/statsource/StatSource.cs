// Part of the stand-in for the stat source of a chassis: its counters by path (the stat path
// without the source name), made when a path is first asked for; a path with '*' matches the
// counters made so far.
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace stubs.statsource
{
    public class StatSource
    {
        // The stat engine's type code of a counter.
        private const int kStatTypeCounter = 2;

        private Hashtable m_counters = new Hashtable();
        private long m_startValue;
        private ArrayList m_kinds = new ArrayList();

        /// <summary>
        /// i_kinds: "pattern change;..." as the Counters setting gives them.
        /// </summary>
        public StatSource(long i_startValue, string i_kinds)
        {
            m_startValue = i_startValue;
            foreach (string kind in i_kinds.Split(';'))
            {
                int space = kind.Trim().LastIndexOf(' ');
                m_kinds.Add(new object[] { pattern(kind.Trim().Substring(0, space)), long.Parse(kind.Trim().Substring(space + 1)) });
            }
        }

        private static Regex pattern(string i_pattern)
        {
            return new Regex("^" + Regex.Escape(i_pattern).Replace("\\*", ".*") + "$");
        }

        /// <summary>
        /// The answer lines for a path: the number of matches, then "path type timestamp value"
        /// (tab separated) for each.
        /// </summary>
        public ArrayList Read(string i_path)
        {
            ArrayList lines = new ArrayList();
            lock (m_counters)
            {
                ArrayList paths = new ArrayList();
                if (i_path.IndexOf('*') < 0)
                {
                    if (!m_counters.ContainsKey(i_path))
                        m_counters[i_path] = new Counter(m_startValue, perSecond(i_path));
                    paths.Add(i_path);
                }
                else
                {
                    Regex match = pattern(i_path);
                    foreach (string path in m_counters.Keys)
                    {
                        if (match.IsMatch(path))
                            paths.Add(path);
                    }
                    paths.Sort();
                }

                lines.Add(paths.Count.ToString());
                foreach (string path in paths)
                {
                    ulong timestamp;
                    long value = ((Counter)m_counters[path]).Read(out timestamp);
                    lines.Add(path + "\t" + kStatTypeCounter + "\t" + timestamp + "\t" + value);
                }
            }
            return lines;
        }

        private long perSecond(string i_path)
        {
            foreach (object[] kind in m_kinds)
            {
                if (((Regex)kind[0]).IsMatch(i_path))
                    return (long)kind[1];
            }
            return 0;
        }
    }
}
