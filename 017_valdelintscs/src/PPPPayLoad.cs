namespace valdelin.tscs
{
using valdelin;
using valdelin.ct;

/// <summary>
/// PPP payload whose checks are skipped entirely while enablePPP is false.
/// </summary>
public class PPPPayLoad : PPPPayLoadSkeleton	{

	///////////////////////////////////////////////////////////////////////////
	// Validate IP addresses along with PingGateway address    
	///////////////////////////////////////////////////////////////////////////
	protected override void Verifier(XProtocolObjectSkeleton.eValidateMode i_mode,
                                     System.Collections.Hashtable i_context,
                                     ValidationException i_vInfo)
	{
		////////////////////////////////////////
		// First check if PPP is Disabled, code gen does not support visibility of properties
		////////////////////////////////////////
		if (false == enablePPP)
		{
			return;
		}

		if(ip)
		{
			// IsValidAddress returns null for a valid address, so any non-null result is an error.
			if(valdelin.ct.Address.IpV4.IsValidAddress (localIPAddress) != null)
			{
				string inv_msg = "Value not a legal IPv4 address";
				AddPropertyInvalidEntry(i_vInfo, "localIPAddress", localIPAddress, inv_msg);
			}

		}
	}

}

}
