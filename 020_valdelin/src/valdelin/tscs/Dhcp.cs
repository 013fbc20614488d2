/*
 * Drives DHCP and DHCPv6 client setup for a port group through interface-manager directives, then
 * tracks the addresses that come back. Before configuration, createRangeDistributionInfoTable or
 * associateDestinations split the DHCP range counts across port descriptions.
 * setPortDescriptionForIpsInMap or associateDestinations then stamp each DHCP IpInfo with its
 * port. TestConfigure loads, starts and monitors the protocol layers and adds the clients. It then
 * spins until ProcessMessageFromInterfaceManager has filled m_interfaceIdToDhcpInterfaceInfoMap
 * for every interface, or until the overall timer seen by ProcessTimerEvent fires.
 * ResolveDhcpAddresses then rekeys the caller's map by resolved address, and TestDeconfigure stops
 * and unloads the layers.
 */
using System;
using System.Collections;
using System.Xml;
using valdelin.ct;
using Address = valdelin.ct.Address;
using IMDirective = valdelin.ct.IMExecutive.IMDirective;



namespace valdelin.tscs
{
	public class Dhcp : DhcpSkeleton, IMMonitorInterface
	{
		/// <summary>
		/// Per-interface result of DHCP negotiation, filled from interface-manager messages; every
		/// value is kept as the text received.
		/// </summary>
		private class DhcpInterfaceInfo
		{
			public string prefix;
			public string ipAddress;
			public string gateway;
			public string releaseTimer;
			public string exposedIpAddress;
			public DhcpInterfaceInfo()
			{
				// Starting empty lets checkIpAddress accept the first address it sees; once set,
				// only that same address is accepted.
				exposedIpAddress = string.Empty;
			}
		}

		/// <summary>
		/// Payload handed to IMMonitor.SetTimer and returned in ProcessTimerEvent. m_waitingForAll
		/// marks the single overall configuration timeout; otherwise m_interfaceId names the IPv6
		/// interface whose address is being watched after a delete.
		/// </summary>
		private class DhcpTimerEventData
		{
			public bool m_waitingForAll;
			public string m_interfaceId;

			public DhcpTimerEventData(bool i_waitingForAll, string i_interfaceId)
			{
				m_waitingForAll = i_waitingForAll;
				m_interfaceId = i_interfaceId;
			}
		}

		/// <summary>
		/// Delay passed to IMMonitor.SetTimer when an IPv6 address disappears, giving it time to be
		/// re-added before a lease-expired event is raised.
		/// </summary>
		public const int WAIT_PER_ADD = 60;

		/// <summary>
		/// Read from the context's TestDuration entry; a release timer shorter than this only
		/// produces a console warning.
		/// </summary>
		private int m_testDuration;
		/// <summary>
		/// One IpDistributionInfo per chunk of a range assigned to a port, rebuilt by
		/// createRangeDistributionInfoTable and searched by getPortDesc.
		/// </summary>
		private ArrayList m_distributionInfoList;
		/// <summary>
		/// Maps "DHCP" or "DHCPv6" to the layer id loaded for it; TestConfigure fills it and
		/// TestDeconfigure uses its count to decide whether anything was loaded.
		/// </summary>
		private Hashtable m_protocolTypeToProtocolId;
		/// <summary>
		/// Set by the overall timer callback and polled by the wait loop in TestConfigure, which
		/// throws when it sees it.
		/// </summary>
		private bool m_waitForAllEventTriggered;

		/// <summary>
		/// Interface id to DhcpInterfaceInfo for each interface whose address has been reported;
		/// TestConfigure finishes once its count matches the number of DHCP interfaces.
		/// </summary>
		public Hashtable m_interfaceIdToDhcpInterfaceInfoMap;
		/// <summary>
		/// Interfaces whose clients use IA type IAPD; their addresses are taken from
		/// added-ipv6-address messages, and add-discovered-info reports for them are ignored.
		/// </summary>
		public ArrayList m_interfaceIdList;

		/// <summary>
		/// Static, so layer ids stay distinct across every Dhcp instance; it only increases.
		/// </summary>
		private static int ms_dhcpLayerCount = 0;
		/// <summary>
		/// Order in which protocol layers are loaded, and the pair of types TestDeconfigure stops
		/// and unloads on every port.
		/// </summary>
		private static string[] m_protocolTypes = {"DHCP", "DHCPv6"};

		private Session m_session;
		/// <summary>
		/// True only after the wait in TestConfigure succeeds; lease-expired events are raised only
		/// while it is true, so removals seen during setup are not reported.
		/// </summary>
		private bool m_configured;
		public Dhcp()
		{
			m_protocolTypeToProtocolId = new Hashtable();
			m_interfaceIdToDhcpInterfaceInfoMap = new Hashtable();
			m_distributionInfoList = new ArrayList();

			m_testDuration = 0;

			m_waitForAllEventTriggered = false;
			m_configured = false;
			m_interfaceIdList = new ArrayList();

		}

		/// <summary>
		/// Smaller of two values; for a=5, b=3 the difference 2 is positive, so 3 is returned.
		/// </summary>
		private static long min (long a, long b)
		{
			return (a - b) > 0 ? b : a;
		}

		/// <summary>
		/// Splits the total count of all DHCP ranges evenly across the port descriptions, then
		/// gives each DHCP IpInfo in i_map a port description from its range's share. The count
		/// field of each RangeInfo in i_ranges is decremented in place by the walk below.
		/// </summary>
		public void associateDestinations (Hashtable i_context, Hashtable i_map, bool i_isEmulated, ArrayList i_portDescList, ArrayList i_ranges)
		{
			if (i_ranges.Count == 0)
			{
				return;
			}

			/*
			* An emulated device cannot be configured for DHCP.
			*/
			if (i_isEmulated)
			{
				throw new ServerException("Valdelin.Dhcp.ConfigError", new Object[] {});
			}

			// Per range, a table from PortDescription to how many of that range's addresses the
			// port still has to take.
			Hashtable rangeListOffsetToRangeAndDescSizeInfo = new Hashtable();
			long totalRanges = 0;
			int totalPortsDesc = i_portDescList.Count;
			// With no port descriptions there is nothing to assign to, and returning here also
			// avoids the division by zero below.
			if (totalPortsDesc == 0)
			{
				return;
			}

			/*
			* Create a config table for the number of DHCP interfaces ports 
			* must have.  As you iterate along port descriptions, you will fill
			* the tables with this value of DHCP addresses to host.
			*/
			foreach (RangeInfo range in i_ranges)
			{
				totalRanges += range.count;
				Hashtable m = new Hashtable();
				rangeListOffsetToRangeAndDescSizeInfo[ (int) range.rangeListOffset ] = m;
			}

			Hashtable portDescToAllocCounts = new Hashtable();

			/*
			* Compute the number of dhcp addresses that each range needs to contribute to 
			* each port. The number that remains will be the additional count that gets
			* added to a subset of the port descriptions.
			*/

			long rangesPerPort = totalRanges / totalPortsDesc;
			// Example: 7 addresses over 3 ports gives 2 each with remainder 1, so the first port
			// gets 3 and the others 2; the quotas always sum to totalRanges.
			long remainder = totalRanges % totalPortsDesc;

			foreach (PortDescription desc in i_portDescList)
			{
				// Post-decrement: the first remainder port descriptions each take one extra.
				if (remainder-- > 0)
				{
					portDescToAllocCounts[desc] = rangesPerPort + 1;
				}
				else
				{
					portDescToAllocCounts[desc] = rangesPerPort;
				}
	     		}
			/*
			* This while loop will fill in the information needed to apply 
			* per port DHCP addresses onto the config table.
			*/
			int rangeIndex = 0;
			int portDescIndex = 0;
			// Greedy walk pairing the current range with the current port. Each step moves
			// min(range left, port left), and whichever side is exhausted advances; both can
			// advance together. With ranges of 5 and 2 and ports needing 3, 2 and 2: range 0 gives
			// 3 to A and 2 to B, then range 1 gives 2 to C. Because the quotas sum to the range
			// total, both indexes run out together.
			while (rangeIndex < i_ranges.Count && portDescIndex < i_portDescList.Count) 
			{
				RangeInfo rangeInfo = (RangeInfo) i_ranges[rangeIndex];
				PortDescription pd = (PortDescription) i_portDescList[portDescIndex];
				long portDescAllocCount = (long) portDescToAllocCounts[pd];
				long theCount = min(rangeInfo.count, portDescAllocCount);
				rangeInfo.count -= theCount;
				portDescToAllocCounts[pd] = ((long) portDescToAllocCounts[pd]) - theCount;
				Hashtable descSizes = (Hashtable) rangeListOffsetToRangeAndDescSizeInfo[ rangeIndex ];
				// After each step at least one side is exhausted, so a range and port pair is
				// never visited twice and a plain assignment is enough.
				descSizes[pd] = theCount;
				if (rangeInfo.count == 0) 
				{
					rangeIndex++;
				}

				if (((long) portDescToAllocCounts[pd]) == 0)
				{
					portDescIndex++;
				}
			}
			/*
			* Now that we have the per port DHCP addresses to apply, iterate through the 
			* dhcp interfaces and ranges to apply the addresses to IpInfo objects.
			*/
			foreach (string key in i_map.Keys)
			{
				// Only DHCP entries; this also matches DHCP6 keys because they contain "DHCP".
				if (key.IndexOf("DHCP") < 0)
					continue;

				IpInfo ipInfo = (IpInfo) i_map[key];
				int theIndex = ipInfo.rangeId;
				Hashtable descSizes = (Hashtable) rangeListOffsetToRangeAndDescSizeInfo[ theIndex ];
				// Hands out the range's per-port quotas one IpInfo at a time: the first port with
				// quota left gets this entry and its quota drops by one. Hashtable key order
				// decides which port is drained first.
				foreach (PortDescription pd in descSizes.Keys) 
				{
					long portAllocCount = (long) descSizes[pd];
					if (portAllocCount > 0)
					{
						ipInfo.portDescription = pd;
						descSizes[pd] = portAllocCount - 1;
						break;
					}
				}
			}
		}


		/// <summary>
		/// Builds a new layer id of the form prefix-DHCP-type-n from the port group's layer prefix
		/// and the static counter, so each call returns a different id, e.g. "P-DHCP-DHCPv6-0" then
		/// "P-DHCP-DHCPv6-1". Asserts that the context holds a PortGroup.
		/// </summary>
		string getLayerIdToLoad(Hashtable i_context, string i_protocolType)
		{

			PortGroupInterface portGroup = (PortGroupInterface) i_context["PortGroup"];
			Assert.Verify(portGroup != null, "PortGroup Missing from context");

			Stringx.RegexReplace("[^a-zA-Z0-9_]", "_", portGroup.GetPortGroupName());

			string layerId = String.Format("{0}-{1}-{2}-{3}", portGroup.GetLayerPrefix(), "DHCP", i_protocolType, ms_dhcpLayerCount++);
			return layerId;
		}

		/// <summary>
		/// Returns a new table with only the entries whose key contains "DHCP", DHCPv6 keys
		/// included; i_map is left unchanged.
		/// </summary>
		Hashtable removeIpAddresses(Hashtable i_map)
		{

			Hashtable retVal = new Hashtable();

			foreach (string key in i_map.Keys)
			{
				if (key.IndexOf("DHCP") < 0)
					continue;

				retVal[key] = i_map[key];
			}
			return retVal;
		}

		/// <summary>
		/// True for "DHCPv6" when some key contains DHCP6, and for "DHCP" when some key does not;
		/// any other protocol or an empty table gives false. It is called on the filtered table, so
		/// a key without DHCP6 stands for an IPv4 DHCP interface.
		/// </summary>
		bool requiredProtocolType(string protocol, Hashtable interfaceInfo)
		{

			foreach(string key in interfaceInfo.Keys)
			{
				if (key.IndexOf("DHCP6") >= 0)
				{
					if( protocol == "DHCPv6" )
						return true;
				} 
				else if (protocol == "DHCP")
				{
					return true;
				}
			}
			return false;

		}

		/// <summary>
		/// Loads and starts the needed DHCP layers on every port of the stack and adds one client
		/// per DHCP interface. After applying all directives, it blocks until each interface has
		/// reported an address or the summed timeout fires. On timeout it throws
		/// Valdelin.Dhcp.CannotResolveIps with the number of addresses resolved so far.
		/// </summary>
		public void TestConfigure(Hashtable i_context, string i_lowerLayerId, string i_ipLayerId, Hashtable i_dhcpInterfaceInfo, Hashtable i_rangeIdToDhcpSettings, string i_ipStackId)
		{

			m_configured = false;

			// Non-DHCP entries are dropped so the count compared in the wait loop counts DHCP
			// interfaces only.
			i_dhcpInterfaceInfo = removeIpAddresses(i_dhcpInterfaceInfo);
			if (i_dhcpInterfaceInfo.Count == 0) {
				return;
			}

			if (i_context.ContainsKey("TestDuration"))
			{
				// The context stores the duration as a boxed long, so it must be unboxed as long
				// before narrowing to int.
				m_testDuration = (int) (long) i_context["TestDuration"];
			}

			ArrayList theIMDirectives = new ArrayList();
			PortGroup thePortGroup =  (PortGroup) i_context["PortGroup"];
			// Kept for raising progress and lease-expired events, including from later callbacks.
			m_session =  (Session) GetAncestor(typeof(Session));
			foreach (string protocolType in m_protocolTypes) 
			{
				if (!requiredProtocolType(protocolType, i_dhcpInterfaceInfo))
				{
					continue;
				}

				// One layer id per protocol type, shared by all ports; the load, start and monitor
				// directives for each port reference it.
				string layerIdToLoad = getLayerIdToLoad(i_context, protocolType);
				foreach (PortDescription pd in thePortGroup.GetPortDescriptions(i_ipStackId))
				{
					// Build the directive to load the DHCP protocol.
					IMDirective imDir = null;
					Assert.Verify(i_lowerLayerId!= null, "Lower layer id cannot be null for IP plugin.");
					imDir = new IMDirective("DHCP", pd, "ixim-load-protocol");
					imDir.addTagLn("protocol-id",layerIdToLoad);
					imDir.addTagLn("protocol", protocolType);
					imDir.addTagLn("lower-layer-id", i_lowerLayerId);
					theIMDirectives.Add(imDir.wrapRequestTag());

					imDir = null;
					// Recorded so the client directives and TestDeconfigure can find the layer id
					// for this type.
					m_protocolTypeToProtocolId[protocolType] = layerIdToLoad;

					//Build the directive to start the protocol.
					imDir = new IMDirective("DHCP", pd, "ixim-start-protocol");
					imDir.addTagLn("protocol-id", layerIdToLoad);
					theIMDirectives.Add(imDir.wrapRequestTag());

					imDir = null;
					imDir = new IMDirective("DHCP", pd, "ixim-pass", true, this);
					imDir.addTagLn("protocol-id", layerIdToLoad);
					imDir.addLn("<batch>");
					// Starts the layer's monitor in its own element: dhcp-start-layer-monitor for
					// IPv4, dhcp6-start-layer-monitor for IPv6.
					if (protocolType == "DHCP")
					{
						imDir.addLn("<dhcp-start-layer-monitor>");
						imDir.addLn("</dhcp-start-layer-monitor>");
					}
					else
					{
						imDir.addLn("<dhcp6-start-layer-monitor>");
						imDir.addLn("</dhcp6-start-layer-monitor>");
					}
					imDir.addLn("</batch>");
					theIMDirectives.Add(imDir);
				}
			}

			// Build the directives to configure dhcp
			Hashtable portIdToInterfaceId = new Hashtable();
			// Every port starts with an empty list, so setupEthernetMonitor builds a monitor for
			// each one, even ports without IAPD interfaces.
			foreach (PortDescription portDescription in thePortGroup.GetPortDescriptions(i_ipStackId))
			{
				// Collect the interfaces to monitor on each port
				portIdToInterfaceId[portDescription] = new ArrayList();
			}


			foreach (string key in i_dhcpInterfaceInfo.Keys)
			{
				IpInfo value = (IpInfo) i_dhcpInterfaceInfo[key];
				// Settings are looked up by the IpInfo's range id.
				DhcpSettings settings = (DhcpSettings) i_rangeIdToDhcpSettings[value.rangeId];
				
				string dhcpXLayerId = "";
				// DHCP6 must be tested first because such keys also contain "DHCP"; the else
				// branch therefore only sees IPv4 keys.
				if (key.IndexOf("DHCP6") >= 0)
				{
					dhcpXLayerId = (string) m_protocolTypeToProtocolId[ "DHCPv6" ];

					// The IPv6 client needs a link-local address on the interface, added on the IP
					// layer before the DHCPv6 client is added.
					IMDirective imDir = null;
					imDir = new IMDirective("DHCP", value.portDescription, "ixim-pass");
					imDir.addTagLn("protocol-id", i_ipLayerId);
					imDir.addLn("<batch>");
					imDir.addLn("<ipv6-add-address>");
					imDir.addTagLn("interface-id", value.interfaceId);
					imDir.addLn("<link-local/>");
					imDir.addLn("</ipv6-add-address>");
					imDir.addLn("</batch>");

					imDir.wrapRequestTag();
					theIMDirectives.Add(imDir);

					imDir = null;
					imDir = new IMDirective("DHCP", value.portDescription, "ixim-pass", true, this);
					imDir.addTagLn("protocol-id", dhcpXLayerId);
					imDir.addLn("<batch>");
					imDir.addLn("<dhcp6-add-client>");
					imDir.addTagLn("interface-id", value.interfaceId);
					imDir.addTagLn("duid-type", "DUID-LLT");
					imDir.addLn("<ia>");
					// The IA type comes from the range settings; ia-id and the renew timer are
					// fixed values.
					imDir.addTagLn("ia-type", settings.iaType);
					imDir.addTagLn("ia-id", "53");
					imDir.addTagLn("ia-renewtimer", "100");
					imDir.addLn("</ia>");
					imDir.addLn("</dhcp6-add-client>");
					imDir.addLn("</batch>");
					theIMDirectives.Add(imDir);

					// For IAPD the interface goes on its port's monitor list and on
					// m_interfaceIdList, which performAddIpv6Address checks before recording an
					// address.
					if(settings.iaType == "IAPD")
					{
						ArrayList desc = (ArrayList) 
							portIdToInterfaceId[value.portDescription];
						desc.Add(value.interfaceId);
						using (new Lock(this))
						{
							m_interfaceIdList.Add(value.interfaceId);
						}
					}
				}
				else if (key.IndexOf("DHCP") >= 0)
				{
					dhcpXLayerId = (string) m_protocolTypeToProtocolId[ "DHCP" ];
					IMDirective imDir = null;
					imDir = new IMDirective("DHCP", value.portDescription, "ixim-pass", true, this);
					imDir.addTagLn("protocol-id", dhcpXLayerId);
					imDir.addLn("<batch>");
					imDir.addLn("<dhcp-add-client>");
					imDir.addTagLn("interface-id", value.interfaceId);
					// The IPv4 client is pointed at the server address from the range settings.
					imDir.addTagLn("server-identifier", settings.dhcpServerIp);
					imDir.addLn("</dhcp-add-client>");
					imDir.addLn("</batch>");
					theIMDirectives.Add(imDir);

				}

			}
			// Monitor directives are applied in their own batch, before the load, start and client
			// directives collected above.
			setupEthernetMonitor(portIdToInterfaceId, i_lowerLayerId, i_context);
			IMExecutive.ApplyIMDirectives(i_context, theIMDirectives);

			// Wait for DHCP until all the interface ids are updated

			// Calculate the maximum timeout possible for DHCP
			int maxTimeoutForDhcp = 0;
			// The overall deadline is the sum of every range's timeOut, not the largest; e.g. two
			// ranges with 30 and 20 give 50. Null settings are skipped.
			foreach (DhcpSettings settings in i_rangeIdToDhcpSettings.Values)
			{
				 if (settings == null)
					 continue;

				 maxTimeoutForDhcp = maxTimeoutForDhcp + (int) settings.timeOut;
			}

			DhcpTimerEventData eventData = new DhcpTimerEventData(true, "all");
			// When this fires, ProcessTimerEvent sets m_waitForAllEventTriggered and the loop
			// below gives up.
			IMMonitor.SetTimer(this, eventData, maxTimeoutForDhcp);
		
			// Bucket (resolved count / 10) last reported; starting at -1 forces a report on the
			// first pass.
			int whenToTell = -1;
			// Polls under Lock(this) without sleeping, until the resolved map holds one entry per
			// DHCP interface or the overall timer has fired.
			while(true)
			{
				using (new Lock(this))
				{
					// The success check comes first, so if the last address and the timeout land
					// together the setup still counts as configured.
					if (i_dhcpInterfaceInfo.Count == m_interfaceIdToDhcpInterfaceInfoMap.Count)
					{
						m_configured = true;
						m_waitForAllEventTriggered = false;
						break;
					}
					if(m_waitForAllEventTriggered == true)
					{
						m_waitForAllEventTriggered = false;
						throw new ServerException(
							"Valdelin.Dhcp.CannotResolveIps",
						m_interfaceIdToDhcpInterfaceInfoMap.Count);
					}

					// A progress event goes out each time the resolved count crosses a multiple of
					// ten: counts 0-9 are bucket 0, 10-19 bucket 1, and so on.
					if (whenToTell != (m_interfaceIdToDhcpInterfaceInfoMap.Count / 10))
					{
						SessionSkeleton.EventData e = new SessionSkeleton.EventData();
						e.eventType = SessionSkeleton.eEventType.kPluginInfo;
						e.eventMessage = thePortGroup.name
							+ " DHCP addresses: " 
							+ ( m_interfaceIdToDhcpInterfaceInfoMap.Count).ToString();
						m_session.SystemEvent.Invoke(e);
					}
					whenToTell = (m_interfaceIdToDhcpInterfaceInfoMap.Count / 10);
				}
			}
		}

		/// <summary>
		/// Entry point for interface-manager messages. It parses the XML and dispatches each
		/// element child of the root by name to the add and delete handlers, skipping unknown
		/// elements. Only XmlException is caught and logged; exceptions from the handlers propagate
		/// to the caller.
		/// </summary>
		public void ProcessMessageFromInterfaceManager(string message)
		{
			Console.WriteLine(message);
			try
			{	
				XmlDocument xmldocument = new XmlDocument();
				// With no resolver, the parser does not fetch external resources referenced by the
				// message.
				xmldocument.XmlResolver = null;
				xmldocument.LoadXml(message);

				XmlElement xmlElement = xmldocument.DocumentElement;
				for (XmlNode child = xmlElement.FirstChild;
					child != null;
					child = child.NextSibling)
				{
					if (child.NodeType == XmlNodeType.Element)
					{
						xmlElement = (XmlElement) child;

						switch (xmlElement.Name)
						{
							case "add-discovered-info":
								performAddDiscoveredInfo(xmlElement);
								break;
							case "delete-discovered-info":
							{
								performDeleteDiscoveredInfo(xmlElement);
								break;
							}
							case "added-ipv6-address":
							{
								performAddIpv6Address(xmlElement);
								break;
							}
							case "removed-ipv6-address":
							{
								performRemoveIpv6Address(xmlElement); 
								break;
							}
						}
					}
				}
					
			}
			catch (XmlException xml) 
			{
				Console.WriteLine("Error in xml parsing " + xml.Message);
			}
		}

		/// <summary>
		/// Reads an ia element: an ipv6-address goes through checkIpAddress, and ia-renewtime
		/// replaces the release timer.
		/// </summary>
		void parseIA(XmlElement xmlElement, DhcpInterfaceInfo info)
		{
			for (XmlNode child = xmlElement.FirstChild;
				child != null;
				child = child.NextSibling)
			{
				if (child.NodeType == XmlNodeType.Element)
				{
					xmlElement = (XmlElement) child;
					switch (xmlElement.Name)
					{
						case "ipv6-address":
						{
							checkIpAddress(info, xmlElement.InnerText);
							break;
						}
						case "ia-renewtime":
						{
							info.releaseTimer = xmlElement.InnerText;
							break;
						}
						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Returns the stored info for the interface, or a fresh object that is not yet in the map;
		/// the caller decides whether to store it.
		/// </summary>
		DhcpInterfaceInfo assignDhcpInterfaceInfoObject(string i_interfaceId)
		{
			DhcpInterfaceInfo currentObject = null;
			using (new Lock(this))
			{
				currentObject = (DhcpInterfaceInfo) m_interfaceIdToDhcpInterfaceInfoMap[i_interfaceId];
			}

			if (currentObject == null)
			{
				return new DhcpInterfaceInfo();
			}
			else
			{
				return currentObject;
			}
		}

		/// <summary>
		/// Records an IPv6 address reported by the monitor, but only for IAPD interfaces on
		/// m_interfaceIdList. A fresh DhcpInterfaceInfo is built each time, so checkIpAddress
		/// always accepts the reported address.
		/// </summary>
		void performAddIpv6Address(XmlElement xmlElement)
		{
			DhcpInterfaceInfo info = new DhcpInterfaceInfo();
			string interfaceId = string.Empty;
	
			for (XmlNode child = xmlElement.FirstChild;
				child != null;
				child = child.NextSibling)
			{
				if (child.NodeType == XmlNodeType.Element)
				{
					xmlElement = (XmlElement) child;
					switch (xmlElement.Name)
					{
						case "interface-id":
						{
							interfaceId = xmlElement.InnerText;
							break;
						}
						case "prefix-length":
						{
							info.prefix = xmlElement.InnerText;
							break;
						}
						case "ip-gateway":
						{
							info.gateway = xmlElement.InnerText;
							break;
						}
						case "release-timer":
						{
							info.releaseTimer = xmlElement.InnerText;
							break;
						}	
						case "address":
						{
							checkIpAddress(info, xmlElement.InnerText);
							break;
						}
						case "ia":
						{
							parseIA(xmlElement,info);
							break;
						}
					}

				}
			}

			// Link-local addresses, like those added in TestConfigure, are not DHCP results and
			// are dropped, in upper or lower case.
			if(info.ipAddress.StartsWith("fe80") || info.ipAddress.StartsWith("FE80"))
				return;

			using (new Lock(this))
			{
				if(m_interfaceIdList.Contains(interfaceId))
				{
					m_interfaceIdToDhcpInterfaceInfoMap[interfaceId] = info;
					// Pins the address so later IA reports for this info only update it when they
					// carry the same address.
					info.exposedIpAddress = info.ipAddress;

				}
			}

			Console.WriteLine("DHCP resolved for "
				+ interfaceId + " ip address "
				+ info.ipAddress);
	
		}

		/// <summary>
		/// Handles a discovered lease. The interface-id element must come before the other fields,
		/// because info stays null until it is seen. An existing entry is reused, so its pinned
		/// address still filters what checkIpAddress accepts.
		/// </summary>
		void performAddDiscoveredInfo(XmlElement xmlElement)
		{
			DhcpInterfaceInfo info = null;

			string interfaceId = string.Empty;
		
			for (XmlNode child = xmlElement.FirstChild;
				child != null;
				child = child.NextSibling)
			{
				if (child.NodeType == XmlNodeType.Element)
				{
					xmlElement = (XmlElement) child;
					switch (xmlElement.Name)
					{
						case "interface-id":
						{
							interfaceId = xmlElement.InnerText;
							info = assignDhcpInterfaceInfoObject(interfaceId);
							break;
						}
						case "ip-prefix-length":
						{
							info.prefix = xmlElement.InnerText;
							break;
						}
						case "ip-gateway":
						{
							info.gateway = xmlElement.InnerText;
							break;
						}
						case "release-timer":
						{
							info.releaseTimer = xmlElement.InnerText;
							break;
						}	
						case "ip-address":
						{
							checkIpAddress(info, xmlElement.InnerText);
							break;
						}
						case "ia":
						{
							parseIA(xmlElement,info);
							break;
						}
					}

				}
			}

			// releaseTimer must be present and numeric here, or int.Parse throws. E.g. a release
			// timer of 60 with a test duration of 300 logs the warning and nothing else changes.
			if(int.Parse(info.releaseTimer) < m_testDuration)
			{
				string releaseTimeLessWarning = "Release timer for DHCP is less than test duration, ";
				releaseTimeLessWarning += "the test might fail if the DHCP server is unable to renew IP lease";
				Console.WriteLine(releaseTimeLessWarning);
			}

			using (new Lock(this))
			{
				// IAPD interfaces are filled only by added-ipv6-address messages, so discovered
				// info for them is logged and dropped.
				if(!m_interfaceIdList.Contains(interfaceId))
				{
					m_interfaceIdToDhcpInterfaceInfoMap[interfaceId] = info;
				}
				else
				{
					Console.WriteLine("ignoring add desc for " 
						+ interfaceId);
				}
			}

			Console.WriteLine("DHCP resolved for "
				+ interfaceId + " ip address "
				+ info.ipAddress);
		}

		/// <summary>
		/// Accepts ip only when no address has been pinned yet or when it equals the pinned one. A
		/// different address leaves ipAddress unchanged, e.g. still empty after a delete, which the
		/// per-interface timer then reports.
		/// </summary>
		void checkIpAddress(DhcpInterfaceInfo info, string ip)
		{
			if ((info.exposedIpAddress == string.Empty) ||
				(info.exposedIpAddress == ip))
			{
				info.ipAddress = ip;
			}
		}

		/// <summary>
		/// Raises a lease-expired plugin error for each removed-ipv6-address received once
		/// configured, whichever interface it names.
		/// </summary>
		void performRemoveIpv6Address(XmlElement xmlElement)
		{
			string interfaceId = string.Empty;
		
			for (XmlNode child = xmlElement.FirstChild;
				child != null;
				child = child.NextSibling)
			{
				if (child.NodeType == XmlNodeType.Element)
				{
					xmlElement = (XmlElement) child;
					switch (xmlElement.Name)
					{
						case "interface-id":
						{
							interfaceId = xmlElement.InnerText;
							break;
						}
					}

				}
			}

			if (m_configured)
			{
				Console.WriteLine("Valdelin.Dhcp.LeaseExpired");
				SessionSkeleton.EventData theEvent = 
					new SessionSkeleton.EventData();
				theEvent.eventType = SessionSkeleton.eEventType.kPluginError;
				theEvent.eventMessage = "Valdelin.Dhcp.LeaseExpired";
				m_session.SystemEvent.Invoke(theEvent);
			}
		}
		/// <summary>
		/// Handles a lease withdrawal; unknown interfaces are ignored. An IPv4 address (no colon)
		/// raises lease-expired at once if configured. An IPv6 address on a non-IAPD interface is
		/// pinned as exposedIpAddress and cleared, and it gets WAIT_PER_ADD to return before
		/// ProcessTimerEvent decides.
		/// </summary>
		void performDeleteDiscoveredInfo(XmlElement xmlElement)
		{
			string interfaceId = string.Empty;
		
			for (XmlNode child = xmlElement.FirstChild;
				child != null;
				child = child.NextSibling)
			{
				if (child.NodeType == XmlNodeType.Element)
				{
					xmlElement = (XmlElement) child;
					switch (xmlElement.Name)
					{
						case "interface-id":
						{
							interfaceId = xmlElement.InnerText;
							break;
						}
					}

				}
			}

			DhcpInterfaceInfo info = null;
			using (new Lock(this))
			{
				info = (DhcpInterfaceInfo) m_interfaceIdToDhcpInterfaceInfoMap[interfaceId];
			}

			if (info == null)
			{
				return;
			}

			// Will update LeaseExpireEvent if Ipv4
			if (info.ipAddress.IndexOf(":") < 0)
			{
				if (m_configured)
				{
					Console.WriteLine("Valdelin.Dhcp.LeaseExpired");
					SessionSkeleton.EventData theEvent = 
						new SessionSkeleton.EventData();
					theEvent.eventType = SessionSkeleton.eEventType.kPluginError;
					theEvent.eventMessage = "Valdelin.Dhcp.LeaseExpired";
					m_session.SystemEvent.Invoke(theEvent);
				}
			} 
			/*
			* Set a timer for 60 seconds. When the timer event fires 
			* check if the ip address shows up before it. The ip address
			* could have been removed and Ipv6 address removed should get fired even
			* if dhcp succeds
			*/
			else if (info.ipAddress.IndexOf(":") >= 0)
			{
				bool waitingForEvent = false;
				using (new Lock(this))
				{
					// IAPD interfaces are watched through their own messages, so no timer is set
					// for them.
					if (!m_interfaceIdList.Contains(interfaceId))
					{
						info.exposedIpAddress = info.ipAddress;
						info.ipAddress = string.Empty;
						waitingForEvent = true;
					}
				}
				if (waitingForEvent)
				{
					DhcpTimerEventData eventData = 
						new DhcpTimerEventData(false, interfaceId);
					IMMonitor.SetTimer(this,
						eventData, 
						WAIT_PER_ADD);
				}
			}
		}

		/// <summary>
		/// Timer callback. The overall timer only raises the flag TestConfigure polls. A
		/// per-interface timer raises lease-expired if configuration has completed and the
		/// interface's address is still empty, meaning no matching re-add arrived.
		/// </summary>
		public void ProcessTimerEvent(object i_eventData)
		{
			DhcpTimerEventData eventData = (DhcpTimerEventData) i_eventData;
			Console.WriteLine("dhcp event fired " +
				eventData.m_interfaceId);
			if (eventData.m_waitingForAll)
			{
				m_waitForAllEventTriggered = true;
			}
			else
			{
				DhcpInterfaceInfo info = null;

				using (new Lock(this))
				{
					info = (DhcpInterfaceInfo) m_interfaceIdToDhcpInterfaceInfoMap[eventData.m_interfaceId];
				}

				if ((info != null) && 
					(info.ipAddress == string.Empty) && 
					(m_configured))
				{
					Console.WriteLine("Valdelin.Dhcp.LeaseExpired");
					SessionSkeleton.EventData theEvent = 
						new SessionSkeleton.EventData();
					theEvent.eventType = SessionSkeleton.eEventType.kPluginError;
					theEvent.eventMessage = "Valdelin.Dhcp.LeaseExpired";
					m_session.SystemEvent.Invoke(theEvent);
				}
			}
		}

		/// <summary>
		/// Rekeys i_map by resolved address. The interface id is taken between the first and second
		/// '-' of each key, e.g. "A-12-3" gives "12". For each interface with a result, the IpInfo
		/// gets its prefix and is moved under Address.IpV6.ExpandAndCapitalize of the address. Keys
		/// with no '-' after position 0 are left as they are.
		/// </summary>
		public void ResolveDhcpAddresses(Hashtable i_map)
		{

			IDictionaryEnumerator m = i_map.GetEnumerator();
			Hashtable addr_1 = new Hashtable();
			while (m.MoveNext())
			{
				string key = (string)m.Key;
				IpInfo value = (IpInfo)i_map[key];
				int index1 = key.IndexOf('-');
				if (index1 > 0)
				{
					int index2 = key.IndexOf('-', index1 + 1);
					string interfaceId = 
						key.Substring(index1 + 1,index2 - index1 - 1);
					DhcpInterfaceInfo info = (DhcpInterfaceInfo) m_interfaceIdToDhcpInterfaceInfoMap[interfaceId];
					if (info != null)
					{
						value.prefix = info.prefix;
						addr_1[key] = Address.IpV6.ExpandAndCapitalize(info.ipAddress);
					}
				}
			}

			// Keys are changed in a second pass because a Hashtable cannot be modified while it is
			// being enumerated.
			IDictionaryEnumerator m2 = addr_1.GetEnumerator();
			while (m2.MoveNext())
			{
				string key = (string) m2.Key;
				string value = (string) m2.Value;
				IpInfo info1 = (IpInfo) i_map[key];
				i_map.Remove(key);
				i_map[value] = info1;
			}
		}

		/// <summary>
		/// Stops and unloads both protocol types on every port of the stack and clears the
		/// resolution state. It returns early if TestConfigure never recorded a layer id.
		/// </summary>
		public void TestDeconfigure(Hashtable i_context, string i_ipStackId)
		{
			m_configured = false;
			if (m_protocolTypeToProtocolId.Count <= 0)
			{
				return;
			}
			m_waitForAllEventTriggered = false;

			m_interfaceIdToDhcpInterfaceInfoMap.Clear();
			m_interfaceIdList.Clear();

			ArrayList theIMDirectives = new ArrayList();
			PortGroup thePortGroup =  (PortGroup) i_context["PortGroup"];
			foreach (PortDescription pd in thePortGroup.GetPortDescriptions(i_ipStackId))
			{
				foreach(string protocolType in m_protocolTypes)
				{
					// Build the directive to stop the protocol.
					IMDirective imDir = null;
					string layerIdToUnload = (string) m_protocolTypeToProtocolId[protocolType];
					imDir = new IMDirective("DHCP", pd, "ixim-stop-protocol");
					imDir.addTagLn("protocol-id", layerIdToUnload);
					theIMDirectives.Add(imDir.wrapRequestTag());

					imDir = null;

					//Build the directive to unload the protocol.
					imDir = new IMDirective("DHCP", pd, "ixim-unload-protocol");
					imDir.addTagLn("protocol-id", layerIdToUnload);
					theIMDirectives.Add(imDir.wrapRequestTag());

					imDir=null;
				}
			}
			IMExecutive.ApplyIMDirectives(i_context, theIMDirectives);
		}

		/// <summary>
		/// Offsets the range's first MAC by count increments, worked as numbers; e.g. with
		/// increment 1 and count 5 the result is five above firstMac.
		/// </summary>
		string getNewStartingMacAddress(ReservedMacRange range, long count)
		{
			BigInteger start = Address.Mac.AddressToNumber(range.firstMac);
			BigInteger increment = Address.Mac.AddressToNumber(range.increment);

			start = start + (increment * (BigInteger) count);
			return Address.Mac.NumberToAddress(start);
		}

		/// <summary>
		/// Builds m_distributionInfoList with the same even split as associateDestinations. Each
		/// chunk records its range, starting id, count and port, plus a matching slice of the
		/// range's reserved interfaces, and of its VLANs when present. The count and startingId of
		/// each RangeInfo are changed in place.
		/// </summary>
		public void createRangeDistributionInfoTable(ArrayList i_ranges, ArrayList i_portDescList,
			bool i_isEmulated, string i_stackElementId)
		{
			if (i_ranges.Count == 0)
			{
				return;
			}

			m_distributionInfoList = new ArrayList();
			/*
			* An emulated device cannot be configured for DHCP.
			*/
			if (i_isEmulated)
			{
				throw new ServerException("Valdelin.Dhcp.ConfigError", new Object[] {});
			}

			// Per RangeInfo, how many of its interfaces have already been sliced off.
			Hashtable rangeListOffsetToRangeStartingOffset = new Hashtable();
			long totalRanges = 0;
			int totalPortsDesc = i_portDescList.Count;
			if (totalPortsDesc == 0)
			{
				return;
			}

			/*
			* Create another data structure that maintains which offset of a given
			* RangeInfo each port desc is starting at.  This will tell you where to grab
			* pools from.
			*/
			foreach (RangeInfo range in i_ranges)
			{
				rangeListOffsetToRangeStartingOffset[range] = 0;
				totalRanges += range.count;

				/*
				* This is needed so that we start at address 1.
				* Range CompleteIpAddrInfo in resource-interface.cs
				* starts at 0, so our starting id will start at 1
				*/
				range.startingId = 1;
			}

			/*
			* Count the number of elements that the port descriptions need to get
			*/
			Hashtable portDescToDhcpCount = new Hashtable();
			long rangesPerPort = totalRanges / totalPortsDesc;
			long remainder = totalRanges % totalPortsDesc;

			foreach (PortDescription desc in i_portDescList)
			{
				if (remainder-- > 0)
				{
					portDescToDhcpCount[desc] = rangesPerPort + 1;
				}
				else
				{
					portDescToDhcpCount[desc] = rangesPerPort;
				}
			}

			/*
			* If this while loop isn't terminated correctly by the two conditions in 
			* the following comment the algorithm is flawed and will read outside the
			* portDesc and range arrays.
			*/
			int rangeIndex = 0;
			int portDescIndex = 0;
			// Same greedy walk as associateDestinations. With ranges of 5 and 2 and ports needing
			// 3, 2 and 2, it records (range 0, ids 1-3, A), (range 0, ids 4-5, B) and (range 1,
			// ids 1-2, C).
			while (rangeIndex < i_ranges.Count && portDescIndex < i_portDescList.Count)
			{
				RangeInfo rangeInfo = (RangeInfo) i_ranges[rangeIndex];
				PortDescription pd = (PortDescription) i_portDescList[portDescIndex];
				long portDescAllocCount = (long) portDescToDhcpCount[pd];
				long theCount = min(rangeInfo.count, portDescAllocCount);

				IpDistributionInfo distInfo = new IpDistributionInfo();
				distInfo.rangeId = rangeInfo.rangeListOffset;
				distInfo.startingId = rangeInfo.startingId;
				distInfo.count = theCount;
				distInfo.portDesc = pd;
				distInfo.stackElementId = i_stackElementId;
				m_distributionInfoList.Add(distInfo);

				rangeInfo.startingId += theCount;
				rangeInfo.count -= theCount;

				portDescToDhcpCount[pd] = ((long)portDescToDhcpCount[pd]) - theCount;

				if (rangeInfo.count == 0)
				{
					rangeIndex++;
				}

				if (((long) portDescToDhcpCount[pd]) == 0)
				{
					portDescIndex++;
				}

				// The interface offset runs one behind startingId (0 versus 1), so ids 4-5 of a
				// range take the interfaces at offsets 3 and 4.
				int interfaceOffset = (int) rangeListOffsetToRangeStartingOffset[rangeInfo];
				int theCountAsInt = (int) theCount;
				distInfo.interfaceRange = rangeInfo.reservedInterface.CreateSubRange(interfaceOffset, theCountAsInt);
				rangeListOffsetToRangeStartingOffset[rangeInfo] = interfaceOffset + theCountAsInt;

				if (rangeInfo.vlanRange != null)
				{
					// The VLAN slice uses the same offset and length as the interface slice, so
					// each interface keeps its VLAN.
					distInfo.vlanRange = rangeInfo.vlanRange.CreateSubRange(interfaceOffset, theCountAsInt);
				}
			}
		}

		/// <summary>
		/// Replaces each entry's interface slice with consecutive slices of i_availableRange, in
		/// list order, starting after i_usedInterfaces; e.g. 10 used and counts 3 and 2 give slices
		/// (10,3) and (13,2).
		/// </summary>
		public void associateInterfaceRanges(ReservedRange i_availableRange,
			int i_usedInterfaces)
		{
			int usedInterfaces = i_usedInterfaces;
			for (int i = 0; i < m_distributionInfoList.Count; i++)
			{
				IpDistributionInfo distInfo = (IpDistributionInfo) m_distributionInfoList[i];
				distInfo.interfaceRange = i_availableRange.CreateSubRange(usedInterfaces, (int) distInfo.count);
				usedInterfaces += (int) distInfo.count;
			}
		}

		/// <summary>
		/// Returns the third '-'-separated field of a key as an int, e.g. "a-b-7-c" gives 7; the
		/// key needs at least three dashes and a numeric third field.
		/// </summary>
		int getIdToLook(string key)
		{
			int index2 = key.IndexOf('-',key.IndexOf('-') + 1);
			int index3 = key.IndexOf('-', index2 + 1);
			string rangeId = key.Substring(index2 + 1, index3 - index2 - 1);
			return int.Parse(rangeId);
		}          

		/// <summary>
		/// Finds the chunk of the given range whose id window [startingId, startingId + count)
		/// contains idToLook; with the chunks above, range 0 id 4 maps to B. When none matches, the
		/// assertion is triggered and null is returned.
		/// </summary>
		PortDescription getPortDesc(long rangeId, long idToLook)
		{
			foreach (IpDistributionInfo distInfo in m_distributionInfoList)
			{
				if (distInfo.rangeId == rangeId && 
					(idToLook >= distInfo.startingId) &&
					(idToLook < (distInfo.startingId + distInfo.count)))
				{
					return distInfo.portDesc;
				}
			}

			Assert.Verify(false, "Cannot find port where DHCP will be created");
			return null;
		}

		/// <summary>
		/// Sets portDescription on each DHCP IpInfo in place, using its rangeId and the id parsed
		/// from its key; the map's keys are not changed.
		/// </summary>
		public void setPortDescriptionForIpsInMap(Hashtable i_map)
		{

			IDictionaryEnumerator m = i_map.GetEnumerator();

			while (m.MoveNext())
			{
				IpInfo value = (IpInfo) m.Value;
				string key = (string) m.Key;

				if (key.IndexOf("DHCP") < 0)
					continue;

				long idToLook = getIdToLook(key);
				PortDescription portToUse = getPortDesc(value.rangeId, idToLook);
				value.portDescription = portToUse;
			}
		}
		 
		/// <summary>
		/// Returns the field itself, not a copy, so changes by the caller affect getPortDesc.
		/// </summary>
		public ArrayList GetDistributionInfoList()
		{
			return m_distributionInfoList;
		}

		/// <summary>
		/// When DHCPv6 is required, adds a ProtocolNotSupported validation entry for each
		/// port-group version equal to "4.00"; other versions and DHCP-only setups pass.
		/// </summary>
		public void VerifyIxosVersions(XProtocolObjectSkeleton.eValidateMode i_mode, 
			Hashtable i_context,
			ValidationException i_vInfo,
			PortGroup pg,
			bool dhcpv6Required)
		{
			if(!dhcpv6Required)
				return;

			foreach(string version in pg.GetIxOSVersions())
			{
				if(version == "4.00")
					i_vInfo.Add(ToString(), "Valdelin.Dhcp.ProtocolNotSupported", new object[0]);
			}
		}

		/// <summary>
		/// Applies a DHCP-PD-Monitor to each port: it removes any earlier one, adds it, then sets
		/// it to watch IPv6 addresses on layerId for the listed interfaces. TestConfigure passes
		/// its lower layer id as layerId.
		/// </summary>
		void setupEthernetMonitor(Hashtable portDescToInterfaceIds, 
			string layerId, 
			Hashtable i_context)
		{

			ArrayList theIMDirectives = new ArrayList();
			foreach (PortDescription desc in portDescToInterfaceIds.Keys)
			{

				// Remove the monitor before we add it
				IMDirective imDir = null;
				imDir = new IMDirective("DHCP", desc, "ixim-remove-monitor", true, this);
				imDir.addTagLn("monitor-id", "DHCP-PD-Monitor");
				theIMDirectives.Add(imDir);


				imDir = null;
				imDir = new IMDirective("DHCP", desc, "ixim-add-monitor", true, this);
				imDir.addTagLn("monitor-id", "DHCP-PD-Monitor");
				theIMDirectives.Add(imDir);

				// Modify the monitor
				imDir = null;
				imDir = new IMDirective("DHCP", desc, "ixim-modify-monitor", true, this);
				imDir.addTagLn("monitor-id", "DHCP-PD-Monitor");
				imDir.addLn("<set-types>");
				imDir.addTagLn("type","ipv6-addresses");
				imDir.addLn("</set-types>");
				imDir.addLn("<add-protocol>");
				imDir.addTagLn("protocol-id", layerId);
				imDir.addLn("</add-protocol>");
				imDir.addLn("<add-interfaces>");
				imDir.addTagLn("protocol-id", layerId);
				imDir.addLn("<interfaces>");
				ArrayList interfacesToAdd = (ArrayList) portDescToInterfaceIds[desc];
				// A port with no IAPD interfaces still gets the monitor, with an empty interfaces
				// list.
				if (interfacesToAdd != null)
				{
					foreach(string interfaceToAdd in interfacesToAdd)
					{
						imDir.addTagLn("interface-id", interfaceToAdd);
					}
				}
				imDir.addLn("</interfaces>");
				imDir.addLn("</add-interfaces>");
				theIMDirectives.Add(imDir);

			}

			IMExecutive.ApplyIMDirectives(i_context, theIMDirectives);
		}
	}
}
