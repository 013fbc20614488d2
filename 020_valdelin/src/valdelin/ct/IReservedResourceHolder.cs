/*
 * Expands a holder into an ArrayList of its reserved resources.
 */
using System.Collections;

namespace valdelin.ct
{
	public interface IReservedResourceHolder
	{
		ArrayList ExpandToReservedResourceList();
	}
}
