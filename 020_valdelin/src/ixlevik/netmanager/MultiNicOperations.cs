using System;
using System.Runtime.CompilerServices;

namespace ixlevik.netmanager
{
	using System;
	
	/// <summary>
	/// NIC operations are addressed through the stNic and stNicAddress types.
	/// </summary>
	public interface MultiNicOperations
	{
		// A port address is eiter a port or a card - a_port.a_cardId
		// and a_port.a_portId depending on the option set
		// stNic a_nics is returned in the out order.
		// 		
		// returns nic vector	
		void GetNicVector(stPortAddress a_port, out MultiNicPackage.stNic[] a_nics);

		/// <summary>
		/// Returns a SyncObject, so the reset is tracked asynchronously, as on
		/// ConfigChassisOperations.
		/// </summary>
		SyncObject SetFactoryDefaults(MultiNicPackage.stNicAddress[] a_nics, string a_client);

		// Method is called with parameters. This method resets 
		// configuration data. This method will not overwrite or trigger any
		// API calls to multi nic server.
		// Definition of API's and their purpose clear configuration data:
		// ConfigurePhysicalConsolidatedL1Queue - keeps all the settings 
		// made to the L2 config. 		
		// ConfigurePhysicalConsolidatedL2Queue - keeps all the settings 
		// made to the L1 config.
		// ConfigurePhysical - keeps all the settings 
		// made to the L2 config. Memory options and Multiplier are set back
		// to the default.
		//
		// Daemon itself does not - ever reset the config data.
		void ConfigurePhysical(MultiNicPackage.stNicAddress[] a_ports, string a_xml, string a_client);

		// Destructor	 	
		void Destroy();
	}
}
