/*
 * Adds group-level operations on the skeleton's caption and statFilterList, delegating each
 * per-filter step to StatFilter: the aggregated filter array, caption composition, lookup by name
 * and comparison of two groups.
 */
using System;
using System.Collections;
using valdelin.IStatManagerPackage;

namespace valdelin.tscs
{
	/// <summary>
	/// Group of filter that may be applied to the statistic
	/// </summary>
	public class StatFilterGroup: StatFilterGroupSkeleton
	{
		/// <summary>
		/// Element i is filled in place through ref, so the array keeps statFilterList order, and
		/// an empty list yields an empty array.
		/// </summary>
		public valdelin.IStatManagerPackage.StatFilter[] GetAggregatedStatFilters()
		{
			valdelin.IStatManagerPackage.StatFilter[] aggregatedStatFilters =
				new valdelin.IStatManagerPackage.StatFilter[statFilterList.Count];
			for (int i = 0; i < statFilterList.Count; i++)
			{
				valdelin.tscs.StatFilter statFilter = statFilterList[i];
				statFilter.GetAggregatedStatFilter(ref aggregatedStatFilters[i]);
			}
			return aggregatedStatFilters;
		}
        /// <summary>
        /// Composes only when caption is empty, joining per-filter captions with "/", e.g.
        /// "ports-1.1.1/networks..". The result is stored through the caption setter, firing its
        /// change events, so later calls return the stored text; "*" is stored when nothing was
        /// produced.
        /// </summary>
        public string BuildCaption()
        {
            if (caption.Equals(String.Empty))
            {
                for (int i = 0; i < statFilterList.Count; i++)
                {
                    valdelin.tscs.StatFilter statFilter = statFilterList[i];

                    //Use the caption that may have been specified on a
                    //per stat filter basis.
                    string filterCaption = statFilter.BuildCaption();
                    if (caption.Equals(String.Empty))
                    {
                        caption = filterCaption;
                    }
                    else
                    {
                        caption = caption + "/" + filterCaption;
                    }
                }
            }
            if (caption.Equals(String.Empty))
            {
                caption = "*";
            }
            return caption;
        }

        /// <summary>
        /// For every string in i_nodes and every filter, the value is appended when that filter
        /// does not find it, so a value rejected by two filters appears twice. A non-string element
        /// throws InvalidCastException in the foreach, and an empty filter list ends with "*".
        /// </summary>
        public string BuildCaption(ArrayList i_nodes)
        {
            if (caption.Equals(String.Empty))
            {
                foreach (string u_value in i_nodes)
                {
                    for (int i = 0; i < statFilterList.Count; i++)
                    {
                        valdelin.tscs.StatFilter statFilter = statFilterList[i];
                        //Use the caption that may have been specified on a
                        //per stat filter basis.
                        if (!statFilter.FindValue(u_value))
                        {
                            if (caption.Equals(String.Empty))
                            {
                                caption = u_value;
                            }
                            else
                            {
                                caption = caption + "/" + u_value;
                            }
                        }
                    }
                }
            }
            if (caption.Equals(String.Empty))
            {
                caption = "*";
            }
            return caption;
        }
        /// <summary>
        /// Linear scan with exact ordinal name comparison: the first filter with the name wins, and
        /// null is returned when none matches.
        /// </summary>
        public valdelin.tscs.StatFilter FindFilter(string i_name)
        {
            for (int i = 0; i < statFilterList.Count; i++)
            {
                valdelin.tscs.StatFilter statFilter = statFilterList[i];
                if (statFilter.name.Equals(i_name))
                {
                    return statFilter;
                }
            }
            return null;
        }
        /// <summary>
        /// Filter order is ignored: the counts must match, and each of other's filters must find a
        /// same-named filter here that IsIdentical accepts. With duplicate names, FindFilter always
        /// returns the first one.
        /// </summary>
        public bool IsIdentical(StatFilterGroup other)
        {
            if (this == other)
            {
                return true;
            }
            int count = statFilterList.Count;
            int other_count = other.statFilterList.Count;
            if (count == other_count)
            {
                for (int i = 0; i < other_count; i++)
                {
                    valdelin.tscs.StatFilter other_statFilter = other.statFilterList[i];
                    valdelin.tscs.StatFilter statFilter = FindFilter(other_statFilter.name);
                    if (statFilter == null || !statFilter.IsIdentical(other_statFilter))
                    {
                        return false;
                    }
                }
                return true;
             }
            return false;
        }
    }
}
