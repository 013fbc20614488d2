using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace valdelin.tscs
{
	using valdelin.ct;
	using Address = valdelin.ct.Address;


	public class EmulatedRouterPlugin : EmulatedRouterPluginSkeleton
	{
		private const int kFreeIdBase = 1;

		class IpInfoER : IpInfo
		{
			public ReservedRange			reservedRange;
			public ReservedRange			reservedVlanRange;
		}

		protected class ReservedUnconnectedRange : ReservedInterfaceRange
		{
			public ReservedUnconnectedRange()
			{}

			public ReservedUnconnectedRange(ReservedUnconnectedRange i_unconnRange) :
				this(i_unconnRange.firstInterfaceId, i_unconnRange.count)
			{}

			public ReservedUnconnectedRange(int i_firstInterfaceId, int i_count) :
				base(i_firstInterfaceId, i_count)
			{
				firstInterfaceId				= i_firstInterfaceId;
			}
		}
		private ulong			m_reservedIdListSerialNumber;
		private ulong			m_currentFreeId			= kFreeIdBase;
		
		// Used as a temp object whenever an attempt is made to get ipType value from an empty IpRange list, 
		// or to get vlan from an empty range.
		private VlanProxy	m_vlanProxy					= null;
		private IpV4V6Range	m_dummyIpRange				= null;
		private Vlan		m_dummyVlan					= null;

		public EmulatedRouterPlugin()
		{
			m_vlanProxy				= new VlanProxy(this);
			m_dummyIpRange			= new IpV4V6Range();
			m_dummyVlan				= new Vlan();
			m_reservedIdListSerialNumber		= 0;
			this.im_ResetResourceAllocation();
		}

		override public void Dispose()
		{
			// This is guarded by m_disposed, so a second Dispose does not dispose the proxies
			// again.
			if (!m_disposed)
			{
				base.Dispose();
				m_vlanProxy.Dispose();
				m_dummyIpRange.Dispose();
				m_dummyVlan.Dispose();
				
				m_vlanProxy			= null;
				m_dummyIpRange		= null;
				m_dummyVlan			= null;
			}
		}

		/// <summary>
		///	Getter for ipType property
		/// </summary>
		/// <returns></returns>
		[System.Obsolete("IpV4V6Range list must be used instead. Represents ipType of the first element in IpV4V6Range list", false)]
		[SerializableProperty] public override string ipType
		{	
			get
			{
				return GetSingleIpRange(false).ipType;
			}
		
			set
			{
				GetSingleIpRange(true).ipType = value;
			}
		}

		/// <summary>
		///	Getter for ipAddress property
		/// </summary>
		/// <returns></returns>
		[System.Obsolete("IpV4V6Range list must be used instead. Represents ipAddress of the first element in IpV4V6Range list", false)]
		[SerializableProperty] public override string ipAddress
		{	
			get
			{
				return GetSingleIpRange(false).ipAddress;
			}
		
			set
			{
				GetSingleIpRange(true).ipAddress = value;
			}
		}

		/// <summary>
		///	Getter for incrementBy property
		/// </summary>
		/// <returns></returns>
		[System.Obsolete("IpV4V6Range list must be used instead. Represents incrementBy of the first element in IpV4V6Range list", false)]
		[SerializableProperty] public override string incrementBy
		{	
			get
			{
				return GetSingleIpRange(false).incrementBy;
			}
		
			set
			{
				GetSingleIpRange(true).incrementBy = value;
			}
		}

		/// <summary>
		///	Getter for gatewayAddress property
		/// </summary>
		/// <returns></returns>
		[System.Obsolete("IpV4V6Range list must be used instead. Represents gatewayAddress of the first element in IpV4V6Range list", false)]
		[SerializableProperty] public override string gatewayAddress
		{	
			get
			{
				return GetSingleIpRange(false).gatewayAddress;
			}
		
			set
			{
				GetSingleIpRange(true).gatewayAddress = value;
			}
		}

		/// <summary>
		///	Getter for prefix property
		/// </summary>
		/// <returns></returns>
		[System.Obsolete("IpV4V6Range list must be used instead. Represents prefix of the first element in IpV4V6Range list", false)]
		[SerializableProperty] public override long prefix
		{	
			get
			{
				return GetSingleIpRange(false).prefix;
			}
		
			set
			{
				GetSingleIpRange(true).prefix = value;
			}
		}
		/// <summary>
		///	Getter for vlan property
		/// </summary>
		/// <returns></returns>
		[System.Obsolete("IpV4V6Range list must be used instead. Represents vlan of the first element in IpV4V6Range list", false)]
		[SerializableProperty] public override Vlan vlan
		{	
			get
			{
				return m_vlanProxy; 
			}
		}

		internal Vlan GetSingleVlan(bool i_set)
		{
			// When rangeList is empty and i_set is false, the shared dummy object is returned.
			// Reads then give its defaults, and no range is added.
			Vlan range = m_dummyVlan;
			if (i_set && rangeList.Count == 0)
			{
				rangeList.Insert(0, new IpV4V6Range());
			}

			if (rangeList.Count != 0)
			{
				range = (rangeList[0]).RedirectedVlan;
			}
			return range;
		}

		internal IpV4V6Range GetSingleIpRange(bool i_set)
		{
			IpV4V6Range range = m_dummyIpRange;
			// Setters create the first range when rangeList is empty, so the obsolete single-range
			// properties always write into rangeList[0].
			if (i_set && rangeList.Count == 0)
			{
				rangeList.Insert(0, new IpV4V6Range());
			}

			if (rangeList.Count != 0)
			{
				range = rangeList[0];
			}
			return range;
		}

		
		private void verifyRangeNames(ValidationException i_vInfo)
		{
			Hashtable nameHash		= new Hashtable();
			string defaultName = ((valdelin.scs.SchemaString) scs.Schema.GetMetaSchema("IpV4V6Range.name")).Default;

			for(int x=0; x < rangeList.Count; x++)
			{
				IpV4V6Range ipR		= rangeList[x];
				// Ranges that still have the schema's default name may repeat. Only explicitly
				// named ranges must be unique.
				if (nameHash.ContainsKey(ipR.name) && ipR.name != defaultName) 
				{
					i_vInfo.Add("", @"Valdelin.DuplicateRangeName", "IP", ipR.name);					
				}
				else
				{
					nameHash[ipR.name]	= 0;
				}
			}
		}

		protected void verifyAtmEncapsulations(ValidationException i_vInfo)
		{
			foreach(IpV4V6Range range in rangeList)
			{
				if (range.atmRange != null)
				{
					switch (range.ipType)
					{
						case "IPv4":
						{
							// Ensure that IPv4 ranges are not used with inappropriate ATM encapsulations
							if (range.atmRange.encapsulation == "4" ||
								range.atmRange.encapsulation == "9" || 
								range.atmRange.encapsulation == "10")
							{
								AddPropertyInvalidEntry(i_vInfo, "AtmRange encapsulation", AtmRange.GetEncapsulationName(range.atmRange.encapsulation), 
									"IPv4 range cannot use an ATM range with this type of encapsulation");
							}
							break;
						}
						case "IPv6":
						{
							// Ensure that IPv6 ranges are not used with inappropriate ATM encapsulations
							if (range.atmRange.encapsulation == "1" ||
								range.atmRange.encapsulation == "9" || 
								range.atmRange.encapsulation == "10")
							{
								AddPropertyInvalidEntry(i_vInfo, "AtmRange encapsulation", AtmRange.GetEncapsulationName(range.atmRange.encapsulation), 
									"IPv6 range cannot use an ATM range with this type of encapsulation");
							}
							break;
						}
						default:
						{
							// Do nothing
							break;
						}
					}
				}
			}
		}

		protected override void Verifier(eValidateMode i_mode, System.Collections.Hashtable i_context, ValidationException i_vInfo)
		{
			base.Verifier(i_mode, i_context, i_vInfo);

			// Verify that all range names are unique
			verifyRangeNames(i_vInfo);

			// Verify that the correct ATM encapsulations are used only with IPV4 and IPV6 ranges
			verifyAtmEncapsulations(i_vInfo);

			IpV4V6Range onlyEnabledRange;
			PortGroup		pg;
			// In case of exactly one address range (UI will not be able to specify - the value will be taken from PortGroup)
			if (rangeList.Count == 1)
			{
				onlyEnabledRange	= getEnabledRange(0);
				pg					= (PortGroup)	getPortGroupInterface()	;
				if (pg != null)
				{
					long ports		= pg.GetPortDescriptions(internalStackElementId).Count;
					if (onlyEnabledRange != null && onlyEnabledRange.count < ports)
					{
						onlyEnabledRange.count = ports;
					}
				}
			}

			long ipCount		= 0;
			IpV4V6Range enabledRange;
			for(int i=0; i < rangeList.Count; i++)
			{
				enabledRange					= getEnabledRange(i);
				if (enabledRange != null)
				{
					ipCount					+= enabledRange.count;
				}

			}
			int pCount							= 0;
			PortGroup pg1						= (PortGroup)	getPortGroupInterface()	;
			if (pg1 != null)
			{
				pCount							= pg1.GetPortDescriptions(internalStackElementId).Count;
			}
			// Disabled ranges add nothing. The enabled counts together must cover every port in
			// the group.
			if (ipCount < pCount)
			{
				System.String i_errorMessage		= string.Format("There are not enough addresses ({0}) to cover all ports (no_ports = {1})", ipCount, pCount);
				this.AddPropertyInvalidEntry(i_vInfo, typeName, ipCount, i_errorMessage);
			}

			return;
		}

		public override string	pluginType
		{
			get { return("EmulatedRouterPlugin"); }
		}

		private void				duplicateAddressError(System.String i_address)
		{
			ValidationException vInfo				= new ValidationException();
			this.AddPropertyInvalidEntry(vInfo, "address within range", i_address, "Duplicate address is present in this plugin");
			throw(vInfo);
		}

		/// <summary>
		///	Reserve some Ids in the downstream load stream. The <code>ancestorPlugin</code> should stream 
		///	ids in sequence starting at the provided <code>provideIdsContext.startingId</code> until <code>provideIdsContext.count</code>
		///	ids have been delivered. <code>provideIdsContext.runId</code> is the id associated with the current run.
		/// </summary>
		/// <param name="i_context">context</param>
		/// <param name="i_runSerialNumber">run serial number</param>
		/// <param name="i_numberOfReservations">number of reservations</param>
		/// <returns></returns>
		public override ReservedRange im_ReserveRange(System.Collections.Hashtable i_context, ulong i_runSerialNumber, ulong i_numberOfReservations, RangeRequest i_rangeRequest)
		{
			Assert.Verify(i_runSerialNumber == (ulong)i_context["RunSerialNumber"], @"ReserveInterfaceIds: Run Serial Number Mismatch");

			// Ids are handed out sequentially from m_currentFreeId, starting at kFreeIdBase. They
			// are only reset by im_ResetInterfaceIds, which TestDeconfigure reaches. The casts to
			// int assume the id and count fit in 32 bits.
			ReservedUnconnectedRange result	= new ReservedUnconnectedRange((int)m_currentFreeId, (int)i_numberOfReservations);
			m_currentFreeId					+= i_numberOfReservations;
			return result;
		}

		/// <summary>
		///	Reset provideInterfaceIds to free state
		/// </summary>
		protected void			im_ResetInterfaceIds()
		{
			m_currentFreeId			= kFreeIdBase;
		}

		private long			getTotalReservedInterfaceRanges()
		{
			long ipCount					= 0;
			for(int i=0; i < rangeList.Count; i++)
			{
				IpV4V6Range range			= getEnabledRange(i);
				if (range != null && range.reservedInterfaceRange != null)
				{
					ipCount					+= range.reservedInterfaceRange.count;
				}
			}
			return ipCount;
		}

		private void			checkReservedIds(System.Collections.Hashtable i_context)
		{
			StackElementPlugin parent		= this.ancestorPlugin();

			Assert.Verify(parent != null, @"Plugin has no base");
			ulong runSerialNumber			= (ulong) i_context["RunSerialNumber"];
			PortGroup pg					= (PortGroup) i_context["PortGroup"];
			long portCount					= pg.GetPortDescriptions(internalStackElementId).Count;

			////////////////////////////////////////////////////////
			// Workaround for single range which is not initialized
			IpV4V6Range onlyEnabledRange;
			// In case of exactly one address range (UI will not be able to specify - the value will be taken from PortGroup)
			if (rangeList.Count == 1)
			{
				onlyEnabledRange			= getEnabledRange(0);
				if (onlyEnabledRange != null && onlyEnabledRange.count < portCount)
				{
					onlyEnabledRange.count = portCount;
				}
			}

			long totalReservedRangeCount	=  getTotalReservedInterfaceRanges();
			// Reallocation happens on a new run, or when the reserved total no longer equals the
			// port count. Otherwise the ranges keep the ids reserved earlier in this run.
			if (runSerialNumber != m_reservedIdListSerialNumber || portCount != totalReservedRangeCount) // Allocation is required
			{
				long rangeCountShortfall	= portCount; 

				// Allocation within ranges
				for(int i=0; i < rangeList.Count; i++)
				{
					IpV4V6Range range			= getEnabledRange(i);
					long allocatedCount			= 0;
					if (range != null)
					{
						// Ports are spread over the enabled ranges in list order, and each range
						// takes up to its count. For example, with 5 ports and ranges of count 3
						// and 4, the first range gets 3 and the second gets 2. Later ranges are
						// left with their previous reservation once the shortfall reaches 0.
						if (rangeCountShortfall > range.count)
						{
							allocatedCount			= range.count;	
							rangeCountShortfall		-= range.count;
						}
						else
						{
							allocatedCount			= rangeCountShortfall;
							rangeCountShortfall		= 0;
						}
						RangeRequest rangeRequest	= pg.stack.CreateRangeRequest(range);
						range.reservedInterfaceRange =	
							parent.im_ReserveRange(i_context, runSerialNumber, (ulong)allocatedCount, rangeRequest);

						if (range.vlanRange != null && range.vlanRange.enable)
						{
							// The VLAN range is reserved for the full range.count, not for the
							// allocatedCount. Because of this, VLAN sub-ranges can be indexed by
							// the same i used in expandRange.
							range.reservedVlanRange	= parent.im_ReserveVlanRange(i_context, runSerialNumber, range.count, range.vlanRange);
						}

						if (rangeCountShortfall == 0)
						{
							break;
						}
					}
				}
				m_reservedIdListSerialNumber	= runSerialNumber;
			}
		}

		public override ReservedRange im_ReserveVlanRange(System.Collections.Hashtable i_context, 
			ulong i_runSerialNumber, long i_numberOfReservations, VlanIdRange i_vlanRange)
		{
			// Emulated Router should not stack on top of plugins that need VLAN Ids. In future, if we decide to stack
			// EmulatedRouterPlugins on top of BGP, this assertion will need to be changed.
			Assert.Verify(false, @"VLANs cannot be created by plugins stacked over Emulated Router." + "\r\n" + 
				"Please disable VLAN ranges used by these plugins.");
			// Reached only if the assert above does not throw.
			return null;
		}

		public System.Collections.Hashtable im_GetInterfaceToPortDescMap(System.Collections.Hashtable i_context)
		{
			System.Collections.Hashtable result				= new System.Collections.Hashtable();
			System.Collections.Hashtable address2ipInfo		= this.im_GetInterfaceToAddressMap(i_context); 
			
			System.Collections.IDictionaryEnumerator en		= address2ipInfo.GetEnumerator();
			while (en.MoveNext())
			{
				IpInfo ipInfo				= (IpInfo) en.Value;
				result[ipInfo.portDescription] = ipInfo;
			}
			return result;
		}

	
			
		/// <summary>
		///	Translates a range into IP Address: interface info mapping, which is stored in a hashtable i_map
		/// </summary>
		private void				expandRangeIpV4(System.Collections.Hashtable i_context, System.Collections.Hashtable i_map, 
			int i_rangeList_x, IpV4V6Range i_range, ReservedRange i_reservedRange)
		{
			long allocCount				= this.getTotalReservedInterfaceRanges();
			PortGroup pg				= (PortGroup) i_context["PortGroup"];
			ReservedVlanRange resVlanR	= i_range.reservedVlanRange as ReservedVlanRange;

			// Only as many addresses as both the range and its reservation allow are generated. A
			// range that got fewer ids than its count, because later ports were already covered,
			// yields fewer addresses.
			long count					= System.Math.Min(i_range.count, i_reservedRange.count);
			
			// Multiplication of long by int can't be done directly, extra clutch required
			BigInteger currentAddress	= Address.IpV4.AddressToNumber(Address.IpV4.StripSlashMask(i_range.ipAddress));
			BigInteger incAddress		= Address.IpV4.AddressToNumber(i_range.incrementBy);
			trace("--- expand range");
			for (int i = 0; i < count; i++)
			{
				string stringAddress	= Address.IpV4.NumberToAddress(currentAddress);

				ReservedRange resultRange	= i_reservedRange.CreateSubRange(i, 1);
				ArrayList ids				= resultRange.Expand();
				ReservedResource id			= (ReservedResource) ids[0];
				
				IpInfoER ipInfoER							= new IpInfoER();
				ipInfoER.reservedRange						= resultRange;
				ipInfoER.rangeId							= i_rangeList_x;
				ipInfoER.interfaceId						= id.interfaceId.ToString();
				ipInfoER.mac								= id.mac;
				ipInfoER.prefix								= i_range.prefix.ToString();
				ipInfoER.isConnectedInterface				= true;
				ipInfoER.allocationMechanism				= PortGroupSkeleton.eIpAllocationMechanism.kStatic;
				ipInfoER.peerIp								= System.String.Empty;
				ipInfoER.pluginType							= PortGroupSkeleton.ePluginType.kIp;
				ipInfoER.protocol							= PortGroupSkeleton.eProtocol.kIpv4;
				if (resVlanR != null)
				{
					ipInfoER.vlanInfo							= resVlanR.GetVlanInfo(i);
					ipInfoER.reservedVlanRange					= resVlanR.CreateSubRange(i, 1);
				}

				// Check unique flag
				if (i_map.ContainsKey(stringAddress) == true)
				{
					duplicateAddressError(stringAddress);
				}
				
				i_map[stringAddress]				= ipInfoER;
				currentAddress						+= incAddress;
			} // end: for count
		}

		private void				expandRangeIpV6(System.Collections.Hashtable i_context, System.Collections.Hashtable i_map, 
			int i_rangeList_x, IpV4V6Range i_range, ReservedRange i_reservedRange)
		{
			long allocCount				= this.getTotalReservedInterfaceRanges();
			PortGroup pg				= (PortGroup) i_context["PortGroup"];
			ReservedVlanRange resVlanR	= i_range.reservedVlanRange as ReservedVlanRange;

			long count					= System.Math.Min(i_range.count, i_reservedRange.count);
			
			// Multiplication of long by int can't be done directly, extra clutch required
			// IxOS does not like 8fe0:0:2::,x that is why StripSlashMask must be used here.
			BigInteger currentAddress	= Address.IpV6.AddressToNumber(Address.IpV4.StripSlashMask(i_range.ipAddress));
			BigInteger incAddress	= Address.IpV6.AddressToNumber(i_range.incrementBy);
			trace("--- expand range");
			for (int i = 0; i < count; i++)
			{
				string stringAddress	= Address.IpV6.NumberToAddress(currentAddress);

				ReservedRange resultRange	= i_reservedRange.CreateSubRange(i, 1);
				ArrayList ids				= resultRange.Expand();
				ReservedResource id			= (ReservedResource) ids[0];
				
				IpInfoER ipInfoER				= new IpInfoER();
				ipInfoER.reservedRange			= resultRange;
				ipInfoER.rangeId				= i_rangeList_x;
				ipInfoER.interfaceId				= id.interfaceId.ToString();
				ipInfoER.mac					= id.mac;
				ipInfoER.prefix					= i_range.prefix.ToString();
				ipInfoER.isConnectedInterface	= true;
				ipInfoER.allocationMechanism	= PortGroupSkeleton.eIpAllocationMechanism.kStatic;
				ipInfoER.peerIp					= System.String.Empty;
				ipInfoER.pluginType				= PortGroupSkeleton.ePluginType.kIp;
				ipInfoER.protocol				= PortGroupSkeleton.eProtocol.kIpv6;
				if (resVlanR != null)
				{
					ipInfoER.vlanInfo				= resVlanR.GetVlanInfo(i);
					ipInfoER.reservedVlanRange		= resVlanR.CreateSubRange(i, 1);
				}
				
				// Check unique flag
				if (i_map.ContainsKey(stringAddress) == true)
				{
					duplicateAddressError(stringAddress);
				}
				
				i_map[stringAddress]	= ipInfoER;
				currentAddress			+= incAddress;
			} // end: for count
		}

				
		private void				expandRange(System.Collections.Hashtable i_context, System.Collections.Hashtable i_map, int i_rangeList_x, 
			IpV4V6Range i_range, ReservedRange i_reservedRange)
		{
			switch (i_range.ipType)
			{
				case "IPv4":
				{
					expandRangeIpV4(i_context, i_map, i_rangeList_x, i_range, i_reservedRange);
					break;
				}
				case "IPv6":
				{
					expandRangeIpV6(i_context, i_map, i_rangeList_x, i_range, i_reservedRange);
					break;
				}
				default:
				{
					// Cannot issue Assert here because we need to log all errors. Validity already checked in textConfigure
					break;
				}
			}
		}

		/// <summary>
		///	used by IxOS; can be used by IxExplorer too in future; returns an integer number for Appendix B of IxExplorer's user guide
		/// </summary>
		public override int		GetIpCount(System.Collections.Hashtable i_context)
		{
			PortGroup pg	= (PortGroup)i_context["PortGroup"];
			return(pg.GetPortDescriptions().Count);
		}

		/// <summary>
		///	im_GetInterfaceToAddressMap - translates load structures into a map of interface addresses 
		///	(and all related info) for the device, including roll-over of range counts etc
		///	No network communications with Chassis
		/// </summary>
		/// <returns>map &lt; interfaceAsString &gt; = IpInfo object</returns>
		public override System.Collections.Hashtable im_GetInterfaceToAddressMap(System.Collections.Hashtable i_context)
		{
			System.Collections.Hashtable result		=	new System.Collections.Hashtable();

			checkReservedIds(i_context);

			int idCount							= 0;
			// Total ids actually reserved, which can be less than the sum of the range counts.
			for(int i=0; i < rangeList.Count; i++)
			{
				IpV4V6Range range			= getEnabledRange(i);
				if (range != null)
				{
					if (range.reservedInterfaceRange != null)
					{
						idCount					+= range.reservedInterfaceRange.count;
					} 
				}
			}

			long totalInterfaces				= 0;
			for(int i=0; i < rangeList.Count; i++)
			{
				// Expansion stops once the interfaces generated reach the reserved total.
				// totalInterfaces adds range.count, not the number of addresses produced, so it
				// can overshoot.
				if (totalInterfaces >= idCount)
				{
					break;
				}
				IpV4V6Range range				= getEnabledRange(i);
				if (range != null)
				{
					expandRange(i_context, result, i, range, range.reservedInterfaceRange);
					totalInterfaces				+= range.count;
				}
			}
			// Gives each generated interface a port. associateDestinations asserts that there is
			// exactly one interface per port.
			associateDestinations(i_context, result);
			return result;
		}

		/// <summary>
		///	im_GetReservedRanges - retrieves set of reserved ranges for ethernet based on parameter set in the downloads tructure
		/// </summary>
		protected override ArrayList getReservedRanges(System.Collections.Hashtable i_context)
		{
			System.Collections.ArrayList result	=  new System.Collections.ArrayList();
			checkReservedIds(i_context);

			for(int i=0; i < rangeList.Count; i++)
			{
				IpV4V6Range range				= getEnabledRange(i);
				if (range != null)
				{
					result.Add(range.reservedInterfaceRange);
				}

			}
			return result;
		}

		private struct Route
		{
			public PortDescription pDesc;
			public string fromAddress;
			public string gatewayAddress;
			public long mss;
		};

		private class GatewayRouteBatch 
		{
			public void ClearRoutes()
			{
				m_routes.Clear();
			}

			public void AddRoute(PortDescription i_pDesc, string i_fromAddress, string i_gatewayAddress, long i_mss)
			{
				Route route		= new Route();
				route.pDesc		= i_pDesc;
				route.fromAddress	= i_fromAddress;
				route.gatewayAddress	= i_gatewayAddress;
				route.mss		= i_mss;
				m_routes.Add(route);
			}

			public void ApplyRoutes()
			{
				foreach (Route route in m_routes)
				{
					EmulatedRouterPlugin.GatewayRouteBatch.ApplyRoute(route);
				}
				this.ClearRoutes();
			}

			private static void ApplyRoute(Route i_route)
			{
				string invalid;
				string fromAddress = i_route.fromAddress;
				string gwAddress = i_route.gatewayAddress;

				invalid = Address.IpV6.IsValidAddress(fromAddress);
				Assert.Verify(invalid == null, @"The 'from' address is invalid. " + invalid);
				invalid = Address.IpV6.IsValidAddress(gwAddress);
				Assert.Verify(invalid == null, @"The gateway address is invalid. " + invalid);

				// A gateway that parses to zero means "no gateway", so no route is sent. This
				// matches the "::0" placeholder that TestConfigure puts into the ipv6-add-address
				// directive.
				BigInteger checkGwAddressEqualsToZero = Address.IpV6.AddressToNumber(gwAddress);

				if (checkGwAddressEqualsToZero == 0)
				{
					return;
				}

				fromAddress				= Address.IpV6.Expand(fromAddress, "");

				// If the grep does not get the result in the first line, the address is not fully qualified.
				fromAddress				= fromAddress.ToUpper();
				// Builds the shell script that adds the IPv6 default route. The interface name is
				// taken from column 6 of the first /proc/net/if_inet6 row matching the 'from'
				// address. That file lists addresses as 32 hex digits with no colons, so the
				// address was expanded first. Without the expansion, a compressed address would
				// never match, and $dev44 would stay empty.
				string cmd				= $@"dev44=`grep -i '{fromAddress}' /proc/net/if_inet6 |
                    head -n 1 | tr -s '\t ' '\t' | cut -f 6`;
                    cmd44='ip -6 route add default via {gwAddress} dev '$dev44' metric 64 advmss {i_route.mss}';
					PATH=$PATH:/shared/chassis/arch/bin:/bin;
					echo $cmd44;
					$cmd44;";

				ArrayList result		= MakeDirectives_ShellCommand(i_route.pDesc, cmd);

				try
				{
					IMExecutive.ApplyIMDirectives(null, result);
				}
				catch(System.Exception e)
				{
					string msg						= "";
					// Only the RTNETLINK text of the failing command is kept for the
					// ServerException. If the message has no such part, the reason is left empty,
					// but the gateway address is still reported.
					Match match						= Regex.Match( e.Message, "RTNETLINK answers:(.*)");
					if (match.Success)
					{
						msg						= match.Groups[1].Value;
					}
					throw new ServerException("Valdelin.EmulatedRouterPlugin.AddGatewayRouteFailed", i_route.gatewayAddress, msg);
				}
				return;
			}

			private static ArrayList MakeDirectives_ShellCommand(PortDescription i_pDesc, string i_command)
			{
				Assert.Verify(i_pDesc != null, "The PortDescription param is null.");

				// Each call gets a fresh GUID protocol id, so several route commands on one port
				// load and unload their own CommandProxy instances without clashing.
				string cmd				= @"../../bin/date;" + i_command;
				string protocolId			= System.Guid.NewGuid().ToString();
				System.Collections.ArrayList result		= new ArrayList();
				IMExecutive.IMDirective directive		= null;
	
				directive				= new IMExecutive.IMDirective(i_pDesc, "ixim-load-protocol");
				directive.addTagLn("protocol-id", protocolId);
				directive.addTagLn("protocol", "CommandProxy");
				result.Add(directive.wrapRequestTag());
	
				directive						= new IMExecutive.IMDirective(i_pDesc, "ixim-pass");
				directive.addTagLn("protocol-id", protocolId);
				directive.addLn("<batch>");
				directive.addLn("<run-script>");
				directive.addTagLn("script", cmd);
				directive.addLn("</run-script>");
				directive.addLn("</batch>");
				result.Add(directive.wrapRequestTag());
	
				directive								= new IMExecutive.IMDirective(i_pDesc, "ixim-unload-protocol");
				directive.addTagLn("protocol-id", protocolId);
				result.Add(directive.wrapRequestTag());
				return result;
			}

			private ArrayList m_routes = new ArrayList();
		};

		private void				associateDestinations(System.Collections.Hashtable i_context, System.Collections.Hashtable i_map)
		{
			PortGroup pg						= (PortGroup) i_context["PortGroup"];
			ArrayList pGroup					= IpToPortMapper.OrderPorts(pg.GetPortDescriptions(internalStackElementId));

			Assert.Verify(i_map.Count == pGroup.Count, @"ER: Number of connected interfaces must be equal to number of ports!");

			// Convert a IpInfo hashtable into IpInfo array
			ArrayList iInfoArray		= new ArrayList();
			IDictionaryEnumerator en	= i_map.GetEnumerator();
			while (en.MoveNext())
			{
				iInfoArray.Add(en.Value);
			}
			// Interfaces are sorted by interface id and paired with ports in OrderPorts order.
			// Because ids were reserved sequentially, the nth reserved id maps to the nth ordered
			// port.
			iInfoArray.Sort(new IpInfoComparerByInterfaceId());
			
			int x						= 0;
			foreach(IpInfo iInfo in iInfoArray)
			{
				iInfo.portDescription		= new PortDescription((PortDescription) pGroup[x++]);
			}

		}

		/// <summary>
		/// Utility routine used when multiple ranges are declared to get the range at the given index,
		/// returning null for a disabled range
		/// </summary>
		/// <returns></returns>
		private IpV4V6Range				getEnabledRange(int i_index)
		{
			IpV4V6Range result				= rangeList[i_index];
			if (!result.enabled)
			{
				return null;
			}
			else
			{
				return result;
			}
		}

		protected override string[]	im_ProtocolTypes(System.Collections.Hashtable i_context)
		{
			string[] results		= new string[1];
			results[0]			= "Unconnected";
			return results;
		}

		private string[]	_SecondaryProtocolTypes(System.Collections.Hashtable i_context)
		{
			string[] results		= new string[2];
			results[0]			= "IPv4";
			results[1]			= "IPv6";
			return results;
		}

		private static void				getChildRequirements(StackElementPlugin i_childElement,
			System.Collections.Hashtable i_context, System.Collections.ArrayList i_results)
		{
			System.Collections.Hashtable iIM = i_childElement.im_GetInterfaceToAddressMap(i_context);
			// Do not go any deeper if the plugin is NO IP.
			if (iIM != null)
			{
				i_childElement.trace( "---Map---");
				IpInfo ti;
				foreach(string k in iIM.Keys)
				{
					ti						= (IpInfo) iIM[k];
					i_results.Add(ti);
				}
			}
		}

		/// <summary>
		///	Cannot use spcialized method because IP doesn't drive the creation of the next plugin based on a single type of child
		///	Answer what children need for themselves.
		///	make a copy of the filled objects in ip-to-all children stacked
		///	on this plugin-instance. Code used by im_GetIMDirectives.
		/// </summary>
		///	i_context		-	map of environment variables provided during TestDownload
		protected ArrayList				assembleChildRequirements(System.Collections.Hashtable i_context)
		{
			StackElementPlugin	stackElement	= this;
			System.Collections.ArrayList result	= new ArrayList();

			if (stackElement != null) 
			{
				int sLength					= stackElement.childrenList.Count;
				// Children are visited in reverse list order, so their interfaces appear in the
				// result in that order.
				for (int i = sLength-1; i >= 0; i--)
				{
					StackElementPlugin childElement = stackElement.childrenList[i];
					getChildRequirements(childElement, i_context, result);
				}
			}
			return result;

		}

		/// <summary>
		/// provides the id required by this plugin's children on the test-port upstream
		///	this is the string that uniquely identifies the bottom of this pluings contriubution
		///	to the test port downstream
		/// </summary>
		///	i_context		-	an environment table provided by framework which can be used
		///	to index into function parameter values instantiated in PortGroup or other plugins
		///	instantiated between interfacePluginImp and this instance of IP Plugin
		public override System.String	im_ProvideIdForStacking(System.Collections.Hashtable i_context)
		{
			return im_ProvideIdPrefixForStacking(i_context) + "default";
		}

		/// <summary>
		/// Reset also used primarily by unit tests and unsettable in production mode
		/// </summary>
		public void im_ResetResourceAllocation()
		{
			im_ResetInterfaceIds();
		}

		public override void TestResetAllocation()
		{
			this.im_ResetResourceAllocation();
		}

		public override void			TestConfigure(System.Collections.Hashtable i_context)
		{
			
			base.TestConfigure(i_context);

			System.Collections.ArrayList childRequirements		= this.assembleChildRequirements(i_context);
			ArrayList idDirectives				= new ArrayList();

			string lowerLayerId					= this.im_GetIdToStackOnto(i_context);
			string localProtocolId				= this.im_ProvideIdForStacking(i_context);

			System.Collections.Hashtable ip2ipInfo		= this.im_GetInterfaceToAddressMap(i_context);
			StackElementPlugin parent			= this.ancestorPlugin();
			System.Collections.Hashtable ip2pdesc		= parent.im_GetInterfaceToAddressMap(i_context);


			PortGroup pg		= (PortGroup) i_context["PortGroup"];
			GatewayRouteBatch ipv6Routes		= new GatewayRouteBatch();
			foreach(PortDescription pdesc in pg.GetPortDescriptions(internalStackElementId))
			{
				IMExecutive.IMDirective directive		= null;

				string[]			ipTypeArray		= this.im_ProtocolTypes(i_context);
				// im_ProtocolTypes must yield exactly one type, because that single type is used
				// as the protocol of the base load directive.
				Assert.Verify(ipTypeArray.Length == 1);
				string	ipType						= ipTypeArray[0];

				directive					= new IMExecutive.IMDirective(this.pluginType, pdesc, "ixim-load-protocol");
				directive.addTagLn("protocol-id", localProtocolId);
				directive.addTagLn("protocol", ipType);
				directive.addTagLn("lower-layer-id", lowerLayerId);
				idDirectives.Add(directive.wrapRequestTag());

				directive					= new IMExecutive.IMDirective(this.pluginType, pdesc, "ixim-start-protocol");
				directive.addTagLn("protocol-id", localProtocolId);
				idDirectives.Add(directive.wrapRequestTag());
	
				directive					= new IMExecutive.IMDirective(this.pluginType, pdesc, "ixim-pass");
				directive.addTagLn("protocol-id", localProtocolId);
				directive.addLn("<batch>");
				foreach(IpInfo ipInfo in childRequirements)
				{

					// Child interfaces are matched to this port by chassis and management IP only.
					// So every child interface on the same chassis/management IP is added in this
					// port's batch.
					if (ipInfo.portDescription.chassis				!= pdesc.chassis ||
						ipInfo.portDescription.managementIp			!= pdesc.managementIp)
					{
						continue;
					}

					// Find the PortDescription. Get its interfaceId as string.
					// Key here is the IP Address
					bool found				= false;
					int parentInterfaceId		= -1;
					IDictionaryEnumerator ipIter	= ip2ipInfo.GetEnumerator();
					// Takes the interface id of the first entry in this plugin's map that sits on
					// the same chassis and management IP. If none is found, -1 is sent as the
					// parent id.
					while (ipIter.MoveNext() && !found)
					{
						IpInfo ip2			= (IpInfo) ipIter.Value;
						string chassis			= ip2.portDescription.chassis;
						string managementIp		= ip2.portDescription.managementIp;
						string ip2InterfaceId		= ip2.interfaceId;

						if (chassis != null && managementIp != null && ip2InterfaceId != null &&
							chassis == pdesc.chassis &&
							managementIp == pdesc.managementIp)
						{
							found		= true;
							parentInterfaceId	= Convert.ToInt32(ip2InterfaceId);
						}
					}

					string interfaceId			= ipInfo.interfaceId;
					directive.addLn("<unconnected-add-interface>");
					directive.addTagLn("interface-id", interfaceId);
					directive.addTagLn("parent-interface-id", parentInterfaceId);
					directive.addLn("</unconnected-add-interface>");
				}
				directive.addLn("</batch>");
				idDirectives.Add(directive.wrapRequestTag());
			}

			IMExecutive.ApplyIMDirectives(i_context, idDirectives);

			IMExecutive.IMDirective docArg;
			IDictionary protocol2Directives			= new Hashtable();
			IDictionary protocol2PartialDirectives	= new Hashtable();
			foreach (PortDescription pdesc in pg.GetPortDescriptions(this.internalStackElementId))
			{
				docArg						= null;

				protocol2Directives.Clear();
				protocol2PartialDirectives.Clear();

				// Build Ip protocol and address directives
				foreach (string ipAddressingType in this._SecondaryProtocolTypes(i_context))
				{
					docArg						= null;
					ArrayList list				= new ArrayList();
					protocol2Directives.Add(ipAddressingType, list);

					protocol2PartialDirectives.Add(ipAddressingType, null);

					localProtocolId				= this.im_ProvideIdPrefixForStacking(i_context) + ipAddressingType;
					docArg						= new IMExecutive.IMDirective(this.pluginType, pdesc, "ixim-load-protocol");
					docArg.addTagLn("protocol-id", localProtocolId);
					docArg.addTagLn("protocol", ipAddressingType);
					docArg.addTagLn("lower-layer-id", lowerLayerId);
					list.Add(docArg.wrapRequestTag());

					docArg						= null;
					docArg						= new IMExecutive.IMDirective(this.pluginType, pdesc, "ixim-start-protocol");
					docArg.addTagLn("protocol-id", localProtocolId);
					list.Add(docArg.wrapRequestTag());
		
					docArg				= null;
					docArg				= new IMExecutive.IMDirective(this.pluginType, pdesc, "ixim-pass");
					docArg.addTagLn("protocol-id", localProtocolId);
					docArg.addLn("<batch>");

					protocol2PartialDirectives[ipAddressingType] = docArg;
					// Command is (finished) in protocol2PartialFirectives
					docArg						= null;
				} // end of the IP Type iterator

				// Each interface gets its add-address directives
				foreach(string ip in ip2ipInfo.Keys)
				{
					IpInfo iInfo				= (IpInfo) ip2ipInfo[ip];
					if (pdesc.chassis != iInfo.portDescription.chassis ||
						pdesc.managementIp != iInfo.portDescription.managementIp)
					{
						continue;
					}

					string ipAddr			= ip;
					int	interfaceId			= 0;
					int rangeId				= 0;
					try
					{
						interfaceId		= Int32.Parse(iInfo.interfaceId);
						rangeId			= iInfo.rangeId;
					}
					catch (System.Exception e)
					{
						ServerException.RethrowSystemException(e);
					}

					// rangeId is the index into rangeList recorded by expandRange. It is used to
					// find the range's type, gateway, mss and prefix. This relies on rangeList not
					// being reordered between building the map and this loop.
					IpV4V6Range range		= rangeList[rangeId];
					string rangeType			= range.ipType;
					// Both IPv4 and IPv6 partial directives are always opened above, so this
					// lookup succeeds for either type. For any other type, docArg is null and only
					// the assert in the default branch stops it.
					docArg				= (IMExecutive.IMDirective) protocol2PartialDirectives[rangeType];
					switch (rangeType)
					{
						case "IPv4":
						{
							docArg.addLn("<ipv4-add-address>");
							docArg.addTagLn("interface-id", interfaceId);
							docArg.addTagLn("address", ipAddr);
							docArg.addTagLn("gateway", range.gatewayAddress);
							docArg.addTagLn("mss", range.mss);
							docArg.addTagLn("prefix-length", range.prefix);
							docArg.addLn("</ipv4-add-address>");
							break;
						}
						case "IPv6":
						{
							docArg.addLn("<ipv6-add-address>");
							docArg.addTagLn("interface-id", interfaceId);
							// The link-local address for the interface is added before its global
							// address, as a separate ipv6-add-address.
							docArg.addLn("<link-local/>");
							docArg.addLn("</ipv6-add-address>");

							docArg.addLn("<ipv6-add-address>");
							docArg.addTagLn("interface-id", interfaceId);
							docArg.addTagLn("address", ipAddr);
							string wgAddress = range.gatewayAddress;
							// An invalid or all-zero gateway is sent as "::0", so the directive
							// always carries a well-formed gateway value.
							if (Address.IpV6.IsValidAddress(range.gatewayAddress) != null
								|| Address.IpV6.AddressToNumber(range.gatewayAddress) == 0)
							{
								wgAddress = "::0";
							}
							docArg.addTagLn("gateway", wgAddress);
							docArg.addTagLn("mss", range.mss);
							docArg.addTagLn("prefix-length", range.prefix);
							docArg.addLn("</ipv6-add-address>");

							// the route command must be sent in the form a shell command. The ipv6-add-address don't add it.
							if (Address.IpV6.IsValidAddress(range.gatewayAddress) == null 
								&& Address.IpV6.AddressToNumber(range.gatewayAddress) != 0)
							{
								ipv6Routes.AddRoute(pdesc, ipAddr, range.gatewayAddress, range.mss);
							}

							break;
						}
						default:
						{
							Assert.Verify(false, "Illegal ipType '{0}' in address range", rangeType);
							break;
						}
					}
				}


				// Close and Wrap IP Address and add routes
				foreach (string ipAddressingType in this._SecondaryProtocolTypes(i_context))
				{
					docArg										= (IMExecutive.IMDirective) protocol2PartialDirectives[ipAddressingType];
					docArg.addLn("</batch>");
					// The returned wrapped value is discarded, and the directive object itself is
					// added to the list.
					docArg.wrapRequestTag();
					((ArrayList) protocol2Directives[ipAddressingType]).Add(docArg);
					// Remove double link, just in case
					docArg										= null;
				}

				// We need to apply here each group independently because we need to buffer IP Protocol and Address separately
				foreach (string ipAddressingType in protocol2Directives.Keys)
				{
					IMExecutive.BufferIMDirectives((ArrayList) protocol2Directives[ipAddressingType]);
				}
				IMExecutive.ApplyBufferedIMDirectives(i_context);
				// end of PortDescription iterator
			}

			// IPv6 default routes are applied only after every port's address directives have been
			// buffered and applied. The grep in ApplyRoute can only find an interface once its
			// address exists on the port.
			ipv6Routes.ApplyRoutes();
			
		}

		////////////////////////////////////////////////////
		//
		//	if no stacing, these are the last two steps as the default behavior
		//
		////////////////////////////////////////////////////
		public override void			TestDeconfigure(System.Collections.Hashtable i_context)
		{
			ArrayList result				= new ArrayList();				

			PortGroup pg		= (PortGroup) i_context["PortGroup"];
			foreach(PortDescription pdesc in pg.GetPortDescriptions(internalStackElementId))
			{
				string localId	= this.im_ProvideIdForStacking(i_context);
				IMExecutive.IMDirective directive		= new IMExecutive.IMDirective(pdesc, "ixim-stop-protocol");
				directive.addTagLn("protocol-id", localId);
				result.Add(directive.wrapRequestTag()); 
				directive		= null;

				directive		= new IMExecutive.IMDirective(this.pluginType, pdesc, "ixim-unload-protocol");
				directive.addTagLn("protocol-id", localId);
				result.Add(directive.wrapRequestTag()); 
				directive		= null;
				// Remove icp from the the stack created.
				foreach (string ipAddressingType in this._SecondaryProtocolTypes(i_context))
				{
                    directive = null;
					// Each address-family protocol loaded in TestConfigure, with the prefix plus
					// "IPv4" or "IPv6", is stopped and unloaded as well.
					localId		= this.im_ProvideIdPrefixForStacking(i_context) + ipAddressingType;
					directive	= new IMExecutive.IMDirective(this.pluginType, pdesc, "ixim-stop-protocol");
					directive.addTagLn("protocol-id", localId);
					result.Add(directive.wrapRequestTag()); 
					directive	= null;
	
					directive	= new IMExecutive.IMDirective(this.pluginType, pdesc, "ixim-unload-protocol");
					directive.addTagLn("protocol-id", localId);
					result.Add(directive.wrapRequestTag()); 
					directive	= null;
				}
			}

			IMExecutive.ApplyIMDirectives(i_context, result);
			// Resetting the interface ids lets the next run reserve again from kFreeIdBase.
			this.im_ResetResourceAllocation();
			// Hook back into superclass impl.
			base.TestDeconfigure(i_context);
		}

		public override System.Collections.Hashtable	GetIpToIpInfoMap(System.Collections.Hashtable i_context)
		{
			return im_GetInterfaceToAddressMap(i_context);
		}

		public override System.Collections.ArrayList GetIpDistributionList(System.Collections.Hashtable i_context)
		{
			return im_GetDistributionInfoList(i_context);
		}
  
	}
}
