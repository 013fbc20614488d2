/*
 * Lets a remote client watch port state changes on one or more chassis and relays the
 * notifications back as StateChanged events. The client fills portList and calls SetEvents to
 * build a bit mask of event types, then calls Apply. Apply resolves each port id into m_ports and
 * into per-chassis ChassisInfo entries in m_chassis, then registers a PSW client and the watched
 * ports with each chassis' net manager. Incoming callbacks (OnStateChange, OnDisconnect,
 * OnReconnect and the IxServer variants) are matched against m_ports or the chassis table before
 * StateChanged is raised. UnregisterFromChassis, TryReapplyToMasterChassis and Destroy undo or
 * repeat that registration. m_test must be assigned before any of these run.
 */
#region Using Directives

using System;
using System.Threading;
using System.Collections;
using ixlevik.netmanager;

using valdelin.ct;

#endregion //-Using Directives

namespace valdelin.tscs
{
    /// <summary>
    ///  PortWatch is a server side object, that extends the client wrapper.
    /// </summary>
    public partial class PortWatch : PortWatchSkeleton
    {
 
        #region Global consts

        /// <summary>
        /// A port id whose card and port are both 0 marks a watch on the chassis' HwManager
        /// connection. addPorts does not look such an id up in the chassis configuration.
        /// </summary>
        public const int kHwManagerDownCard = 0;
        public const int kHwManagerDownPort = 0;
        /// <summary>
        /// A port id whose card and port are both -1 marks a watch on the chassis' IxServer
        /// connection. OnStateChange also uses this pair to recognise IxServer events.
        /// </summary>
        public const int kIxServerDownCard = -1;
        public const int kIxServerDownPort = -1;

        #endregion

        #region Internal Members
        /// <summary>
        /// Holds PortGroupSkeleton.Port objects that addPorts builds from portList. getPort and
        /// HavePort search this list linearly to map incoming events back to a watched port.
        /// </summary>
        protected ArrayList m_ports = new ArrayList();
        /// <summary>
        /// OR of eEventType bits built by SetEvents_impl, or set to 1 (kLink) by Apply_impl for
        /// chassis watches. It is sent to each chassis in AddPswClientWatchInfo and gates the
        /// synthesized link events.
        /// </summary>
        protected int m_stateMask = 0;
        /// <summary>
        /// Maps a chassis IP string to its ChassisInfo. Entries are created on demand by
        /// getChassisInfo and removed only by a non-temporary UnregisterFromChassis.
        /// </summary>
        protected Hashtable m_chassis = new Hashtable();
        protected bool m_isChassisWatch = false;
        protected bool m_isHwManagerWatch = false;
        protected bool m_isIxServerWatch = false;
        /// <summary>
        /// Must be assigned before Apply, Destroy, ApplyToChassis or UnregisterFromChassis run,
        /// because getGenericTestModel asserts it is not null.
        /// </summary>
        internal GenericTestModel m_test = null;
        #endregion

        #region Constructor
        /// <summary>
        /// ctor
        /// </summary>
        public PortWatch()
        { }
        #endregion

        #region Internal properties
        //Indicate that this port watch is related to the chassis, not to a port.
        // Then, will notify all events from this chassis, not matter the port...
        internal bool IsChassisWatch
        {
            get { return m_isChassisWatch; }
            set { m_isChassisWatch = value; }
        }

        /// <summary>
        /// Reads true only when the watch is also a chassis watch, so a stored flag has no effect
        /// on a port watch. addPorts sets the flag from 0/0 port ids.
        /// </summary>
        internal bool IsHwManagerWatch
        {
            get { return m_isChassisWatch && m_isHwManagerWatch; }
            set { m_isHwManagerWatch = value; }
        }

        /// <summary>
        /// Like IsHwManagerWatch, this reads true only for chassis watches. addPorts sets it from
        /// -1/-1 port ids.
        /// </summary>
        internal bool IsIxServerWatch
        {
            get { return m_isChassisWatch && m_isIxServerWatch; }
            set { m_isIxServerWatch = value; }
        }
        #endregion

        #region Methods
        #region Methods: Compare

        /// <summary>
        /// Checks if 2 ports are equal by both port objects
        /// </summary>
        /// <param name="i_port1">First port</param>
        /// <param name="i_port2">Second port</param>
        /// <returns>True or false</returns>
        protected bool SamePorts(PortGroupSkeleton.Port i_port1, PortGroupSkeleton.Port i_port2)
        {
            return ((i_port1.chassis == i_port2.chassis) &&
                    (i_port1.card == i_port2.card) &&
                    (i_port1.port == i_port2.port));
        }

        /// <summary>
        /// Checks if 2 ports are equal by Port object and port adress. This is a comparision procedure between
        /// the performed action by the chassis and the monitored ports by the client
        /// </summary>
        /// <param name="i_port1"></param>
        /// <param name="i_port2"></param>
        /// <returns></returns>
        protected bool SamePorts(ixlevik.netmanager.stPortAddress i_port1, PortGroupSkeleton.Port i_port2)
        {
            return ((i_port1.chassisIp == i_port2.chassis) &&
                    (i_port1.cardId == i_port2.card) &&
                    (i_port1.portId == i_port2.port));
        }

        /// <summary>
        /// Verifies if a port has is monitored by this object
        /// </summary>
        /// <param name="i_iport">The port to be tested</param>
        /// <returns>True or false</returns>
        protected bool HavePort(PortGroupSkeleton.Port i_iport)
        {
            // Returns on the first match. A duplicate entry in m_ports does not change the result.
            foreach (PortGroupSkeleton.Port l_port in m_ports)
            {
                if (SamePorts(i_iport, l_port))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Methods: Watch Config
        /// <summary>
        /// Public entry point that holds the object lock while the mask is rebuilt. The XML-RPC
        /// wrapper in the skeleton takes the same lock before calling SetEvents_impl directly.
        /// </summary>
        public void SetEvents(EventList i_stateList)
        {
            using (new Lock(this))
            {
                SetEvents_impl(i_stateList);
            }
        }
        /// <summary>
        /// Clear the previous settings, replacing all values
        /// </summary>
        /// <param name="i_stateList">The port state list</param>
        protected override void SetEvents_impl(EventList i_stateList)
        {
            // Resetting to 0 first makes the call a replacement rather than a merge. For example,
            // the list [kLink, kCapture] gives 1 | 4 = 5, an empty list gives 0, and repeated
            // entries change nothing.
            m_stateMask = 0;
            for (int i = 0; i < i_stateList.Count; i++)
            {
                eEventType l_state = i_stateList[i];
                m_stateMask = m_stateMask | (int)l_state;
            }
        }
        /// <summary>
        /// Build the watch description to be used in logging
        /// </summary>
        /// <returns>The watch description</returns>
        public string GetWatchDescription()
        {
            string l_description;
            if (IsChassisWatch)
            {
                l_description = "Chassis watch: ";
            }
            else
            {
                l_description = "Port watch: ";
            }

            // Joins the raw portList ids with "; " and adds no separator after the last one. For
            // example, ids "a;1;1" and "a;1;2" give "Port watch: a;1;1; a;1;2".
            for (int i = 0; i < portList.Count; i++)
            {
                l_description = l_description + portList[i];
                if (i < portList.Count - 1)
                {
                    l_description = l_description + "; ";
                }
            }

            return l_description;
        }

        public void Apply()
        {
            using (new Lock(this))
            {
                Apply_impl();
            }
        }
        /// <summary>
        /// Send the watch information to the HwManager
        /// </summary>
        protected override void Apply_impl()
        {
            GenericTestModel l_test = getGenericTestModel();

            if (IsChassisWatch)
            {
                // A chassis watch always watches only the link bit (kLink = 1), whatever SetEvents
                // stored. The disconnect and reconnect handlers test exactly this bit.
                m_stateMask = 1;
            }
            // addPorts must run before the loop because it creates the m_chassis entries that the
            // loop iterates over.
            addPorts();

            Exception exc = null;
            // The loop runs over a copy of the keys, so the hashtable can change during the calls
            // without breaking the enumeration.
            string[] chassisIps = new string[m_chassis.Count];
            m_chassis.Keys.CopyTo(chassisIps, 0);
            foreach (string chassis in chassisIps)
            {
                l_test.PswAddWatchForChassis(chassis, this);
                try
                {
                    ApplyToChassis(chassis, true);
                }
                catch (Exception e)
                {
                    // Only the most recent failure is kept. The remaining chassis still get their
                    // watches, and the saved exception is rethrown once the loop ends.
                    exc = e;
                    Services.Log.Write(Log.eLevel.kTrace, "PSW: Caching exception, continue applying the watches on the other chassis");
                }
            }
            if (exc != null)
            {
                Services.Log.Write(Log.eLevel.kTrace, "PSW: Re-throwing exception");
                ServerException.RethrowSystemException(exc);
            }
        }

        /// <summary>
        /// Registers this watch's PSW client, and the ports it watches on the chassis, with the
        /// HwManager of the chassis' master; i_needInitialValues asks for the current states
        /// to be sent at once.
        /// </summary>
        public void ApplyToChassis(string i_chassisIp, bool i_needInitialValues)
        {
            // getChassisInfo creates the entry if this chassis has not been seen yet. In that case
            // chassisPorts starts empty and an empty port array is sent.
            GenericTestModel l_test = getGenericTestModel();
            ChassisInfo l_chassis = getChassisInfo(i_chassisIp);

            PSWClientImpl pscImpl = l_test.GetPswClient(this, i_chassisIp);
            // masterIp starts as the chassis' own IP and may be replaced through the ref argument.
            // Only a port watch asks PswGetNetManager to look for the master.
            string masterIp = i_chassisIp;
            ConfigChassis netManager = l_test.PswGetNetManager(i_chassisIp, true,
                /*lookForMaster*/ !IsChassisWatch, /*connectBoard*/false, ref masterIp);
            // When no net manager is available, the method returns quietly and registers nothing.
            // MasterIp then keeps its previous value.
            if (netManager == null)
            {
                return;
            }
            // The stored master IP is what TryReapplyToMasterChassis and
            // IsAlreadyRegisteredOnMaster compare against later.
            l_chassis.MasterIp = masterIp;

            // Converts each watched Port into the stPortAddress form the net manager expects,
            // keeping the order of chassisPorts. A chassis added only through a 0/0 id has no
            // ports, so this array is empty.
            stPortAddress[] l_ports = new stPortAddress[l_chassis.chassisPorts.Count];
            for (int i = 0; i < l_ports.Length; i++)
            {
                PortGroupSkeleton.Port l_port = (PortGroupSkeleton.Port)l_chassis.chassisPorts[i];
                l_ports[i] = new stPortAddress(l_port.chassis, l_port.card, l_port.port);
            }
            // The client is registered first, then given the mask and the addresses.
            // i_needInitialValues asks for the current states to be sent at once.
            netManager.RegisterPswClient(pscImpl._this(), i_needInitialValues);
            netManager.AddPswClientWatchInfo(pscImpl._this(), m_stateMask, l_ports);
        }

        public void TryReapplyToMasterChassis(string i_chassisIp)
        {
            // Re-registers every chassis whose recorded master is i_chassisIp, without asking for
            // initial values again. A chassis that is its own master matches when its IP is given.
            foreach (ChassisInfo ci in m_chassis.Values)
            {
                if (ci.MasterIp == i_chassisIp)
                {
                    ApplyToChassis(ci.Ip, false);
                }
            }
        }

        protected void parseUniquePortId(string i_uniquePortId, ref string o_chassis, ref int o_card, ref int o_port)
        {
            string l_uniqueId = i_uniquePortId;
            // The id must have the form "<chassis>;<card>;<port>". For example, "chassisA;2;3"
            // yields chassis "chassisA", card 2, port 3, and "chassisA;-1;-1" is the IxServer
            // pair.
            string[] l_fields = l_uniqueId.Split(new Char[] { ';' });

            Assert.Verify(l_fields.Length == 3, "Invalid unique port ID: {0}. The expected format is '<chassis>;<card>;<port>'",
                          i_uniquePortId);

            int card = 0;
            int port = 0;
            // Convert.ToInt32 rejects non-numeric text and values outside the int range. Either
            // failure is turned into an assertion naming the bad id.
            try
            {
                card = Convert.ToInt32(l_fields[1]);
                port = Convert.ToInt32(l_fields[2]);
            }
            catch
            {
                Assert.Verify(false, "Invalid unique port ID: {0}. The card and port must be integer values",
                              i_uniquePortId);
            }

            o_chassis = l_fields[0];
            o_card = card;
            o_port = port;
        }
        /// <summary>
        /// Parses the whole id, so every portList entry, including a normal one, must pass the
        /// format checks in parseUniquePortId.
        /// </summary>
        protected bool isHwManagerWatchPort(string i_uniquePortId)
        {
            string l_chassis = "";
            int l_card = 0;
            int l_port = 0;

            this.parseUniquePortId(i_uniquePortId, ref l_chassis, ref l_card, ref l_port);

            // For example, "chassisA;0;0" returns true and "chassisA;0;1" returns false.
            return (l_card == kHwManagerDownCard && l_port == kHwManagerDownPort);
        }

        protected bool isIxServerWatchPort(string i_uniquePortId)
        {
            string l_chassis = "";
            int l_card = 0;
            int l_port = 0;

            this.parseUniquePortId(i_uniquePortId, ref l_chassis, ref l_card, ref l_port);

            // True only when both fields are -1. For example, "chassisA;-1;-1" returns true.
            return (l_card == kIxServerDownCard && l_port == kIxServerDownPort);
        }

        // this function gets information about a chassis. If the chassis is not found
        // in the m_chassis hashtable, a new ChassisInfo structure is created to hold
        // the information, and added to the hashtable
        protected ChassisInfo getChassisInfo(string i_chassisIp)
        {
            // The Hashtable indexer yields null for a missing key, which triggers creation of a
            // new entry.
            ChassisInfo l_chassis = (ChassisInfo)m_chassis[i_chassisIp];

            if (l_chassis == null)
            {

                l_chassis = new ChassisInfo(i_chassisIp);

                m_chassis.Add(i_chassisIp, l_chassis);
            }

            return l_chassis;
        }

        private void removeChassisPorts(string i_chassisIp)
        {
            int l_count = this.m_ports.Count;
            // Walks backwards so that RemoveAt does not shift any entry that has not been visited
            // yet. Only m_ports is changed here, not the ChassisInfo port lists.
            for (int i = l_count - 1; i >= 0; i--)
            {
                PortGroupSkeleton.Port port = this.m_ports[i] as PortGroupSkeleton.Port;
                if (port.chassis == i_chassisIp)
                {
                    this.m_ports.RemoveAt(i);
                }
            }
        }

        protected void addPorts()
        {
            GenericTestModel l_test = getGenericTestModel();

            // Every call appends to m_ports and chassisPorts; neither list is cleared first.
            for (int i = 0; i < portList.Count; i++)
            {
                bool hmDown = isHwManagerWatchPort(portList[i]);
                bool ixsDown = isIxServerWatchPort(portList[i]);

                // For chassis watches, the special flags accumulate with OR. A single 0/0 or -1/-1
                // id anywhere in portList turns the flag on for the whole watch.
                if (IsChassisWatch)
                {
                    this.IsHwManagerWatch |= hmDown;
                    this.IsIxServerWatch |= ixsDown;
                }

                // A HwManager id only makes sure its chassis has an entry, so the chassis gets
                // registered with no port addresses.
                if (hmDown)
                {
                    string l_supportChassis = "";
                    int l_card = 0;
                    int l_port = 0;
                    this.parseUniquePortId(portList[i], ref l_supportChassis, ref l_card, ref l_port);
                    this.getChassisInfo(l_supportChassis);
                }
                else if (ixsDown)
                {
                    // An IxServer id becomes a Port with card and port -1 and an empty management
                    // IP. It is sent to the chassis like any other watched port.
                    string l_supportChassis = "";
                    int l_card = 0;
                    int l_port = 0;
                    this.parseUniquePortId(portList[i], ref l_supportChassis, ref l_card, ref l_port);
                    PortGroupSkeleton.Port l_aPort = new PortGroupSkeleton.Port();
                    l_aPort.chassis = l_supportChassis;
                    l_aPort.card = l_card;
                    l_aPort.port = l_port;
                    l_aPort.managementIp = "";

                    this.m_ports.Add(l_aPort);
                    ChassisInfo l_supportInfo = this.getChassisInfo(l_aPort.chassis);
                    l_supportInfo.chassisPorts.Add(l_aPort);
                }
                else
                {
                    // Ordinary ids are resolved through the chassis configuration. The chassis,
                    // card, port and management IP come from the returned description rather than
                    // from the id text.
                    PortDescription l_portDescription = l_test.chassisConfig.getPortDescriptionFromUniqueId(portList[i]);
                    PortGroupSkeleton.Port l_port = new PortGroupSkeleton.Port();
                    l_port.chassis = l_portDescription.chassis;
                    l_port.card = l_portDescription.card;
                    l_port.port = l_portDescription.port;
                    l_port.managementIp = l_portDescription.managementIp;

                    this.m_ports.Add(l_port);
                    ChassisInfo l_chassisInfo = this.getChassisInfo(l_port.chassis);
                    l_chassisInfo.chassisPorts.Add(l_port);
                }
            }
        }
        #endregion
        #region Methods: Terminate Watch

        // Unregisters from HwManager
        public void Destroy()
        {
            using (new Lock(this))
            {
                Destroy_impl();
            }
        }

        // Unregisters from HwManager
        protected override void Destroy_impl()
        {
            // Unregisters on every chassis in m_chassis and then hands the object to the test
            // model for destruction. The second PswGetNetManager argument is false here, while
            // ApplyToChassis passes true.
            GenericTestModel l_test = getGenericTestModel();

            // The loop runs over a copy of the keys, as in Apply_impl, so changes to the table
            // during the calls do not break it.
            string[] chassisIps = new string[m_chassis.Count];
            m_chassis.Keys.CopyTo(chassisIps, 0);
            foreach (string chassis in chassisIps)
            {
                // unregister on master chassis
                PSWClientImpl pscImpl = l_test.GetPswClient(this, chassis);
                bool isChassisWatch = IsChassisWatch;
                string masterIp = chassis;
                ConfigChassis netManager = l_test.PswGetNetManager(chassis, false,
                    /*mayCreate*/ !isChassisWatch, /*connectBoard*/false, ref masterIp);
                if (netManager != null)
                {
                    netManager.UnregisterPswClient(pscImpl._this());
                }
            }

            l_test.DestroyPortWatch(this);
        }

        /// <summary>
        /// This function unregisters watch from HwManager or HwServer (does not destroy object)
        /// </summary>
        /// <param name="i_chassisIp">The chassis IP from which to unregister</param>
        /// <param name="i_temporary">If true this function is called because the chassis disconnected. It keeps the list of ports</param>
        public void UnregisterFromChassis(string i_chassisIp, bool i_temporary)
        {
            // A permanent unregister drops this chassis' ports from m_ports before anything else.
            // This happens even if the chassis has no m_chassis entry.
            if (!i_temporary)
            {
                removeChassisPorts(i_chassisIp);
            }

            GenericTestModel l_test = getGenericTestModel();
            // A chassis never added by addPorts or ApplyToChassis is skipped and nothing is sent.
            if (m_chassis.ContainsKey(i_chassisIp))
            {
                PSWClientImpl pscImpl = l_test.GetPswClient(this, i_chassisIp);

                Assert.Verify(pscImpl != null, "No PswClientImpl for chassis IP = {0}", i_chassisIp);

                bool isChassisWatch = IsChassisWatch;
                string masterIp = i_chassisIp;
                ConfigChassis netManager = l_test.PswGetNetManager(i_chassisIp, false,
                    /*mayCreate*/ !isChassisWatch, /*connectBoard*/false, ref masterIp);
                if (netManager != null)
                {
                    netManager.UnregisterPswClient(pscImpl._this());
                }

                // After a temporary unregister, the ChassisInfo entry and its ports are kept, so
                // ApplyToChassis or TryReapplyToMasterChassis can restore the watch later.
                if (!i_temporary)
                {
                    m_chassis.Remove(i_chassisIp);
                }
            }
        }

        /// <summary>
        /// Get the port description from an IxNetwork port address
        /// </summary>
        /// <param name="i_portAddress">The port address to be searched</param>
        /// <returns>The port, or null, if not found</returns>
        protected PortGroupSkeleton.Port getPort(stPortAddress i_portAddress)
        {
            // Returns the first Port whose chassis, card and port match the address, or null when
            // none does.
            foreach (PortGroupSkeleton.Port l_port in m_ports)
            {
                if (SamePorts(i_portAddress, l_port))
                {
                    return l_port;
                }
            }

            return null;
        }


        // Returns the TestModel, asserting that it has been set
        private GenericTestModel getGenericTestModel()
        {
            Assert.Verify(m_test != null, "GenericTestModel member not set");
            return m_test;
        }


        #endregion
        #endregion

        #region Event distributors
        /// <summary>
        /// If the event affects one of our registered port, rise the StateChanged event
        /// </summary>
        /// <param name="i_port">The affected port</param>
        /// <param name="i_event">Type of the event</param>
        /// <param name="i_oldValue">State value before this change</param>
        /// <param name="i_newValue">State value after this change</param>
        /// NOTE: We use virtual functions for the below event handlers, because we want to the unit
        //        tests to override them
        public virtual void OnStateChange(stPortAddress i_port, PSWState i_event, string i_oldValue, string i_newValue)
        {
            // Chek if this is a IxServer event
            if (i_port.cardId == kIxServerDownCard &&
                i_port.portId == kIxServerDownPort)
            {
                // Only the exact value "1" counts as a reconnect; any other new value is handled
                // as a disconnect. These events return here without a lookup in m_ports.
                if (i_newValue == "1")
                {
                    this.OnIxServerReconnect(i_port.chassisIp);
                }
                else
                {
                    this.OnIxServerDisconnect(i_port.chassisIp);
                }

                return;
            }


            // Any other event must belong to a watched port, otherwise the assertion fails.
            PortGroupSkeleton.Port l_port = getPort(i_port);

            Assert.Verify(l_port != null, "Event received for an invalid port");

            Services.Log.Write(Log.eLevel.kTrace,
                "PSW: Port: {0};{1};{2}; Event {3}; OldValue: {4}; NewValue: {5}",
                l_port.chassis, l_port.card, l_port.port, i_event.ToString(), i_oldValue, i_newValue);

            // The PSWState is translated into the matching eEventType bit before the event is
            // emitted to the client.
            StateChanged.Invoke(l_port, getEventFromPswState(i_event), i_oldValue, i_newValue);
        }

        public void OnDisconnect(string i_chassisIp)
        {
            ChassisInfo l_chassis = (ChassisInfo)m_chassis[i_chassisIp];

            Assert.Verify(l_chassis != null, "Invalid chassis IP");

            // The event is raised only when the mask includes kLink and this is a HwManager
            // chassis watch. For example, a mask of 3 gives 3 & 1 == 1, so it passes. The port
            // carries card 0 and port 0, and the values go from "1" to "0".
            if ((m_stateMask & (int)eEventType.kLink) == (int)eEventType.kLink && IsHwManagerWatch)
            {
                PortGroupSkeleton.Port l_port = new PortGroupSkeleton.Port();
                l_port.chassis = i_chassisIp;
                l_port.card = kHwManagerDownCard;
                l_port.port = kHwManagerDownPort;
                eEventType l_event = 0;
                l_event = eEventType.kLink;                                 // If chassis disconnects that is actually a link state event
                Services.Log.Write(Log.eLevel.kTrace,
                    "PSW: Port: {0};{1};{2}; Event {3}; OldValue: {4}; NewValue: {5}",
                    l_port.chassis, l_port.card, l_port.port, l_event.ToString(), "1", "0");
                StateChanged.Invoke(l_port, l_event, "1", "0");
            }
        }

        public void OnIxServerDisconnect(string i_chassisIp)
        {
            ChassisInfo l_chassis = (ChassisInfo)m_chassis[i_chassisIp];

            Assert.Verify(l_chassis != null, "Invalid chassis IP");

            // Same test as OnDisconnect, but for IxServer chassis watches. It reports card -1 and
            // port -1 going from "1" to "0".
            if ((m_stateMask & (int)eEventType.kLink) == (int)eEventType.kLink && IsIxServerWatch)
            {
                PortGroupSkeleton.Port l_port = new PortGroupSkeleton.Port();
                l_port.chassis = i_chassisIp;
                l_port.card = kIxServerDownCard;
                l_port.port = kIxServerDownPort;
                eEventType l_event = 0;
                l_event = eEventType.kLink;                                 // If chassis disconnects that is actually a link state event
                Services.Log.Write(Log.eLevel.kTrace,
                    "PSW: Port: {0};{1};{2}; Event {3}; OldValue: {4}; NewValue: {5}",
                    l_port.chassis, l_port.card, l_port.port, l_event.ToString(), "1", "0");
                StateChanged.Invoke(l_port, l_event, "1", "0");
            }
        }

        public void OnReconnect(string i_chassisIp)
        {
            ChassisInfo l_chassis = (ChassisInfo)m_chassis[i_chassisIp];

            Assert.Verify(l_chassis != null, "Invalid chassis IP");

            // Mirror of OnDisconnect: the same mask and flag test, reporting the 0/0 port going
            // from "0" to "1".
            if ((m_stateMask & (int)eEventType.kLink) == (int)eEventType.kLink && IsHwManagerWatch)
            {
                PortGroupSkeleton.Port l_port = new PortGroupSkeleton.Port();
                l_port.chassis = i_chassisIp;
                l_port.card = kHwManagerDownCard;
                l_port.port = kHwManagerDownPort;
                eEventType l_event = 0;
                l_event = eEventType.kLink;                                 // If chassis reconnects that is actually a link state event
                Services.Log.Write(Log.eLevel.kTrace,
                    "PSW: Port: {0};{1};{2}; Event {3}; OldValue: {4}; NewValue: {5}",
                    l_port.chassis, l_port.card, l_port.port, l_event.ToString(), "0", "1");
                StateChanged.Invoke(l_port, l_event, "0", "1");
            }
        }
        public void OnIxServerReconnect(string i_chassisIp)
        {
            ChassisInfo l_chassis = (ChassisInfo)m_chassis[i_chassisIp];

            Assert.Verify(l_chassis != null, "Invalid chassis IP");

            // Mirror of OnIxServerDisconnect, reporting the -1/-1 port going from "0" to "1".
            if ((m_stateMask & (int)eEventType.kLink) == (int)eEventType.kLink && IsIxServerWatch)
            {
                PortGroupSkeleton.Port l_port = new PortGroupSkeleton.Port();
                l_port.chassis = i_chassisIp;
                l_port.card = kIxServerDownCard;
                l_port.port = kIxServerDownPort;
                eEventType l_event = 0;
                l_event = eEventType.kLink;                                 // If chassis reconnects that is actually a link state event
                Services.Log.Write(Log.eLevel.kTrace,
                    "PSW: Port: {0};{1};{2}; Event {3}; OldValue: {4}; NewValue: {5}",
                    l_port.chassis, l_port.card, l_port.port, l_event.ToString(), "0", "1");
                StateChanged.Invoke(l_port, l_event, "0", "1");
            }
        }
        #endregion

        #region in-class support for manipulating _chassis array. _chassis maps <chassis> -> <chassisInfo>
        protected PortWatchSkeleton.eEventType getEventFromPswState(PSWState i_event)
        {
            // Each PSWState maps one-to-one to the eEventType of the same name. An unknown value
            // asserts, and 0 is returned if execution continues.
            PortWatchSkeleton.eEventType l_event = 0;

            switch (i_event)
            {
                case ixlevik.netmanager.PSWState.kLink:
                    l_event = PortWatchSkeleton.eEventType.kLink;
                    break;
                case ixlevik.netmanager.PSWState.kTransmit:
                    l_event = PortWatchSkeleton.eEventType.kTransmit;
                    break;
                case ixlevik.netmanager.PSWState.kCapture:
                    l_event = PortWatchSkeleton.eEventType.kCapture;
                    break;
                case ixlevik.netmanager.PSWState.kOwnership:
                    l_event = PortWatchSkeleton.eEventType.kOwnership;
                    break;
                case ixlevik.netmanager.PSWState.kPortCpuStatus:
                    l_event = PortWatchSkeleton.eEventType.kPortCpuStatus;
                    break;
                case ixlevik.netmanager.PSWState.kPortCpuDodStatus:
                    l_event = PortWatchSkeleton.eEventType.kPortCpuDodStatus;
                    break;
                default:
                    Assert.Verify(false, "Invalid port state event type");
                    break;
            }

            return l_event;
        }

        public int GetPortCount(string i_chassisIp)
        {
            // The chassis must already be in m_chassis. The count is 0 for a chassis added only
            // through a HwManager 0/0 id.
            ChassisInfo l_chassis = (ChassisInfo)m_chassis[i_chassisIp];

            Assert.Verify(l_chassis != null, "Invalid chassis IP");

            ArrayList l_ports = l_chassis.chassisPorts;
            return l_ports.Count;
        }

        public bool IsAlreadyRegisteredOnMaster(string i_masterIp, string i_chassisIp)
        {
            ChassisInfo l_chassis = (ChassisInfo)m_chassis[i_chassisIp];

            Assert.Verify(l_chassis != null, "Invalid chassis IP");

            // Compares against the master recorded by the last successful ApplyToChassis, or
            // against the chassis' own IP if none has been recorded yet.
            string l_oldMasterIp = l_chassis.MasterIp;
            return l_oldMasterIp == i_masterIp;
        }
        #endregion

        /// <summary>
        /// Per-chassis record of the chassis IP, the master IP it was registered through, and the
        /// Port objects watched on it.
        /// </summary>
        protected class ChassisInfo
        {
            private string m_ip;
            private string m_masterIp;
            private ArrayList m_chassisPorts = new ArrayList();

            public ChassisInfo(string i_ip)
            {
                m_ip = i_ip;
                // The master defaults to the chassis itself until ApplyToChassis stores the IP
                // returned by PswGetNetManager.
                m_masterIp = m_ip;
            }

            // access members
            public ArrayList chassisPorts
            {
                get { return m_chassisPorts; }
                set { m_chassisPorts = value; }
            }

            public string Ip
            {
                get { return m_ip; }
            }

            public string MasterIp
            {
                set { m_masterIp = value; }
                get { return m_masterIp; }
            }
        }
    }
}
