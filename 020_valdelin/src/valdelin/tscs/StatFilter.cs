/*
 * Adds helpers over a filter's name and valueList: copying them into the
 * IStatManagerPackage.StatFilter form, building a short caption, matching strings against them and
 * comparing two filters. StatFilterGroup calls each of these per filter.
 */
using System;
using valdelin.IStatManagerPackage;
using valdelin.tscs;

namespace valdelin.tscs
{
	/// <summary>
	/// Topmost stat filter class
	/// </summary>
	public class StatFilter: StatFilterSkeleton
	{
		/// <summary>
		/// Passed by ref so StatFilterGroup can fill an array element in place. A new array sized
		/// to valueList.Count is filled in order; an empty list yields an empty array.
		/// </summary>
		public void GetAggregatedStatFilter(ref valdelin.IStatManagerPackage.StatFilter i_statFilter)
		{
			i_statFilter.name = name;
			i_statFilter.valueList = new string[valueList.Count];
			for (int f = 0; f < valueList.Count; f++)
				i_statFilter.valueList[f] = valueList[f];
		}
        /// <summary>
        /// With two or more values the result is name plus "..", e.g. "ports.."; with one value it
        /// is "ports-1.1.1", or "1.1.1*" when name is empty; with no values it is just the name,
        /// which may be empty.
        /// </summary>
        public string BuildCaption()
        {
            //Figure the captionChecked per stat filter and merge those to
            //build the caption for the entire group. The group could be
            //in programatically generated which does not have a caption
            //filled in a priori.

            string caption = name;
            if (valueList.Count > 1)
            {
                caption += "..";
            }
            else if (valueList.Count > 0)
            {
                if (caption.Equals(String.Empty))
                {
                    caption = valueList[0] + "*";
                }
                else
                {
                    caption = caption + "-" + valueList[0];
                }
            }
            return caption;
        }

        /// <summary>
        /// An empty name makes StartsWith true for any input. Otherwise this is a substring test
        /// against each value, so "1.1" matches "1.1.1".
        /// </summary>
        public bool FindValue(string i_value)
        {
            if (i_value.StartsWith(name))
            {
                return true;
            }

            for (int i = 0; i < valueList.Count; i++)
            {
                string j_value = valueList[i];
                if (j_value.IndexOf(i_value) != -1)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// String.Equals is exact and ordinal; the scan stops at the first match.
        /// </summary>
        public bool FindFilterValue(string i_value)
        {
            for (int i = 0; i < valueList.Count; i++)
            {
                string j_value = valueList[i];
                if (j_value.Equals(i_value))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Value order is ignored and only membership is checked, so this [a,b] and other [a,a]
        /// count as identical. A null other throws at other.name.
        /// </summary>
        public bool IsIdentical(StatFilter other)
        {
            if (this == other)
            {
                return true;
            }
            if (name.Equals(other.name))
            {
                int count = valueList.Count;
                int other_count = other.valueList.Count;
                if (count == other_count)
                {
                    for (int i = 0; i < other_count; i++)
                    {
                        string j_value = other.valueList[i];
                        bool found = FindFilterValue(j_value);
                        if (!found)
                        {
                            return false;
                        }
                    }
                    return true;
                }
             }
            return false;
        }
    }
}
