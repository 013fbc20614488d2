/*
 * Semaphore ownership states with explicit values; Invalid is zero and so is the default.
 */
namespace valdelin.ct
{
	public enum SemaphoreState
	{
		Invalid = 0,
		Unowned = 1,
		Owned = 2
	}
}
