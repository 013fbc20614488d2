/*
 * Models one IPv4 or IPv6 address range attached to a protocol stack and keeps its links to VLAN,
 * MAC, ATM and PVC ranges in step with where it sits in the plugin tree. Event handlers wired in
 * the constructor react to references being added or released and to changes of the MAC and
 * address-allocation settings. They create or remove companion objects in the ancestor Ethernet or
 * ATM plugin's lists. The Verifier gathers validation errors through checkPrefix,
 * checkGatewayProperty and the address checks, throws them if any were found, and only then runs
 * checkCount. The VLAN accessors route through a wrapper or a fallback VlanIdRange so callers
 * always get an object back.
 */
using System;
using System.Collections;
using valdelin.ct;
using Address = valdelin.ct.Address;
using valdelin.scs;

namespace valdelin.tscs
{
    public class IpV4V6Range : IpV4V6RangeSkeleton
    {
        /// <summary>
        /// Matched exactly, case included, against ipType; any other value is reported as a bad ip
        /// type by the Verifier.
        /// </summary>
        public const string kIpTypeIpV4 = "IPv4";
        public const string kIpTypeIpV6 = "IPv6";

        /// <summary>
        /// Wrapper handed out by the deprecated vlan property and by RedirectedVlan; it is built
        /// with this range as its owner.
        /// </summary>
        VlanWrapper m_vlan = null;
        /// <summary>
        /// Fallback returned by GetSingleVlanIdRange when no real VLAN range applies; it is not
        /// added to any plugin's list here, so it lets callers read and write without null checks.
        /// </summary>
        VlanIdRange m_dummyVlanIdRange = null;

        ReservedRange m_reservedVlanRange = null;     // will hold state for available, used and fixed vlans
        ReservedRange m_reservedInterfaceRange = null;// will hold state for available, used and fixed interfaces
        // Added for the redirection of the deprecated Attribute vlan to the relationship vlanIdRangeList
        // The setter doesn't update the getter because given the algorithm used in the Verifier, the value will be lost.

        public IpV4V6Range()
        {
            // Both objects are created eagerly so the vlan getters and GetSingleVlanIdRange never
            // return null before Dispose.
            m_vlan = new VlanWrapper(this);
            m_dummyVlanIdRange = new VlanIdRange();

            // Reference events drive the VLAN and default-range bookkeeping below; they must be
            // hooked before the object is referenced by a plugin's rangeList.
            this.EventAfterAddReference += new ReferenceChangeHandler(afterReferenceAdd);
            this.EventAfterReleaseReference += new ReferenceChangeHandler(afterReferenceRemove);

            // The changing event fires before the value is stored, so throwing from its handler
            // rejects the new value; the changed event fires afterwards and keeps dhcpSettings in
            // step.
            this.EventAutoMacGenerationChanging += new ValueChangeHandler(autoMacGenerationChanging);
            this.EventAddressAllocationMechanismChanged += new ValueChangeHandler(addressAllocationMechanismChanged);
        }

        public override void Dispose()
        {
            // The flag guards against a second call disposing the wrapper and the fallback range
            // twice, after they are set to null.
            if (!this.m_disposed)
            {
                base.Dispose();

                m_vlan.Dispose();
                m_dummyVlanIdRange.Dispose();
                m_vlan = null;
                m_dummyVlanIdRange = null;
            }
        }
        #region Vlan
        /// <summary>
        /// Gets the deprecated "vlan" property bypassing the 0,1 cardinality. Gets the first vlanid range value. 
        /// </summary>
        [SerializableProperty]
        [Obsolete("use ethernet instead")]
        public override Vlan vlan
        {
            get
            {
                return this.m_vlan;
            }
        }
        /// <summary>
        /// Gets the egeneric background redirect for every time that the attribute vlan is used
        /// It is NOT deprecated.
        /// Kept for backward compatibility with the old generated API from sources where the otf.xml is generated with the vlan on plugin level.
        /// </summary>
        public Vlan RedirectedVlan
        {
            get
            {
                return this.m_vlan;
            }
            set
            {
            }
        }
        #endregion Vlan
        #region Event Handlers
        /// <summary>
        /// When a stack element plugin starts referencing this range, fills any unset macRange,
        /// atmRange and pvcRange from the defaults of the Ethernet or ATM ancestor above that
        /// plugin, then on the first rangeList reference creates a dedicated VLAN range.
        /// </summary>
        private void afterReferenceAdd(object i_sender, ReferenceChangeEvent i_event)
        {
            StackElementPlugin l_StackElementPlugin = i_event.Referrer as StackElementPlugin;
            // References from objects that are not stack element plugins are ignored, so no
            // defaults are pulled from unrelated owners.
            if (l_StackElementPlugin == null) return;
            EthernetPlugin l_EthernetPlugin = l_StackElementPlugin.GetAncestor(typeof(EthernetPlugin)) as EthernetPlugin;
            if (l_EthernetPlugin != null && this.macRange == null)
            {
                macRange = l_EthernetPlugin.GetDefaultMacRange();
            }
            ATMPlugin l_ATMPlugin = l_StackElementPlugin.GetAncestor(typeof(ATMPlugin)) as ATMPlugin;
            if (l_ATMPlugin != null && this.atmRange == null)
            {
                atmRange = l_ATMPlugin.GetDefaultAtmRange();
            }
            if (l_ATMPlugin != null && this.pvcRange == null)
            {
                pvcRange = l_ATMPlugin.GetDefaultPvcRange();
            }

            // if this is the first time the reference is used: referenced from IpV4V6Plugin
            if (RefCount == 1 && i_event.PropertyName == "rangeList")
            {
                // We don't take care of EmulatedRouter since the creation of the VLAN will mess up the producti
                if (l_StackElementPlugin is IpV4V6Plugin || l_StackElementPlugin is EmulatedRouterPlugin)
                {
                    EmulatedRouterPlugin l_EmPlugin = l_StackElementPlugin.GetAncestor(typeof(EmulatedRouterPlugin)) as EmulatedRouterPlugin;
                    // A plugin that sits under an emulated router gets no VLAN range;
                    // GetSingleVlanIdRange returns the fallback for it instead.
                    if (l_EmPlugin != null) return;

                    if (l_EthernetPlugin == null) return;
                    VlanIdRange l_vlanIdRange = new VlanIdRange();
                    // The new range is added to the Ethernet plugin's list before it is renamed
                    // and linked, and its name gets its objectId appended so each created range
                    // ends up with a distinct name.
                    l_EthernetPlugin.vlanRangeList.Add(l_vlanIdRange);
                    l_vlanIdRange.name = l_vlanIdRange.name + l_vlanIdRange.objectId;
                    vlanRange = l_vlanIdRange;
                }
            }
        }
        /// <summary>
        /// On release of the last reference, unlinks the VLAN range created in afterReferenceAdd
        /// and removes it from its Ethernet plugin's list if nothing else still holds it.
        /// </summary>
        private void afterReferenceRemove(object i_sender, ReferenceChangeEvent i_event)
        {
            //if this is the last reference from the IpV4V6Plugin
            if (RefCount == 0 && vlanRange != null)
            {
                EthernetPlugin l_EthernetPlugin = vlanRange.GetAncestor(typeof(EthernetPlugin)) as EthernetPlugin;
                if (l_EthernetPlugin != null)
                {
                    VlanIdRange l_vlanRange = vlanRange;
                    // The link is cleared first so this range's own reference on the VLAN range is
                    // released before its remaining count is checked.
                    vlanRange = null;
                    // A VLAN range with more than one remaining reference is still used elsewhere
                    // and is left in the list.
                    if (l_vlanRange.RefCount <= 1)
                    {
                        l_EthernetPlugin.vlanRangeList.Remove(l_vlanRange);
                    }
                }
            }
        }
        /// <summary>
        /// This data member forces the IpV4V6Plugin to have a macRange associated with it.
        /// When the autoMacGeneration property changes to true:
        /// If the user adds the ip address itself, then the IpV4V6Plugin will have a MacRange created for it.
        /// In the SET HardwarePlugin computeValuesImpl has to create the MacRanges
        /// Other option would be to change the name to something like autoGeneratedMacRanges in order to make better sense for the user space
        ///    
        /// </summary>
        private void autoMacGenerationChanging(object i_sender, ValueChangeEvent i_event)
        {
            // The event carries the value about to be stored; only a switch to true is checked,
            // and switching off is always allowed.
            bool l_newValue = (bool)i_event.NewValue;

            if (l_newValue)
            {
                // check: 'autoMacGeneration' can be set only if the 'HardwarePlugin' is an 'EthernetPlugin'
                HardwarePlugin l_ancestorPlugin = (HardwarePlugin)this.GetAncestor(typeof(HardwarePlugin));
                // A missing HardwarePlugin ancestor passes, since the range may not be attached
                // yet; the Verifier repeats this check once the tree is complete.
                if (l_ancestorPlugin != null && !(l_ancestorPlugin is EthernetPlugin))
                {
                    string s = "Valdelin.Property.Invalid";
                    object[] sargs = new object[] {i_event.PropertyName, l_newValue, "Autogenerate MAC can be set only when the stack is EthernetPlugin type"};
                    throw new ValidationException(s, sargs);
                }
            }
        }
        /// <summary>
        /// This function will add or remove a dhcpSettings object. 
        /// </summary>
        /// <param name="i_sender"></param>
        /// <param name="i_event"></param>
        private void addressAllocationMechanismChanged(object i_sender, ValueChangeEvent i_event)
        {
            string l_newValue = (string)i_event.NewValue;
            // The comparison is exact and case-sensitive: only "dhcp" creates settings, and any
            // other value, null included, drops the existing dhcpSettings.
            if (l_newValue == "dhcp")
            {
                dhcpSettings = new DhcpSettings();
            }
            else
            {
                dhcpSettings = null;
            }   
        }
        #endregion Event Handlers
        #region Helper Functions
        /// <summary>
        /// returns the single VlanIdRange from the vlanIdList relationship.
        /// Creates one if it doesn't exist and i_set is true.
        /// </summary>
        public VlanIdRange GetSingleVlanIdRange(bool i_set)
        {
            // Resolution order: the fallback for an IpV4V6Plugin under an emulated router, then
            // the linked vlanRange under an Ethernet ancestor, created on demand when i_set is
            // true, and otherwise the fallback.
            StackElementPlugin l_pluginAncestor = (StackElementPlugin)GetAncestor(typeof(StackElementPlugin));

            bool l_isIpV4V6Plugin = l_pluginAncestor is IpV4V6Plugin;

            EmulatedRouterPlugin l_emulatedRouterPlugin = (EmulatedRouterPlugin)GetAncestor(typeof(EmulatedRouterPlugin));
            if (l_emulatedRouterPlugin != null)
            {
                if (l_isIpV4V6Plugin)
                    return m_dummyVlanIdRange;
            }

            EthernetPlugin l_ethernetPlugin = (EthernetPlugin)GetAncestor(typeof(EthernetPlugin));

            if (l_ethernetPlugin != null)
            {
                VlanIdRange l_vlanIdRange = vlanRange;
                if (l_vlanIdRange == null)
                {
                    if (i_set)
                    {
                        l_vlanIdRange = new VlanIdRange();
                        // The new range is added to the Ethernet plugin's list before it is
                        // linked, the same order afterReferenceAdd uses.
                        l_ethernetPlugin.vlanRangeList.Add(l_vlanIdRange);
                        vlanRange = l_vlanIdRange;
                        return l_vlanIdRange;
                    }
                    else return m_dummyVlanIdRange;
                }
                else return l_vlanIdRange;
            }
            else return m_dummyVlanIdRange;
        }
        // Helps to calculate "Plugin X, range #Y, property Z" for validation exceptions
        string verifierStringForMe(string i_badSubPropertyName)
        {
            // "???" stays as the component name when no stack element ancestor is found.
            string s = "???";
            string l_component = "???";
            int l_rangeIndex = -1;

            StackElementPlugin l_pluginAncestor = (StackElementPlugin)GetAncestor(typeof(StackElementPlugin));
            if (l_pluginAncestor != null)
            {
                l_component = l_pluginAncestor.comment;
                if (l_pluginAncestor is IpV4V6Plugin)
                {
                    IpV4V6Plugin l_pluginRouter = (IpV4V6Plugin)l_pluginAncestor;
                    // The position is found by objectId and not by reference; a range missing from
                    // the list leaves the index at -1 and the message without a range number.
                    for (int i = 0; i < l_pluginRouter.rangeList.Count; i++)
                    {
                        IpV4V6Range l_range = l_pluginRouter.rangeList[i];
                        if (l_range.objectId == this.objectId)
                        {
                            l_rangeIndex = i;
                            break;
                        }
                    }
                }
                else if (l_pluginAncestor is EmulatedRouterPlugin)
                {
                    EmulatedRouterPlugin l_pluginEmRouter = (EmulatedRouterPlugin)l_pluginAncestor;
                    for (int i = 0; i < l_pluginEmRouter.rangeList.Count; i++)
                    {
                        IpV4V6Range l_range = l_pluginEmRouter.rangeList[i];
                        if (l_range.objectId == this.objectId)
                        {
                            l_rangeIndex = i;
                            break;
                        }
                    }
                }
            }

            // The index is shown 1-based: the third entry of rangeList yields "Plugin 'X', range
            // #3, property 'prefix'".
            if (l_rangeIndex >= 0)
                s = string.Format("Plugin '{0}', range #{1}, property '{2}'", l_component, l_rangeIndex + 1, i_badSubPropertyName);
            else
                s = string.Format("Plugin '{0}', property '{1}'", l_component, i_badSubPropertyName);

            return s;
        }
        /// <summary>
        /// Expands ipAddress into count addresses by adding incrementBy field by field; with count
        /// at most 1, or a zero increment, only ipAddress is returned.
        /// </summary>
        string[] getAddresses()
        {
            // Backwards compatibility
            string[] l_addressesArray = new string[1];
            l_addressesArray[0] = ipAddress;

            if (count > 1 && Address.IpV4.AddressToLong(incrementBy) != 0)
            {
                // SplitLong is expected to give one increment per address field, since the inner
                // loop reads l[0] through l[3]; a null result keeps the single-address array.
                long[] l = Address.IpV4.SplitLong(incrementBy);
                if (l != null)
                {
                    l_addressesArray = new string[count];

                    l_addressesArray[0] = ipAddress;
                    string l_last = ipAddress;
                    for (int i = 1; i < count; i++)
                    {
                        for (int j = 0; j < 4; j++)
                            l_last = Address.IpV4.IncrementField(l_last, j + 1, l[j]);
                        l_addressesArray[i] = l_last;
                    }
                }
            }
            return l_addressesArray;
        }
        /// <summary>
        /// Adds entries to i_vInfo instead of throwing; the Verifier decides when the collected
        /// errors are raised.
        /// </summary>
        void checkGatewayProperty(ValidationException i_vInfo)
        {
            string l_ret = null;

            // For IPv6 only the address syntax is checked, and the error is skipped when
            // MustIgnoreGateway treats the value as an unset default; the subnet checks below are
            // IPv4 only.
            if (ipType == kIpTypeIpV6)
            {
                l_ret = Address.IpV6.IsValidAddress(gatewayAddress);
                if (l_ret != null && !MustIgnoreGateway())
                {
                    i_vInfo.Add(verifierStringForMe("gatewayAddress"),
                                    "Valdelin.IPPlugin.BadGateway",
                                    gatewayAddress, ipType, l_ret
                        );
                }
                return;
            }
            l_ret = Address.IpV4.IsValidAddress(gatewayAddress);
            if (l_ret != null)
            {
                i_vInfo.Add(verifierStringForMe("gatewayAddress"),
                    "Valdelin.IPPlugin.BadGateway",
                    gatewayAddress, ipType, l_ret
                    );
            }

            int l_networkMask = 0;
            int l_complementaryNetmask = Int16.MaxValue;
            if (prefix != 0)
            {
                // An arithmetic right shift of the sign bit builds the netmask: prefix 24 gives
                // Int32.MinValue >> 23, which is 0xFFFFFF00, so the complement, the host part, is
                // 255.
                l_networkMask = Int32.MinValue >> (int)(prefix - 1);
                l_complementaryNetmask = ~l_networkMask;
            }
            // The per-address comparison runs only when count is below the host-part size; with
            // prefix 32 the complement is 0 and no address is compared.
            if (count < l_complementaryNetmask)
            {
                string[] l_addressesArray = getAddresses();
                int l_gatewayValue = (int)Address.IpV4.AddressToLong(gatewayAddress);

                foreach (string l_currentAddress in l_addressesArray)
                {
                    if (l_currentAddress == gatewayAddress)
                    {
                        l_ret = string.Format("Ip address '{0}' and gateway address '{0}' are the same", gatewayAddress);
                        AddPropertyInvalidEntry(i_vInfo, "address", l_currentAddress, l_ret);
                    }
                    else
                    {
                        int l_currentAddressValue = (int)Address.IpV4.AddressToLong(l_currentAddress);
                        // A gateway whose numeric value is 0 is treated as unset and skips the
                        // subnet test; otherwise each address must share the masked network bits
                        // with the gateway.
                        if (l_gatewayValue != 0 && (l_currentAddressValue & l_networkMask) != (l_gatewayValue & l_networkMask))
                        {
                            l_ret = string.Format("Ip address '{0}' and gateway address '{1}' are located on different sub-networks", l_currentAddress, gatewayAddress);
                            AddPropertyInvalidEntry(i_vInfo, "address", l_currentAddress, l_ret);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Accepts 0 to 32 for IPv4 and 0 to 128 for IPv6; a prefix that Convert.ToInt32 cannot
        /// convert gets the same message as an out-of-range one.
        /// </summary>
        void checkPrefix(ValidationException i_vInfo)
        {
            Int32 l_prefix = 0;

            {
                switch (ipType)
                {
                    case IpV4V6Range.kIpTypeIpV4:
                        try
                        {
                            l_prefix = Convert.ToInt32(prefix);
                            if (l_prefix < 0 || l_prefix > 32)
                            {
                                AddPropertyInvalidEntry(i_vInfo,
                                        "prefix", prefix,
                                        "IpV4 type prefix must be a value between 0 and 32"
                                    );
                            }
                        }
                        catch
                        {
                            AddPropertyInvalidEntry(i_vInfo,
                                    "prefix", prefix,
                                    "IpV4 type prefix must be a value between 0 and 32"
                                );
                        }
                        break;
                    case IpV4V6Range.kIpTypeIpV6:
                        try
                        {
                            l_prefix = Convert.ToInt32(prefix);
                            if (l_prefix < 0 || l_prefix > 128)
                            {
                                AddPropertyInvalidEntry(i_vInfo,
                                        "prefix", prefix,
                                        "IpV6 type prefix must be a value between 0 and 128"
                                    );
                            }
                        }
                        catch
                        {
                            AddPropertyInvalidEntry(i_vInfo,
                                    "prefix", prefix,
                                    "IpV6 type prefix must be a value between 0 and 128"
                                );
                        }
                        break;
                    // An unknown ipType is not reported here, since the Verifier adds that error
                    // itself.
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Caps count by how many increments fit between ipAddress's host part and the top of its
        /// subnet, so the generated addresses stay inside the network.
        /// </summary>
        void checkCount(ValidationException i_vInfo)
        {
            // Taking into account: 'count', 'ipAddress', 'prefix' and 'incrementBy'
            // count = (supernetMax - bitToZero(ipAddress, prefix)) / bitSetTo(incrementBy, prefix) + 1

            BigInteger l_firstAddressNumber = 0;
            BigInteger l_incrementValueNumber = 0;
            BigInteger l_lastAddressNumber = 0;
            BigInteger l_maxCount = 0;

            try
            {
                switch (ipType)
                {
                    case IpV4V6Range.kIpTypeIpV4:
                        {
                            // For IPv4 the highest usable host is the host mask minus 1, which
                            // leaves out the broadcast address; IPv6 below uses the full host
                            // mask.
                            l_incrementValueNumber = Address.IpV4.AddressToNumber(incrementBy);
                            BigInteger l_supernetMask = (BigInteger)(-1 << (int)(32 - prefix));
                            BigInteger l_hostMask = ~l_supernetMask;
                            l_firstAddressNumber = Address.IpV4.AddressToNumber(ipAddress) & l_hostMask;
                            l_lastAddressNumber = l_hostMask - 1;
                            if (l_lastAddressNumber < 0)
                                l_lastAddressNumber = 0;
                        }
                        break;
                    case IpV4V6Range.kIpTypeIpV6:
                        {
                            l_incrementValueNumber = Address.IpV6.AddressToNumber(incrementBy);
                            BigInteger l_supernetMask = (BigInteger)(-1);
                            l_supernetMask <<= (int)(128 - prefix);
                            BigInteger l_hostMask = ~l_supernetMask;
                            l_firstAddressNumber = Address.IpV6.AddressToNumber(ipAddress) & l_hostMask;
                            l_lastAddressNumber = l_hostMask;
                        }
                        break;
                    default:
                        // if ipType is not IPv4 or IPv6, the error is already added by the verifier. don't add it twice.
                        return;
                }

            }
            catch (Exception)
            {
                // Any parse or conversion failure ends the check silently, since invalid addresses
                // are already reported by the Verifier.
                return;
            }
            if (l_incrementValueNumber > 0)
            {
                l_maxCount = ((l_lastAddressNumber - l_firstAddressNumber) / l_incrementValueNumber) + 1;
                if (l_maxCount < count)
                {
                    AddPropertyInvalidEntry(i_vInfo, "count", count, "Maximum allowed IP count is " + l_maxCount);
                }
            }
        }
        #endregion Helper functions
        /// <summary>
        /// Collects errors into i_vInfo in a fixed order; DHCP ranges stop after the prefix and MAC
        /// checks, and checkCount only runs once the earlier checks found nothing.
        /// </summary>
        protected override void Verifier(valdelin.ct.XProtocolObjectSkeleton.eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo)
        {
            string l_extraMessage = null;
            
            string l_badValue = "???";
            checkPrefix(i_vInfo);

            if (autoMacGeneration)
            {
                HardwarePlugin l_ancestorPlugin = (HardwarePlugin)GetAncestor(typeof(HardwarePlugin));
                // At verification time a HardwarePlugin root is required, unlike the change
                // handler, which let a missing ancestor pass.
                Assert.Verify(l_ancestorPlugin != null, "Root plugin must be a HardwarePlugin");
                if (!(l_ancestorPlugin is EthernetPlugin))
                {
                    AddPropertyInvalidEntry(i_vInfo, "autoMacGeneration", autoMacGeneration,
                        "Autogenerate MAC can be set only when the stack is EthernetPlugin type");
                }
                if (this.addressAllocationMechanism == "dhcp")
                {
                    AddPropertyInvalidEntry(i_vInfo, "autoMacGeneration", autoMacGeneration,
                        "Autogenerate MAC cannot be set when DHCP is activated");
                }
            }

            // AddressAllocationMechanism.DHCP: no further checks needed
            if (addressAllocationMechanism == "dhcp")
            {
                return;
            }
            EmulatedRouterPlugin em = GetAncestor(typeof(EmulatedRouterPlugin)) as EmulatedRouterPlugin;
            // The gateway is checked unless the range lies under an emulated router without one as
            // its direct parent.
            if (em == null || GetParent(typeof(EmulatedRouterPlugin)) != null)
            {
                checkGatewayProperty(i_vInfo);
            }

            if (ipType == kIpTypeIpV4)
            {
                if (Address.IpV4.IsValidAddress(ipAddress) != null)
                {
                    l_badValue = ipAddress;
                    i_vInfo.Add(verifierStringForMe("address"), "Valdelin.IPPlugin.BadIP", l_badValue, ipType, "");
                }
                // The network and broadcast tests use the prefix, so they assume checkPrefix
                // passed; an out-of-range prefix is already recorded above.
                if (Address.IpV4.IsNetworkAddress(ipAddress, prefix) || Address.IpV4.IsBroadcastAddress(ipAddress, prefix))
                {
                    l_badValue = ipAddress;
                    i_vInfo.Add(verifierStringForMe("address"), "Valdelin.IPPlugin.BadIP", l_badValue, ipType, "Network or multicast address not allowed");
                }
                if (Address.IpV4.IsValidAddress(incrementBy) != null)
                {
                    l_badValue = incrementBy;
                    i_vInfo.Add(verifierStringForMe("incrementBy"), "Valdelin.IPPlugin.BadIncrementBy", l_badValue, ipType);
                }
            }
            else if (ipType == kIpTypeIpV6)
            {
                if (Address.IpV6.IsValidAddress(ipAddress) != null)
                {
                    l_badValue = ipAddress;
                    i_vInfo.Add(verifierStringForMe("address"), "Valdelin.IPPlugin.BadIP", l_badValue, ipType, "");
                }
                if (Address.IpV6.IsValidAddress(incrementBy) != null)
                {
                    l_badValue = incrementBy;
                    i_vInfo.Add(verifierStringForMe("incrementBy"), "Valdelin.IPPlugin.BadIncrementBy", l_badValue, ipType);
                }
            }
            else
            {
                l_badValue = ipType;
                l_extraMessage = "'IPv6' or 'IPv4'";
                i_vInfo.Add(verifierStringForMe("iptype"), "Valdelin.IPPlugin.BadIpType", l_badValue, l_extraMessage);
            }
            // Throwing here keeps checkCount from working on values already found invalid, since
            // it converts ipAddress, incrementBy and prefix into numbers.
            if (!i_vInfo.IsEmpty())
            {
                throw i_vInfo;
            }
            checkCount(i_vInfo);
        }
        /// <summary>
        /// Only stores the reserved VLAN state; nothing in this class reads or fills it.
        /// </summary>
        public valdelin.ct.ReservedRange reservedVlanRange
        {
            get
            {
                return m_reservedVlanRange;
            }
            set
            {
                m_reservedVlanRange = value;
            }
        }
        public valdelin.ct.ReservedRange reservedInterfaceRange
        {
            get
            {
                return m_reservedInterfaceRange;
            }
            set
            {
                m_reservedInterfaceRange = value;
            }
        }

        /// <summary>
        /// Reports through o_success whether AutoGenerateMacRange changed anything.
        /// </summary>
        protected override void AutoGenerateMacRange_impl(bool i_newValue, out bool o_success)
        {
            o_success = AutoGenerateMacRange(i_newValue);
        }
        /// <summary>
        /// Returns false without changes when the range is unreferenced, has no stack element
        /// ancestor, sits under an emulated router, or has no Ethernet ancestor.
        /// </summary>
        protected bool AutoGenerateMacRange(bool i_newValue)
        {
            if (RefCount <= 0)
            {
                return false;
            }
            StackElementPlugin l_pluginAncestor = (StackElementPlugin)this.GetAncestor(typeof(StackElementPlugin));
            if (l_pluginAncestor == null) return false;

            EmulatedRouterPlugin l_emulatedRouterPlugin = (EmulatedRouterPlugin)l_pluginAncestor.GetAncestor(typeof(EmulatedRouterPlugin));
            if (l_emulatedRouterPlugin != null)
            {
                return false;
            }

            EthernetPlugin l_ethernetPlugin = (EthernetPlugin)l_pluginAncestor.GetAncestor(typeof(EthernetPlugin));
            if (l_ethernetPlugin == null) return false;

            if (i_newValue)
            {
                
                // Switching on always creates a new MacRange, adds it to the Ethernet plugin's
                // list and links it, whatever macRange held before.
                MacRange l_macRange = new MacRange();
                l_ethernetPlugin.macRangeList.Add(l_macRange);
                macRange = l_macRange;
            }
            else
            {
                // remove the current MAC range
                if (macRange == null) return false;
                // The link is cleared before the range is removed from the list, the same order
                // afterReferenceRemove uses for VLAN ranges.
                MacRange l_macRange = macRange;
                macRange = null;
                l_ethernetPlugin.macRangeList.Remove(l_macRange);

            }
            return true;
        }

        protected override void AutoGenerateAtmRange_impl(out bool o_success)
        {
            o_success = this.AutoGenerateAtmRange();
        }
        /// <summary>
        /// Uses the same guard clauses as AutoGenerateMacRange with an ATM ancestor instead; on
        /// success a new AtmRange is added to that plugin's list and linked.
        /// </summary>
        protected bool AutoGenerateAtmRange()
        {
            if (RefCount <= 0)
            {
                return false;
            }

            StackElementPlugin l_pluginAncestor = (StackElementPlugin)this.GetAncestor(typeof(StackElementPlugin));
            if (l_pluginAncestor == null) return false;

            EmulatedRouterPlugin l_emulatedRouterPlugin = (EmulatedRouterPlugin)l_pluginAncestor.GetAncestor(typeof(EmulatedRouterPlugin));
            if (l_emulatedRouterPlugin != null)
            {
                return false;
            }

            ATMPlugin l_atmPlugin = (ATMPlugin)l_pluginAncestor.GetAncestor(typeof(ATMPlugin));
            if (l_atmPlugin == null) return false;
            
            AtmRange l_atmRange = new AtmRange();
            l_atmPlugin.atmRangeList.Add(l_atmRange);
            atmRange = l_atmRange;

            return true;
        }

        protected override void AutoGeneratePvcRange_impl(out bool o_success)
        {
            o_success = this.AutoGeneratePvcRange();
        }
        /// <summary>
        /// Same guards as AutoGenerateAtmRange; on success a new PvcRange is added to the ATM
        /// plugin's pvcRangeList and linked.
        /// </summary>
        protected bool AutoGeneratePvcRange()
        {
            if (RefCount <= 0)
            {
                return false;
            }
            StackElementPlugin l_pluginAncestor = (StackElementPlugin)this.GetAncestor(typeof(StackElementPlugin));
            if (l_pluginAncestor == null) return false;

            EmulatedRouterPlugin l_emulatedRouterPlugin = (EmulatedRouterPlugin)l_pluginAncestor.GetAncestor(typeof(EmulatedRouterPlugin));
            if (l_emulatedRouterPlugin != null)
            {
                return false;
            }

            ATMPlugin l_atmPlugin = (ATMPlugin)l_pluginAncestor.GetAncestor(typeof(ATMPlugin));
            if (l_atmPlugin == null) return false;

            PvcRange l_pvcRange = new PvcRange();
            l_atmPlugin.pvcRangeList.Add(l_pvcRange);
            pvcRange = l_pvcRange;

            return true;
        }
        /// <summary>
        /// A gateway counts as set when its numeric value is non-zero; an IPv6 gateway that
        /// MustIgnoreGateway flags counts as unset, and an unknown ipType returns false.
        /// </summary>
        public bool HasGatewaySet()
        {
            switch (ipType)
            {
                case kIpTypeIpV6:
                    {
                        if (MustIgnoreGateway())
                            return false;
                        return (Address.IpV6.AddressToNumber(gatewayAddress) != 0);
                    }
                case kIpTypeIpV4:
                    return (Address.IpV4.AddressToNumber(gatewayAddress) != 0);
                default:
                    break;
            }
            return false;
        }
        /// <summary>
        /// Determines if the gateway address is set.
        /// </summary>
        /// <returns>true if the gateway address is not specified by the user and set with the 
        ///     value of the default ("0:0:0:0:0:0:0:0")</returns>
        private bool MustIgnoreGateway()
        {

            // Set with the default gateway value (compatibility problem with old scripts)
            if (ipType == kIpTypeIpV6)
            {

                // An IPv6 range whose gateway parses as the IPv4 zero address is treated as unset.
                if (Address.IpV4.IsValidAddress(gatewayAddress) == null && Address.IpV4.AddressToNumber(gatewayAddress) == 0)
                {
                    return true;
                }
                // A gateway equal to its schema default is also treated as unset; this needs the
                // schema to be a SchemaString, and any other schema skips this test.
                SchemaString l_schemaString = m_gatewayAddress.schema as SchemaString;
                if (l_schemaString != null && gatewayAddress == l_schemaString.Default)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
