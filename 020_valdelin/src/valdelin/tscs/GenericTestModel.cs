/*
 * Drives one test's lifecycle. Public calls send named events to a GTMMachine state machine, and
 * the machine calls back into the internal Request* methods. Those methods walk every PortGroup
 * through the reset, physical, main, post, start and stop phases in testConfigurePhase, then
 * report completion or failure to the machine's handler instead of throwing. Tables of action
 * behaviors decide whether steps such as DOD package loading run always, never or only when
 * something changed; per-port-set MD5 stamps let the smart mode skip packages that are already
 * loaded. Port watches and a per-chassis table are kept under m_pswLock and polled by a re-armed
 * IMMonitor timer that pings each chassis and triggers disconnect and reconnect handling.
 */
using System;
using System.Collections;
using System.IO;

using valdelin.ct;
using ixlevik.netmanager;

using valdelin.ct.EventSystem;
using valdelin.tscs.its;
using valdelin.tscs.GenericTestModelState;
using System.Threading;

namespace valdelin.tscs
{
    public class GenericTestModel : GenericTestModelSkeleton, GenericTestModelInterface, ITraceble, IMMonitorInterface
    {
        #region Fields

        /// <summary>
        /// Interval passed to IMMonitor.SetTimer each time the chassis poll is armed or re-armed.
        /// Its unit is whatever SetTimer expects.
        /// </summary>
        public const int CHASSIS_CONNECTION_TIMER = 5;

        /// <summary>
        /// Raised by TestResetAllocation and again by the main configure phase, and mirrored into
        /// the context under "RunSerialNumber". A TestConfigure(Hashtable) call therefore raises it
        /// twice, once for the allocation reset and once for the main phase.
        /// </summary>
        private UInt64 ms_runSerialNumber;
        /// <summary>
        /// Built in the Unconfigured state. Events are sent to it by name, its Handler receives the
        /// Completed/Failed callbacks from the Request* methods, and its Errors list collects
        /// failures that ThrowCollectedErrors raises afterwards.
        /// </summary>
        private GTMMachine m_machine;
        /// <summary>
        /// Default context used whenever a caller passes null. It keeps RunSerialNumber and
        /// Notifier permanently, and the configure phases add ChassisConfig, Layer1FailedPorts,
        /// XmlPortMap and PortGroup only for the length of a phase.
        /// </summary>
        private Hashtable m_testContext;
        /// <summary>
        /// Holds a clone of the current behavior table saved by SetActionBehaviors. It stays null
        /// until that method runs, so RestoreActionBehaviors needs SetActionBehaviors to have been
        /// called first.
        /// </summary>
        private Hashtable m_tempActionBehaviors;
        /// <summary>
        /// Master chassis IP and pending moves. PrepareToMoveWatchesFromSlaves sets both,
        /// temporaryRemoveChassisFromPSW appends to the list, and MoveWatchesFromSlaves consumes
        /// and resets them.
        /// </summary>
        private string m_pswRelocationMasterIp;
        private ArrayList m_pswRelocationList;

        /// <summary>
        /// The table that ActionHasBehavior and CurrentActionBehavior consult. Normally it is the
        /// same instance as m_ActionBehaviorsUser. Forced operations swap in a copy with Smart
        /// turned into Always, and afterwards most of them point it back at the user table rather
        /// than at whatever was there before.
        /// </summary>
        private Hashtable m_ActionBehaviorsX = null;
        /// <summary>
        /// The user's own settings, read and written by the Get/Set *_impl overrides. While
        /// m_ActionBehaviorsX refers to this same instance, a change here takes effect immediately.
        /// </summary>
        private Hashtable m_ActionBehaviorsUser = null;
        /// <summary>
        /// initActionBehaviors assigns the same all-Always table instance to both this field and
        /// the next one.
        /// </summary>
        private Hashtable m_ActionBehaviorsFullDeconfig = null;
        private Hashtable m_ActionBehaviorsFullConfig = null;

        /// <summary>
        /// Key is each live watch, including PortWatchIntern instances. Value is a Hashtable that
        /// maps chassis IP to the PSWClientImpl created lazily by GetPswClient. Guarded by
        /// m_pswLock.
        /// </summary>
        private Hashtable m_portWatches = new Hashtable();
        /// <summary>
        /// True while the chassis poll timer is armed. Creating the first watch sets it;
        /// ProcessTimerEvent clears it once no watches remain, so the next new watch re-arms the
        /// timer.
        /// </summary>
        private bool m_pswTimerStarted = false;
        /// <summary>
        /// Maps chassis IP to PswChassisInfo. PswAddWatchForChassis adds entries; they are removed
        /// when the last watch leaves or when RemoveChassisFromPSW runs.
        /// </summary>
        private Hashtable m_chassis = new Hashtable();
        /// <summary>
        /// Guards m_portWatches, m_chassis and m_pswTimerStarted. It is taken through using blocks
        /// on Lock so it is released even when an exception is thrown.
        /// </summary>
        private LockableBase m_pswLock = new LockableBase();

        /// <summary>
        /// Prefixes the format string with ToString() and a colon so every message names this
        /// model, then passes it to the shared Tr trace.
        /// </summary>
        public void trace(string i_fmt, params object[] i_args)
        {
            Tr.Msg(ToString() + ":" + i_fmt, i_args);
        }

        /// <summary>
        /// Same prefixing as trace, but written through Tr's file output.
        /// </summary>
        public void filetrace(string i_fmt, params object[] i_args)
        {
            Tr.MsgToFile(ToString() + ":" + i_fmt, i_args);
        }

        /// <summary>
        /// Ordered record of file names and MD5 hashes for one port set's DOD package list.
        /// Comparing two records gives the number of leading packages that are unchanged since the
        /// previous load.
        /// </summary>
        private class _DodStampInfo
        {
            private ArrayList fileNameList = new ArrayList();
            private ArrayList stampList = new ArrayList();
            private bool invalid = false;

            public _DodStampInfo(string[] i_paths)
            {
                // Read and MD5 each dod file in the list, saving the results for later comparisons
                foreach (string path in i_paths)
                {
                    // Splits on backslash to get the file name, then takes the text before the
                    // first dot as the package name; for example "D:\pk\abc.x.tgz" gives file
                    // "abc.x.tgz" and package "abc".
                    string[] tokens = path.Split(new char[] { '\\' });
                    string fileName = tokens[tokens.Length - 1];
                    tokens = fileName.Split(new char[] { '.' });
                    string pkg = tokens[0];

                    // Starts as a copy of the given path. It is rewritten only for packages listed
                    // in TestServer.ms_valdelinPackages.
                    string switch_path = (string)path.Clone();

                    if (TestServer.ms_valdelinPackages.Contains(pkg))
                    {
                        // The extension comes from the last dot and the directory keeps its
                        // trailing backslash, so "D:\pk\abc.x.tgz" is read from
                        // "D:\pk\4-00\abc.tgz".
                        string extension = path.Substring(path.LastIndexOf("."));
                        string dir = path.Substring(0, path.LastIndexOf("\\") + 1);
                        switch_path = dir + "4-00\\" + pkg + extension;
                    }

                    // The recorded name is the file name of the path actually read, so two stamps
                    // compare on the rewritten names.
                    string trimmed_fileName = System.IO.Path.GetFileName(switch_path);

                    try
                    {
                        System.IO.FileStream fs = new System.IO.FileStream(switch_path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

                        // The hash and the name are appended together so both lists stay
                        // index-aligned. If opening or hashing throws, neither is added.
                        stampList.Add(md5.ComputeHash(fs));
                        fileNameList.Add(trimmed_fileName);

                        fs.Close();
                    }
                    catch (System.Exception e)
                    {
                        System.Console.WriteLine("Error md5-ing dod pkg '{0}': {1}", switch_path, e.ToString());
                        // Any read failure marks the whole record invalid and stops hashing the
                        // remaining files. An invalid record compares as zero matches, which makes
                        // the smart load send every package again.
                        invalid = true;
                    }

                    if (invalid) return;        // no point in continuing
                }
            }

            // Compare this object with other object, count how many items match from beginning
            public int Compare(_DodStampInfo i_other)
            {
                // Counts matching leading entries and stops at the first name or byte difference,
                // capped by the shorter list. For example, [a,b,c] against [a,b',c] gives 1, and
                // [a,b,c] against [a,b] gives 2.
                int x = 0;

                // If either side failed to hash, nothing counts as matching.
                if (i_other.invalid || this.invalid) return x;

                // Compare what's in this object with the other object
                int minLen = (i_other.fileNameList.Count < fileNameList.Count) ? i_other.fileNameList.Count : fileNameList.Count;
                for (x = 0; x < minLen; x++)
                {
                    // Names are compared before hashes, so a renamed file ends the matching run
                    // even if its content is identical.
                    if ((string)i_other.fileNameList[x] != (string)fileNameList[x])
                        return x;   // file names not the same

                    byte[] i_otherHash = (byte[])i_other.stampList[x];
                    byte[] hash = (byte[])stampList[x];

                    // Differing hash lengths end the run before the byte-by-byte loop.
                    if (i_otherHash.Length != hash.Length)
                        return x;

                    for (int i = 0; i < i_otherHash.Length; i++)
                        if (i_otherHash[i] != hash[i]) return x;
                }

                // The entire common subset matches
                return x;
            }
        };   // _DodStampInfo


        /// <summary>
        /// Cleared at the end of TestDeconfigure(Hashtable).
        /// </summary>
        Hashtable packageToPortGroupList = new Hashtable();
        /// <summary>
        /// Static, so a single trace object is shared by every model instance.
        /// </summary>
        protected static Trace Tr = new Trace("P", 1000);
        /// <summary>
        /// Maps a port-list key to the _DodStampInfo of the last fully successful load. It is
        /// replaced when every group loads, and cleared on any load error and after any unload that
        /// actually deletes packages.
        /// </summary>
        Hashtable _LastDodStampTable = new Hashtable();



        #endregion

        #region Constructor

        /// <summary>
        /// Starts with run serial 0, a state machine in Unconfigured, a Notifier bound to the
        /// constructing thread, and the default behavior tables.
        /// </summary>
        public GenericTestModel()
        {
            m_testContext = new Hashtable();
            ms_runSerialNumber = 0;
            m_testContext["RunSerialNumber"] = ms_runSerialNumber;
            m_machine = new GTMMachine(this, GTMState.StateUnconfigured);
            // Notifier captures the thread that runs the constructor, not the thread that later
            // sends events.
            m_testContext["Notifier"] = new Notifier(Thread.CurrentThread);

            initActionBehaviors();
        }

        #endregion

        #region Public Properties

        internal UInt64 RunSerialNumber { get { return ms_runSerialNumber; } }

        #endregion

        #region Override

        /// <summary>
        /// Order matters: allocations are reset (which also raises the run serial), then the
        /// chassis config is re-initialized, and only then does the base validation run with the
        /// shared context.
        /// </summary>
        override public void Verify(XProtocolObjectSkeleton.eValidateMode i_mode)
        {
            TestResetAllocation();

            chassisConfig.initializeConfig();

            base.Verify(i_mode, m_testContext);
        }
        #endregion


        #region Verification

        /// <summary>
        /// Runs only when earlier validation added nothing. It checks all port groups, from last to
        /// first, for IP addresses and reserved MACs that appear more than once.
        /// </summary>
        protected override void Verifier(XProtocolObjectSkeleton.eValidateMode i_mode,
                                        Hashtable i_context, ValidationException i_vInfo)
        {
            Hashtable ipTable = new Hashtable();
            Hashtable macTable = new Hashtable();
            // Returning here keeps the hardware checks from piling messages onto a configuration
            // that is already invalid.
            if (!i_vInfo.IsEmpty())
                return;

            // Validation of HW issues presented here.

            // Check for duplicate IPs.
            // Check for duplicate Macs.
            for (int i = portGroupList.Count - 1; i >= 0; i--)
            {
                PortGroup pg = portGroupList[i];
                Hashtable ipMap = pg.GetAllIpAddressToIpInfoMaps();
                // The IP list comes from the keys of the group's address map. Because Hashtable
                // order is arbitrary, the order of reported duplicates inside one group is not
                // fixed.
                string[] ipList = convertMapToArray(ipMap);
                ReservedResource[] resources = pg.GetReservedMacList();
                
                if (ipList != null)
                {
                    foreach (string ip in ipList)
                    {
                        if (!ipTable.ContainsKey(ip))
                        {
                            ipTable.Add(ip, pg);
                        }
                        else
                        {
                            PortGroup pg2 = (PortGroup)ipTable[ip];
                            i_vInfo.Add(this.ToString(), "Valdelin.DuplicateIp", ip, pg2.name, pg.name);
                        }
                    }
                }
                foreach (ReservedResource mac in resources)
                {
                    string macx = mac.mac;
                    if (!macTable.ContainsKey(macx))
                    {
                        macTable.Add(macx, pg);
                    }
                    else
                    {
                        PortGroup pg2 = (PortGroup)macTable[macx];
                        // Groups are compared by name. A MAC reserved twice by one group gets its
                        // own status, and one shared between groups gets the two-group status.
                        if (pg2.name == pg.name)
                        {
                            i_vInfo.Add(this.ToString(), "Valdelin.DuplicateMacInPortGroup", macx, pg.name);
                        }
                        else
                        {
                            i_vInfo.Add(this.ToString(), "Valdelin.DuplicateMac", macx, pg2.name, pg.name);
                        }
                    }
                }
            }
        }

        #endregion

        #region Internal Methods

        internal ArrayList MachineErrors
        {
            get
            {
                return m_machine.Errors;
            }
        }

        internal Hashtable TestContext { get { return m_testContext; } }

        /// <summary>
        /// Collects descriptions from the last port group to the first, so group order in the
        /// result is reversed.
        /// </summary>
        public ArrayList GetPortDescriptions()
        {
            ArrayList pdList = new ArrayList();

            for (int i = portGroupList.Count - 1; i >= 0; i--)
            {
                PortGroup pg = portGroupList[i];
                pdList.AddRange(pg.GetPortDescriptions());
            }

            return pdList;
        }


        /// <summary>
        /// Copies the map's keys into an array of exactly Count entries. Each key is cast to string
        /// by the foreach, so a non-string key throws InvalidCastException.
        /// </summary>
        private string[] convertMapToArray(Hashtable map)
        {
            int i = 0;
            string[] arr = new string[map.Count];
            foreach (string s in map.Keys)
            {
                arr[i] = s;
                i++;
            }

            return arr;
        }


        /// <summary>
        /// Parses ITS configuration text through an its.Configuration bound to this model and hands
        /// back its warnings. Any exception goes through RethrowSystemException so callers see a
        /// server exception.
        /// </summary>
        public void ImportItsConfig(string itsLines, out string[] warningMessages)
        {
            warningMessages = null;
            try
            {
                valdelin.tscs.its.Configuration config = new valdelin.tscs.its.Configuration(this);
                config.LoadConfiguration(itsLines);
                warningMessages = config.warnings;
            }
            catch (System.Exception x)
            {
                ServerException.RethrowSystemException(x);
            }            
        }

        /// <summary>
        /// Adapts the string array to a StringVector. A null warning array becomes an empty vector
        /// rather than null.
        /// </summary>
        protected override void ImportItsConfig_impl(string itsLines, out StringVector o_warningMessages)
        {
            string[] warningMessages = null;
            ImportItsConfig(itsLines, out warningMessages);

            o_warningMessages = new StringVector();
            if (warningMessages != null)
            {
                foreach (string warningMessage in warningMessages)
                {
                    o_warningMessages.Add(warningMessage);
                }
            }
        }

        /// <summary>
        /// Returns the Type string of each plugin PortGroup reports, in the order PluginList gives
        /// them.
        /// </summary>
        protected override void GetPluginList_impl(out StringVector o_pluginList)
        {
            IPluginInfo[] pluginInfoArr = PortGroup.PluginList();
            o_pluginList = new StringVector();
            foreach (IPluginInfo pluginInfo in pluginInfoArr)
            {
                o_pluginList.Add(pluginInfo.Type);
            }
        }

        /// <summary>
        /// The topology update comes first so that every port description collected below has its
        /// board route assignments before the timestamps are cleared.
        /// </summary>
        public void ClearHardwareTimeStamp()
        {
            // This makes sure we've got the board route assignments.
            chassisConfig.updateChassisTopologyInformation();
            ArrayList plist = new ArrayList();
            // Ports are gathered from all groups, last group first, and passed to the chassis
            // config in one call.
            for (int i = portGroupList.Count - 1; i >= 0; i--)
            {
                PortGroup portgroup = portGroupList[i];
                foreach (PortDescription pd in portgroup.GetPortDescriptions())
                {
                    plist.Add(pd);
                }
            }
            chassisConfig.ClearHardwareTimeStamp(plist);
        }

        public override void TestConfigure()
        {
            // Saved so the finally block can put back the exact table that was active, even if the
            // forced copy below was installed.
            Hashtable current_ab = m_ActionBehaviorsX;
            try
            {
                if (rebootPortsBeforeConfigure)
                {
                    // The reboot event is sent before the forced table is installed, so
                    // RebootPorts runs under the current behaviors and only Configure runs with
                    // Smart raised to Always.
                    m_machine.SendEventByName("RebootPorts");

                    // Make sure this action happens for this time
                    Hashtable new_ab = DupActionBehaviorsWithOverride(m_ActionBehaviorsX, eActionBehavior.kActionBehaviorAlways, eActionBehavior.kActionBehaviorSmart);
                    m_ActionBehaviorsX = new_ab;
                }

                m_machine.SendEventByName("Configure");

                // The machine collects errors instead of throwing them, so they are raised here
                // after the event returns.
                if (m_machine.Errors.Count != 0)
                    m_machine.ThrowCollectedErrors();
            }
            catch (System.Exception x)
            {
                ServerException.RethrowSystemException(x);
            }
            finally
            {
                m_ActionBehaviorsX = current_ab;
            }
        }

        /// <summary>
        /// Routed through the session rather than straight into this model.
        /// </summary>
        protected override void TestConfigure_impl(XmlRequestContext i_context)
        {
            Session.ConfigureTest(i_context);
        }

        protected override void TestDeconfigure_impl(XmlRequestContext i_context)
        {
            Session.DeconfigureTest(i_context);
        }
        // Provides backward compatibility with client calls to TestDeconfigure that don't provide arguments.
        public override void TestDeconfigure()
        {
            // A call with no argument is treated as a full deconfigure.
            TestDeconfigure(true);
        }

        public override void TestDeconfigure(bool i_fullDeconfigure)
        {
            // this is a new hybrid method - the client might or might not set this value or change the
            // action behavior settings before calling TestDeconfigure().

            if (i_fullDeconfigure)
            {
                // A full deconfigure raises every Smart behavior to Always so that steps which
                // would otherwise be skipped as unchanged are undone.
                Hashtable new_ab = DupActionBehaviorsWithOverride(m_ActionBehaviorsX, eActionBehavior.kActionBehaviorAlways, eActionBehavior.kActionBehaviorSmart);
                m_ActionBehaviorsX = new_ab;
            }

            try
            {
                // Runs the Deconfigure event through the state machine, whose handler calls back
                // into the deconfigure steps.
                m_machine.SendEventByName("Deconfigure");
            }
            catch (System.Exception x)
            {
                // Failed deconfigure leaves the machine in an Errors state. We need to stick it back to Unconfigured
                // but can't send the Deconfigure event because if things were left in a sufficiently wierd state,
                // deconfigure will fail, and we'll be stuck in an Errors state. So, just shove it back to
                // unconfigured and disregard whatever is there.
                m_ActionBehaviorsX = m_ActionBehaviorsUser;
                // The user table is reinstalled before the exception leaves, so a failed
                // deconfigure does not leave the forced table active.
                ServerException.RethrowSystemException(x);

                if (m_machine.Errors.Count != 0)
                    m_machine.ThrowCollectedErrors();

            }
            // After success the current table points at the user table again, whatever it was
            // before this call.
            m_ActionBehaviorsX = m_ActionBehaviorsUser;
        }

        /// <summary>
        /// A run of the configured test needs the links up and the gratuitous ARPs sent: the
        /// machine goes through WaitLinkUp and DoGratArp to RunConfigured, where a further start
        /// changes nothing.
        /// </summary>
        public void TestStart()
        {
            // Collected machine errors are raised after the event, the same way TestConfigure
            // does.
            m_machine.SendEventByName("RunConfigure");
            if (m_machine.Errors.Count != 0)
                m_machine.ThrowCollectedErrors();
        }

        protected override void TestStart_impl()
        {
            TestStart();
        }

        public void TestStop()
        {
        }

        protected override void TestStop_impl()
        {
            TestStop();
        }

        /// <summary>
        /// The argument is sent to the machine as an event name.
        /// </summary>
        public void RequestStateChange(string i_stateName)
        {
            m_machine.SendEventByName(i_stateName);
        }

        /// <summary>
        /// Concatenates each group's package paths in group order, first to last. A null context
        /// falls back to the shared one, and the first group that fails stops the walk through
        /// RethrowSystemException.
        /// </summary>
        public ArrayList GetDodPackageList(Hashtable i_context)
        {
            if (i_context == null)
            {
                i_context = m_testContext;
            }

            ArrayList pkgList = new ArrayList();
            for (int i = 0; i < portGroupList.Count; i++)
            {
                PortGroup pg = portGroupList[i];
                ArrayList plist;
                try
                {
                    plist = pg.GetDodPackageList(i_context);
                    pkgList.AddRange(plist);
                }
                catch (System.Exception x)
                {
                    ServerException.RethrowSystemException(x);
                }
            }

            return pkgList;
        }

        /// <summary>
        /// Unlike DODPackages, failures are not thrown. They are wrapped and reported to the
        /// machine handler, which decides the next state.
        /// </summary>
        internal void RequestDodPackagesUnloadStack(Hashtable i_context)
        {
            try
            {
                RequestDodPackagesOperation("unload", i_context);
            }
            catch (System.Exception e)
            {
                m_machine.Handler.Event_FailedDodPackagesUnloadStack(m_machine, ServerException.WrapSystemException(e));
                return;
            }
            m_machine.Handler.Event_CompletedDodPackagesUnloadStack(m_machine);
        }

        // If ok is false, the "Extra" data in the exception is the last stack trace in the exception
        internal void RequestDodPackagesLoadStack(Hashtable i_context)
        {
            // Timing is stamped on both the success and failure paths.
            ProfileLog log = new ProfileLog(this, "RequestDodPackagesLoadStack");

            try
            {
                RequestDodPackagesOperation("load", i_context);
            }
            catch (System.Exception e)
            {
                m_machine.Handler.Event_FailedDodPackagesLoadStack(m_machine, ServerException.WrapSystemException(e));
                log.Stamp();
                return;
            }
            m_machine.Handler.Event_CompletedDodPackagesLoadStack(m_machine);
            log.Stamp();
        }

        /// <summary>
        /// Joins port identifiers with commas; for example ["1/1/1","1/1/2"] gives "1/1/1,1/1/2",
        /// and an empty list gives "". The same ports in a different order give a different key, so
        /// they miss the stored stamp and are loaded in full.
        /// </summary>
        private string _portListKey(PropertyStringList i_portList)
        {
            string result = "";

            // Create a port description based on the location of the port.
            for (int i = i_portList.Count, l = 0; l < i; ++l)
            {
                result = result + (l == 0 ? "" : ",") + i_portList[l];
            }
            return result;
        }


        /// <summary>
        /// Loads packages with the current behaviors and the shared context, letting any exception
        /// reach the caller.
        /// </summary>
        public void DODPackages()
        {
            RequestDodPackagesOperation("load", null);
        }
        
        public void ForcedUnloadPackages()
        {
            // Raising Smart to Always makes the unload branch delete packages, unless
            // kActionApplicationDODUnload is set to Never. Afterwards the user table is put back.
            Hashtable new_ab = DupActionBehaviorsWithOverride(m_ActionBehaviorsX, eActionBehavior.kActionBehaviorAlways, eActionBehavior.kActionBehaviorSmart);
            m_ActionBehaviorsX = new_ab;
            RequestDodPackagesOperation("unload", null);
            m_ActionBehaviorsX = m_ActionBehaviorsUser;
        }
        
        /// <summary>
        /// Handles each port group in turn. For "load", it computes how many leading packages to
        /// skip from the behavior and from the previous stamps. For "unload", it decides whether to
        /// delete that group's packages at all.
        /// </summary>
        internal void RequestDodPackagesOperation(string i_op, Hashtable i_context)
        {
            if (i_context == null)
            {
                i_context = m_testContext;
            }

            Hashtable dodTable = new Hashtable();

            for (int i = 0; i < portGroupList.Count; ++i)
            {
                PortGroup pg = portGroupList[i];

                try
                {
                    pg.GetPortDescriptions();        // Initialize and cache 
                    ArrayList pkgList = pg.GetDodPackageList(i_context);

                    // The package list is copied to an array both for hashing and for the later
                    // skip-based slice.
                    string[] paths = new string[pkgList.Count];
                    pkgList.CopyTo(paths, 0);

                    if (i_op == "load")
                    {
                        // Save information about what we're configuring on this port set
                        string portKey = _portListKey(pg.portList);
                        // A fresh stamp is computed on every load and kept in a local table. That
                        // table replaces the stored one only after every group succeeds.
                        _DodStampInfo stampInfo = new _DodStampInfo(paths);
                        dodTable[portKey] = stampInfo;

                        // Behavior Processing
                        int x = 0;
                        // Smart skips as many leading packages as match the previous load for the
                        // same key; with no previous entry nothing is skipped. Never skips them
                        // all, and Always skips none. If DOD has none of these behaviors, x stays
                        // 0.
                        if (this.ActionHasBehavior(eAction.kActionApplicationDOD, eActionBehavior.kActionBehaviorSmart))
                        {
                            if (_LastDodStampTable.Contains(portKey))
                            {
                                x = stampInfo.Compare((_DodStampInfo)_LastDodStampTable[portKey]);
                            }
                        }
                        else if (this.ActionHasBehavior(eAction.kActionApplicationDOD, eActionBehavior.kActionBehaviorNever))
                        {
                            x = paths.Length;
                        }
                        else if (this.ActionHasBehavior(eAction.kActionApplicationDOD, eActionBehavior.kActionBehaviorAlways))
                        {
                            x = 0;
                        }

                        // For example, with 5 packages and the first 3 unchanged, x is 3 and the
                        // last 2 are loaded. Packages after the first mismatch are sent again even
                        // if they themselves match.
                        string[] updated_paths = new string[paths.Length - x];
                        pkgList.CopyTo(x, updated_paths, 0, updated_paths.Length);

                        // Add message to log
                        Session.UT_ActionBehaviorMessage("SC:kActionApplicationDOD:operation<{0}>:portGroup<{1}>:TOTAL={2} SKIPPING={3} LOADING={4}:{5}",
                                                            i_op, pg.name, paths.Length, x, updated_paths.Length, (updated_paths.Length == 0) ? "SKIP" : "EXECUTE");

                        // Each package actually sent is echoed to the console.
                        for (int t = 0; t < updated_paths.Length; ++t)
                        {
                            Console.WriteLine("\tPKG: {0}", updated_paths[t]);
                        }
                        // Called even when the slice is empty.
                        chassisConfig.DodDownLoadAllPackagesToPorts(updated_paths, pg);
                    }
                    else if (i_op == "unload")
                    {
                        // These will be emtpy lists unless a disconnect hasn't been done
                        bool skip = false;

                        // Behavior Processing (Same to DOD IDTBU)
                        if (this.ActionHasBehavior(eAction.kActionApplicationDOD, eActionBehavior.kActionBehaviorSmart))
                        {
                            // DOD Smart and Never both skip unloading; only Always deletes. This
                            // mirrors the load decision for the same action.
                            skip = true;
                        }
                        else if (this.ActionHasBehavior(eAction.kActionApplicationDOD, eActionBehavior.kActionBehaviorNever))
                        {
                            skip = true;
                        }
                        else if (this.ActionHasBehavior(eAction.kActionApplicationDOD, eActionBehavior.kActionBehaviorAlways))
                        {
                            skip = false;
                        }

                        // Setting kActionApplicationDODUnload to Never suppresses deletion
                        // whatever the DOD behavior is. The default tables do not contain this
                        // action, so it applies only once it has been set.
                        if (this.ActionHasBehavior(eAction.kActionApplicationDODUnload, eActionBehavior.kActionBehaviorNever))
                        {
                            // eAction.kActionApplicationDODUnload
                            skip = true;

                            // Add message to log
                            Session.UT_ActionBehaviorMessage("SC:kActionApplicationDODUnload:operation<{0}>:portGroup<{1}>:SKIPPING={2}",
                                                            i_op, pg.name, paths.Length);
                        }

                        // Any deletion empties the whole stored stamp table, so the next smart
                        // load finds no match for any group and sends every package.
                        if (!skip)
                        {
                            chassisConfig.DodDeletePackages(paths, pg);

                            // This will make sure we always unload after a full unload regardless of the action behavior on DOD
                            _LastDodStampTable.Clear();
                        }
                    }
                    else
                    {
                        // Only "load" and "unload" are accepted.
                        Assert.Verify(false, "illegal operation " + i_op);   // shouldn't happen, since this is an internal call
                    }
                }
                catch (System.Exception x)
                {
                    // A load failure in any group wipes the stored stamps and stops processing.
                    // Later groups are not loaded, and the local table built so far is discarded.
                    if (i_op == "load")
                    {
                        // Make sure we always load if an error is encountered
                        _LastDodStampTable.Clear();
                    }
                    ServerException.RethrowSystemException(x);
                }
            }

            // Reached only when every group succeeded, so the stored stamps always describe a
            // complete load.
            if (i_op == "load")
            {
                // Permanently save the last load information
                _LastDodStampTable = dodTable;
            }
        }
        /// <summary>
        /// Runs the reset phase on the shared context and reports the outcome to the machine
        /// handler instead of throwing.
        /// </summary>
        internal void RequestResetStack()
        {
            ProfileLog log = new ProfileLog(this, "RequestResetStack");

            try
            {
                testConfigurePhase(_ConfigPhase.ePhaseReset, null);
            }
            catch (System.Exception e)
            {
                m_machine.Handler.Event_FailedResetStack(m_machine, ServerException.WrapSystemException(e));
                log.Stamp();
                return;
            }
            m_machine.Handler.Event_CompletedResetStack(m_machine);
            log.Stamp();
        }
        /// <summary>
        /// Runs the physical phase: every group adds its ports to XmlPortMap, then the chassis is
        /// configured in one call. The result is reported to the handler.
        /// </summary>
        internal void RequestConfigPhysical()
        {
            ProfileLog log = new ProfileLog(this, "RequestConfigPhysical");

            try
            {
                testConfigurePhase(_ConfigPhase.ePhasePhysical, null);
            }
            catch (System.Exception e)
            {
                m_machine.Handler.Event_FailedConfigPhysical(m_machine, ServerException.WrapSystemException(e));
                log.Stamp();
                return;
            }
            m_machine.Handler.Event_CompletedConfigPhysical(m_machine);
            log.Stamp();
        }

        /// <summary>
        /// Goes through TestConfigure(Hashtable), which resets allocations before the main phase
        /// and so raises the run serial twice.
        /// </summary>
        internal void RequestConfigStack()
        {
            ProfileLog log = new ProfileLog(this, "RequestConfigStack");

            try
            {
                this.TestConfigure(null);
            }
            catch (System.Exception e)
            {
                m_machine.Handler.Event_FailedConfigStack(m_machine, ServerException.WrapSystemException(e));
                log.Stamp();
                return;
            }
            m_machine.Handler.Event_CompletedConfigStack(m_machine);
            log.Stamp();
        }

        /// <summary>
        /// Post-configure phase reported to the handler. Unlike the other Request* methods, it
        /// keeps no profile stamps.
        /// </summary>
        internal void RequestPostConfigStack()
        {
            try
            {
                this.TestPostConfigure(null);
            }
            catch (System.Exception e)
            {
                m_machine.Handler.Event_FailedPostConfigStack(m_machine, ServerException.WrapSystemException(e));
                return;
            }

            m_machine.Handler.Event_CompletedPostConfigStack(m_machine);
        }

        /// <summary>
        /// Sends gratuitous ARP and neighbor solicitation requests for every group in list order.
        /// Groups that have nothing to send are skipped inside the per-group overload.
        /// </summary>
        internal void RequestDoGratArp()
        {
            // for each PortGroup
            for (int i = 0; i < portGroupList.Count; ++i)
            {
                PortGroup pg = portGroupList[i];
                // for each protocol layer
                RequestDoGratArp(pg);
            }
        }

        /// <summary>
        /// Runs the interface readiness check for every group in list order.
        /// </summary>
        internal void RequestInterfaceCheck()
        {
            // for each PortGroup
            for (int i = 0; i < portGroupList.Count; ++i)
            {
                PortGroup pg = portGroupList[i];
                // for each protocol layer
                RequestInterfaceCheck(pg);
            }
        }

        /// <summary>
        /// Only groups whose stack is an EthernetPlugin take part. Two XML fragments are built, and
        /// the method returns without sending anything when both are empty.
        /// </summary>
        private void RequestDoGratArp(PortGroup portgroup)
        {
            // validate that portgroup has an ethernet plugin
            StackElementPlugin stk = portgroup.stack;

            if (!(stk is EthernetPlugin))
            {
                return;
            }

            // bullid a list of protocol ops
            string gratArpRequest = "";
            // Either flag emits the whole block with both values as 1 or 0; IPv4 only gives
            // "<AutoGratArp><IPv4>1</IPv4><IPv6>0</IPv6></AutoGratArp>".
            if (portgroup.doAutoGratArpForIPv4 || portgroup.doAutoGratArpForIPv6)
            {
                gratArpRequest += "<AutoGratArp>";
                gratArpRequest += String.Format("<IPv4>{0}</IPv4>", (portgroup.doAutoGratArpForIPv4 ? 1 : 0));
                gratArpRequest += String.Format("<IPv6>{0}</IPv6>", (portgroup.doAutoGratArpForIPv6 ? 1 : 0));
                gratArpRequest += "</AutoGratArp>";
            }
            string sendNDPRequest = "";
            int cnt = portgroup.neighborTargetList.Count;
            // Each neighbor target becomes one Target element inside a single
            // SendNeighborSolicitations block.
            if (cnt > 0)
            {
                //<SendNeighborSolicitations>
                    //<Target>ipv6 address</Target>
                //</SendNeighborSolicitations> 
                sendNDPRequest += "<SendNeighborSolicitations>";
                for (int i = 0; i < cnt; ++i)
                {
                    string ndpTarget = portgroup.neighborTargetList[i];
                    sendNDPRequest += String.Format("<Target>{0}</Target>", ndpTarget);
                }
                sendNDPRequest += "</SendNeighborSolicitations>";
            }
            
            if (gratArpRequest == "" && sendNDPRequest == "")
            {
                return;
            }
            
            // Create the protocol directive context
            Hashtable directiveContext = new Hashtable(TestContext);
            directiveContext["PortGroup"] = portgroup;

            ArrayList directiveList = new ArrayList();

            // figure out the stream binding ID
            string bindingId = stk.im_ProvideIdForStacking(directiveContext);

            // build a custom protocol
            string protocolId = stk.im_ProvideIdPrefixForStacking(directiveContext) + "GratArp";

            // protocol instantiation for each port on the group
            foreach (PortDescription pd in portgroup.GetPortDescriptions())
            {
                // Each port gets three directives in order: load a GratArp protocol on top of the
                // stack's binding id, pass the batch, then unload it. All ports' directives go
                // into one list that is applied in a single call.
                IMExecutive.IMDirective d = null;
                d = new IMExecutive.IMDirective(pd, "ixim-load-protocol");
                d.addTagLn("protocol-id", protocolId);
                d.addTagLn("protocol", "GratArp");
                d.addTagLn("lower-layer-id", bindingId);
                directiveList.Add(d.wrapRequestTag());

                // protocol configuration
                d = new IMExecutive.IMDirective(pd, "ixim-pass");
                d.addTagLn("protocol-id", protocolId);
                d.addLn("<batch>");
                // When only one kind of request was built, the other fragment is an empty string
                // and adds an empty line to the batch.
                d.addLn(gratArpRequest);
                d.addLn(sendNDPRequest);
                d.addLn("</batch>");
                directiveList.Add(d.wrapRequestTag());

                // protocol tear-down
                d = new IMExecutive.IMDirective(pd, "ixim-unload-protocol");
                d.addTagLn("protocol-id", protocolId);
                directiveList.Add(d.wrapRequestTag());
            }

            // apply configuration
            IMExecutive.ApplyIMDirectives(directiveContext, directiveList);
        }
        /// <summary>
        /// Same load/pass/unload pattern as the gratuitous ARP request, under an "InterfaceCheck"
        /// protocol id but loading the GratArp protocol. It is sent for every Ethernet group
        /// regardless of its address settings.
        /// </summary>
        private void RequestInterfaceCheck(PortGroup portgroup)
        {
            // validate that portgroup has an ethernet plugin
            StackElementPlugin stk = portgroup.stack;

            if (!(stk is EthernetPlugin))
            {
                return;
            }

            // Create the protocol directive context
            Hashtable directiveContext = new Hashtable(TestContext);
            directiveContext["PortGroup"] = portgroup;

            ArrayList directiveList = new ArrayList();

            // figure out the stream binding ID
            string bindingId = stk.im_ProvideIdForStacking(directiveContext);

            // build a custom protocol
            string protocolId = stk.im_ProvideIdPrefixForStacking(directiveContext) + "InterfaceCheck";

            // protocol instantiation for each port on the group
            foreach (PortDescription pd in portgroup.GetPortDescriptions())
            {
                IMExecutive.IMDirective d = null;
                d = new IMExecutive.IMDirective(pd, "ixim-load-protocol");
                d.addTagLn("protocol-id", protocolId);
                d.addTagLn("protocol", "GratArp");
                d.addTagLn("lower-layer-id", bindingId);
                directiveList.Add(d.wrapRequestTag());

                // checking IPv4 interface
                d = new IMExecutive.IMDirective(pd, "ixim-pass");
                d.addTagLn("protocol-id", protocolId);
                d.addLn("<batch>");
                d.addLn("<WaitForIPv4Ready>");
                d.addTagLn("BindFailTotalTime", "3000");
                d.addTagLn("BindFailPause", "50");
                d.addLn("</WaitForIPv4Ready>");
                d.addLn("</batch>");
                directiveList.Add(d.wrapRequestTag());

                // checking IPv6 interface
                d = new IMExecutive.IMDirective(pd, "ixim-pass");
                d.addTagLn("protocol-id", protocolId);
                d.addLn("<batch>");
                d.addLn("<WaitForIPv6Ready>");
                d.addTagLn("BindFailTotalTime", "3000");
                d.addTagLn("BindFailPause", "50");
                d.addLn("</WaitForIPv6Ready>");
                d.addLn("</batch>");
                directiveList.Add(d.wrapRequestTag());

                // protocol tear-down
                d = new IMExecutive.IMDirective(pd, "ixim-unload-protocol");
                d.addTagLn("protocol-id", protocolId);
                directiveList.Add(d.wrapRequestTag());
            }

            // apply configuration
            IMExecutive.ApplyIMDirectives(directiveContext, directiveList);
        }

        // This is to enable unit testing hard to get to information
        private void CreatePortWatchIntern(ref PortWatchIntern o_newPortWatch)
        {
            // Registers the internal watch exactly as createPortWatch does for public watches: it
            // starts with an empty chassis-to-client map and arms the poll timer if it is not
            // running.
            o_newPortWatch = new PortWatchIntern();
            o_newPortWatch.m_test = this;

            using (Lock lockRes = new Lock(m_pswLock))
            {
                m_portWatches.Add(o_newPortWatch, new Hashtable());

                if (!m_pswTimerStarted)
                {
                    PswTimerEventData timerEventData = new PswTimerEventData();
                    IMMonitor.SetTimer(this, timerEventData, CHASSIS_CONNECTION_TIMER);

                    m_pswTimerStarted = true;
                }
            }
        }

        
        /// <summary>
        /// Picks the link-up wait from the number of watched ports: more than 50 gives 180000, 11
        /// to 50 gives 120000, and anything else, including 0, gives 60000. For example, 12 ports
        /// give 120000, which Monitor.Wait reads as milliseconds.
        /// </summary>
        private int getTimeoutBasedOnPortsCount(int no_ports)
        {
            int timeout;
            int min_timeout_in_milliseconds = 60000;
            if (no_ports > 50)
            {
                timeout = 3 * min_timeout_in_milliseconds;
            }
            else if (no_ports > 10 && no_ports <= 50)
            {
                timeout = 2 * min_timeout_in_milliseconds;
            }
            else
            {
                timeout = min_timeout_in_milliseconds;
            }

            return timeout;
        }

        // Class that just sets the boolean
        public class ObjectSync
        {
            /// <summary>
            /// Starts as expired and is cleared only by PortWatchIntern once all links report up.
            /// RequestWaitLinkUp reads it after the wait to tell a pulse from a timeout.
            /// </summary>
            private bool timeoutHasExpired = true;

            public ObjectSync()
            {
                timeoutHasExpired = true;
            }

            public void SetBeforeTimeout()
            {
                timeoutHasExpired = false;
            }
            
            public bool TimeoutHasExpired()
            {
                return timeoutHasExpired;
            }
        }

        // Wait actions called from the client need to call this new method to
        // reuse most of the actions
        internal bool RequestWaitLinkUp()
        {
            // get all ports of this portgroup
            ObjectSync syncObj = new ObjectSync();

            // The monitor is held before the watch is applied. PortWatchIntern's Monitor.Enter
            // then blocks until Wait below releases it, so an all-up pulse cannot be sent before
            // anyone is waiting.
            System.Threading.Monitor.Enter(syncObj);
            
            PortWatchIntern portWatch = null;
            CreatePortWatchIntern(ref portWatch);
            portWatch.SetSyncObject(syncObj);    
            portWatch.needInitialValues = true;

            // Create watch for link state changes            
            PortWatchSkeleton.EventList eventList = new PortWatchSkeleton.EventList();
            PortWatchSkeleton.eEventType eventType = PortWatchSkeleton.eEventType.kLink;
            eventList.Add(eventType);
            portWatch.SetEvents(eventList);

            string portIdString = null;
            // Watches every non-null port identifier from every port group under a single watch
            // that listens only for link events.
            for (int j = 0; j < portGroupList.Count; j++)
            {
                PortGroup portGroup = portGroupList[j];

                for (int k = 0; k < portGroup.portList.Count; k++)
                {
                    portIdString = portGroup.portList[k];
                    if (portIdString != null)
                        portWatch.portList.Add(portIdString);
                }
            }
            
            int no_ports = portWatch.portList.Count;
            int timeout = getTimeoutBasedOnPortsCount(no_ports);
            try
            {
                // If applying the watch fails, the monitor is released and the watch destroyed
                // before the exception is rethrown, so nothing is left registered.
                portWatch.Apply();
            }
            catch
            {
                System.Threading.Monitor.Exit(syncObj);
                portWatch.Destroy();
                throw;
            }

            // Wait releases the monitor until a pulse or the timeout. The flag, not Wait's return
            // value, decides success; the watch is destroyed on both outcomes.
            System.Threading.Monitor.Wait(syncObj, timeout);
            System.Threading.Monitor.Exit(syncObj);

            if (syncObj.TimeoutHasExpired())
            {
                System.Console.WriteLine("After WAIT! Timeout has expired! Ports are not all up!\n");
                portWatch.Destroy();
                return false;
            }
            
            portWatch.Destroy();
            System.Console.WriteLine("After WAIT! All ports are up!\n");
            return true;
        }

        /// <summary>
        /// Shared engine for every configure phase. A null context falls back to the shared one.
        /// The main phase also raises the run serial and validates first, throwing the
        /// ValidationException when it holds any status.
        /// </summary>
        private void testConfigurePhase(_ConfigPhase i_phase, Hashtable i_context)
        {
            if (i_context == null)
            {
                i_context = m_testContext;
            }
            
            if (i_phase == _ConfigPhase.ePhaseMain)
            {
                ms_runSerialNumber++;
                i_context["RunSerialNumber"] = ms_runSerialNumber;

                valdelin.ct.ValidationException vInfo = new valdelin.ct.ValidationException();
                XProtocolObjectSkeleton.eValidateMode mode = XProtocolObjectSkeleton.eValidateMode.kDefaultValidation;
                this.Verify(mode, i_context, vInfo);
                if (vInfo.statusInfo.Length > 0)
                {
                    throw vInfo;
                }
            }            
            // Set the chassis config object
            i_context["ChassisConfig"] = chassisConfig;

            // Create a list of failed ports
            ArrayList layer1FailedPorts = new ArrayList();
            i_context["Layer1FailedPorts"] = layer1FailedPorts;

            // Create a hashtable that tracks all ports. The key is the portDescription, the item is the port object.
            Hashtable xmlPortMap = new Hashtable();
            // Groups add their ports to this map during the physical phase; it keys each port
            // description to its port object.
            i_context["XmlPortMap"] = xmlPortMap;

            // A TestDuration already in the context is kept, so a caller-supplied value takes
            // priority over the model's own.
            if (!i_context.ContainsKey("TestDuration"))
            {
                i_context["TestDuration"] = testDuration;
            }
            
            // The main phase runs as many steps as the largest step count among the groups; groups
            // needing 1, 3 and 2 steps give 3. Each step visits every group in list order before
            // the next step starts.
            int steps = this.getConfigureStepCount();
            if (i_phase != _ConfigPhase.ePhaseMain)
            {
                // For these phases, only step 1 is used. Current code makes
                // essentially no use of steps
                steps = 1;
            }

            for (int step = 1; step <= steps; step++)
            {
                for (int i = 0; i < portGroupList.Count; ++i)
                {
                    PortGroup portGroup = portGroupList[i];

                    // We may already have this plugged in, due to an outer recursion of TestConfigure.
                    if (!i_context.ContainsKey("PortGroup"))
                    {
                        // The entry is added only if absent. The finally below removes it after
                        // each group, so the next group can add its own.
                        i_context.Add("PortGroup", portGroup);
                    }
                    try
                    {
                        switch (i_phase)
                        {
                            case _ConfigPhase.ePhaseReset:
                                {
                                    portGroup.TestReset(i_context);
                                }
                                break;
                            case _ConfigPhase.ePhasePhysical:
                                {
                                    portGroup.TestConfigurePhysical(i_context);
                                }
                                break;
                            case _ConfigPhase.ePhaseMain:
                                {
                                    portGroup.TestConfigure(i_context, step);
                                }
                                break;
                            case _ConfigPhase.ePhasePost:
                                {
                                    portGroup.TestPostConfigure(i_context);
                                }
                                break;
                            case _ConfigPhase.ePhaseStartConfig:
                                {
                                    portGroup.TestStartConfig(i_context);
                                }
                                break;
                            case _ConfigPhase.ePhaseStopConfig:
                                {
                                    portGroup.TestStopConfig(i_context);
                                }
                                break;
                            default:
                                {
                                    Assert.Verify(false, "bad phase");
                                }
                                break;
                        }
                    }
                    catch (System.Exception x)
                    {
                        ServerException.RethrowSystemException(x);
                    }
                    finally
                    {
                        i_context.Remove("PortGroup");
                    }
                }
            }

            // The physical phase collects ports from all groups first and then configures them in
            // a single chassis call. The failed port ids are handed back to the chassis config as
            // an ArrayList.
            if (i_phase == _ConfigPhase.ePhasePhysical)
            {
                // Handle physical configuration in a shot
                Hashtable portMap = (Hashtable)i_context["XmlPortMap"];

                string[] layer1FailedPortIdList;
                chassisConfig.ConfigurePhysical_V3(portMap, out layer1FailedPortIdList);

                // Update the owner and port connection status
                ArrayList failedPortList = new ArrayList();
                foreach (string portId in layer1FailedPortIdList)
                {
                    failedPortList.Add(portId);
                }
                this.chassisConfig.SetLayer1V2FailedPortList(failedPortList);
            }

            // Removes the per-phase keys; RunSerialNumber and TestDuration stay in the context.
            i_context.Remove("Layer1FailedPorts");
            i_context.Remove("ChassisConfig");
            i_context.Remove("XmlPortMap");

            // configure source stat providers
            for (int i = 0; i < statSourcesList.Count; ++i)
            {
                GenericStatSource statSource = statSourcesList[i];
                try
                {
                    // Stat sources are configured only in the main phase. The reset, physical and
                    // post phases leave them untouched.
                    if (i_phase != _ConfigPhase.ePhaseReset && i_phase != _ConfigPhase.ePhasePhysical)
                    {
                        if (i_phase == _ConfigPhase.ePhaseMain)
                        {
                            statSource.Configure();
                        }
                        else if (i_phase != _ConfigPhase.ePhasePost)
                        {
                            Assert.Verify(false, "bad phase");
                        }
                    }
                }
                catch (System.Exception x)
                {
                    ServerException.RethrowSystemException(x);
                }
            }
        }


        public void TestConfigurePhysical()
        {
            testConfigurePhase(_ConfigPhase.ePhasePhysical, null);
        }

        /// <summary>
        /// The allocation reset writes its run serial into the shared context even when a different
        /// context is passed here.
        /// </summary>
        public void TestConfigure(Hashtable i_context)
        {
            // As we call testConfigurePhase multiple times, there is a problem
            // which arises because we do multiple step configurations for a test.
            // So, just plainly reset everything at the beginning.
            this.TestResetAllocation();

            testConfigurePhase(_ConfigPhase.ePhaseMain, i_context);
        }

        public void TestPostConfigure(Hashtable i_context)
        {
            testConfigurePhase(_ConfigPhase.ePhasePost, i_context);
        }

        /// <summary>
        /// Walks the groups directly through TestDeconfigure(Hashtable), not through the state
        /// machine, with Smart raised to Always. Afterwards the user table is reinstalled.
        /// </summary>
        public void FullDeconfigure()
        {
            Hashtable new_ab = DupActionBehaviorsWithOverride(m_ActionBehaviorsX, eActionBehavior.kActionBehaviorAlways, eActionBehavior.kActionBehaviorSmart);
            m_ActionBehaviorsX = new_ab;

            this.TestDeconfigure(null);

            m_ActionBehaviorsX = m_ActionBehaviorsUser;
        }

        /// <summary>
        /// Saves a clone of the current table and installs a forced copy in which Smart is raised
        /// to Always, until RestoreActionBehaviors is called.
        /// </summary>
        public void SetActionBehaviors()
        {
            Hashtable new_ab = DupActionBehaviorsWithOverride(m_ActionBehaviorsX, eActionBehavior.kActionBehaviorAlways, eActionBehavior.kActionBehaviorSmart);
            m_tempActionBehaviors = (Hashtable)( m_ActionBehaviorsX.Clone());
            m_ActionBehaviorsX = new_ab;
        }

        /// <summary>
        /// Reinstalls the saved clone and then empties the saved table, so a second restore without
        /// another save installs an empty table.
        /// </summary>
        public void RestoreActionBehaviors()
        {
            m_ActionBehaviorsX = (Hashtable)(m_tempActionBehaviors.Clone());
            m_tempActionBehaviors.Clear();
        }
        
        /// <summary>
        /// Reset of every group with Smart raised to Always, then the user table is reinstalled.
        /// </summary>
        public void ForcedTestReset()
        {
            Hashtable new_ab = DupActionBehaviorsWithOverride(m_ActionBehaviorsX, eActionBehavior.kActionBehaviorAlways, eActionBehavior.kActionBehaviorSmart);
            m_ActionBehaviorsX = new_ab;

            this.TestReset(null);

            m_ActionBehaviorsX = m_ActionBehaviorsUser;
        }

        /// <summary>
        /// Configure with Smart raised to Always. It goes through TestConfigure(Hashtable), so
        /// allocations are reset as well.
        /// </summary>
        public void ForcedTestConfigure()
        {
            Hashtable new_ab = DupActionBehaviorsWithOverride(m_ActionBehaviorsX, eActionBehavior.kActionBehaviorAlways, eActionBehavior.kActionBehaviorSmart);
            m_ActionBehaviorsX = new_ab;
            
            this.TestConfigure(null);

            m_ActionBehaviorsX = m_ActionBehaviorsUser;
        }

        /// <summary>
        /// Post-configure with Smart raised to Always, then the user table is reinstalled.
        /// </summary>
        public void ForcedTestPostConfigure()
        {
            Hashtable new_ab = DupActionBehaviorsWithOverride(m_ActionBehaviorsX, eActionBehavior.kActionBehaviorAlways, eActionBehavior.kActionBehaviorSmart);
            m_ActionBehaviorsX = new_ab;

            this.TestPostConfigure(null);

            m_ActionBehaviorsX = m_ActionBehaviorsUser;
        }

        /// <summary>
        /// Largest deconfigure step count among the groups, or 0 when there are no groups or every
        /// group reports 0.
        /// </summary>
        private int getDeconfigureStepCount()
        {
            int deconfigureStepCount = 0;

            for (int i = portGroupList.Count - 1; i >= 0; i--)
            {
                PortGroup portGroup = portGroupList[i];
                int stepCount = portGroup.GetDeconfigureStepCount();
                if (stepCount > deconfigureStepCount)
                {
                    deconfigureStepCount = stepCount;
                }
            }

            return deconfigureStepCount;
        }

        /// <summary>
        /// True as soon as any group requires its links up; false when there are no groups.
        /// </summary>
        public bool RequireLinksUp()
        {
            for( int i = portGroupList.Count - 1; i >= 0; i-- )
            {
                PortGroup portGroup = portGroupList[i];
                if (portGroup.RequireLinksUp()) return true; 
            }
            return false;
        }

        /// <summary>
        /// Largest configure step count among the groups, or 0 when there are none, in which case
        /// the main phase loop does nothing.
        /// </summary>
        private int getConfigureStepCount()
        {
            int configureStepCount = 0;

            for (int i = portGroupList.Count - 1; i >= 0; i--)
            {
                PortGroup portGroup = portGroupList[i];
                int stepCount = portGroup.GetConfigureStepCount();
                if (stepCount > configureStepCount)
                {
                    configureStepCount = stepCount;
                }
            }

            return configureStepCount;
        }

        /// <summary>
        /// Undoes configuration in reverse order: steps from highest to lowest, and within each
        /// step groups from last to first. With 3 steps, step 3 runs on every group before step 2.
        /// </summary>
        public void TestDeconfigure(Hashtable i_context)
        {
            int stepCount = this.getDeconfigureStepCount();

            if (i_context == null)
            {
                i_context = m_testContext;
            }

            // Backing chassis Config object acts as a resource manager. Thus, still need to know
            // what a ports are reserved.  Please note that currently the InvalidatePorts action
            // will do a more through job and unreserve the ports.
            i_context["ChassisConfig"] = chassisConfig;

            
            for (int step = stepCount; step >= 1; step--)
            {           
                for (int i = portGroupList.Count - 1; i >= 0; i--)
                {
                    PortGroup portGroup = portGroupList[i];
                    // Hashtable.Add throws on a duplicate key, so the context must not already
                    // hold "PortGroup" when this runs. The finally removes it after each group.
                    i_context.Add("PortGroup", portGroup);
                    try
                    {
                        portGroup.TestDeconfigure(i_context, step);
                    }
                    catch (System.Exception x)
                    {
                        ServerException.RethrowSystemException(x);
                        throw x;
                    }
                    finally
                    {
                        i_context.Remove("PortGroup");
                    }
                }
            }
            
            // deconfigure source stat providers
            for (int i = 0; i < statSourcesList.Count; ++i)
            {
                // Stat sources are deconfigured only after every group has finished all its steps.
                GenericStatSource statSource = statSourcesList[i];
                try
                {
                    statSource.Deconfigure();
                }
                catch (System.Exception x)
                {
                    ServerException.RethrowSystemException(x);
                }
            }

            // Cleanup
            packageToPortGroupList.Clear();

            // Removed at the end; a context passed in by the caller otherwise keeps its other
            // entries.
            i_context.Remove("ChassisConfig");
        }

        /// <summary>
        /// Resets the groups directly, last to first, without touching the state machine or the run
        /// serial.
        /// </summary>
        public void TestReset(Hashtable i_context)
        {
            if (i_context == null)
            {
                i_context = m_testContext;
            }

            for (int i = portGroupList.Count - 1; i >= 0; i--)
            {
                try
                {
                    PortGroup portGroup = portGroupList[i];
                    portGroup.TestReset(i_context);
                }
                catch (System.Exception x)
                {
                    ServerException.RethrowSystemException(x);
                    throw x;
                }
            }
        }
        
        /// <summary>
        /// Physical configuration of each group, last to first, without the single chassis call
        /// that testConfigurePhase makes afterwards.
        /// </summary>
        public void TestConfigurePhysical(Hashtable i_context)
        {
            if (i_context == null)
            {
                i_context = m_testContext;
            }

            for( int i = portGroupList.Count - 1; i >= 0; i-- )
            {
                try
                {
                    PortGroup portGroup = portGroupList[i];
                    portGroup.TestConfigurePhysical( i_context );
                }
                catch( System.Exception x )
                {
                    ServerException.RethrowSystemException(x);
                    throw x;
                }
            }
        }
        
        // NOTE: Every call to this method literally destroys all hardware resource settings
        // retrieved by portgroups.  If you lose track of who allocated what in your stack,
        // the results will be ugly.
        public void TestResetAllocation()
        {
            // Pre-increment, so the stored value is the new serial.
            m_testContext["RunSerialNumber"] = ++ms_runSerialNumber;
            
            // Every group gives up the hardware resources it allocated; the first group that fails
            // stops the walk.
            for( int i = portGroupList.Count - 1; i >= 0; i-- )
            {
                try
                {
                    PortGroup portGroup = portGroupList[i];
                    portGroup.TestResetAllocation();
                }
                catch (System.Exception x)
                {
                    ServerException.RethrowSystemException(x);
                    throw x;
                }
            }
        }

        /// <summary>
        /// Take one service at a time, looking for changes. Don't do port resets, just send the packages.
        /// </summary>
        /// <param name="i_context"></param>
        public void TestStartConfig(Hashtable i_context)
        {
            testConfigurePhase(_ConfigPhase.ePhaseStartConfig, i_context);
        }

        public void TestStopConfig(Hashtable i_context)
        {
            testConfigurePhase(_ConfigPhase.ePhaseStopConfig, i_context);
        }

        /// <summary>
        /// The base start runs first, then each stat source in order; the first failing source
        /// stops the rest.
        /// </summary>
        public override void Start()
        {
            base.Start();
            for( int i = 0; i < statSourcesList.Count; ++i )
            {
                GenericStatSource _statSource = statSourcesList[i];
                try
                {
                    _statSource.Start();
                }
                catch (System.Exception x)
                {
                    ServerException.RethrowSystemException(x);
                }
            }
        }

        /// <summary>
        /// Same order as Start: the base stop first, then stat sources in list order.
        /// </summary>
        public override void Stop()
        {
            base.Stop();
            for( int i = 0; i < statSourcesList.Count; ++i )
            {
                GenericStatSource _statSource = statSourcesList[i];
                try
                {
                    _statSource.Stop();
                }
                catch (System.Exception x)
                {
                    ServerException.RethrowSystemException(x);
                }
            }
        }
        
        /// <summary>
        /// Throws for the first group, searching from the last, that has no port descriptions; the
        /// detail reads like "PortGroup[2], 'name'".
        /// </summary>
        public void CheckPortGroupForPorts()
        {
            for (int i = portGroupList.Count - 1; i >= 0; i--)
            {
                PortGroup portGroup = portGroupList[i];
                ArrayList portDescriptions = portGroup.GetPortDescriptions();

                if (portDescriptions.Count == 0)
                {
                    string s = String.Format("PortGroup[{0}], '{1}'", i, portGroup.name);
                    throw new ServerException("Valdelin.TestServer.NoPortsToConfigure", s);
                }
            }
         }

        /// <summary>
        /// Copies the user, application and session names from the session context.
        /// </summary>
        protected override void GetTestInfo_impl(out TestInfo o_testInfo)
        {
            o_testInfo = new TestInfo();
            o_testInfo.userName = sessionContext.UserName;
            o_testInfo.appName = sessionContext.AppName;
            o_testInfo.sessionName = sessionContext.SessionName;
        }
        
        /// <summary>
        /// Every default behavior is Smart. The current table starts as the same instance as the
        /// user table, so user changes apply at once until a forced operation swaps it out.
        /// </summary>
        private void initActionBehaviors()
        {
            // Put in default behaviors
            Hashtable hash;

            hash = new Hashtable();
            eActionBehavior behavior = eActionBehavior.kActionBehaviorSmart;
            hash.Add(eAction.kActionTakeOwnership, behavior);
            hash.Add(eAction.kActionConfigurePhysical, behavior);
            hash.Add(eAction.kActionApplicationDOD, behavior);      // Also plays for kActionApplicationDODUnload!
            hash.Add(eAction.kActionConfigureStack, behavior);
            m_ActionBehaviorsUser = hash;

            // This behavior set overrides whatever the user has set
            hash = new Hashtable();
            eActionBehavior always = eActionBehavior.kActionBehaviorAlways;
            hash.Add(eAction.kActionTakeOwnership, always);
            hash.Add(eAction.kActionConfigurePhysical, always);
            hash.Add(eAction.kActionApplicationDOD, always);        // Also plays for kActionApplicationDODUnload!
            hash.Add(eAction.kActionConfigureStack, always);
            m_ActionBehaviorsFullDeconfig = hash;
            m_ActionBehaviorsFullConfig = hash;

            m_ActionBehaviorsX = m_ActionBehaviorsUser;
        }

        /// <summary>
        /// An action missing from the current table returns the enum's zero value.
        /// </summary>
        public eActionBehavior CurrentActionBehavior(eAction i_action)
        {
            if (!m_ActionBehaviorsX.Contains(i_action)) return default(eActionBehavior);
            
            return (eActionBehavior)(m_ActionBehaviorsX[i_action]);
        }

        /// <summary>
        /// A missing action matches no behavior; in the DOD load this leaves the skip count at 0.
        /// </summary>
        public bool ActionHasBehavior(eAction i_action, eActionBehavior i_behavior)
        {
            if (m_ActionBehaviorsX.Contains(i_action) && (eActionBehavior)(m_ActionBehaviorsX[i_action]) == i_behavior) return true;

            return false;
        }

        /// <summary>
        /// Clears and refills the destination's user table in place, so a current table that shares
        /// that instance sees the copied values.
        /// </summary>
        private static void replaceActionBehaviors(GenericTestModel dst, GenericTestModel src)
        {
            IDictionaryEnumerator e = src.m_ActionBehaviorsUser.GetEnumerator();
            dst.m_ActionBehaviorsUser.Clear();
            while (e.MoveNext())
            {
                dst.m_ActionBehaviorsUser.Add(e.Key, e.Value);
            }
        }

        // Gets the XProtocolObjectSkeleton action behavior.
        protected override void GetActionBehavior_impl(eAction i_action, out eActionBehavior o_behavior)
        {
            // Reads the user table, not the current one. An action with no entry yields null, and
            // unboxing null to the enum throws NullReferenceException.
            o_behavior = (eActionBehavior)m_ActionBehaviorsUser[i_action];
        }

        // Sets the XProtocolObjectSkeleton action behavior of the specified item.
        protected override void SetActionBehavior_impl(eActionBehavior i_action, eActionBehavior i_behavior)
        {
            // Writes into the user table; visible at once when the current table is the same
            // instance.
            m_ActionBehaviorsUser[(eAction)i_action] = i_behavior;
        }

        // Sets the XProtocolObjectSkeleton action behavior of the specified item in the hash.
        protected override void SetActionBehaviorForAllActions_impl(eActionBehavior i_behavior)
        {
            // Builds a new table with the same actions, all set to the given behavior. The current
            // table follows it only if it was the user table, so a forced table in use at the time
            // stays active.
            Hashtable badTable = new Hashtable();
            foreach (eAction item in m_ActionBehaviorsUser.Keys)
            {
                badTable.Add(item, i_behavior);
            }

            if (m_ActionBehaviorsX == m_ActionBehaviorsUser) m_ActionBehaviorsX = badTable;
            m_ActionBehaviorsUser = badTable;
        }

        /// <summary>
        /// Returns a new table in which every entry equal to the "from" behavior becomes "to"; the
        /// source is left unchanged. For example, {TakeOwnership: Smart, DOD: Never} with to Always
        /// and from Smart gives {TakeOwnership: Always, DOD: Never}.
        /// </summary>
        internal Hashtable DupActionBehaviorsWithOverride(Hashtable i_srcTable,
                eActionBehavior i_behavior_override_to, eActionBehavior i_behavior_override_from)
        {
            Hashtable new_ab = new Hashtable();

            foreach (DictionaryEntry ws in i_srcTable)
            {
                eActionBehavior curr_behavior = (eActionBehavior)(ws.Value);
                eAction curr_action = (eAction)(ws.Key);

                if (curr_behavior == i_behavior_override_from)
                {
                    new_ab.Add(curr_action, i_behavior_override_to);
                }
                else
                {
                    new_ab.Add(curr_action, curr_behavior);
                }
            }
            return new_ab;
        }

        /// <summary>
        /// Copies into the destination only entries whose behavior equals the given one; all other
        /// destination entries stay as they were.
        /// </summary>
        internal void MergeBehaviorsOfType(Hashtable i_dstTable, Hashtable i_srcTable, eActionBehavior i_behavior)
        {
            foreach (eAction key in i_srcTable.Keys)
            {
                if ((eActionBehavior)i_srcTable[key] == i_behavior)
                {
                    i_dstTable[key] = i_srcTable[key];
                }
            }
        }

        /// <summary>
        /// Produces one state object per group, indexed by the group's position in the list.
        /// </summary>
        public Object ActionBehaviorStateSave()
        {
            Object[] states = new Object[portGroupList.Count];
            for (int i = 0, l = portGroupList.Count; i < l; ++i)
            {
                PortGroup pg = portGroupList[i];
                states[i] = pg.ActionBehaviorStateSave();
            }
            return states;
        }

        public void ActionBehaviorStateRestore(Object i_state)
        {
            Object[] states = (Object[])i_state;
            int cnt = portGroupList.Count;
            // Restores by position, up to the shorter of the saved array and the current group
            // list. If groups were added, removed or reordered, states land on different groups.
            int loopCnt = cnt < states.Length ? cnt : states.Length;
            for (int i = 0; i < loopCnt; ++i)
            {
                PortGroup pg = portGroupList[i];
                pg.ActionBehaviorStateRestore(states[i]);
            }
        }
        
        public void CopyUnmanagedItems(GenericTestModel dst, GenericTestModel src)
        {
            replaceActionBehaviors(dst, src);
            // The gateways to ARP for and the packages the client loaded go with each port
            // group, matched by name.
            for (int i = 0; i < dst.portGroupList.Count; i++)
            {
                for (int j = 0; j < src.portGroupList.Count; j++)
                {
                    // Every destination group is checked against every source group, so each
                    // source group with a matching name is copied in.
                    if (dst.portGroupList[i].name == src.portGroupList[j].name)
                    {
                        dst.portGroupList[i].CopyIpGatewayMacs(src.portGroupList[j]);
                        dst.portGroupList[i].DodPopulateClientPackageList(src.portGroupList[j]);
                    }
                }
            }
        }
        #endregion

        public void ProcessMessageFromInterfaceManager(string message)
        {
        }

        /// <summary>
        /// Snapshots every chassis's known connection state under the lock, then pings without
        /// holding it. A successful ping on a chassis that was down triggers reconnect; a failed
        /// ping on one that was up triggers disconnect. A null net manager triggers neither.
        /// </summary>
        public void ProcessTimerEvent(Object eventData)
        {
            Hashtable chassisStates = new Hashtable();

            using (Lock lockRes = new Lock(m_pswLock))
            {
                foreach (string chassisIp in m_chassis.Keys)
                {
                    chassisStates.Add(chassisIp, getChassisConnectionState(chassisIp));
                }
            }

            foreach (string chassisIp in chassisStates.Keys)
            {
                bool oldState = (bool)chassisStates[chassisIp];
                bool newState = false;

                Services.Log.Write(Log.eLevel.kInfo, "PSW: Try to Ping Chassis {0}", chassisIp);

                string masterIp = chassisIp;
                ConfigChassis netManager = null;
                try
                {
                    // Does not rethrow and does not look for a master, but does ask for the server
                    // to be ready. An IxServerDown status therefore comes back as null instead of
                    // an exception.
                    netManager = PswGetNetManager(chassisIp, false, false, true, ref masterIp);
                }
                catch (System.Exception x)
                {
                    // PswGetNetManager rethrows exception except for NetManagerProxy.IxServerDown
                    // Catch the rest here
                    Services.Log.Write("PswGetNetManager throw system exception!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                    Services.Log.Write(x.Message);
                }
                catch
                {
                    // PswGetNetManager rethrows exception except for NetManagerProxy.IxServerDown
                    // Catch the rest here
                    Services.Log.Write("PswGetNetManager throw exception!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                }

                if (netManager != null)
                {
                    try
                    {
                        Services.Log.Write(Log.eLevel.kInfo, "PSW: Ping Chassis {0}", chassisIp);
                        netManager.PswPing();
                        Services.Log.Write(Log.eLevel.kTrace, "PSW: HwManager up");
                        newState = true;
                    }
                    catch (System.Exception)
                    {
                        Services.Log.Write(Log.eLevel.kTrace, "PSW: Ping failed");

                        if (oldState)
                        {
                            OnDisconnectFromChassis(chassisIp);
                        }
                    }
                }

                if (newState && !oldState)
                {
                    OnReconnectToChassis(chassisIp);
                }
            }

            // Stop ticking if we have no watches
            int watchesCount = 0;
            // The timer keeps re-arming itself while any watch exists. With none left, the flag is
            // cleared so the next created watch starts it again.
            using (Lock lockRes = new Lock(m_pswLock))
            {
                watchesCount = m_portWatches.Count;
            }
            if (watchesCount == 0)
            {
                using (Lock lockRes = new Lock(m_pswLock))
                {
                    m_pswTimerStarted = false;

                    Services.Log.Write(Log.eLevel.kInfo, "PSW: PortWatch count decreased to 0. TimerStarted = {0}", m_pswTimerStarted);
                }
            }
            else
            {
                PswTimerEventData timerEventData = new PswTimerEventData();
                IMMonitor.SetTimer(this, timerEventData, CHASSIS_CONNECTION_TIMER);
            }
        }

        /// <summary>
        /// One line per registered watch, after a header line.
        /// </summary>
        public string GetWatchListDescription()
        {
            string watchList = "Current watches:\n";

            using (Lock lockRes = new Lock(m_pswLock))
            {
                foreach (PortWatch watch in m_portWatches.Keys)
                {
                    watchList += String.Format("{0}\n", watch.GetWatchDescription());
                }
            }

            return watchList;
        }

        /// <summary>
        /// Public watches and chassis watches are created the same way and differ only in the
        /// IsChassisWatch flag.
        /// </summary>
        protected override void CreatePortWatch_impl(out PortWatch o_newPortWatch)
        {
            o_newPortWatch = createPortWatch(false);
        }

        protected override void CreateChassisWatch_impl(out PortWatch o_newChassisWatch)
        {
            o_newChassisWatch = createPortWatch(true);
        }

        /// <summary>
        /// Registers the new watch with an empty chassis-to-client map and starts the poll timer if
        /// it is not already running.
        /// </summary>
        private PortWatch createPortWatch(bool i_isChassisWatch)
        {
            if (i_isChassisWatch)
            {
                Services.Log.Write(Log.eLevel.kTrace, "PSW: Create chassis watch");
            }
            else
            {
                Services.Log.Write(Log.eLevel.kTrace, "PSW: Create port watch");
            }

            PortWatch watch = new PortWatch();
            watch.m_test = this;
            watch.IsChassisWatch = i_isChassisWatch;

            using (Lock lockRes = new Lock(m_pswLock))
            {
                m_portWatches.Add(watch, new Hashtable());

                if (!m_pswTimerStarted)
                {
                    PswTimerEventData timerEventData = new PswTimerEventData();
                    IMMonitor.SetTimer(this, timerEventData, CHASSIS_CONNECTION_TIMER);

                    m_pswTimerStarted = true;
                }
            }

            return watch;
        }

        /// <summary>
        /// An unregistered watch trips the assertion. For each chassis the watch has a client on,
        /// the watch leaves that chassis's info, and the chassis entry is dropped once no watch
        /// remains. Finally the watch is unregistered, detached from this model and disposed.
        /// </summary>
        public void DestroyPortWatch(PortWatch i_portWatch)
        {
            using (Lock lockRes = new Lock(m_pswLock))
            {
                Hashtable hashChassisToPswClient = (Hashtable)m_portWatches[i_portWatch];
                    
                Assert.Verify(hashChassisToPswClient != null, "Use of invalid PortWatch object");

                using (Lock lockRes2 = new Lock(m_pswLock))
                {
                    foreach (string chassisIp in hashChassisToPswClient.Keys)
                    {
                        PswChassisInfo pswChassisInfo = m_chassis[chassisIp] as PswChassisInfo;
                        Assert.Verify((pswChassisInfo != null), "No chassis info for IP: {0}", chassisIp);

                        // All client objects are released within PortWatch object destructor
                        if (pswChassisInfo.RemoveWatch(i_portWatch) == 0)
                        {
                            m_chassis.Remove(chassisIp);
                        }                        
                    }
                }
                hashChassisToPswClient = null;
                m_portWatches.Remove(i_portWatch);

                i_portWatch.m_test = null;
                i_portWatch.Dispose();          // Dispose all client connections.
                i_portWatch = null;
            }
        }

        /// <summary>
        /// An unknown chassis is ignored here, whereas the getter asserts.
        /// </summary>
        private void setChassisConnectionState(string i_chassisIp, bool i_state)
        {
            using (Lock lockRes = new Lock(m_pswLock))
            {
                PswChassisInfo pswChassisInfo = m_chassis[ i_chassisIp ] as PswChassisInfo;
                if (pswChassisInfo != null)
                {
                    pswChassisInfo.ConnectionStatus = i_state;
                }
            }
        }

        /// <summary>
        /// Asserts that the chassis is known, so callers must only ask about chassis registered
        /// through PswAddWatchForChassis.
        /// </summary>
        private bool getChassisConnectionState(string i_chassisIp)
        {
            bool connectionStatus = false;

            using (Lock lockRes = new Lock(m_pswLock))
            {
                PswChassisInfo pswChassisInfo = m_chassis[i_chassisIp] as PswChassisInfo;
                Assert.Verify((pswChassisInfo != null), "No chassis info for IP: {0}", i_chassisIp);

                connectionStatus = pswChassisInfo.ConnectionStatus;
            }

            return connectionStatus;
        }

        /// <summary>
        /// A new chassis entry starts connected with this watch. An existing entry gains the watch
        /// and is marked connected again.
        /// </summary>
        internal void PswAddWatchForChassis(string i_chassisIp, PortWatch i_watch)
        {            
            using (Lock lockRes = new Lock(m_pswLock))
            {
                if (!m_chassis.ContainsKey(i_chassisIp) || m_chassis[i_chassisIp] == null)
                {
                    PswChassisInfo pswChassisInfo = new PswChassisInfo(i_chassisIp, true, i_watch);
                    m_chassis[i_chassisIp] = pswChassisInfo;
                }
                else
                {
                    PswChassisInfo pswChassisInfo = m_chassis[i_chassisIp] as PswChassisInfo;
                    pswChassisInfo.AddWatch(i_watch);
                    pswChassisInfo.ConnectionStatus = true;
                }
            }
        }

        /// <summary>
        /// One client per watch and chassis, created on first request. The watch must already be
        /// registered, or the assertion fires.
        /// </summary>
        public PSWClientImpl GetPswClient(PortWatch i_portWatch, string i_chassisIp)
        {           
            PSWClientImpl pswClient = null;
            
            using (Lock lockRes = new Lock(m_pswLock))
            {
                Hashtable hashChassisToPswClient = (Hashtable)m_portWatches[i_portWatch];
                    
                Assert.Verify(hashChassisToPswClient != null, "Use of invalid PortWatch object");
                
                pswClient = (PSWClientImpl)(hashChassisToPswClient[i_chassisIp]);
                if (pswClient == null)
                {
                    // Create the PSW client here - it needs to be created before PortAndEvents are subscribed to
                    pswClient = new PSWClientImpl(i_portWatch);
                    
                    hashChassisToPswClient.Add(i_chassisIp, pswClient);
                }
            }

            return pswClient;
        }

        /// <summary>
        /// Order: mark the chassis offline, tell the chassis config, then notify each watch that
        /// holds a client for that chassis.
        /// </summary>
        public void OnDisconnectFromChassis(string i_chassisIp)
        {
            Services.Log.Write(Log.eLevel.kInfo, "PSW: Disconnected from chassis: {0}", i_chassisIp);

            // Save state that this chassis is offline
            setChassisConnectionState(i_chassisIp, false);
            // Notify IxServer
            chassisConfig.OnNetManagerConnectionDown(i_chassisIp);
                        
            using (Lock lockRes = new Lock(m_pswLock))
            {
                foreach (PortWatch watch in m_portWatches.Keys)
                {
                    Hashtable hashChassisToPswClient = (Hashtable)m_portWatches[watch];
                    if (hashChassisToPswClient.ContainsKey(i_chassisIp))
                    {
                        watch.OnDisconnect(i_chassisIp);
                   }
                }
            }
        }

        //  Remove the chassis from PSW. Called when ImportIttConfig is called. This happens
        // during Verify, which is called on Connect.
        public void RemoveChassisFromPSW(string i_chassisIp)
        {
            // Unregisters every watch from the chassis and drops their client entries, then
            // removes the chassis info itself. An unknown IP does nothing.
            Services.Log.Write(Log.eLevel.kInfo, "PSW: Removing chassis info for IP = {0}", i_chassisIp);

            using (Lock lockRes = new Lock(m_pswLock))
            {
                if (m_chassis.ContainsKey(i_chassisIp))
                {                    
                    // Remove all port watches 
                    PswChassisInfo pswChassisInfo = m_chassis[ i_chassisIp ] as PswChassisInfo;
                    if (pswChassisInfo != null)
                    {
                        PortWatch[] watches = pswChassisInfo.GetWatchList();

                        foreach (PortWatch watch in watches)
                        {
                            watch.UnregisterFromChassis(i_chassisIp, false);

                            Hashtable hashChassisToPswClient = (Hashtable)m_portWatches[watch];
                                
                            Assert.Verify(hashChassisToPswClient != null, "Use of invalid PortWatch object");

                            // All client objects are released by FreeResources as part of Chaossis
                            //  being released.
                            hashChassisToPswClient.Remove(i_chassisIp);
                        }
                    }
                    // Remove chassis info from PSW
                    m_chassis.Remove(i_chassisIp);
                }
            }
        }

        // Remove the chassis from PSW. We just prepare for moving watches to another chassis:
        // 1. remember these watches for later move
        // 2. unregister PSW client object for given chassis from the watches
        // 3. free PSW client object for given chassis
        // Called when given chassis is joined in multi-chassis topology.
        private void temporaryRemoveChassisFromPSW(string i_chassisIp, string i_masterIp)
        {
            // Adds the relocation record before taking the lock, even when the chassis is unknown,
            // in which case the record keeps no watches. Chassis watches and watches already
            // registered on the master are left in place, and the chassis info entry itself is
            // kept.
            Services.Log.Write(Log.eLevel.kInfo, "PSW: Temporary removing chassis info for Chassis {0}", i_chassisIp);

            PswRelocationInfo relocationInfo = new PswRelocationInfo(i_chassisIp);
            m_pswRelocationList.Add(relocationInfo);

            using (Lock lockRes = new Lock(m_pswLock))
            {
                if (m_chassis.ContainsKey(i_chassisIp))
                {
                    // Remove all port watches 
                    PswChassisInfo pswChassisInfo = m_chassis[i_chassisIp] as PswChassisInfo;
                    if (pswChassisInfo != null)
                    {
                        PortWatch[] watches = pswChassisInfo.GetWatchList();
                        foreach (PortWatch watch in watches)
                        {
                            if (watch.IsChassisWatch)
                            {
                                continue;
                            }
                            else if (watch.IsAlreadyRegisteredOnMaster(i_masterIp, i_chassisIp))
                            {
                                continue;
                            }

                            Services.Log.Write(Log.eLevel.kInfo, "PSW: Unregister watch from Chassis {0}", i_chassisIp);

                            // save info to watch list for later use
                            watch.UnregisterFromChassis(i_chassisIp, true);
                            relocationInfo.m_watches.Add(watch);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-applies each affected watch to the chassis first, then sends OnReconnect to each, and
        /// only after that marks the chassis online again.
        /// </summary>
        public void OnReconnectToChassis(string i_chassisIp)
        {
            Services.Log.Write("Reconnected to Chassis {0}", i_chassisIp);

            using (Lock lockRes = new Lock(m_pswLock))
            {
                foreach (PortWatch watch in m_portWatches.Keys)
                {
                    Hashtable hashChassisToPswClient = (Hashtable)m_portWatches[watch];
                    if (hashChassisToPswClient.ContainsKey(i_chassisIp))
                    {
                        watch.ApplyToChassis(i_chassisIp, false);
                    }
                }

                foreach (PortWatch watch in m_portWatches.Keys)
                {
                    Hashtable hashChassisToPswClient = (Hashtable)m_portWatches[watch];
                    if (hashChassisToPswClient.ContainsKey(i_chassisIp))
                    {
                        watch.OnReconnect(i_chassisIp);
                    }
                }
            }

            // Save state that this chassis is back online
            setChassisConnectionState(i_chassisIp, true);
        }

        /// <summary>
        /// Sums the port counts on this chassis of every watch holding a client for it.
        /// </summary>
        private int getTotalRegisteredPorts(string i_chassisIp)
        {
            int registeredPorts = 0;

            using (Lock lockRes = new Lock(m_pswLock))
            {
                foreach (PortWatch watch in m_portWatches.Keys)
                {
                    Hashtable hashChassisToPswClient = (Hashtable)m_portWatches[watch];
                    if (hashChassisToPswClient.ContainsKey(i_chassisIp))
                    {
                        registeredPorts += watch.GetPortCount(i_chassisIp);
                    }
                }
            }

            return registeredPorts;
        }

        /// <summary>
        /// o_masterIp starts as the chassis IP and may be replaced by the master that getNetManager
        /// used. Failures return null unless i_rethrow is set.
        /// </summary>
        public ConfigChassis PswGetNetManager
        (
            string i_chassisIp,
            bool i_rethrow,
            bool i_lookForMaster,
            bool i_ensureIxServerReady,
            ref string o_masterIp
        )
        {
            ConfigChassis netManagerProxy = null;
            o_masterIp = i_chassisIp;
            try
            {
                Services.Log.Write(Log.eLevel.kInfo, "PSW: getNetManager for Chassis {0}", i_chassisIp );
                netManagerProxy = chassisConfig.getNetManager(i_chassisIp, i_lookForMaster, i_ensureIxServerReady, ref o_masterIp);
                
                Services.Log.Write(Log.eLevel.kInfo, "PSW: getNetManager for Chassis {0} used master {1}", i_chassisIp, o_masterIp);
            }
            catch (Error e)
            {
                if (e.statusInfo.Length > 0)
                {
                    Status status = e.statusInfo[0];
                    // A server-down status returns null at once, without marking the chassis
                    // disconnected.
                    if (status.statusId == "Valdelin.NetManagerProxy.IxServerDown")
                    {
                        Services.Log.Write(Log.eLevel.kInfo, "PSW: Chassis {0}; Master Chassis {1}: {2}", i_chassisIp, o_masterIp, status.statusId);
                        return null;
                    }

                    // Any other status first disconnects through the master IP if the chassis was
                    // connected. Because getChassisConnectionState asserts, the chassis must be
                    // registered. An Error with no status falls through and returns null.
                    bool oldState = getChassisConnectionState(i_chassisIp);
                    if (oldState)
                    {
                        OnDisconnectFromChassis(o_masterIp);
                    }                    

                    if (i_rethrow)
                    {
                        Services.Log.Write(Log.eLevel.kTrace, "PSW: getNetManager failed. Rethrow exception to client.");
                        ServerException.RethrowSystemException(e);
                    }
                }
            }
            catch (System.Exception e)
            {
                Services.Log.Write(Log.eLevel.kInfo, "PSW: getNetManager failed with system exception: {0}", e.Message);
                                
                if (i_rethrow)
                {
                    Services.Log.Write(Log.eLevel.kTrace, "PSW: getNetManager failed. Rethrow exception to client");
                    ServerException.RethrowSystemException(e);
                }
            }

            return netManagerProxy;
        }

        // Remember the slave chassis watches so they can be moved to the master chassis later.
        public void PrepareToMoveWatchesFromSlaves(string i_masterIp, string[] i_slaveChassisIps)
        {
            // Starts a fresh relocation list for this master. CORBA system errors on a slave are
            // turned into a cannot-connect error for that slave.
            m_pswRelocationMasterIp = i_masterIp;
            m_pswRelocationList = new ArrayList();

            foreach (string slaveIp in i_slaveChassisIps)
            {
                try
                {
                    temporaryRemoveChassisFromPSW(slaveIp, i_masterIp);
                }
                catch (Error e)
                {
                    Services.Log.Write(Log.eLevel.kInfo, "PSW: Error while PrepareToMoveWatchesFromSlaves: Chassis {0}", slaveIp, e.ToString());
                    ServerException.RethrowSystemException(e);
                }
                catch (Middsol.CORBA.SystemException e)
                {
                    Services.Log.Write(Log.eLevel.kInfo, "PSW: Error while PrepareToMoveWatchesFromSlaves: Chassis {0}", slaveIp, e.ToString());
                    chassisConfig.throwCannotConnect(slaveIp, e.ToString());
                }
            }
        }

        // Apply the remembered watches to the master chassis.
        public void MoveWatchesFromSlaves()
        {
            // Re-applies each saved watch for its slave chassis with the relocation flag set, then
            // clears the pending state. PrepareToMoveWatchesFromSlaves must run first, because the
            // list is null otherwise.
            foreach (PswRelocationInfo relocationInfo in m_pswRelocationList)
            {
                foreach (PortWatch watch in relocationInfo.m_watches)
                {
                    try
                    {
                        Services.Log.Write(Log.eLevel.kInfo, "PSW: Apply watch to Chassis {0}", m_pswRelocationMasterIp);
                        watch.ApplyToChassis(relocationInfo.m_chassisIp, true);
                    }
                    catch (Error e)
                    {
                        Services.Log.Write(Log.eLevel.kInfo, "PSW: Error while MoveWatchesFromSlaves: Chassis {0}", m_pswRelocationMasterIp, e.ToString());
                        ServerException.RethrowSystemException(e);
                    }
                    catch (Middsol.CORBA.SystemException e)
                    {
                        Services.Log.Write(Log.eLevel.kInfo, "PSW: Error while MoveWatchesFromSlaves: Chassis {0}", m_pswRelocationMasterIp, e.ToString());
                        chassisConfig.throwCannotConnect(m_pswRelocationMasterIp, e.ToString());
                    }
                }
            }

            m_pswRelocationList = null;
            m_pswRelocationMasterIp = "";
        }

        // Class for internal port watch

        public class PortWatchIntern : PortWatch
        {
            /// <summary>
            /// Shared with the RequestWaitLinkUp call that is waiting on it.
            /// </summary>
            private ObjectSync syncObj = null;
            /// <summary>
            /// Port to 1 (up) or 0 (down), filled only from events, so a port that has not reported
            /// yet is absent.
            /// </summary>
            private Hashtable m_hashPortIdToState = new Hashtable();

            public void SetSyncObject(ObjectSync syncObj)
            {
                this.syncObj = syncObj;
            }

            /// <summary>
            /// True only when every watched port has reported and none is down. For example, with 3
            /// ports and 2 reports of "1" the result is false; after the third "1" it is true.
            /// </summary>
            private bool allLinksAreUp()
            {
                if (m_ports.Count != m_hashPortIdToState.Count)
                    return false;
                
                int state = 0;
                
                IDictionaryEnumerator enumerator = m_hashPortIdToState.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    state = (int)enumerator.Value;
                    if (state == 0)
                    {
                        return false;
                    }
                }
                
                return true;
            }

            /// <summary>
            /// Values other than "1" or "0" leave the map unchanged, but all-up is still checked.
            /// </summary>
            public override void OnStateChange(stPortAddress i_port, PSWState i_event,
                                                string i_oldValue, string i_newValue)
            {
                PortGroupSkeleton.Port portId = getPort(i_port);
                Assert.Verify(portId != null, "Event received for an invalid port");

                // check for link up/down events
                if (i_newValue == "1")
                {
                    Console.WriteLine("State changed...Link UP!\n");
                    m_hashPortIdToState[portId] = 1;
                }
                else if (i_newValue == "0")
                {
                    Console.WriteLine("State changed...Link Down!\n");
                    m_hashPortIdToState[portId] = 0;
                }

                                
                // Setting the flag and pulsing happen under the monitor. Monitor.Enter waits until
                // RequestWaitLinkUp is inside Wait, and once that wait has ended, later pulses
                // reach no waiter.
                if (allLinksAreUp())
                {                    
                    Monitor.Enter(syncObj);                    
                    syncObj.SetBeforeTimeout();
                    Monitor.PulseAll(syncObj);
                    Monitor.Exit(syncObj);
                }
            }

            public PortWatchIntern()
            {
            }
        };

        /// <summary>
        /// Empty object handed to IMMonitor.SetTimer with each arming of the chassis poll.
        /// </summary>
        private class PswTimerEventData
        {
            public PswTimerEventData()
            {
            }
        };

        // Chassis info class
        private class PswChassisInfo
        {
            private string m_ip;
            private bool m_connectionStatus;
            private Hashtable m_watches = new Hashtable();  // Key -- PortWatch,  Value -- semaphore, currently unused

            /// <summary>
            /// A chassis entry always starts with the watch that caused it to be created.
            /// </summary>
            internal PswChassisInfo(string i_ip, bool i_connectionStatus, PortWatch i_watch)
            {
                m_ip = i_ip;
                m_connectionStatus = i_connectionStatus;

                m_watches[i_watch] = 0;
            }

            internal bool ConnectionStatus
            {
                get
                {
                    return m_connectionStatus;
                }
                set
                {
                    m_connectionStatus = value;
                }
            }

            /// <summary>
            /// Adding the same watch again keeps the count unchanged.
            /// </summary>
            internal int AddWatch(PortWatch i_watch)
            {
                m_watches[i_watch] = 0;
                return m_watches.Count;
            }

            /// <summary>
            /// Returns how many watches remain. Removing an unknown watch is tolerated, and a
            /// result of 0 tells DestroyPortWatch to drop the chassis.
            /// </summary>
            internal int RemoveWatch(PortWatch i_watch)
            {
                if (m_watches.ContainsKey(i_watch))
                {
                    m_watches.Remove(i_watch);
                }
                return m_watches.Count;
            }

            /// <summary>
            /// Returns an array snapshot of the watches, so callers can change the watch set while
            /// looping over it.
            /// </summary>
            internal PortWatch[] GetWatchList()
            {
                PortWatch[] watch = new PortWatch[m_watches.Count];
                m_watches.Keys.CopyTo(watch, 0);

                return watch;
            }
        };

        /// <summary>
        /// One slave chassis and the watches unregistered from it that are waiting to be re-applied
        /// by MoveWatchesFromSlaves.
        /// </summary>
        private class PswRelocationInfo
        {
            public string m_chassisIp;
            public ArrayList m_watches = new ArrayList();

            public PswRelocationInfo(string i_chassisIp)
            {
                m_chassisIp = i_chassisIp;
            }
        };

        /// <summary>
        /// Selects the per-group call made in testConfigurePhase; only the main phase runs more
        /// than one step.
        /// </summary>
        private enum _ConfigPhase
        {
            ePhaseReset = 0,
            ePhasePhysical = 1,
            ePhaseMain = 2,
            ePhasePost = 3,
            ePhaseStartConfig = 4,
            ePhaseStopConfig = 5,
        }
    }
}
