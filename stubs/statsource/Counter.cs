// Part of the stand-in for the stat source of a chassis: one counter, changing by a fixed amount
// per second from the time it was first asked for.
using System;

namespace stubs.statsource
{
    public class Counter
    {
        private static readonly DateTime ms_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private DateTime m_start = DateTime.UtcNow;
        private long m_startValue;
        private long m_perSecond;

        public Counter(long i_startValue, long i_perSecond)
        {
            m_startValue = i_startValue;
            m_perSecond = i_perSecond;
        }

        /// <summary>
        /// The value now, with the time stamp in milliseconds since 1970.
        /// </summary>
        public long Read(out ulong o_timestamp)
        {
            DateTime now = DateTime.UtcNow;
            o_timestamp = (ulong)(now - ms_epoch).TotalMilliseconds;
            return m_startValue + (long)((now - m_start).TotalMilliseconds * m_perSecond / 1000);
        }
    }
}
