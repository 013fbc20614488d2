using System;

namespace valdelin.sep
{
    public class StatReferenceProxy // the purpose of the Proxy class is to manage the release of memory
    {
        StatReference m_statRef;

        public static String FunctionIdToName(eFunctionIdProxy i_functionId)
        {
            return StatReference.FunctionIdToName(((StatReference.eFunctionId)i_functionId));
        }

        public StatReferenceProxy()
        {
            m_statRef = new StatReference();
        }

        // A reference to the stat at the path
        public StatReferenceProxy(String pzName)
            : this()
        {
            SetAsDirect(pzName);
        }

        public void SetAsDirect(String pzName)
        {
            if (null != m_statRef)
            {
                m_statRef.SetAsDirect(pzName);
            }
        }

        public void SetAsFunction(String i_functionName, ushort i_id)
        {
            // Only the low byte of the id is kept; an id of 256 becomes 0.
            byte functionId = (byte)i_id;
            if (null != m_statRef)
            {
                m_statRef.SetAsFunction(i_functionName, functionId);
            }
        }

        public void AddParameter(StatReferenceProxy i_stRef)
        {
            // Passes the engine reference of the child, so the child's later changes show in
            // this reference.
            StatReference statRef = i_stRef.getRef();

            if (null != statRef && null != m_statRef)
                m_statRef.AddParameter(statRef);
        }

        public void SetForeignId(uint i_id)
        {
            if (null != m_statRef)
                m_statRef.SetForeignId(i_id);
        }

        public void SetIndex(uint i_index)
        {
            if (null != m_statRef)
                m_statRef.SetIndex(i_index);
        }

        public Boolean IsForeignId()
        {
            // Bit 1 of m_type marks a foreign id; a type of 2 or 3 gives true.
            if (null != m_statRef && ((m_statRef.m_type & 2) >> 1) != 0)
                return true;
            return false;
        }

        public uint GetForeignId()
        {
            if (null != m_statRef)
                return m_statRef.m_ForeignId;
            else
                return 0;
        }

        public Boolean IsIndex()
        {
            // Bit 4 of m_type marks an index; a type of 16 gives true.
            if (null != m_statRef && ((m_statRef.m_type & 16) >> 4) != 0)
                return true;
            return false;
        }

        public uint GetIndex()
        {
            if (null != m_statRef)
                return m_statRef.m_Index;
            else
                return 0;
        }

        public StatReference getRef() { return m_statRef; }

        /// <summary>
        /// Values mirror the engine's function ids one to one, since FunctionIdToName casts between
        /// the two enums directly. 1 to 3 interpolate, give the interpolated rate and the rate;
        /// 5 to 8 the maximum, minimum, average and weighted average over time; 9 to 13 the sum,
        /// maximum, minimum, average and weighted average over the parameters; 14 and 15 the run
        /// state aggregations.
        /// </summary>
        public enum eFunctionIdProxy
        {
            kInvalidFunction = 0,
            kSequential = 1,
            kDerivative = 2,
            kDifferentiate = 3,
            kSmooth = 4,
            kMax = 5,
            kMin = 6,
            kActualAverage = 7,
            kWeightedAverage = 8,
            kAggregateSum = 9,
            kAggregateMax = 10,
            kAggregateMin = 11,
            kAggregateAverage = 12,
            kSafeWeightedAverage = 13,
            kTimeAccumulateStat = 14,
            kTimeAccumulateNoRampStat = 15
        };
    }
}
