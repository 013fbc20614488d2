/*
 * Turns an Ethernet plugin's MAC and VLAN ranges into interface ranges for a test run and sends
 * them to the ports as directives. CreateRangeRequest builds a request from an IP range.
 * im_ReserveRange then either generates MACs from that IP range or reserves them from a configured
 * MacRange, and advances m_currentFreeId so each reservation gets its own block of interface ids.
 * TestConfigure collects the reservations and builds, for each port, directives that load and
 * start the Ethernet protocol, load a "Ranges" protocol and add each matching reservation, then
 * applies them all in one call. TestDeconfigure stops and unloads the same protocols, then resets
 * the allocation counters.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml.XPath;
using valdelin.scs;
using valdelin.ct;
using valdelin.tscs;
using valdelin.IChassisConfigPackage;

namespace valdelin.tscs {
    /// <summary>
    /// The MAC and VLAN ranges live in the inherited macRangeList and vlanRangeList. The obsolete
    /// single-value properties read and write element 0 of macRangeList.
    /// </summary>
    public class EthernetPlugin : EthernetPluginSkeleton, GenericTestModelInterface {
        /// <summary>
        /// Placeholder that the mac and incrementBy getters return when macRangeList is empty, so
        /// that a read does not add an element. It is never added to the list.
        /// </summary>
        private MacRange m_dummyMacRange = null;

        public EthernetPlugin() {
            // The dummy is created before the reset so that it exists before any property access.
            // The reset sets the allocation counters of any ranges already in the lists to zero.
            m_dummyMacRange = CreateDefaultMacRange();
            im_ResetResourceAllocation();
        }

        public override void Dispose() {
            // Cleanup runs only while m_disposed is false. The dummy is released after the base
            // cleanup and the field is set to null.
            if (!m_disposed) {
                base.Dispose();
                m_dummyMacRange.Dispose();  m_dummyMacRange = null;
            }
        }

        /// <summary>
        /// @propret Depricated input and output
        /// @obsolete MacRange list must be used instead. Represents mac for the first element in MacRange list
        /// </summary>
        [SerializableProperty()]
        [Obsolete("MacRange list must be used instead. Represents mac for the first element in MacRange list")]
        public override string mac {
            get {
                // Passing false means a read on an empty list returns the dummy's value and leaves
                // macRangeList unchanged.
                return GetSingleMacRange(false).mac;
            }
            set {
                // Passing true means a write on an empty list first inserts a "mac-default" range,
                // so the value lands in a real list element.
                GetSingleMacRange(true).mac = value;
            }
        }

        /// <summary>
        /// @propret Depricated input and output 
        /// @obsolete MacRange list must be used instead. Represents incrementBy for the first element in MacRange list 
        /// </summary>
        [Obsolete("MacRange list must be used instead. Represents incrementBy for the first element in MacRange list")]
        [SerializableProperty()]
        public override string incrementBy {
            get {
                return GetSingleMacRange(false).incrementBy;
            }
            set {
                GetSingleMacRange(true).incrementBy = value;
            }
        }

        /// <summary>
        /// This function makes it easy to handle MacRangeList as a single element in getter and setter. 
        /// </summary>
        /// <param name="i_set">If true - MacRangeList will be populated if it was empty.</param>
        /// <returns>Valid element or dummy element(not manageable)</returns>
        internal MacRange GetSingleMacRange(bool i_set) {
            // Trace: with i_set false and an empty list, the dummy is returned. With i_set true
            // and an empty list, a default is inserted at index 0 and the next check returns it.
            // With one or more ranges, element 0 is returned whatever i_set is.
            MacRange result = m_dummyMacRange;
            if (i_set && macRangeList.Count == 0) {
                result = CreateDefaultMacRange();
                macRangeList.Insert(0, result);
            }

            if (macRangeList.Count > 0) {
                result = macRangeList[0];
            }

            return result;
        }

        /// <summary>
        /// Resets the interface ids and the allocation counters of all MAC and VLAN ranges.
        /// </summary>
        public void im_ResetResourceAllocation() {
            im_ResetInterfaceIds();
            // Only the allocated counters are reset. The ranges themselves stay in the lists.
            for (int i = 0; i < macRangeList.Count; i++) {
                MacRange m = macRangeList[i];
                m.allocated = 0;
            }
            foreach (VlanIdRange v in vlanRangeList) {
                v.allocated = 0;
            }
        }

        /// <summary>
        /// Adds a "mac-default" range only when the list is empty. im_ReserveRange and
        /// GetDefaultMacRange use it so that index 0 is always valid afterwards.
        /// </summary>
        private void ensureOneRange() {
            if (macRangeList.Count == 0) {
                MacRange m = CreateDefaultMacRange();
                macRangeList.Add(m);
            }
        }

        /// <summary>
        /// Reserves MACs from the MAC range given in the request.
        /// </summary>
        private ReservedMacRange handleManualAllocation(Hashtable i_context, ulong i_runSerialNumber, ulong i_numberOfReservations, RangeRequestEthernet i_rangeRequest) {
            // im_ReserveRange calls ensureOneRange before this method, so this check holds on that
            // path.
            Assert.Verify(macRangeList.Count != 0, "You must have at least one mac range defined");
            MacRange macRange = i_rangeRequest.macRange;

            //If no range is given, the first (default) range is used.
            if (macRange == null) {
                // A request made from an IP range with no MacRange of its own therefore reserves
                // from the first configured range.
                macRange = macRangeList[0];
            }
            // The first interface id of the reserved block is the current m_currentFreeId.
            // Example: with the counter at 10 and 5 reservations, the block starts at id 10, and
            // im_ReserveRange then moves the counter to 15.
            return macRange.reserveRange((int)i_numberOfReservations, (int)m_currentFreeId);
        }

        private ReservedMacRange handleAutomaticAllocation(Hashtable i_context, ulong i_runSerialNumber, ulong i_numberOfReservations, RangeRequestAutogenerateFromIp i_rangeRequest) {
            // The context must hold "RunSerialNumber" as a boxed ulong. Unboxing a missing or
            // differently typed value throws before the comparison.
            Assert.Verify(i_runSerialNumber == (ulong)i_context["RunSerialNumber"], "ReserveResources: Run Serial Number Mismatch");
            // The MACs are derived from the request's IP address, increment and IP type, so no
            // configured MacRange is read on this path.
            ReservedMacRange rmr = ReservedMacRange.GenerateMacRangeBasedOnIpRange(i_rangeRequest.ipAddress, i_rangeRequest.incrementBy, i_rangeRequest.ipType, (int)i_numberOfReservations, (int)m_currentFreeId);
            return rmr;
        }
        
        /// <summary>
        /// Reserves a MAC range, either generated from an IP range (RangeRequestAutogenerateFromIp)
        /// or taken from a configured MAC range (RangeRequestEthernet).
        /// </summary>
        public override ReservedRange im_ReserveRange(Hashtable i_context, ulong i_runSerialNumber, ulong i_numberOfReservations, RangeRequest i_rangeRequest) {
            Assert.Verify(i_runSerialNumber == (ulong)i_context["RunSerialNumber"], "ReserveResources: Run Serial Number Mismatch");
            // Only the two request types nested in this class are accepted. Any other RangeRequest
            // fails this check.
            Assert.Verify(i_rangeRequest is RangeRequestEthernet || i_rangeRequest is RangeRequestAutogenerateFromIp, "Invalid RequestInfo for EthernetPlugin");
            ReservedMacRange rmr;
            if (i_rangeRequest is RangeRequestAutogenerateFromIp) {
                rmr = handleAutomaticAllocation(i_context, i_runSerialNumber, i_numberOfReservations, i_rangeRequest as RangeRequestAutogenerateFromIp);
            } else {
                // Guarantees a range at index 0 for the fallback used when the request carries no
                // MacRange.
                ensureOneRange();
                rmr = handleManualAllocation(i_context, i_runSerialNumber, i_numberOfReservations, i_rangeRequest as RangeRequestEthernet);
            }

            // The counter advances after either path, so successive reservations get consecutive,
            // non-overlapping id blocks until im_ResetResourceAllocation calls
            // im_ResetInterfaceIds.
            m_currentFreeId += i_numberOfReservations;
            return rmr;            
        }
        /// <summary>
        /// Creates the RangeRequest for an IP range: MACs are either generated from the IP range
        /// or taken from the IP range's MAC range.
        /// </summary>
        public override RangeRequest CreateRangeRequest(IpV4V6Range i_ipRange) {
            // The IP range's autoMacGeneration flag chooses between MACs derived from the IP range
            // and MACs taken from a MacRange.
            if (i_ipRange.autoMacGeneration == true) {
                return new RangeRequestAutogenerateFromIp(i_ipRange.ipType, i_ipRange.ipAddress, i_ipRange.incrementBy);
            } else {
                // i_ipRange.macRange may be null. handleManualAllocation then substitutes the
                // first entry of macRangeList.
                return new RangeRequestEthernet(i_ipRange.macRange);
            }
        }

        /// <summary>
        /// Reserves VLAN ids from the given VLAN range.
        /// </summary>
        public override ReservedRange im_ReserveVlanRange(Hashtable i_context, ulong i_runSerialNumber, long i_numberOfReservations, VlanIdRange i_vlanRange) {
            Assert.Verify(i_runSerialNumber == (ulong)i_context["RunSerialNumber"], "ReserveResources: Run Serial Number Mismatch");
            
            // VLAN reservations leave m_currentFreeId unchanged. The count is passed on as a long,
            // unlike the int casts used for MAC ranges.
            return i_vlanRange.ReserveRange(i_numberOfReservations);
        }

        public override void TestConfigure(Hashtable i_context) {
            // profileLog times the whole method and is stamped at the end. profileBaseLog is
            // restarted with Start and Stamp to time each sub-phase.
            ProfileLog profileLog = new ProfileLog(this, "TestConfigure");
            ProfileLog profileBaseLog = new ProfileLog(this, "base.TestConfigure");
            base.TestConfigure(i_context);
            profileBaseLog.Stamp();

            profileBaseLog.Start("assembleChildRequirements");
            ArrayList childRequirements = assembleChildRequirements(i_context);
            profileBaseLog.Stamp();
            // IpToNicMapper may return a different list, so its result replaces childRequirements.
            // The loop below casts each element to IpDistributionInfo.
            childRequirements = IpToNicMapper(childRequirements, i_context);

            ArrayList commandList = new ArrayList();

            PortGroup portGroup = (PortGroup)i_context["PortGroup"];
            foreach (PortDescription portDesc in portGroup.GetPortDescriptions()) {
                IMExecutive.IMDirective directive = null;
                profileBaseLog.Start("im_ProvideIdForStacking");
                // Asked for once per port inside the loop. This id is used both as protocol-id for
                // load and start and as interface-protocol-id in each range batch.
                string ethernetProtocolId = im_ProvideIdForStacking(i_context); //the id will be shared for both ethernet and application plugin
                profileBaseLog.Stamp();
                string[] protocolTypes = im_ProtocolTypes(i_context);
                // Exactly one protocol type is expected. Its name goes into the load directive.
                Assert.Verify(protocolTypes.Length == 1);
                string ethernetProtocol = protocolTypes[0];

                // Directive order per port: load the Ethernet protocol, start it, load the
                // "Ranges" protocol, then pass one interface-range batch for each matching
                // reservation.
                directive = new IMExecutive.IMDirective(pluginType, portDesc, "ixim-load-protocol");
                directive.addTagLn("protocol-id", ethernetProtocolId);
                directive.addTagLn("protocol", ethernetProtocol);
                commandList.Add(directive.wrapRequestTag());

                directive = new IMExecutive.IMDirective(this.pluginType, portDesc, "ixim-start-protocol");
                directive.addTagLn("protocol-id", ethernetProtocolId);
                commandList.Add(directive.wrapRequestTag());

                // The "Ranges" protocol is loaded but not started here. The batches below are
                // passed to it through this id.
                string ipGeneratorProtocolId = base.im_ProvideIdForRanges(i_context);
                directive = new IMExecutive.IMDirective(this.pluginType, portDesc, "ixim-load-protocol");
                directive.addTagLn("protocol-id", ipGeneratorProtocolId);
                directive.addTagLn("protocol", "Ranges");
                commandList.Add(directive.wrapRequestTag());
                foreach (IpDistributionInfo ipDistributionInfo in childRequirements) {//for each reservation create tags for interfaces and vlans
                    // A reservation is added under every port of the group whose chassis and
                    // managementIp both match the port the reservation was made for.
                    if (ipDistributionInfo.portDesc.chassis == portDesc.chassis && ipDistributionInfo.portDesc.managementIp == portDesc.managementIp) {
                        Assert.Verify(ipDistributionInfo.interfaceRange is IMacRangeHolder, "The reserved interface range is not hold a MAC range holder");
                        // The MAC values come from the reserved interface range through
                        // IMacRangeHolder. Both this cast and a null result are checked by the
                        // asserts around it.
                        ReservedMacRange rmr = ((IMacRangeHolder)ipDistributionInfo.interfaceRange).GetMacRange();
                        Assert.Verify(rmr != null, "The reserved interface range does not hold a MAC range");

                        directive = new IMExecutive.IMDirective(this.pluginType, portDesc, "ixim-pass");
                        directive.addTagLn("protocol-id", ipGeneratorProtocolId);
                        directive.addLn("<batch>");
                        directive.addLn("<static-add-interface-range>");
                        directive.addTagLn("interface-protocol-id", ethernetProtocolId);
                        directive.addTagLn("count", String.Format("{0}", rmr.count));
                        directive.addTagLn("first-interface-id", rmr.firstInterfaceId);
                        directive.addTagLn("enabled", this.enabled ? "yes" : "no");
                        directive.addTagLn("first-mac", rmr.firstMac);
                        directive.addTagLn("mac-increment", rmr.increment);
                        directive.addTagLn("mtu", rmr.mtu);
                        // The vlan block is written only when the reservation holds a
                        // ReservedVlanRange whose range is enabled. The inner-vlan block
                        // additionally needs innerEnable.
                        if (ipDistributionInfo.vlanRange is ReservedVlanRange){
                            ReservedVlanRange vlanRange = ipDistributionInfo.vlanRange as ReservedVlanRange;
                            PortGroupSkeleton.VlanRangeInfo vi = vlanRange.range;
                            if (vi.enable) {
                                directive.addLn("<vlan>");
                                directive.addTagLn("first-id", vi.firstId);
                                directive.addTagLn("increment-step", vi.incrementStep);
                                directive.addTagLn("increment", vi.increment);
                                directive.addTagLn("unique-count", vi.uniqueCount);
                                directive.addTagLn("priority", vi.priority);
                                directive.addTagLn("mac-type", vi.etherType);
                                if (vi.innerEnable) {
                                    directive.addLn("<inner-vlan>");
                                    directive.addTagLn("first-id", vi.innerFirstId);
                                    directive.addTagLn("increment-step", vi.innerIncrementStep);
                                    directive.addTagLn("increment", vi.innerIncrement);
                                    directive.addTagLn("unique-count", vi.innerUniqueCount);
                                    directive.addTagLn("priority", vi.innerPriority);
                                    directive.addLn("</inner-vlan>");
                                }
                                directive.addTagLn("id-incr-mode", vi.idIncrMode);
                                // The first index of the reserved VLAN range is also sent, after
                                // the increment settings.
                                directive.addTagLn("pair-first-index",vlanRange.firstIdx);
                                directive.addLn("</vlan>");
                            }
                        }
                        // The nic-id tag is left out when the value is null or empty.
                        if (ipDistributionInfo.nicId != null && ipDistributionInfo.nicId != String.Empty) {
                            directive.addTagLn("nic-id", ipDistributionInfo.nicId);
                        }
                        directive.addLn("</static-add-interface-range>");
                        directive.addLn("</batch>");
                        commandList.Add(directive.wrapRequestTag());
                    }
                }
            }
            profileBaseLog.Start("ApplyIMDirectives");
            // Nothing is sent until every port's directives have been built. All of them are then
            // applied in a single call.
            IMExecutive.ApplyIMDirectives(i_context, commandList);
            profileBaseLog.Stamp();
            profileLog.Stamp();
        }

        public override void TestDeconfigure(Hashtable i_context) {
            ArrayList commandList = new ArrayList();

            PortGroup portGroup = (PortGroup)i_context["PortGroup"];
            foreach (PortDescription portDesc in portGroup.GetPortDescriptions()) {
                IMExecutive.IMDirective directive = null;
                // The ids are requested again rather than kept from TestConfigure. The stop and
                // unload directives use them as they are returned here.
                string ethernetProtocolId = im_ProvideIdForStacking(i_context); //the id will be shared for both ethernet and application plugin

                // Teardown per port: stop and unload the Ethernet protocol, then unload the
                // "Ranges" protocol, which was loaded but never started.
                directive = new IMExecutive.IMDirective(this.pluginType, portDesc, "ixim-stop-protocol");
                directive.addTagLn("protocol-id", ethernetProtocolId);
                commandList.Add(directive.wrapRequestTag());

                directive = null;
                directive = new IMExecutive.IMDirective(this.pluginType, portDesc, "ixim-unload-protocol");
                directive.addTagLn("protocol-id", ethernetProtocolId);
                commandList.Add(directive.wrapRequestTag());

                directive = null;
                string ipGeneratorProtocolId = im_ProvideIdForRanges(i_context);
                directive = new IMExecutive.IMDirective(this.pluginType, portDesc, "ixim-unload-protocol");
                directive.addTagLn("protocol-id", ipGeneratorProtocolId);
                commandList.Add(directive.wrapRequestTag());
            }
            IMExecutive.ApplyIMDirectives(i_context, commandList);
            // Allocation counters and interface ids are reset before the base deconfigure, so the
            // next configure reserves from zero again.
            im_ResetResourceAllocation();
            base.TestDeconfigure(i_context);
        }

        public override string pluginType {
            get {
                // This literal tags every directive. processXml replaces the same text with a
                // card-specific name.
                return "EthernetPlugin";
            }
        }

        public override void TestResetAllocation() {
            im_ResetResourceAllocation();
        }

        private void VerifyRangeNames(ValidationException i_vInfo) {
            // Verify that no ranges with the same names
            Hashtable rangeNames = new Hashtable();
            // The schema's default MacRange name may occur any number of times.
            string defaultName = (Schema.GetMetaSchema("MacRange.name") as SchemaString).Default;

            // Example: names "x", "x", "x" produce two errors, one for each repeat. Repeated
            // default names produce none.
            foreach (MacRange m in macRangeList) {
                // default range name can have multiple for backward compatibility
                if (rangeNames.ContainsKey(m.name) && m.name != defaultName) {
                    i_vInfo.Add("", "Valdelin.DuplicateRangeName", "Mac", m.name);
                }
                else {
                    rangeNames[m.name] = 0; // put non null value for hash table
                }
            }

            // The table is cleared so that a MAC range and a VLAN range may share a name.
            rangeNames.Clear();
            string vlanDefaultName = (Schema.GetMetaSchema("VlanIdRange.name") as SchemaString).Default;

            foreach (VlanIdRange v in vlanRangeList) {
                // default range name can have multiple for backward compatibility
                if (rangeNames.ContainsKey(v.name) && v.name != vlanDefaultName) {
                    i_vInfo.Add("", "Valdelin.DuplicateRangeName", "Vlan", v.name);
                }
                else {
                    rangeNames[v.name] = 0; // put non null value for hash table
                }
            }


        }

        /// <summary>
        /// Validates that MAC and VLAN range names are unique.
        /// </summary>
        protected override void Verifier(eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo) {
            // Base validation runs first. Both stages add their errors to the same i_vInfo.
            base.Verifier(i_mode, i_context, i_vInfo);
            VerifyRangeNames(i_vInfo);
        }

        /// <summary>
        /// Every occurrence of the literal "EthernetPlugin" in the XML is replaced. Example: when
        /// card is a DualPhyPlugin, "EthernetPlugin" becomes "EthernetDualPhy".
        /// </summary>
        public override string processXml(string xml) {
            // pass in the class name in the xml depending on the type of cards
            if (this.card == null) {
                xml = xml.Replace("EthernetPlugin", "EthernetGeneric");
            }
            else if (this.card.GetType() == typeof(DualPhyPlugin)) {
                xml = xml.Replace("EthernetPlugin", "EthernetDualPhy");
            }
            else if (this.card.GetType() == typeof(EthernetELMPlugin)) {
                xml = xml.Replace("EthernetPlugin", "EthernetELM");
            }
            else if (this.card.GetType() == typeof(TenGigabitWANPlugin)) {
                xml = xml.Replace("EthernetPlugin", "TenGigabitWAN");
            }
            else if (this.card.GetType() == typeof(TenGigabitLANPlugin)) {
                xml = xml.Replace("EthernetPlugin", "TenGigabitLAN");
            }
            return xml;
        }

        public override string GetCardClassification() {
            return "Ethernet";
        }
        public override ArrayList GetDodPackageList(Hashtable i_context) {
            ArrayList list = base.GetDodPackageList(i_context);
            AddValdelinErrorPackageToList(list);
            AddRangesPackageToList(list);
            // The path is made absolute so that the Contains check compares it with entries in the
            // same form. The package is added at most once.
            string gratArpPackage = Path.GetFullPath(Path.Combine(Services.dataPath, "gratarp/ixgratarp.tar"));
            if (!list.Contains(gratArpPackage)) {
                list.Add(gratArpPackage);
            }
            return list;
        }

        public override string GetLayer1Type() {
            string s = getCardLayer1Type();
            // The card's own layer 1 type is used when it is non-empty. Otherwise the generic
            // Ethernet type name is returned.
            if (s != string.Empty) {
                return s;
            }
            return ChassisConfig.GetLayer1TypeName(Layer1Type.EthernetGenericType);
        }

        /// <summary>
        /// Static, so the constructor can call it before the object is fully set up. Only the name
        /// is set; every other field keeps MacRange's defaults.
        /// </summary>
        public static MacRange CreateDefaultMacRange() {
            MacRange m = new MacRange();
            m.name = "mac-default";
            return m;
        }

        /// <summary>
        /// Unlike the mac getter, this adds a default range to macRangeList when it is empty, so
        /// the returned range is always a list element.
        /// </summary>
        public MacRange GetDefaultMacRange() {
            ensureOneRange();
            Assert.Verify(macRangeList.Count > 0, "There must be at least one MacRange defined.");
            return macRangeList[0];
        }

        /// <summary>
        /// Ethernet plugin request. This is generated in the CreateRangeRequest function.
        /// </summary>
        public class RangeRequestEthernet : RangeRequest {
            /// <summary>
            /// May be null. The first configured range is then used at reservation time.
            /// </summary>
            public MacRange macRange;
            public RangeRequestEthernet(MacRange i_macRange) {
                macRange = i_macRange;
            }
        }

        /// <summary>
        /// Ethernet plugin request for MACs generated from an IP range (autoMacGeneration). This
        /// is generated in the CreateRangeRequest function.
        /// </summary>
        public class RangeRequestAutogenerateFromIp : RangeRequest {
            /// <summary>
            /// These fields are copied unchanged from the IpV4V6Range and passed as strings to
            /// GenerateMacRangeBasedOnIpRange.
            /// </summary>
            public string ipType;
            public string ipAddress;
            public string incrementBy;
            public RangeRequestAutogenerateFromIp(string i_ipType, string i_ipAddress, string i_incrementBy) {
                ipType = i_ipType;
                ipAddress = i_ipAddress;
                incrementBy = i_incrementBy;
            }
        }
    }
}
