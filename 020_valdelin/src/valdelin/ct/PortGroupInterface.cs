/*
 * Contract each layer's port group implements: prefix, name, port descriptions, supported cards
 * and plugins, stack base, and IP info maps gathered from leaf layers or all layers.
 */
using System.Collections;


namespace valdelin.ct
{
	// Implement generic interface for all layer
	public interface PortGroupInterface
	{
		string GetLayerPrefix();
		string GetPortGroupName();
		ArrayList GetPortDescriptions();
		Hashtable GetAllIpToIpInfoMapsFromLeafLayers(Hashtable i_context);
		Hashtable GetAllIpToIpInfoMapsFromAllLayers(Hashtable i_context);
		IList GetSupportedCards();
		IList GetSupportedPlugins();
		StackElementPlugin GetStackBase();
	}

}
