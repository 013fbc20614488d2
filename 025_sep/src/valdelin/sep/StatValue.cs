using System;

namespace valdelin.sep
{
    /// <summary>
    /// Engine side of one stat sample (the native stat engine is not here): its type (the
    /// StatEngineProxy.kStatType* codes), value and the source's time stamp in milliseconds.
    /// </summary>
    public class StatValue
    {
        public UInt64 m_timestamp;
        public Int32 m_type = StatEngineProxy.kStatTypeNull;
        public Int64 m_intValue;
        public String m_stringValue = String.Empty;

        public StatValue Copy()
        {
            return (StatValue)MemberwiseClone();
        }
    }
}
