/*
 * Stat aggregation modes, from sum, extremes and averages to rates and run-state aggregation, plus
 * default-or-array stat type.
 */
using valdelin.ct;

namespace valdelin.IStatSpecPackage
{
    #pragma warning disable 108
	public enum eAggregationType
	{			
		kSum,		
		kMax,		
		kMin,		
		kAverage,		
		kWeightedAverage,		
		kRate,		
		kMaxRate,		
		kMinRate,		
		kAverageRate,		
		kNone,		
		kRunStateAgg,		
		kRunStateAggIgnoreRamp,	
	}

	public enum eStatType
	{			
		kDefault,		
		kArray,
	}
    #pragma warning restore 108
}
