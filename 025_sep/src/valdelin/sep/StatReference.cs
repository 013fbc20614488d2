using System;
using System.Collections;

namespace valdelin.sep
{
    /// <summary>
    /// Engine side of a stat reference (the native stat engine is not here): a stat path read from
    /// a stat source, or a function over parameter references. The results of a request are
    /// references too: one per place a stat was counted, carrying its path tokens and last value.
    /// </summary>
    public class StatReference
    {
        // Separates the nodes of a stat path; the first node names the stat source.
        public const char LBL_SEPERATOR = '/';
        public const char STAT_SEPERATOR = ':';

        // Bits of m_type.
        public const int kTypeDirect = 1;
        public const int kTypeForeignId = 2;
        public const int kTypeFunction = 4;
        public const int kTypeIndex = 16;

        /// <summary>
        /// Ids up to kWeightedAverage work on each parameter value over time; from kAggregateSum on
        /// they combine all parameter values into one.
        /// </summary>
        public enum eFunctionId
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

        public int m_type;
        public uint m_ForeignId;
        public uint m_Index;
        public String m_name = String.Empty;
        public byte m_functionId;
        public ArrayList m_parameters = new ArrayList();

        // Set on results: the nodes where the stat was counted, and the nodes of its full path.
        public String[] m_distTokens = new String[0];
        public String[] m_statReportTokens = new String[0];
        public StatValue m_value;

        // Per result path: the earlier sample of a function over time.
        private Hashtable m_history = new Hashtable();

        public static String FunctionIdToName(eFunctionId i_functionId)
        {
            return i_functionId.ToString().Substring(1);
        }

        public void SetAsDirect(String i_name)
        {
            m_type = (m_type & ~kTypeFunction) | kTypeDirect;
            m_name = i_name;
        }

        public void SetAsFunction(String i_name, byte i_functionId)
        {
            m_type = (m_type & ~kTypeDirect) | kTypeFunction;
            m_name = i_name;
            m_functionId = i_functionId;
        }

        public void AddParameter(StatReference i_parameter)
        {
            m_parameters.Add(i_parameter);
        }

        public void SetForeignId(uint i_id)
        {
            m_type |= kTypeForeignId;
            m_ForeignId = i_id;
        }

        public void SetIndex(uint i_index)
        {
            m_type |= kTypeIndex;
            m_Index = i_index;
        }

        /// <summary>
        /// The path asked of the stat source: the name, with the index appended when one is set
        /// and the name does not end in one already.
        /// </summary>
        public String SourcePath()
        {
            if (0 != (m_type & kTypeIndex) && !m_name.EndsWith("]"))
                return m_name + "[" + m_Index + "]";
            return m_name;
        }

        /// <summary>
        /// Adds the source paths of this reference and its parameters to io_paths.
        /// </summary>
        public void CollectPaths(ArrayList io_paths)
        {
            if (0 != (m_type & kTypeFunction))
            {
                foreach (StatReference parameter in m_parameters)
                    parameter.CollectPaths(io_paths);
            }
            else if (!io_paths.Contains(SourcePath()))
            {
                io_paths.Add(SourcePath());
            }
        }

        /// <summary>
        /// Gives the results of this reference from the results the sources returned per path.
        /// </summary>
        public ArrayList Evaluate(Hashtable i_sourceResults)
        {
            if (0 == (m_type & kTypeFunction))
            {
                ArrayList results = (ArrayList)i_sourceResults[SourcePath()];
                return (results != null) ? results : new ArrayList();
            }

            ArrayList inputs = new ArrayList();
            foreach (StatReference parameter in m_parameters)
                inputs.AddRange(parameter.Evaluate(i_sourceResults));

            ArrayList outputs = new ArrayList();
            if (m_functionId >= (byte)eFunctionId.kAggregateSum)
            {
                if (inputs.Count > 0)
                    outputs.Add(aggregate(inputs));
            }
            else
            {
                foreach (StatReference input in inputs)
                    outputs.Add(overTime(input));
            }
            return outputs;
        }

        private StatReference overTime(StatReference i_input)
        {
            StatReference result = new StatReference();
            result.m_distTokens = i_input.m_distTokens;
            result.m_statReportTokens = i_input.m_statReportTokens;
            result.m_value = i_input.m_value.Copy();

            if (i_input.m_value.m_type == StatEngineProxy.kStatTypeString)
                return result;

            String key = String.Join(LBL_SEPERATOR.ToString(), i_input.m_statReportTokens);
            long value = i_input.m_value.m_intValue;
            long time = (long)i_input.m_value.m_timestamp;
            // earlier sample: value, time, samples, sum, max, min, last result
            long[] h = (long[])m_history[key];
            if (h == null)
            {
                h = new long[] { value, time, 0, 0, value, value, 0 };
                m_history[key] = h;
            }

            switch ((eFunctionId)m_functionId)
            {
                case eFunctionId.kDerivative:
                case eFunctionId.kDifferentiate:
                    // change per second since the earlier sample; the first sample gives 0
                    if (time > h[1])
                        h[6] = (value - h[0]) * 1000 / (time - h[1]);
                    result.m_value.m_intValue = h[6];
                    break;
                case eFunctionId.kMax:
                    h[4] = Math.Max(h[4], value);
                    result.m_value.m_intValue = h[4];
                    break;
                case eFunctionId.kMin:
                    h[5] = Math.Min(h[5], value);
                    result.m_value.m_intValue = h[5];
                    break;
                case eFunctionId.kActualAverage:
                case eFunctionId.kWeightedAverage:
                    h[2]++;
                    h[3] += value;
                    result.m_value.m_intValue = h[3] / h[2];
                    break;
            }
            h[0] = value;
            h[1] = time;
            return result;
        }

        private StatReference aggregate(ArrayList i_inputs)
        {
            StatReference result = new StatReference();
            result.m_value = new StatValue();
            result.m_value.m_type = StatEngineProxy.kStatTypeCounter;

            long sum = 0;
            long max = long.MinValue;
            long min = long.MaxValue;
            foreach (StatReference input in i_inputs)
            {
                long value = input.m_value.m_intValue;
                sum += value;
                max = Math.Max(max, value);
                min = Math.Min(min, value);
                result.m_value.m_timestamp = Math.Max(result.m_value.m_timestamp, input.m_value.m_timestamp);
            }

            switch ((eFunctionId)m_functionId)
            {
                case eFunctionId.kAggregateMax:
                    result.m_value.m_intValue = max;
                    break;
                case eFunctionId.kAggregateMin:
                    result.m_value.m_intValue = min;
                    break;
                case eFunctionId.kAggregateAverage:
                case eFunctionId.kSafeWeightedAverage:
                    result.m_value.m_intValue = sum / i_inputs.Count;
                    break;
                default:
                    result.m_value.m_intValue = sum;
                    break;
            }
            return result;
        }
    }
}
