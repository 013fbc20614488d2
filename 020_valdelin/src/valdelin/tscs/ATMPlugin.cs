/*
 * Reserves ATM interfaces and configures them on each port. The plugin keeps ordered lists of ATM
 * ranges and PVC ranges and hands out reserved slices of them. im_ReserveRange makes sure each
 * list has at least one range, reserves from the requested ranges or the first ones, and advances
 * the shared m_currentFreeId counter. TestConfigure reads the reservations gathered by
 * assembleChildRequirements and sends load, start and range directives for each port.
 * TestDeconfigure stops and unloads those protocols, then zeroes every range's allocated count.
 * Legacy single-value properties read and write the first element of each list.
 */
using valdelin.ct;
using System.Collections;
using valdelin.IChassisConfigPackage;

namespace valdelin.tscs
{
    public class ATMPlugin : ATMPluginSkeleton
    {
        // These guys are used when we need to return 'a' interface range if one is not present
        private AtmRange m_dummyAtmRange = null;
        private PvcRange m_dummyPvcRange = null;

        public ATMPlugin()
        {
            // The dummy ranges are never put in the lists; they give legacy getters default values
            // when a list is empty, so reading never adds a range.
            m_dummyAtmRange = CreateDefaultAtmRange();
            m_dummyPvcRange = CreateDefaultPvcRange();
            // Zeroes allocated on whatever ranges the lists already hold and resets interface ids,
            // so a new plugin starts with nothing reserved.
            im_ResetResourceAllocation();
        }

        public override void Dispose()
        {
            // Disposal runs only while m_disposed is false; base cleanup happens before the dummy
            // ranges are disposed and dropped.
            if (!m_disposed)
            {
                base.Dispose();
                m_dummyAtmRange.Dispose();
                m_dummyPvcRange.Dispose();
                m_dummyAtmRange = null;
                m_dummyPvcRange = null;
            }
        }

        #region Legacy Range Setters & Getters
        /// <summary>
        /// Each legacy property maps to one field of the first PvcRange or AtmRange. Getters pass
        /// false, so an empty list yields the dummy's default value. Setters pass true, so the
        /// first write to an empty list inserts a default range at index 0 and stores the value
        /// there.
        /// </summary>
        [SerializableProperty]
        [System.Obsolete("PvcRange list must be used instead. Represents firstVpi for the first element in PvcRange list", false)]
        public override long firstVpi { get { return GetSinglePvcRange(false).vpiFirstId; } set { GetSinglePvcRange(true).vpiFirstId = value; } }

        [System.Obsolete("PvcRange list must be used instead. Represents vpiStep for the first element in PvcRange list", false)]
        [SerializableProperty]
        public override long vpiStep { get { return GetSinglePvcRange(false).vpiIncrement; } set { GetSinglePvcRange(true).vpiIncrement = value; } }

        [System.Obsolete("PvcRange list must be used instead. Represents vpiCount for the first element in PvcRange list", false)]
        [SerializableProperty]
        public override long vpiCount { get { return GetSinglePvcRange(false).vpiUniqueCount; } set { GetSinglePvcRange(true).vpiUniqueCount = value; } }

        [System.Obsolete("PvcRange list must be used instead. Represents firstVci for the first element in PvcRange list", false)]
        [SerializableProperty]
        public override long firstVci { get { return GetSinglePvcRange(false).vciFirstId; } set { GetSinglePvcRange(true).vciFirstId = value; } }

        [System.Obsolete("PvcRange list must be used instead. Represents vciStep for the first element in PvcRange list", false)]
        [SerializableProperty]
        public override long vciStep { get { return GetSinglePvcRange(false).vciIncrement; } set { GetSinglePvcRange(true).vciIncrement  = value; } }

        [System.Obsolete("PvcRange list must be used instead. Represents vciCount for the first element in PvcRange list", false)]
        [SerializableProperty]
        public override long vciCount { get { return GetSinglePvcRange(false).vciUniqueCount; } set { GetSinglePvcRange(true).vciUniqueCount = value; } }

        [System.Obsolete("PvcRange list must be used instead. Represents addressPerVci for the first element in PvcRange list", false)]
        [SerializableProperty]
        public override long addressPerVci { get { return GetSinglePvcRange(false).vciIncrementStep; } set { GetSinglePvcRange(true).vciIncrementStep = value; } }

        [System.Obsolete("PvcRange list must be used instead. Represents addressPerVpi for the first element in PvcRange list", false)]
        [SerializableProperty]
        public override long addressPerVpi { get { return GetSinglePvcRange(false).vpiIncrementStep; } set { GetSinglePvcRange(true).vpiIncrementStep = value; } }

        [SerializableProperty]
        [System.Obsolete("PvcRange list must be used instead. Represents atmPvcIncrMode for the first element in PvcRange list", false)]
        public override long atmPvcIncrMode { get { return GetSinglePvcRange(false).incrementMode; } set { GetSinglePvcRange(true).incrementMode = value; } }

        [System.Obsolete("AtmRange list must be used instead. Represents encapsulation for the first element in AtmRange list", false)]
        [SerializableProperty]
        public override string encapsulation { get { return GetSingleAtmRange(false).encapsulation; } set { GetSingleAtmRange(true).encapsulation = value; } }

        [SerializableProperty]
        [System.Obsolete("AtmRange list must be used instead. Represents mac for the first element in AtmRange list", false)]
        public override string mac { get { return GetSingleAtmRange(false).mac; } set { GetSingleAtmRange(true).mac = value; } }

        [SerializableProperty]
        [System.Obsolete("AtmRange list must be used instead. Represents incrementBy for the first element in AtmRange list", false)]
        public override string incrementBy { get { return GetSingleAtmRange(false).incrementBy; } set { GetSingleAtmRange(true).incrementBy = value; } }
        #endregion

        #region Atm and Pvc Range Helpers
        /// <summary>
        /// Gets a single Atm Range from the list of ranges - used only to retain backwards - helper function for legacy property gets/sets
        /// </summary>
        /// <param name="i_set">Attempts to add a new AtmRange if there are none and we're setting</param>
        /// <returns>Returns a single AtmRange object for backwards compatibility support.</returns>
        internal AtmRange GetSingleAtmRange(bool i_set)
        {
            // Starting from the dummy lets a get on an empty list still return an object instead
            // of failing on index 0.
            AtmRange result = m_dummyAtmRange;
            // Only a set creates a range. For example, setting encapsulation on an empty list
            // inserts an 'atm-default' range, and the lookup below then returns that same new
            // object.
            if (i_set && atmRangeList.Count == 0)
            {
                result = CreateDefaultAtmRange();
                atmRangeList.Insert(0, result);
            }

            // Whenever the list has entries the first one wins, so legacy accessors act on index 0
            // even when more ranges exist.
            if (atmRangeList.Count > 0)
            {
                result = atmRangeList[0];
            }
            return result;
        }

        /// <summary>
        /// Gets a single Pvc Range from the list of ranges - used only to retain backwards - helper function for legacy property gets/sets
        /// </summary>
        /// <returns>Returns a single PvcRange object for backwards compatibility support.</returns>
        internal PvcRange GetSinglePvcRange(bool i_set)
        {
            // Mirrors GetSingleAtmRange: i_set true inserts a default 'pvc-default' range into an
            // empty list, while i_set false falls back to the dummy and leaves the list untouched.
            PvcRange result = m_dummyPvcRange;
            if (i_set && pvcRangeList.Count == 0)
            {
                result = CreateDefaultPvcRange();
                pvcRangeList.Insert(0, result);
            }
            if (pvcRangeList.Count > 0)
            {
                result = pvcRangeList[0];
            }
            return result;
        }
        #endregion
        public void im_ResetResourceAllocation()
        {
            // Interface ids are reset first; then allocated is zeroed on every ATM and PVC range,
            // so the next reservation starts from the beginning of each range.
            im_ResetInterfaceIds();
            for (int i = 0; i < atmRangeList.Count; i++)
            {
                AtmRange range = atmRangeList[i];

                range.allocated = 0;
            }
            for (int i = 0; i < pvcRangeList.Count; i++)
            {
                PvcRange range = pvcRangeList[i];

                range.allocated = 0;
            }
        }

        /// <summary>
        /// Adds a default range to each empty list independently: an empty PVC list gets one even
        /// when ATM ranges exist. Callers run it before reserving or returning defaults so that
        /// index 0 is valid.
        /// </summary>
        private void ensureOneRange()
        {
            if (atmRangeList.Count == 0)
            {
                AtmRange range = CreateDefaultAtmRange();
                atmRangeList.Add(range);
            }

            if (pvcRangeList.Count == 0)
            {
                PvcRange range = CreateDefaultPvcRange();
                pvcRangeList.Add(range);
            }
        }

        private ReservedAtmRange handleGlobalAllocation(Hashtable i_context, ulong i_runSerialNumber, ulong i_numberOfReservations)
        {
            // Requires exactly one range in each list and reserves from those two, passing
            // m_currentFreeId as the second argument on the ATM side.
            Assert.Verify(atmRangeList.Count == 1, "This is not a global configuration case");
            Assert.Verify(pvcRangeList.Count == 1, "This is not a global configuration case");

            AtmRange atmRange = atmRangeList[0];
            PvcRange pvcRange = pvcRangeList[0];
            ReservedAtmRange reservedRange = new ReservedAtmRange();
            reservedRange.atmRange = atmRange.reserveRange((int)i_numberOfReservations, (int)m_currentFreeId);
            reservedRange.pvcRange = pvcRange.reserveRange((int)i_numberOfReservations);
            reservedRange.count = (int)i_numberOfReservations;
            return reservedRange;
        }

        private ReservedAtmRange handleManualAllocation(Hashtable i_context, ulong i_runSerialNumber, ulong i_numberOfReservations, RangeRequestAtm i_rangeRequest)
        {
            // Requires at least one range in each list; im_ReserveRange calls ensureOneRange
            // first, so these checks hold on that path.
            Assert.Verify(atmRangeList.Count != 0, "You must have at least one mac range defined");
            Assert.Verify(pvcRangeList.Count != 0, "You must have at least one pvc range defined");
            ReservedAtmRange reservedRange = new ReservedAtmRange();
            // A null range in the request falls back to the first list entry, so a request built
            // from an IpV4V6Range with no ranges set uses the defaults.
            AtmRange atmRange = i_rangeRequest.atmRange;
            if (atmRange == null)
            {
                atmRange = atmRangeList[0];
            }
            PvcRange pvcRange = i_rangeRequest.pvcRange;
            if (pvcRange == null)
            {
                pvcRange = pvcRangeList[0];
            }

            // Both sides reserve i_numberOfReservations items, the ATM side also receives the
            // current free id, and count records how many were reserved.
            reservedRange.atmRange = atmRange.reserveRange((int)i_numberOfReservations, (int)m_currentFreeId);
            reservedRange.pvcRange = pvcRange.reserveRange((int)i_numberOfReservations);
            reservedRange.count = (int)i_numberOfReservations;
            return reservedRange;
        }

        /// <summary>
        /// This function takes a range request and... examines the request... and determines
        /// the appropriate allocation range
        /// </summary>
        public override ReservedRange im_ReserveRange(Hashtable i_context, ulong i_runSerialNumber, ulong i_numberOfReservations, RangeRequest i_rangeRequest)
        {
            // The serial number must match the one stored in the context under 'RunSerialNumber',
            // and the request must be the ATM-specific type that CreateRangeRequest builds.
            Assert.Verify(i_runSerialNumber == (ulong)i_context["RunSerialNumber"], "ReserveInterfaceRange: Run Serial Number Mismatch");
            Assert.Verify(i_rangeRequest is RangeRequestAtm, "Invalid RequestInfo for ATMPlugin");
            // Guarantees index 0 exists in both lists before allocation, since the manual path may
            // fall back to it.
            ensureOneRange();
            ReservedAtmRange ret = handleManualAllocation(i_context, i_runSerialNumber, i_numberOfReservations, i_rangeRequest as RangeRequestAtm);
            // Advances the shared free id by the amount just reserved. For example, starting from
            // 0, reserving 10 passes 0 and leaves 10; a following request for 5 passes 10 and
            // leaves 15.
            m_currentFreeId += i_numberOfReservations;
            return ret;
        }

        public override RangeRequest CreateRangeRequest(IpV4V6Range i_ipRange)
        {
            // Carries the IpV4V6Range's ATM and PVC range references, which may be null;
            // handleManualAllocation substitutes the first list entries for any null one.
            return new RangeRequestAtm(i_ipRange.atmRange, i_ipRange.pvcRange);
        }

        public override string pluginType
        {
            get { return "ATMPlugin"; }
        }

        public override void TestConfigure(Hashtable i_context)
        {
            base.TestConfigure(i_context);

            // Reservations collected for this plugin; each entry pairs a port with its reserved
            // interface range, which must be a ReservedAtmRange.
            ArrayList requirements = assembleChildRequirements(i_context);
            // Directives for all ports are gathered here and applied in a single call at the end.
            ArrayList requests = new ArrayList();

            PortGroup group = (PortGroup)i_context["PortGroup"];
            foreach (PortDescription portDesc in group.GetPortDescriptions())
            {
                IMExecutive.IMDirective directive = null;
                string protocolId;
                string rangesProtocolId;

                // we always create a protocol
                //
                {
                    // The leaf protocol id from the stacking provider is reused below as
                    // interface-protocol-id, which ties each range to this protocol.
                    protocolId = im_ProvideIdForStacking(i_context);
                    string[] protocols = im_ProtocolTypes(i_context);
                    Assert.Verify(protocols.Length == 1); // ATM should be a leaf protocol
                    string protocol = protocols[0];
                    directive = new IMExecutive.IMDirective(pluginType, portDesc, "ixim-load-protocol");
                    directive.addTagLn("protocol-id", protocolId);
                    directive.addTagLn("protocol", protocol);
                    requests.Add(directive.wrapRequestTag());

                    directive = new IMExecutive.IMDirective(pluginType, portDesc, "ixim-start-protocol");
                    directive.addTagLn("protocol-id", protocolId);
                    requests.Add(directive.wrapRequestTag());
                }

                // we always create a ranges protocol
                //
                {
                    // A separate Ranges protocol is loaded per port; the range batches below are
                    // addressed to its id through ixim-pass.
                    rangesProtocolId = base.im_ProvideIdForRanges(i_context);
                    directive = new IMExecutive.IMDirective(pluginType, portDesc, "ixim-load-protocol");
                    directive.addTagLn("protocol-id", rangesProtocolId);
                    directive.addTagLn("protocol", "Ranges");
                    requests.Add(directive.wrapRequestTag());
                }

                foreach (IpDistributionInfo info in requirements)
                {
                    // A reservation applies to this port only when both chassis and management IP
                    // match, so one port may get several range directives.
                    if (info.portDesc.chassis == portDesc.chassis && info.portDesc.managementIp == portDesc.managementIp)
                    {
                        Assert.Verify(info.interfaceRange is ReservedAtmRange, "The reserved interface range is not an ATM range");
                        ReservedAtmRange reservedRange = (ReservedAtmRange)info.interfaceRange;

                        // Here we are looking at a particular target
                        {
                            // Builds one batch that adds a static ATM interface range. Count and
                            // first interface id come from the reservation, MAC fields from its
                            // ATM part, and VPI/VCI fields from its PVC part; enabled reflects the
                            // plugin's current flag.
                            IMExecutive.IMDirective interfaceDir = new IMExecutive.IMDirective(pluginType, portDesc, "ixim-pass");
                            interfaceDir.addTagLn("protocol-id", rangesProtocolId);
                            interfaceDir.addLn("<batch>");
                            interfaceDir.addLn("<static-atm-add-interface-range>");
                            interfaceDir.addTagLn("interface-protocol-id", protocolId);
                            interfaceDir.addTagLn("count", string.Format("{0}", reservedRange.count));
                            interfaceDir.addTagLn("first-interface-id", reservedRange.atmRange.macRange.firstInterfaceId);
                            interfaceDir.addTagLn("enabled", enabled ? "yes" : "no");
                            interfaceDir.addTagLn("first-mac", reservedRange.atmRange.macRange.firstMac);
                            interfaceDir.addTagLn("mac-increment", reservedRange.atmRange.macRange.increment);
                            interfaceDir.addTagLn("encapsulation", reservedRange.atmRange.encapsulation);
                            interfaceDir.addTagLn("mtu", reservedRange.atmRange.macRange.mtu);
                            interfaceDir.addTagLn("increment-mode", reservedRange.pvcRange.incrementMode);
                            interfaceDir.addTagLn("pair-first-index", reservedRange.pvcRange.firstIdx);
                            interfaceDir.addTagLn("vpi-first-id", reservedRange.pvcRange.vpiFirstId);
                            interfaceDir.addTagLn("vpi-increment-step", reservedRange.pvcRange.vpiIncrementStep);
                            interfaceDir.addTagLn("vpi-increment", reservedRange.pvcRange.vpiIncrement);
                            interfaceDir.addTagLn("vpi-unique-count", reservedRange.pvcRange.vpiUniqueCount);
                            interfaceDir.addTagLn("vci-first-id", reservedRange.pvcRange.vciFirstId);
                            interfaceDir.addTagLn("vci-increment-step", reservedRange.pvcRange.vciIncrementStep);
                            interfaceDir.addTagLn("vci-increment", reservedRange.pvcRange.vciIncrement);
                            interfaceDir.addTagLn("vci-unique-count", reservedRange.pvcRange.vciUniqueCount);

                            interfaceDir.addLn("</static-atm-add-interface-range>");
                            interfaceDir.addLn("</batch>");
                            requests.Add(interfaceDir.wrapRequestTag());
                        }
                    }
                }
            }
            // Sent after every port is processed; list order keeps each port's protocol loads
            // ahead of its range batches.
            IMExecutive.ApplyIMDirectives(i_context, requests);
        }

        /// <summary>
        /// Remove the protocol and the protocol path
        /// </summary>
        public override void TestDeconfigure(Hashtable i_context)
        {
            // Teardown mirrors TestConfigure for each port: stop and unload the stacking protocol,
            // then unload the Ranges protocol, all sent together.
            ArrayList requests = new ArrayList();
            PortGroup group = (PortGroup)i_context["PortGroup"];
            foreach (PortDescription portDesc in group.GetPortDescriptions())
            {
                IMExecutive.IMDirective directive = null;
                {
                    string protocolId = im_ProvideIdForStacking(i_context);

                    directive = new IMExecutive.IMDirective(pluginType, portDesc, "ixim-stop-protocol");
                    directive.addTagLn("protocol-id", protocolId);
                    requests.Add(directive.wrapRequestTag());

                    // free the required resources

                    directive = null;
                    directive = new IMExecutive.IMDirective(pluginType, portDesc, "ixim-unload-protocol");
                    directive.addTagLn("protocol-id", protocolId);
                    requests.Add(directive.wrapRequestTag());
                }
                {
                    directive = null;
                    string protocolId = im_ProvideIdForRanges(i_context);
                    directive = new IMExecutive.IMDirective(pluginType, portDesc, "ixim-unload-protocol");
                    directive.addTagLn("protocol-id", protocolId);
                    requests.Add(directive.wrapRequestTag());
                }
            }
            IMExecutive.ApplyIMDirectives(i_context, requests);

            // Allocation is reset after the unload directives are applied and before base
            // teardown, so a later configure starts reserving from zeroed ranges.
            im_ResetResourceAllocation();
            base.TestDeconfigure(i_context);
        }

        public override void TestResetAllocation()
        {
            // Same reset as after deconfigure, without sending any directives.
            im_ResetResourceAllocation();
        }

        // ------------------------------------------------------------------------------------------
        //
        public override string processXml(string xml)
        {
            // Plain substring replacement renames every occurrence, including inside longer words:
            // 'ATMPluginX' becomes 'ATMGenericX'.
            xml = xml.Replace("ATMPlugin", "ATMGeneric");
            return xml;
        }

        public override string GetCardClassification()
        {
            return "ATM";
        }

        public override string GetLayer1Type()
        {
            return ChassisConfig.GetLayer1TypeName(Layer1Type.ATMGenericType);
        }

        public override ArrayList GetDodPackageList(Hashtable i_context)
        {
            // Extends the base package list with the error and ranges packages.
            ArrayList packages = base.GetDodPackageList(i_context);
            AddValdelinErrorPackageToList(packages);
            AddRangesPackageToList(packages);

            return packages;
        }

        protected string getFirstPppEncapsulationType()
        {
            // Scans ATM ranges in list order and returns the first encapsulation equal to the
            // string "9" or "10". Null entries are skipped, and null is returned when none match
            // or the list is empty.
            for (int i = 0; i < atmRangeList.Count; i++)
            {
                AtmRange atmRange = atmRangeList[i];
                if (atmRange != null)
                {
                    if (atmRange.encapsulation.Equals("9") || atmRange.encapsulation.Equals("10"))
                    {
                        return atmRange.encapsulation;
                    }
                }
            }

            return null;
        }

        #region Verifier
        // ------------------------------------------------------------------------------------------
        //

        private void verifyRangeNames(valdelin.ct.ValidationException i_vInfo)
        {
            // Names are checked per list using one table, cleared between lists, so an ATM range
            // and a PVC range may share a name. A name equal to the schema default may repeat; any
            // other name is reported once for every extra occurrence, so names a, a, a give two
            // errors.
            Hashtable table = new Hashtable();

            // The permitted repeat name is read from schema metadata, not from
            // CreateDefaultAtmRange.
            string defaultAtmRange = (valdelin.scs.Schema.GetMetaSchema("AtmRange.name") as valdelin.scs.SchemaString).Default;
            foreach (AtmRange atmRange in atmRangeList)
            {
                if (table.ContainsKey(atmRange.name) && atmRange.name != defaultAtmRange)
                {
                    i_vInfo.Add("", "Valdelin.DuplicateRangeName", "Atm", atmRange.name);
                    continue;
                }
                table[atmRange.name] = 0;
            }
            table.Clear();
            string defaultPvcRange = (valdelin.scs.Schema.GetMetaSchema("PvcRange.name") as valdelin.scs.SchemaString).Default;
            foreach (PvcRange pvcRange in pvcRangeList)
            {
                if (table.ContainsKey(pvcRange.name) && pvcRange.name != defaultPvcRange)
                {
                    i_vInfo.Add("", "Valdelin.DuplicateRangeName", "Pvc", pvcRange.name);
                    continue;
                }
                table[pvcRange.name] = 0;
            }
        }

        protected override void Verifier(valdelin.ct.XProtocolObjectSkeleton.eValidateMode i_mode, Hashtable i_context, valdelin.ct.ValidationException i_vInfo)
        {
            base.Verifier(i_mode, i_context, i_vInfo);
            // Name checks run after the base verifier and add their errors to the same
            // ValidationException.
            verifyRangeNames(i_vInfo);
        }
        #endregion Verifier

        #region DefaultRanges
        /// <summary>
        /// Returns a new range on each call with only its name set; the constructor also uses it to
        /// build the dummy.
        /// </summary>
        public static AtmRange CreateDefaultAtmRange()
        {
            AtmRange range = new AtmRange();
            range.name = "atm-default";
            return range;
        }

        public AtmRange GetDefaultAtmRange()
        {
            // Creates defaults in empty lists first, so this getter can modify the configuration;
            // the assert then holds.
            ensureOneRange();
            Assert.Verify(atmRangeList.Count > 0, "There must be at least one AtmRange defined.");
            return atmRangeList[0];
        }

        public static PvcRange CreateDefaultPvcRange()
        {
            PvcRange range = new PvcRange();
            range.name = "pvc-default";
            return range;
        }
        public PvcRange GetDefaultPvcRange()
        {
            // Like GetDefaultAtmRange: ensureOneRange fills both lists, so asking for a PVC
            // default can also add an ATM range.
            ensureOneRange();
            Assert.Verify(pvcRangeList.Count > 0, "There must be at least one PvcRange defined.");
            return pvcRangeList[0];
        }
        #endregion DefaultRanges

        /// <summary>
        /// Pairs an ATM-side and a PVC-side reservation; count is the number of reserved
        /// interfaces, and either part may be null.
        /// </summary>
        private class ReservedAtmRange : ReservedRange, IMacRangeHolder, IReservedResourceHolder, IInterfaceRangeHolder
        {
            public AtmRange.ReservedRange atmRange = null;
            public PvcRange.ReservedRange pvcRange = null;

            public ReservedAtmRange()
            {
                ;
            }

            /// <summary>
            /// Copies a ReservedAtmRange, the ATM part through its copy constructor and the PVC
            /// part through CreateCopy. Any other ReservedRange yields an empty range with count 0.
            /// </summary>
            public ReservedAtmRange(ReservedRange i_range)
            {
                Clear();
                if (i_range is ReservedAtmRange)
                {
                    ReservedAtmRange range = i_range as ReservedAtmRange;
                    this.atmRange = new AtmRange.ReservedRange(range.atmRange);
                    this.pvcRange = range.pvcRange.CreateCopy() as PvcRange.ReservedRange;
                    this.count = range.count;
                }
            }

            private void Clear()
            {
                this.count = 0;
                this.atmRange = null;
                this.pvcRange = null;
            }

            public override ReservedRange CreateCopy()
            {
                return new ReservedAtmRange(this);
            }

            /// <summary>
            /// Slices both parts with the same start and count so they stay aligned; parts that are
            /// missing stay null, and count becomes i_count.
            /// </summary>
            public override ReservedRange CreateSubRange(int i_startIndex, int i_count)
            {
                ReservedAtmRange retVal = new ReservedAtmRange();
                if (atmRange != null)
                {
                    retVal.atmRange = (AtmRange.ReservedRange)atmRange.CreateSubRange(i_startIndex, i_count);
                }
                if (pvcRange != null)
                {
                    retVal.pvcRange = (PvcRange.ReservedRange)pvcRange.CreateSubRange(i_startIndex, i_count);
                }
                retVal.count = i_count;
                return retVal;
            }

            public ArrayList ExpandToReservedResourceList()
            {
                // Only the MAC part is expanded. The PVC part contributes nothing, and null is
                // returned when there is no ATM part or it has no MAC range.
                ReservedMacRange range = GetMacRange();
                if (range == null)
                {
                    return null;
                }
                return range.ExpandToReservedResourceList();
            }

            public override ArrayList Expand()
            {
                return this.ExpandToReservedResourceList();
            }

            public ReservedMacRange GetMacRange()
            {
                if (this.atmRange == null)
                {
                    return null;
                }
                return this.atmRange.GetMacRange();
            }

            #region IMacRangeHolder Members

            public int GetFirstInterfaceID()
            {
                ReservedMacRange macRange = GetMacRange();
                // Unlike the expand path, the interface queries require a MAC range and fail the
                // assert without one.
                Assert.Verify(macRange != null, "No Mac range associated");
                return macRange.GetFirstInterfaceID();
            }

            public int GetInterfaceRangeCount()
            {
                ReservedMacRange macRange = GetMacRange();
                Assert.Verify(macRange != null, "No Mac range associated");
                return macRange.GetInterfaceRangeCount();
            }

            #endregion
        }

        /// <summary>
        /// Request type that im_ReserveRange requires; a null field asks for the first range in the
        /// matching list.
        /// </summary>
        public class RangeRequestAtm : RangeRequest
        {
            public AtmRange atmRange;
            public PvcRange pvcRange;

            public RangeRequestAtm(AtmRange i_atmRange, PvcRange i_pvcRange)
            {
                this.atmRange = i_atmRange;
                this.pvcRange = i_pvcRange;
            }
        }

        public enum eAtmPvcIncrMode
        {
	        /// <summary>
	        /// Values are pinned explicitly, so reordering the members does not change the numbers
	        /// they stand for.
	        /// </summary>
	        kAtmPvcIncrVciFirst = 0,
	        kAtmPvcIncrVpiFirst = 1,
	        kAtmPvcIncrBoth = 2
        }
    }
}
