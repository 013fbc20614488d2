/*
 * Adds one validation rule to NodeTest: when stringVar equals one fixed phrase, an
 * invalid-property entry for stringVar is added to i_vInfo.
 */
namespace valdelin.tscs
{
using System;
using valdelin.ct;

public partial class NodeTest : NodeTestSkeleton
{
	protected override void Verifier(XProtocolObjectSkeleton.eValidateMode i_mode,
									 System.Collections.Hashtable i_context,
									 ValidationException i_vInfo)
	{
		if (String.Compare(stringVar, "Elvis needs planes") == 0)
		{
			AddPropertyInvalidEntry(i_vInfo, "stringVar", stringVar,
									"Everyone knows Elvis needs *Boats*");
		}
	}
}
}
