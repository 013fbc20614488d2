/*
 * Declares test scheduling states, numbered in sequence from 200.
 */
namespace TestScheduler {

	public enum TestSchedulingState {
		/// <summary>
		/// TS_ARMED is 201, so TS_ERROR ends at 207.
		/// </summary>
		TS_BASE = 200, TS_ARMED,
		TS_OVERDUE, TS_WAITING, TS_RUNNING,
		TS_STOPPED, TS_SUCCESS, TS_ERROR
	}

}
