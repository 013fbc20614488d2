/*
 * Concrete stat-spec, aggregated-stat and chart-axis classes; only StatSpec adds code, building
 * tag strings and a field-by-field identity test.
 */
using System;
using valdelin.scs;
using valdelin.ct;

namespace valdelin.tscs
{
	#region Resource strings
	#endregion

	[Serializable]
	public class StatSpec:StatSpecSkeleton
	{
		/// <summary>
		/// With view "cpu" and caption "Load" this gives "vector/cpu/Load"; MatrixTag with index 2
		/// gives "matrix/cpu/Load/2".
		/// </summary>
		public string VectorTag(string i_viewName)
		{
			return "vector/" + i_viewName + "/" + caption;
		}

		public string MatrixTag(string i_viewName, int i_index)
		{
			return "matrix/" + i_viewName + "/" + caption + "/" + i_index.ToString();
		}

		public bool IsIdentical(StatSpec other)
		{
			if (this == other)
				return true;
			if (!statSourceType.Equals(other.statSourceType))
				return false;
			if (!statName.Equals(other.statName))
				return false;
			if (statType != other.statType)
				return false;
			if (aggregationType != other.aggregationType)
				return false;
			if (enumerated != other.enumerated)
				return false;
			// For statType 1, a range (indexLast above index) must match at both ends; otherwise
			// only index is compared.
			if (statType == 1)
			{
				if (indexLast > index)
				{
					if (index != other.index || indexLast != other.indexLast)
						return false;
				}
				else if (index != other.index)
					return false;
			}
			return true;
		}
	}

	[Serializable]
	public class AggregatedStat:AggregatedStatSkeleton
	{
	}

	[Serializable]
	public class ChartAxis : ChartAxisSkeleton
	{
	}

	[Serializable]
	public class ChartXAxis : ChartXAxisSkeleton
	{
	}

	[Serializable]
	public class ChartYAxis : ChartYAxisSkeleton
	{
	}
}
