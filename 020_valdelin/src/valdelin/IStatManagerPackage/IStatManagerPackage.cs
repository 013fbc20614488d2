/*
 * Declares value structs for stat requests: StatFilter pairs a name with allowed values,
 * AggregatedStat names a stat by tag, source type and stat name with filters, AggregatedStatInfo
 * adds a stat type and two long indexes, and ResolvedStat pairs a tag with stat path strings.
 * Constructors only copy arguments, so filter and path arrays are shared with the caller.
 */
namespace valdelin.IStatManagerPackage
{
    public struct StatFilter
    {
        public string name;
        public string[] valueList;

        public StatFilter(string name, string[] valueList)
        {
            this.name = name;
            this.valueList = valueList;
        }
    }

    public struct AggregatedStat
    {
        public string tag;
        public string statSourceType;
        public string statName;
        public StatFilter[] filters;

        public AggregatedStat(string tag, string statSourceType, string statName, StatFilter[] filters)
        {
            this.tag = tag;
            this.statSourceType = statSourceType;
            this.statName = statName;
            this.filters = filters;
        }
    }

    public struct AggregatedStatInfo
    {
        public string tag;
        public string statSourceType;
        public string statName;
        public int statType;
        /// <summary>
        /// Stored as given; nothing here requires index to be at most indexLast.
        /// </summary>
        public long index;
        public long indexLast;
        public StatFilter[] filters;

        public AggregatedStatInfo(string tag, string statSourceType, string statName, int statType, long index, long indexLast, StatFilter[] filters)
        {
            this.tag = tag;
            this.statSourceType = statSourceType;
            this.statName = statName;
            this.statType = statType;
            this.index = index;
            this.indexLast = indexLast;
            this.filters = filters;
        }
    }

    public struct ResolvedStat
    {
        public string tag;
        public string[] statPaths;

        public ResolvedStat(string tag, string[] statPaths)
        {
            this.tag = tag;
            this.statPaths = statPaths;
        }
    }
}
