/*
 * Supplies the reserved MAC range held by the implementer.
 */
namespace valdelin.ct
{
	public interface IMacRangeHolder
	{
		ReservedMacRange GetMacRange();
	}
}
