namespace TestScheduler
{
	// enumerator defined for types of recurrences 
	public enum RecurrencePattern
	{
		/// <summary>
		/// No explicit values are given, so members number 0, 1, 2 in declaration order.
		/// </summary>
		OneTimeOnly,
		Daily,
		Weekly
	}

	// enumeration of the ways a recurrence can end
	public enum EndOfRecurrence
	{
		RecurrenceDoesntEnd,
		EndAfterFixedCompletions,
		EndOnFixedDate
	}
}
