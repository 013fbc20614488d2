/*
 * Reports an interface range as a first interface id and a count.
 */
namespace valdelin.ct
{
	public interface IInterfaceRangeHolder
	{
		int GetFirstInterfaceID();
		int GetInterfaceRangeCount();
	}
}
