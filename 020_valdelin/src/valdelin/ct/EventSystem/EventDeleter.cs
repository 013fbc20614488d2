/*
 * Contract for deleting a NotifierEvent, returning an integer result.
 */
namespace valdelin.ct.EventSystem	// valdelin.ct.EventSystem package
{
	public interface EventDeleter
				{
		int deleteEvent(	valdelin.ct.NotifierEvent	evt);
	};
};
