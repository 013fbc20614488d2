/*
 * Implements a port group of a test model: it holds the group's ports, a list of global plugins
 * and a tree of stack element plugins rooted at stack, and drives that tree through validation,
 * configuration, deconfiguration and reset. Each configure or deconfigure pass hashes the deep XML
 * of the group. Under the smart action behavior, the pass is skipped when that hash matches the
 * one recorded after the last successful run; _LastConfiguration and _LastDeconfiguration hold
 * those records, and a deconfigure clears the configure record. Global plugins are handled before
 * the stack when configuring, and after it, from the last index down, when deconfiguring or
 * resetting. IP lookups go through two caches, one over all layers and one over leaf layers, which
 * are rebuilt when the test model's run serial number changes. The remaining members bridge
 * skeleton _impl overrides to public methods, keep gateway MACs, stream client packages into temp
 * files and send interface manager directives to ports.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using valdelin.ct;
using Address = valdelin.ct.Address;
using System.Collections.Specialized;
using valdelin.IPortGroupPackage;
using ixlevik.netmanager;

namespace valdelin.tscs {
	public class PortGroup : PortGroupSkeleton, GenericTestModelInterface, PortGroupInterface {
		public PortGroup() {
			// Replaces the list created by the base with myGlobalPluginList, reusing its schema,
			// so every later Insert goes through that subclass's type and duplicate checks.
			m_globalPluginList = new myGlobalPluginList(m_globalPluginList.schema, this);

			// When the session supplies default XML for port groups, that XML is loaded with
			// events disabled, and the previous DisableEvents flag is put back afterwards.
			// Otherwise the group starts with just a FilterPlugin at index 0, a type that
			// myGlobalPluginList exempts from the supported-card check.
			if (sessionContext.portGroupDefault.Length > 0) {
				ExecContext EC = ExecContext.CurrentContext;
				bool originalDisableEvents = EC.DisableEvents;
				EC.DisableEvents = true;
				SetInternalXML(sessionContext.portGroupDefault, false);
				EC.DisableEvents = originalDisableEvents;
			} else {
				globalPluginList.Insert(0, new FilterPlugin());
			}
		}
		
		/// <summary>
		/// Trace channel for this class; traceF writes to it, and it is used here when clearing
		/// interface manager layers.
		/// </summary>
		private static Trace Tr = new Trace("portGroup", 200);
		internal static void traceF(string i_fmt, params object[] i_args) {
			Tr.Msg(i_fmt, i_args);
		}

		/// <summary>
		/// Walks up the containment tree to the nearest GenericTestModel. Many methods below
		/// dereference the result without a null check, so they need the group to be attached to a
		/// test model.
		/// </summary>
		public GenericTestModel AssociatedTestModel() {
			return (GenericTestModel)GetAncestor(typeof(GenericTestModel));
		}

		/// <summary>
		/// Validation delegate for the global plugin list. Each entry that is not a GlobalPlugin is
		/// reported, and so is each entry with stacked children, because nothing may be stacked on
		/// a global plugin. Problems accumulate in i_vInfo instead of being thrown.
		/// </summary>
		private void globalPluginListVerifierDelegate(eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo) {
			for (int i=globalPluginList.Count,j=0;j<i;j++) {
				ServerObjectBase plugin = globalPluginList[j];
				if (!(plugin is GlobalPlugin)) {
					AddPropertyInvalidEntry(i_vInfo, plugin.ToString(), plugin.ToString(), string.Format("item {0} is not allowed in a globalPluginList. it's a {1}", j, plugin.ToString()));
				}
				StackElementPlugin sep = (StackElementPlugin)plugin;
				if (sep.childrenList.Count != 0) {
					AddPropertyInvalidEntry(i_vInfo, plugin.ToString(), plugin.ToString(), "Cannot stack on top of this global plugin");
				}
			}
			portController.portGroup = this;
		}

		/// <summary>
		/// Check if port list is empty
		/// </summary>
		protected override void Verifier(eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo)
		{
			GenericTestModel tm = AssociatedTestModel();

			// An empty port list is recorded here, which makes i_vInfo non-empty. That suppresses
			// the layer-1 and duplicate-IP checks below, while the chassis membership check still
			// runs.
			if (portList.Count == 0) {
				i_vInfo.Add(typeName, "Valdelin.Property.PortListEmpty", name);
			}

			// Puts the test model's run serial number into the context for the checks that follow;
			// a value already supplied by the caller is kept.
			if (!i_context.ContainsKey("RunSerialNumber")) {
				i_context["RunSerialNumber"] = tm.RunSerialNumber;
			}
			
			verifier_CheckChassisConfigMembership(i_mode, i_context, i_vInfo);
			
			// Each later check runs only while nothing has been collected, so a layer-1 mismatch
			// hides duplicate IP reports until it is resolved.
			if (i_vInfo.IsEmpty()) {
				verifier_CheckLayer1Class(i_mode, i_context, i_vInfo);
			}
			
			if (i_vInfo.IsEmpty()) {
				verifier_CheckForDuplicateIps(i_mode, i_context, i_vInfo);
			}
		}
		
		/// <summary>
		/// Check if all ports in port group are in chassis config
		/// </summary>
		private void verifier_CheckChassisConfigMembership(eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo)
		{
			// Membership is checked only when the caller put a ChassisConfig into the context;
			// without one, this check is skipped.
			if (i_context.ContainsKey("ChassisConfig"))
			{

				ChassisConfig chassisConfig = (ChassisConfig)i_context["ChassisConfig"];
				
				bool found;
				
				foreach (PortDescription pDesc in this.GetPortDescriptions())
				{
					found = false;
					
					ChassisConfigSkeleton.MAIChassisList dcl = chassisConfig.chassisChain;
					
					// Linear scan of the chassis chain that stops at the first chassis whose dns
					// equals the port's chassis name. For example, a port on chassis c2 with the
					// chain [c1, c2] matches at index 1.
					for (int i = 0; i < dcl.Count && !found; i++)
					{
						Chassis c = dcl[i];
						
						if (c.dns.Equals(pDesc.chassis))
						{
							found = true;
						}
					}

					if (!found)
					{
						// Each port whose chassis is not in the chain produces its own entry.
						i_vInfo.Add("port", "Valdelin.PortGroup.InvalidPort", pDesc.ToString());
					}
				}
			}
		}

		private void verifier_CheckLayer1Class(eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo) {
			if (stack == null) {
				return; //Nothing to be checked in an empty stack.
			}
			// The root of the stack must be a HardwarePlugin, and every port in the group must
			// allow that plugin's layer-1 type.
			Assert.Verify(stack is HardwarePlugin);
			HardwarePlugin hp = (HardwarePlugin)stack;
			foreach (PortDescription pDesc in GetPortDescriptions()) {
				if (!pDesc.AllowLayer1Type(hp.GetLayer1Type())) {
					i_vInfo.Add("port", "Valdelin.PortGroup.InvalidLayer1Class", pDesc.ToString(), hp.GetLayer1Type());
				}
			}
		}

		private void verifier_CheckForDuplicateIps(eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo) {
			string contextKeyForPortGroup = "PortGroup";
			if (stack == null) {
				return;
			}
			// Only plugins of class Ip are inspected. knownIps maps each address to the first
			// plugin that claimed it, so the earlier plugin is always the one named as already
			// holding the address.
			string query = "Class=Ip";
			ArrayList ipStack = stack.SelectPluginsInternal(query);
			Hashtable knownIps = new Hashtable();
			
			// Save the old value of the port group entry because we're gonna tinker with it
			object oldPortGroup = null;
			bool useOldPortGroup = false;
			// The context may already carry a PortGroup entry from an outer caller; it is saved
			// here and put back after the loop.
			if (i_context.ContainsKey(contextKeyForPortGroup)) {
				oldPortGroup = i_context[contextKeyForPortGroup];
				useOldPortGroup = true;
			}
			// Plugins receive the context when they build their address maps, so this group is
			// exposed under the PortGroup key for the duration of the loop.
			i_context[contextKeyForPortGroup] = this;

			foreach (StackElementPlugin sep in ipStack) {
				Hashtable ipx = sep.im_GetInterfaceToAddressMap(i_context);
				// dupReported limits reporting to one entry per plugin. For example, if plugin B
				// repeats three of plugin A's addresses, only the first repeat is reported, naming
				// the type and comment of both plugins.
				bool dupReported = false;
				foreach (string ip in ipx.Keys) {
					if (!knownIps.ContainsKey(ip)) {
						knownIps.Add(ip, sep);
					} else if (!dupReported) {
						StackElementPlugin existentSEP = (StackElementPlugin)knownIps[ip];
						i_vInfo.Add(sep.ToString(), "Valdelin.PortGroup.PluginAddressInUse", 
							ip, sep.pluginType, sep.comment, existentSEP.pluginType, existentSEP.comment);
						dupReported = true;
					}
				}
			}

			// Restore the old value of the port group entry and clean the temporary one.
			i_context.Remove(contextKeyForPortGroup);
			if (useOldPortGroup) {
				i_context[contextKeyForPortGroup] = oldPortGroup;
			}
		}

		/// <summary>
		/// Asks the plugin directory service for every stack element plugin type, since the pattern
		/// matches any type name; PluginList below is the static equivalent.
		/// </summary>
		public IPluginInfo[] StackElementPluginInfo() {
			string query = "Type=.*";
			return Services.plugin_directory_service._StackElementPluginInfo(query);
		}
		
		static public IPluginInfo[] PluginList()
		{
			string query = "Type=.*";
			return Services.plugin_directory_service._StackElementPluginInfo(query);
		}

		/// <summary>
		/// Visit callback used by CandidateStackPointRefs_impl: i_args[0] is the plugin type to
		/// place, and i_args[1] is the list that collects candidates. The current element is
		/// accepted when CheckStackingLinkage records nothing in a throwaway ValidationException,
		/// that is, when the type may be stacked on it.
		/// </summary>
		static public void candidateCollector(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args) {
			string pluginType = (string)(i_args[0]);
			ArrayList ary = (ArrayList)(i_args[1]);
			bool accept = true;
			ValidationException ve = new ValidationException(); //This will be discarded. Only used to catch exceptions.
			StackElementPlugin.CheckStackingLinkage(i_currentElement.pluginType, pluginType, null /*No vInfo needed*/, ve);
			if (!ve.IsEmpty()) {
				accept = false; //pluginType cannot be stacked on top of this kind of plugin.
			}
			if (accept) {
				ary.Add(i_currentElement);
				Assert.Verify(null != ary[0]);
			}
		}
		/// <summary>
		/// The four delegates below forward a visited stack element to its per-phase method. i_args
		/// carries the context and, for the main phase, the step number passed to Visit.
		/// </summary>
		static private void testConfigureDelegate(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args) {
			i_currentElement.Configure((Hashtable) i_args[0], (int)i_args[1]);
		}
		static private void testPostConfigureDelegate(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args) {
			i_currentElement.TestPostConfigure((Hashtable) i_args[0]);
		}
		static private void testStartConfigDelegate(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args) {
			i_currentElement.TestStartConfig((Hashtable)i_args[0]);
		}
		static private void testStopConfigDelegate(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args) {
			i_currentElement.TestStopConfig((Hashtable)i_args[0]);
		}
		/// <summary>
		/// The public phase entry points all route into _testConfigurePhase. Only the main phase
		/// takes a step, and only it counts toward m_StackConfigurationsPerformed.
		/// </summary>
		public void TestPostConfigure(Hashtable i_context) {
			_testConfigurePhase(_ConfigPhase.ePhasePost, i_context);
		}
		#region Empty Functions
		/// <summary>
		/// The single-argument configure and deconfigure overloads do nothing; the overloads that
		/// take a step do the work.
		/// </summary>
		public void TestConfigure(Hashtable i) { }
		public void TestDeconfigure(Hashtable i) { }
		#endregion
		public void TestConfigure(Hashtable i_context, int step) {
			_testConfigurePhase(_ConfigPhase.ePhaseMain, i_context, step);			
		}

		public void TestStartConfig(Hashtable i_context) {
			_testConfigurePhase(_ConfigPhase.ePhaseStartConfig, i_context);
		}

		public void TestStopConfig(Hashtable i_context) {
			_testConfigurePhase(_ConfigPhase.ePhaseStopConfig, i_context);
		}

		/// <summary>
		/// The phase decides which plugin method is called, whether a skip is honored and the
		/// direction in which the stack is visited.
		/// </summary>
		private enum _ConfigPhase {ePhaseMain, ePhasePost, ePhaseStartConfig, ePhaseStopConfig};

		private byte[] _makeStamp() {
			return _makeStamp(false);
		}
		/// <summary>
		/// The configuration stamp is the deep internal XML of the group hashed with MD5, so any
		/// change to the group or its stack yields a different stamp. With i_debug, the XML is also
		/// printed to the console between separator lines.
		/// </summary>
		private byte[] _makeStamp(bool i_debug) {
			string str = this.GetInternalXML(XProtocolObjectSkeleton.eSerializationDepth.kDeep, true);
			if (i_debug) {
				Console.WriteLine("================================");
				Console.WriteLine(str);
				Console.WriteLine("================================");
			}
			return XmlUtil.ComputeMD5Hash(str);		
		}

		/// <summary>
		/// Record of the last configure or deconfigure pass: the stamp it ran against and the
		/// action behavior in force at the time. A null stamp with behavior -1 is the empty state,
		/// set at construction and by Invalidate.
		/// </summary>
		protected class lastConfigInfo {
			public byte[] stamp            = null;
			public int    actionBehavior   = -1;
			public void SetInfo(byte[] i_stamp, int i_actionBehavior) {
				stamp = i_stamp;
				actionBehavior = i_actionBehavior;
			}
			public void Invalidate() {
				stamp = null;
				actionBehavior = -1;
			}
		}

		/// <summary>
		/// Save callback for ActionBehaviorStateSave. It stores each element's own state in the
		/// shared Hashtable under its internalStackElementId, which must be non-empty. The restore
		/// callback reads the state back under the same key, so element ids must not change between
		/// a save and its restore.
		/// </summary>
		static private void actionBehaviorStateSaveDelegate(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args) {
			Hashtable h = (Hashtable)(i_args[0]);
			string idxStr = i_currentElement.internalStackElementId;
			Assert.Verify(idxStr.Length > 0, "Empty stack element id");
			h[idxStr] = i_currentElement.ActionBehaviorStateSave();
		}
		static private void actionBehaviorStateRestoreDelegate(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args) {
			Hashtable h = (Hashtable)(i_args[0]);
			string idxStr = i_currentElement.internalStackElementId;
			Assert.Verify(idxStr.Length > 0, "Empty stack element id");
			i_currentElement.ActionBehaviorStateRestore(h[idxStr]);
		}
		/// <summary>
		/// Snapshots the smart-skip bookkeeping as a four-slot array in a fixed order: last
		/// configuration, last deconfiguration, configuration count, and a Hashtable of per-element
		/// states. The two lastConfigInfo objects go in as references, not copies.
		/// ActionBehaviorStateRestore reads the slots in the same order, so the two methods must
		/// change together.
		/// </summary>
		public object ActionBehaviorStateSave() {
			int opCount = 0;
			Object[] rv = new object[4];
			Hashtable savedState = new Hashtable();
			rv[opCount++] = _LastConfiguration;
			rv[opCount++] = _LastDeconfiguration;
			rv[opCount++] = m_StackConfigurationsPerformed;
			rv[opCount++] = savedState;
			if (stack != null) {
				stack.Visit(true, null, new StackElementPlugin.VisitDelegate(actionBehaviorStateSaveDelegate), savedState);
			}
			return rv;
		}
		/// <summary>
		/// i_state must come from ActionBehaviorStateSave, since the casts assume its slot order
		/// and types.
		/// </summary>
		public void ActionBehaviorStateRestore(object i_state) {
			int opCount = 0;
			Object[] rv = (object[])i_state;
			_LastConfiguration = (lastConfigInfo)rv[opCount++];
			_LastDeconfiguration = (lastConfigInfo)rv[opCount++];
			m_StackConfigurationsPerformed = (int)rv[opCount++];
			Hashtable savedState = (Hashtable)rv[opCount++];
			if (stack != null) {
				stack.Visit(true, null, new StackElementPlugin.VisitDelegate(actionBehaviorStateRestoreDelegate), savedState);
			}
		}

		/// <summary>
		/// Clearing the configure record makes the next configure under smart behavior run, because
		/// no stored stamp can match.
		/// </summary>
		internal void PortsHaveBeenRebooted() {
			_LastConfiguration.Invalidate();
		}

		override protected void GetStackConfigurationsPerformed_impl(out int o_count)
		{
			o_count = m_StackConfigurationsPerformed;
		}


		private void _testConfigurePhase(_ConfigPhase i_phase, Hashtable i_context) {
			_testConfigurePhase(i_phase, i_context, 0);
		}
		private void _testConfigurePhase(_ConfigPhase i_phase, Hashtable i_context, int step) {
			bool skip = false;
			string phase = null;
			// phase is only a label for the action behavior message.
			if (_ConfigPhase.ePhaseMain == i_phase) {
				phase = "Main Phase";
			} else if (_ConfigPhase.ePhasePost == i_phase) {
				phase = "Post Config Phase";
			} else if (_ConfigPhase.ePhaseStartConfig == i_phase) {
				phase = "Start Config Phase";
			} else if (_ConfigPhase.ePhaseStopConfig == i_phase) {
				phase = "Stop Config Phase";
			}

			// Smart behavior skips when the current stamp equals the stamp recorded by the last
			// successful post phase or by a skipped pass. Always never skips and Never always
			// skips. If none of the three behaviors is set, skip stays false.
			byte[] stamp = _makeStamp();
			GenericTestModel tm = AssociatedTestModel();
			if (tm.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionConfigureStack, GenericTestModelSkeleton.eActionBehavior.kActionBehaviorSmart)) {
				if (Stringx.ByteArraysEqual(stamp, _LastConfiguration.stamp)) {
					skip = true;
				} else {
					skip = false;
				}
			} else if (tm.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionConfigureStack, GenericTestModelSkeleton.eActionBehavior.kActionBehaviorAlways)) {
				skip = false;
			} else if (tm.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionConfigureStack, GenericTestModelSkeleton.eActionBehavior.kActionBehaviorNever)) {
				skip = true;
			}
			tm.Session.UT_ActionBehaviorMessage("SC:kActionStackConfig:Configure<{0}>:portGroup<{1}>:{2}", phase, this.name, (skip == true) ? "SKIP" : "EXECUTE");
			// Start and stop phases ignore the skip decision and always run. A skipped main or
			// post phase still refreshes the recorded stamp and behavior, so the next comparison
			// uses them.
			if (skip && (i_phase != _ConfigPhase.ePhaseStartConfig) && (i_phase != _ConfigPhase.ePhaseStopConfig)) 
			{
				_LastConfiguration.SetInfo(stamp, (int)tm.CurrentActionBehavior(GenericTestModelSkeleton.eAction.kActionConfigureStack));
				return;
			}

			/* 
			 * plugins that need to do some configuration-time initializations
			 */
			for (int i = 0; i < globalPluginList.Count; i++) {
				// Global plugins run before the stack, in list index order, for every phase.
				StackElementPlugin plugin = globalPluginList[i];
				if (_ConfigPhase.ePhaseMain == i_phase) {
					plugin.Configure(i_context, step);
				} else if (_ConfigPhase.ePhasePost == i_phase) {
					plugin.TestPostConfigure(i_context);
				} else if (_ConfigPhase.ePhaseStartConfig == i_phase) {
					plugin.TestStartConfig(i_context);
				} else if (_ConfigPhase.ePhaseStopConfig == i_phase) {
					plugin.TestStopConfig(i_context);
				} else {
					// This should never happen!
					Assert.Verify(false, "Illegal phase");
				}
			}
		

			// The stack is visited with the phase's delegate. Only the main phase increments the
			// configuration counter, once per call whatever the step.
			if (stack != null) {
				StackElementPlugin.VisitDelegate d = null;
				if (_ConfigPhase.ePhaseMain == i_phase) {
					d = new StackElementPlugin.VisitDelegate(testConfigureDelegate);
					m_StackConfigurationsPerformed++;
				} else if (_ConfigPhase.ePhasePost == i_phase) {
					d = new StackElementPlugin.VisitDelegate(testPostConfigureDelegate);
				} else if (_ConfigPhase.ePhaseStartConfig == i_phase) {
					d = new StackElementPlugin.VisitDelegate(testStartConfigDelegate);
				} else if (_ConfigPhase.ePhaseStopConfig == i_phase) {
					d = new StackElementPlugin.VisitDelegate(testStopConfigDelegate);
				} else {
					// This should never happen!
					Assert.Verify(false, "Illegal phase");
				}
				// The stop phase visits with bottomUp set to true; the other phases pass false.
				bool bottomUp = false;
                if (i_phase == _ConfigPhase.ePhaseStopConfig)
                    bottomUp = true;

				stack.Visit(bottomUp, null, d, i_context, step);
			}

			// Any machine error clears the configure record, so the next smart pass cannot skip.
			// Otherwise the stamp is recorded only after the post phase, which makes post the
			// point at which a configuration counts as complete.
			if (0 != tm.MachineErrors.Count) {
				_LastConfiguration.Invalidate();
				return;
			}

			if (_ConfigPhase.ePhasePost == i_phase) {
				_LastConfiguration.SetInfo(stamp, (int)tm.CurrentActionBehavior(GenericTestModelSkeleton.eAction.kActionConfigureStack));
			}
		}

		/// <summary>
		/// Visit callback that appends one element's package list to the ArrayList in i_args[1].
		/// </summary>
		static private void getDodPackageListDelegate(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args) {
			ArrayList dodPackageList = i_currentElement.GetDodPackageList((Hashtable)i_args[0]);
			((ArrayList)i_args[1]).AddRange(dodPackageList);
		}

		/// <summary>
		/// The step count is the largest value reported by any global plugin or any stack layer,
		/// leaves or not. For example, reports of 2, 0 and 3 give 3, and with no plugins the result
		/// is 0.
		/// </summary>
		public int GetDeconfigureStepCount() {
			int maximum = 0;
			
			/*
			 * All specialized plugins
			 */
			for (int i = 0; i < globalPluginList.Count; i++) {
				StackElementPlugin plugin = globalPluginList[i];
				int p = plugin.DeconfigureStepCount();
				if (p > maximum) {
					maximum = p;
				}
			}

			ArrayList hardwarePluginList = new ArrayList();
			getLayers(stack, hardwarePluginList, false);
			foreach(StackElementPlugin sep in hardwarePluginList) {
				int p = sep.DeconfigureStepCount();
				if (p > maximum) {
					maximum = p;
				}
			}

			return maximum;
		}

		/// <summary>
		/// Same maximum as GetDeconfigureStepCount, taken over ConfigureStepCount.
		/// </summary>
		public int GetConfigureStepCount() {
			int maximum = 0;

			/*
			 * All specialized plugins
			 */
			for (int i = 0; i < globalPluginList.Count; i++) {
				StackElementPlugin plugin = globalPluginList[i];
				int p = plugin.ConfigureStepCount();
				if (p > maximum) {
					maximum = p;
				}
			}

			ArrayList hardwarePluginList = new ArrayList();
			getLayers(stack, hardwarePluginList, false);
			foreach(StackElementPlugin sep in hardwarePluginList) {
				int p = sep.ConfigureStepCount();
				if (p > maximum) {
					maximum = p;
				}
			}

			return maximum;
		}

		/// <summary>
		/// Builds the package list in this order: global plugins, then stack elements in visit
		/// order, then the command proxy archive under Services.dataPath, then completed client
		/// downloads.
		/// </summary>
		public ArrayList GetDodPackageList(Hashtable i_context) {
			ArrayList rv = new ArrayList();
			for (int i = 0; i < globalPluginList.Count; i++) {
				StackElementPlugin plugin = globalPluginList[i];
				rv.AddRange(plugin.GetDodPackageList(i_context));
			}
			if (stack != null) {
				stack.Visit(false, null, new StackElementPlugin.VisitDelegate(getDodPackageListDelegate), i_context, rv); 
			}
			string pkgName = Path.GetFullPath(Path.Combine(Services.dataPath, "stackelementplugins/commandProxyplugin/commandProxy.tar"));
			rv.Add(pkgName);

			string[] dodPackageList = DodGetClientPackageList();
			foreach (string i_pkg in dodPackageList) {
				rv.Add(i_pkg);
			}

			// Duplicates are dropped, keeping the first occurrence and the order. For example, [a,
			// b, a, c] becomes [a, b, c].
			ArrayList rv2 = new ArrayList();
			foreach (string i_pkg in rv) {
				if (!rv2.Contains(i_pkg)) {
					rv2.Add(i_pkg);
				}
			}
			return rv2;
		}

		/// <summary>
		/// Visit callback that passes the context and step to each element's Deconfigure.
		/// </summary>
		static private void testDeconfigureDelegate(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args) {
			i_currentElement.Deconfigure((Hashtable) i_args[0], (int)(i_args[1]));
		}

		/// <summary>
		/// The public entry always passes i_force as false, so the action behavior decides whether
		/// to skip.
		/// </summary>
		public void TestDeconfigure(Hashtable i_context, int step) {
			this.testDeconfigure(i_context, false, step);
		}

		private void testDeconfigure(Hashtable i_context, bool i_force, int step) {
			byte[] stamp = null;
			bool skip = false;
			if (i_force) {
				skip = false;
			} else {
				GenericTestModel tm = AssociatedTestModel();
				// Only smart behavior computes a stamp. Under Always or Never, stamp stays null,
				// and that null is what gets stored in _LastDeconfiguration below.
				if (tm.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionConfigureStack, GenericTestModelSkeleton.eActionBehavior.kActionBehaviorSmart)) {
					stamp = _makeStamp();
					if (Stringx.ByteArraysEqual(stamp, _LastDeconfiguration.stamp)) {
						skip = true;
					} else {
						skip = false;
					}
				} else if (tm.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionConfigureStack, GenericTestModelSkeleton.eActionBehavior.kActionBehaviorAlways)) {
					skip = false;
				} else if (tm.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionConfigureStack, GenericTestModelSkeleton.eActionBehavior.kActionBehaviorNever)) {
					skip = true;
				}
				tm.Session.UT_ActionBehaviorMessage("SC:kActionStackConfig:Deconfigure:portGroup<{0}>:{1}", this.name, (skip == true) ? "SKIP" : "EXECUTE");
			}
			// A skip records the stamp and returns. A run first clears the configure record, so
			// any later configure under smart behavior executes again.
			if (skip) {
				_LastDeconfiguration.stamp = stamp;
				return;
			} else {
				_LastConfiguration.Invalidate();
			}

			// Teardown runs in the reverse of configure order: stack elements first, visited with
			// true as the first Visit argument, then global plugins from the last index down.
			if (stack != null) {
				stack.Visit(true, null, new StackElementPlugin.VisitDelegate(testDeconfigureDelegate), i_context, step);
			}

			/*
			 * remove specialized plugins.
			 * forward indexes don't change. 
			 */
			for (int i = globalPluginList.Count - 1; i >= 0; i--) {
				StackElementPlugin plugin = globalPluginList[i];
				plugin.Deconfigure(i_context, step);
			}
			
			// notify components that stack has been de-processed.
			IMExecutive.OnDeconfigure();
			IMMonitor.OnDeconfigure();

			// The stamp recorded here lets the next smart deconfigure skip when the group has not
			// changed since this one.
			_LastDeconfiguration.stamp = stamp;
		}

		static private void testResetDelegate(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args) {
			i_currentElement.TestReset((Hashtable) i_args[0]);
		}

		static private void testResetAllocationDelegate(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args) {
			i_currentElement.TestResetAllocation();
		}

		static private void testConfigurePhysicalDelegate(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args) {
			i_currentElement.TestConfigurePhysical((Hashtable) i_args[0]);
		}

		/// <summary>
		/// Asks the interface manager on one port for its stack configuration and returns the
		/// protocol ids found under any layer-instance. The ids are filtered by the include and
		/// exclude regexes, either of which may be null to disable it. Any exception while applying
		/// the directive yields an empty array. For example, the ids valdelin-tm-a, valdelin-tm-b
		/// and other, with include ^valdelin-.* and exclude ^valdelin-tm-a.*, leave only
		/// valdelin-tm-b.
		/// </summary>
		private string[] getImProtocolIdList(PortDescription i_pDesc, string i_includePattern, string i_excludePattern, Hashtable i_context) {
			ArrayList directives = new ArrayList();

			valdelin.ct.IMExecutive.IMDirective irv = new valdelin.ct.IMExecutive.IMDirective(i_pDesc, "ixim-get-stack-configuration");
			irv.wrapRequestTag();
			directives.Add(irv);
			irv = null;

			string[] result = null;
			try {
				result = valdelin.ct.IMExecutive.ApplyIMDirectives(i_context, directives);
			} catch (Exception) {
				return new string[0];
			}
			
			string xPathExpr = @"/ixim-get-stack-configuration-response//layer-instance//protocol-id";
			XmlNodeList XMLNodeList = XmlUtil.SelectNodes(result[0], xPathExpr);

			// protocolIdList is sized for every node, then trimmed to matchedLayersCount entries
			// by the copy below.
			string[] protocolIdList = new string[XMLNodeList.Count];
			int matchedLayersCount = 0;
			foreach (XmlNode node in XMLNodeList) {
				string protocolId = XmlUtil.GetText(node);
				if (null != i_includePattern && !Stringx.RegexMatch(i_includePattern, protocolId))
					continue;
				if (null != i_excludePattern && Stringx.RegexMatch(i_excludePattern, protocolId))
					continue;

				protocolIdList[matchedLayersCount++] = XmlUtil.GetText(node);
			}
			string[] rv = new string[matchedLayersCount];
			System.Array.Copy(protocolIdList, rv, matchedLayersCount);
			return rv;
		}

		/// <summary>
		/// Removes every valdelin- layer from the group's ports, using a fresh temporary context.
		/// </summary>
		public void CleanConfiguration() {			
			Hashtable context = getTempContext();
			clearValdelinLayers(context, true);
		}

		/// <summary>
		/// Collects a stop directive and an unload directive for each matching layer on each port.
		/// All stops are applied as one batch before any unload, and both batches ignore
		/// exceptions, so one failing port does not block the rest.
		/// </summary>
		private void clearValdelinLayers(Hashtable i_context, bool i_allLayers) {		
			ArrayList directives = new ArrayList();
			ArrayList daemonKillDirectives = new ArrayList();

			foreach (ArrayList pDescList in GetPortDescriptionsByChassis().Values) {
				foreach (PortDescription pDesc in pDescList) {
					// Only layers whose protocol id starts with "valdelin-" are considered. When
					// only foreign layers are wanted, layers starting with this group's own prefix
					// are excluded.
					string includePattern = @"^valdelin-.*";
					string excludePattern;
					if (i_allLayers) {
						excludePattern = null;
					} else {
						excludePattern = @"^" + GetLayerPrefix() + ".*";
					}

					string[] protocolIdList = getImProtocolIdList(pDesc, includePattern, excludePattern, i_context);

					// Walks the reported ids in reverse, so layers reported later are stopped and
					// unloaded first.
					foreach (string protocolId in new ReverseIEnumerable(protocolIdList)) {
						traceF("Clearing Interface Manager Layer: {0}", protocolId);
						IMExecutive.IMDirective directive = null;

						directive = new IMExecutive.IMDirective(pDesc, "ixim-stop-protocol");
						directive.addTagLn("protocol-id", protocolId);
						directive.wrapRequestTag();
						directives.Add(directive);
						directive = null;

						directive = new IMExecutive.IMDirective(pDesc, "ixim-unload-protocol");
						directive.addTagLn("protocol-id", protocolId);
						directive.wrapRequestTag();
						daemonKillDirectives.Add(directive);
						directive = null;
					}
				}
			}
			bool ignoreExceptions = true;
			IMExecutive.ApplyIMDirectives(i_context, directives, ignoreExceptions);
			IMExecutive.ApplyIMDirectives(i_context, daemonKillDirectives, ignoreExceptions);
		}

		/// <summary>
		/// Visits the stack with false as the first argument and asks each element to configure its
		/// physical side; no action behavior check applies here.
		/// </summary>
		public void TestConfigurePhysical(Hashtable i_context) {
			if (stack != null) {
				stack.Visit(false, null, new StackElementPlugin.VisitDelegate(testConfigurePhysicalDelegate), i_context); 
			}
		}

		public void TestReset(Hashtable i_context) {
			GenericTestModel tm = AssociatedTestModel();
			// Records whether the first sweep already removed every valdelin layer, so the full
			// sweep at the end can be skipped.
			bool allLayersCleared = false;

			// Failures while clearing are swallowed, so the plugin reset below still runs.
			try {
				bool allLayers;
				// A run serial number of 0 triggers a full clear of all valdelin layers. Later runs
				// clear only layers that do not belong to this port group.
				if (0 == tm.RunSerialNumber) {
					allLayers = true; //The first time we run this, perform sanity.
				} else {
					allLayers = false;
				}
				tm.Session.UT_ActionBehaviorMessage("SC:kActionStackConfig:Reset<sanity>:portGroup<{0}>:{1}{2}", this.name, 
					(allLayers == true) ? "(allLayers)" : "(foreignLayers)", 
					"EXECUTE");

				clearValdelinLayers(i_context, allLayers);
				if (allLayers) allLayersCleared = true;
			} catch (Exception e) {
				e = e;
			}

			bool skip = false;
			// Unlike configure, smart behavior always skips the plugin reset here, as Never does;
			// only Always, or no matching behavior, lets it proceed.
			if (tm.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionConfigureStack, GenericTestModelSkeleton.eActionBehavior.kActionBehaviorSmart)) {
				skip = true;
			} else if (tm.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionConfigureStack, GenericTestModelSkeleton.eActionBehavior.kActionBehaviorAlways)) {
				skip = false;
			} else if (tm.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionConfigureStack, GenericTestModelSkeleton.eActionBehavior.kActionBehaviorNever)) {
				skip = true;
			}
			tm.Session.UT_ActionBehaviorMessage("SC:kActionStackConfig:Reset:portGroup<{0}>:{1}", this.name, (skip == true) ? "SKIP" : "EXECUTE");
			if (skip) {
				return;
			}

			// Stack elements reset first, then global plugins from the last index down, then a
			// full sweep of valdelin layers unless one already ran.
			if (stack != null) {
				stack.Visit(true, null, new StackElementPlugin.VisitDelegate(testResetDelegate), i_context); 
			}
			
			for (int i = globalPluginList.Count - 1; i >= 0; i--) {
				StackElementPlugin plugin = globalPluginList[i];
				plugin.TestReset(i_context);
			}

			if (!allLayersCleared) {
				clearValdelinLayers(i_context, true);
			}
		}

		/// <summary>
		/// Clears allocations in the same order as reset: stack first, then global plugins in
		/// reverse. Visit gets null arguments because the delegate reads none.
		/// </summary>
		public void TestResetAllocation() {
			if (stack != null) {
				stack.Visit(true, null, new StackElementPlugin.VisitDelegate(testResetAllocationDelegate), null); 
			}
			for (int i = globalPluginList.Count - 1; i >= 0; i--) {
				StackElementPlugin plugin = globalPluginList[i];
				plugin.TestResetAllocation();
			}
		}

		/// <summary>
		/// Resolves each unique id in portList through the test model's chassis configuration,
		/// keeping portList order. With no test model ancestor, the result is empty.
		/// </summary>
		public ArrayList GetPortDescriptions() {
			ArrayList rval = new ArrayList();
			PropertyStringList ports = this.portList;
			GenericTestModel gtm = AssociatedTestModel();
			if (gtm != null) {
				ChassisConfig cc = gtm.chassisConfig;
				for (int i = 0; i < ports.Count; i++) {
					string uniqueId = ports[i];
					PortDescription pd = cc.getPortDescriptionFromUniqueId(uniqueId);
					rval.Add(pd);
				}
			}
			return rval;
		}
		
		/// <summary>
		/// Returns the ports limited to the branch of the stack that contains i_stackElementId.
		/// </summary>
		public ArrayList GetPortDescriptions(string i_stackElementId)
		{
			return getPortsAssociatedToBranch(i_stackElementId, GetPortDescriptions());
		}

		/// <summary>
		/// Depth-first search for an element id in the subtree rooted at layer, the root included.
		/// </summary>
		private bool checkIfStackPresentInBranch(StackElementPlugin layer, string i_stackId)
		{
			if (layer.internalStackElementId == i_stackId)
				return true;
			else
			{
				StackElementPluginSkeleton.MAIStackElementPluginList dcl = layer.childrenList;
				if (dcl == null)
					return false;

				for (int i = 0; i < dcl.Count; i++)
				{
					StackElementPlugin innerLayer = dcl[i];
					if (checkIfStackPresentInBranch(innerLayer, i_stackId))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the internalStackElementId of the top-level child of stack whose subtree
		/// contains i_stackId, or an empty string when none does. For example, with children A
		/// (which has child X) and B, looking up X gives A's id. stack must be non-null.
		/// </summary>
		private string getBranchIdForStackId(string i_stackId)
		{
			StackElementPluginSkeleton.MAIStackElementPluginList dcl = stack.childrenList;
			if (dcl == null)
				return "";

			for (int i = 0; i < dcl.Count; i++)
			{
				StackElementPlugin layer = dcl[i];
				if (checkIfStackPresentInBranch(layer, i_stackId))
				{
					return layer.internalStackElementId;
				}
			}

			return "";
		}

		/// <summary>
		/// With no branch map entries, the NIC list is returned unchanged. Otherwise a NIC is kept
		/// when a map entry for the branch names both its unique port id and its NIC id, and it is
		/// added once for each such entry. If the branch is not found, the result is empty.
		/// </summary>
		private ArrayList getNicsAssociatedToBranch(string i_stackElementId, ArrayList i_nicList)
		{
			if (branchToNicMap == null || branchToNicMap.Count == 0 || i_nicList == null)
				return i_nicList;

			ArrayList rv = new ArrayList();
			string branchId = getBranchIdForStackId(i_stackElementId);

			for (int i = 0; i < branchToNicMap.Count; i++)
			{
				BranchToNic btn = branchToNicMap[i];
				if (btn.firstPluginId == branchId)
				{
					foreach (NicDescription desc in i_nicList)
					{
						if (desc.uniquePortId == btn.uniquePortId && desc.nicId == btn.nicId)
						{
							rv.Add(desc);
						}
					}
				}
			}
			return rv;
		}

		/// <summary>
		/// Same filter as getNicsAssociatedToBranch, but matching ports on their unique port id
		/// only.
		/// </summary>
		private ArrayList getPortsAssociatedToBranch(string i_stackElementId, ArrayList i_portList)
		{
			if (branchToNicMap == null || branchToNicMap.Count == 0 || i_portList == null)
				return i_portList;

			ArrayList rv = new ArrayList();
			string branchId = getBranchIdForStackId(i_stackElementId);

			for (int i = 0; i < branchToNicMap.Count; i++)
			{
				BranchToNic btn = branchToNicMap[i];
				if (btn.firstPluginId == branchId)
				{
					foreach (PortDescription desc in i_portList)
					{
						if (desc.uniquePortId == btn.uniquePortId)
						{
							rv.Add(desc);
						}
					}
				}
			}
			return rv;
		}
		
		public ArrayList GetNics(PortDescription i_pDesc, string i_stackElementId)
		{
			GenericTestModel gtm = AssociatedTestModel();
			ChassisConfig cc = gtm.chassisConfig;
			ArrayList rv = cc.GetNicDescriptionList(i_pDesc);
			return this.getNicsAssociatedToBranch(i_stackElementId, rv);
		}

		/// <summary>
		/// Groups the resolved port descriptions by chassis name, each list in portList order;
		/// clearValdelinLayers walks this map.
		/// </summary>
		public Hashtable GetPortDescriptionsByChassis() {
			Hashtable rval = new Hashtable();
			PropertyStringList ports = this.portList;
			GenericTestModel gtm = AssociatedTestModel();
			ChassisConfig cc = gtm.chassisConfig;
			for (int i = 0; i < ports.Count; i++) {
				string uniqueId = ports[i];
				PortDescription pd = cc.getPortDescriptionFromUniqueId(uniqueId);
				string chassisName = pd.chassis;
				if (!rval.ContainsKey(chassisName)) {
					rval[chassisName] = new ArrayList();
				}
				ArrayList tmp = (ArrayList)rval[chassisName];
				tmp.Add(pd);
			}
			return rval;
		}

		protected override void SetArpForGateway_impl(string i_ipAddress, bool i_val) 
		{
			SetArpForGateway(i_ipAddress, i_val);
		}

		/// <summary>
		/// m_ipGatewayMacs holds one entry per IP that needs gateway ARP. Enabling stores an empty
		/// MAC until AddGatewayMac fills it in, disabling drops the entry, and disabling an unknown
		/// IP does nothing.
		/// </summary>
		public void SetArpForGateway(string i_ipAddress, bool i_val)
		{
			if (i_val)
			{
				m_ipGatewayMacs[i_ipAddress] = "";
			}
			else
			{
				if (m_ipGatewayMacs.ContainsKey(i_ipAddress))
				{
					m_ipGatewayMacs.Remove(i_ipAddress);
				}
			}
		}

		protected override void GetGatewayMacForIp_impl(string i_ipAddress, out string o_gatewayMac) {
			o_gatewayMac = GetGatewayMacForIp(i_ipAddress);
		}

		protected override void ForceARPCacheRefresh_impl() {
			ForceARPCacheRefresh();
		}

        /// <summary>
        /// Returns the stored MAC, or an empty string when the IP is either not registered or not
        /// yet resolved. The two cases look the same here; IsArpSetForGateway tells them apart.
        /// </summary>
        public string GetGatewayMacForIp(string i_ipAddress)
        {
            string rv = "";
			if (m_ipGatewayMacs.ContainsKey(i_ipAddress))
			{
				rv = (string)m_ipGatewayMacs[i_ipAddress];
			}
			Services.Log.Write("GetGatewayMacForIp for IP: {0}, Returning the MAC address {1}: ", i_ipAddress, rv);
            return rv;
        }

        public void ForceARPCacheRefresh()
        {
			// The keys are copied into a list first, because assigning to a Hashtable entry while
			// enumerating its Keys invalidates the enumerator. Each cached MAC is reset to empty
			// while the IP stays registered, then every stack layer is asked to refresh, each with
			// its own temporary context.
			ArrayList ary = new ArrayList(m_ipGatewayMacs.Keys);
			foreach (string cached_ip in ary)
			{
				m_ipGatewayMacs[cached_ip] = string.Empty;
			}

			ArrayList hardwarePluginList = new ArrayList();
			getLayers(stack, hardwarePluginList, false);
			foreach(StackElementPlugin sep in hardwarePluginList) {
				sep.ForceARPCacheRefresh(getTempContext());
			}
        }
		
		internal bool IsArpSetForGateway(string i_ipAddress)
		{
			return m_ipGatewayMacs.ContainsKey(i_ipAddress);
		}

		internal void AddGatewayMac(string i_ipAddress, string i_gatewayMac)
		{
			Services.Log.Write("AddGatewayMac for IP: {0}, Returning the MAC address {1}: ", i_ipAddress, i_gatewayMac);
			m_ipGatewayMacs[i_ipAddress] = i_gatewayMac;
		}

		public string[] _GetPortsArray() {
			PropertyStringList ports = this.portList;
			string[] rv = new string [ports.Count];
			for (int i=0;i<ports.Count;i++) {
				rv[i] = ports[i];
			}
			return (rv);
		}

		/// <summary>
		/// Lists the local paths of downloads that reached COMPLETED, each formed as the path, a
		/// backslash and the file name; sessions still BEGUN are left out.
		/// </summary>
		public string[] DodGetClientPackageList() {
			ArrayList names = new ArrayList(dodPkgList.Count);
			foreach(ClientDodSession e in dodPkgList) {
				if (e.state == ClientDodSession.LoadState.COMPLETED) {
					string n = e.path;
					n += "\\";
					n += e.name;
					names.Add(n);
				}
			}
			string[] ret = new string[names.Count];
			int i = 0;
			foreach (string n in names) {
				ret[i++] = String.Copy(n);
			}
			return (ret);
		}

		/// <summary>
		/// Replaces this group's session list with the sessions of editablePortGroup. The same
		/// session objects are added, so both groups then refer to them.
		/// </summary>
		public void DodPopulateClientPackageList(PortGroup editablePortGroup) {
			dodPkgList.Clear();

			foreach (ClientDodSession aSession in editablePortGroup.dodPkgList) {
				dodPkgList.Add(aSession);
			}
		}
		/// <summary>
		/// Hashtable.Clone makes a shallow copy, so later additions or removals in either group's
		/// map do not affect the other.
		/// </summary>
		public void CopyIpGatewayMacs(PortGroup editablePortGroup)
		{
			m_ipGatewayMacs = (Hashtable) editablePortGroup.m_ipGatewayMacs.Clone();
		}

		/// <summary>
		/// Starts an upload and returns the next session id, 1 on the first call; a rejected name
		/// still uses up an id. Only the last segment of name after splitting on either slash is
		/// kept, and empty, "." or ".." is rejected. The file goes into the system temp directory,
		/// and the resolved path must still lie inside it or an ArgumentException is thrown. An
		/// existing file of the same name is deleted, and the writer stays open until
		/// DodEndDownLoad.
		/// </summary>
		public int DodBeginDownLoad(string name, int a_timeOut) {
			dodSessionID ++;
			ClientDodSession cds = new ClientDodSession(dodSessionID);
			char [] slash = {'\\', '/'};
			string [] part1 = name.Split(slash);
			string fileName = Path.GetFileName(part1[part1.Length -1]);
			if (fileName.Length == 0 || fileName == "." || fileName == "..") {
				throw new ArgumentException("Invalid package file name", "name");
			}
			cds.name = string.Copy(fileName);
			string path = Path.GetTempPath();
			cds.path = string.Copy(path);
			if (!Directory.Exists(path)) {
				Directory.CreateDirectory(path);
			}
			string fullName = string.Copy(cds.path);
			fullName += "\\";
			fullName += cds.name;
			string baseDir = Path.GetFullPath(path).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
			if (!Path.GetFullPath(fullName).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)) {
				throw new ArgumentException("Invalid package file name", "name");
			}
			if (File.Exists(fullName)) {
				File.Delete(fullName);
			}
			cds.fs = new FileStream(fullName, FileMode.CreateNew);
			cds.writer = new BinaryWriter(cds.fs);
			cds.state = ClientDodSession.LoadState.BEGUN;
			dodPkgList.Add(cds);
			return (dodSessionID);
		}

		protected override void DodBeginDownLoad_impl(string name, int timeOut, out int sessionId)
		{
			sessionId = DodBeginDownLoad(name, timeOut);
		}

		/// <summary>
		/// Appends a segment to an open upload, in call order. Segments for a session that is not
		/// BEGUN are dropped without error.
		/// </summary>
		public void DodUpLoadFileSegment(int sessionID, byte[] fileSegment) {
			ClientDodSession cds = dodPkgList.GetBySessionId(sessionID);
			if (cds.state == ClientDodSession.LoadState.BEGUN) {
				cds.writer.Write(fileSegment);
			}
		}

		protected override void DodUpLoadFileSegment_impl(int sessionID, byte[] segment)
		{
			DodUpLoadFileSegment(sessionID, segment);
		}

		/// <summary>
		/// Closes the writer and stream and marks the session COMPLETED, which makes it visible to
		/// DodGetClientPackageList; a second call does nothing.
		/// </summary>
		public void DodEndDownLoad(int sessionID) {
			ClientDodSession csd = dodPkgList.GetBySessionId(sessionID);
			if (csd.state == ClientDodSession.LoadState.BEGUN) {
				csd.writer.Flush();
				csd.writer.Close();
				csd.fs.Close();
				csd.writer = null;
				csd.fs = null;
				csd.state = ClientDodSession.LoadState.COMPLETED;
			}
		}

		protected override void DodEndDownLoad_impl(int sessionID)
		{
			DodEndDownLoad(sessionID);
		}

		private string[]	stringListToStringArray(StringVector i_input)
		{
			string[] rv = new string[i_input.Count];
			int i = 0;
			foreach (string input in i_input)
			{
				rv[i++] = input;
			}
			return rv;
		}
		/// <summary>
		/// Hands one package to the chassis configuration for download to this group's ports; the
		/// _impl overload below does the same for a list.
		/// </summary>
		public void DodPackageToPortGroup( string i_packageName ) {
			GenericTestModel tm = this.AssociatedTestModel();
			ChassisConfig cc = tm.chassisConfig;
			cc.DodDownLoadAllPackagesToPorts(new string[] {i_packageName}, this);
		}

		protected override void DodPackageToPortGroup_impl(StringVector i_packageNames)
		{
			GenericTestModel tm = this.AssociatedTestModel();
			ChassisConfig cc = tm.chassisConfig;
			cc.DodDownLoadAllPackagesToPorts(stringListToStringArray(i_packageNames), this);
		}

		/// <summary>
		/// Keeps the first DodObject registered for each chassis IP; later registrations for that
		/// IP are ignored until ClearDodMap.
		/// </summary>
		public void AddDodObjectToMap(string chassisIP, DodObject dodObj)
		{
			if (!chassisToDodMap.ContainsKey(chassisIP))
			{
				chassisToDodMap.Add(chassisIP, dodObj);
			}
		}

		public DodObject GetDodObjectFromMap(string chassisIP)
		{
			if (chassisToDodMap.ContainsKey(chassisIP))
			{
				return (DodObject)chassisToDodMap[chassisIP];
			}
			else
			{
				return null;
			}
		}

		public void ClearDodMap()
		{
			chassisToDodMap.Clear();
		}

		/// <summary>
		/// Minimal context for calls made outside a configure pass. It holds this group under
		/// PortGroup and the test model's run serial number, the same keys that Verifier and the
		/// duplicate IP check supply.
		/// </summary>
		private Hashtable getTempContext() {
			Hashtable rv = new Hashtable();
			rv["PortGroup"] = this;
			GenericTestModel tm = AssociatedTestModel();
			rv["RunSerialNumber"] = tm.RunSerialNumber;
			return rv;
		}

		/// <summary>
		/// Field-by-field copy between the two IPort shapes, preserving length and order;
		/// convertToXmlIPort below does the reverse.
		/// </summary>
		private IPortGroupPackage.IPort[] convertToCorbaIPort(PortGroupSkeleton.IPort[] ports)
		{
			IPortGroupPackage.IPort[] rv = new IPortGroupPackage.IPort[ports.Length];
			for (int i = 0; i < ports.Length; i++)
			{
				rv[i] = new IPortGroupPackage.IPort();
				rv[i].managementIp = ports[i].managementIp;
				rv[i].chassis = ports[i].chassis;
				rv[i].card = ports[i].card;
				rv[i].port = ports[i].port;
			}
			return rv;
		}

		private PortGroupSkeleton.IPort[] convertToXmlIPort(IPortGroupPackage.IPort[] ports)
		{
			PortGroupSkeleton.IPort[] rv = new PortGroupSkeleton.IPort[ports.Length];
			for (int i = 0; i < ports.Length; i++)
			{
				rv[i] = new PortGroupSkeleton.IPort();
				rv[i].managementIp = ports[i].managementIp;
				rv[i].chassis = ports[i].chassis;
				rv[i].card = ports[i].card;
				rv[i].port = ports[i].port;
			}
			return rv;
		}

		private void chassisConfigUpdateRequest()
		{
			GenericTestModel tm = this.AssociatedTestModel();
			ChassisConfig cc = tm.chassisConfig;
			cc.updateChassisTopologyInformation();
		}
		
		/// <summary>
		/// Maps each requested address to the port that owns it, using the all-layers IP cache.
		/// Each input is expanded and capitalized first. If it is not found, it is looked up as a
		/// host name from the DNS global plugin and retried with the mapped IP. Results line up
		/// with the inputs by index, and unknown entries keep their defaults. A known IP without a
		/// port description gets an empty chassis and management IP. Returns null when there is no
		/// stack.
		/// </summary>
		public IPortGroupPackage.IPort[] GetIpAddressInfo(string[] a_ipAddressList)
		{
			if (null == stack) return null;
			Hashtable context = getTempContext();
			Hashtable ipInfo = GetAllIpToIpInfoMapsFromAllLayers(context);
			
			if (null == ipInfo) return null;
			
			StringDictionary hostNames = GetHostNames();
			
			int count = a_ipAddressList.Length;
			IPortGroupPackage.IPort[] rv = new IPortGroupPackage.IPort[count];
			
			for (int i = 0; i < count; i++)
			{
				string ip = Address.IpV6.ExpandAndCapitalize(a_ipAddressList[i]);
				bool found = ipInfo.ContainsKey(ip);
				
				if (!found && hostNames.ContainsKey(ip))
				{
					ip = hostNames[ip];
					found = ipInfo.ContainsKey(ip);
				}
				
				if (found)
				{
					IpInfo info = ipInfo[ip] as IpInfo;
					PortDescription desc = info.portDescription;
					if (desc != null)
					{
						rv[i].card = desc.card;
						rv[i].chassis = desc.chassis;
						rv[i].managementIp = desc.managementIp;
						rv[i].port = desc.port;
					}
					else
					{
						rv[i].chassis = "";
						rv[i].managementIp = "";
					}
				}
			}
			
			return rv;
		}
		
		/// <summary>
		/// Builds a host name table from the first DnsPlugin in the global plugin list only. The
		/// host name and both aliases map to the host IP. StringDictionary keys ignore case, and a
		/// later host with the same name overwrites an earlier one.
		/// </summary>
		private StringDictionary GetHostNames()
		{
			StringDictionary x = new StringDictionary();
			foreach (StackElementPlugin e in this.globalPluginList)
			{
				DnsPlugin dp = e as DnsPlugin;
				if (dp == null)
				{
					continue;
				}
				foreach (DnsHost h in dp.hostList)
				{
					x[h.hostName] = h.hostIP;
					x[h.alias1] = h.hostIP;
					x[h.alias2] = h.hostIP;
				}
				break;
			}
			return x;
		}

		/// <summary>
		/// Copies the skeleton address list into an array and resolves it through GetIpAddressInfo;
		/// the port list stays empty when that returns null.
		/// </summary>
		protected override void GetIpAddressInfo_impl(PortGroupSkeleton.IpAddressList i_ipAddressList, out PortGroupSkeleton.PortList o_portList)
		{
			o_portList = new PortGroupSkeleton.PortList();

			PortGroupSkeleton.IPort[] rv = null;
			string[] ipAddressList = new string[i_ipAddressList.Count];
			int count = 0;
			foreach (string ip in i_ipAddressList) {
				ipAddressList[count++] = ip;
			}

			IPortGroupPackage.IPort[] info = GetIpAddressInfo(ipAddressList);
			if (null == info) return;
			rv = convertToXmlIPort(info);
			
			foreach (PortGroupSkeleton.IPort port in rv)
			{
				PortGroupSkeleton.Port tmp = new PortGroupSkeleton.Port();
				tmp.card = port.card;
				tmp.chassis = port.chassis;
				tmp.managementIp = port.managementIp;
				tmp.port = port.port;
				o_portList.Add(tmp);
			}
		}

		/// <summary>
		/// Returns one entry per resolved port description, in portList order.
		/// </summary>
		public IPortGroupPackage.IPort[] GetPorts()
		{
			IPortGroupPackage.IPort[] rv = null;
			ArrayList tmp = GetPortDescriptions();
			if (null == tmp) return rv;

			rv = new IPortGroupPackage.IPort[tmp.Count];
			int count = 0;			
			foreach (PortDescription desc in tmp)
			{
				rv[count].card = desc.card;
				rv[count].chassis = desc.chassis;
				rv[count].managementIp = desc.managementIp;
				rv[count].port = desc.port;
				++count;
			}
			
			return rv;
		}

		override protected void GetPorts_impl(out PortGroupSkeleton.PortList portList)
		{
			PortGroupSkeleton.IPort[] rv = convertToXmlIPort(GetPorts());
			portList = new PortGroupSkeleton.PortList();
			foreach (PortGroupSkeleton.IPort port in rv)
			{
				PortGroupSkeleton.Port tmp = new PortGroupSkeleton.Port();
				tmp.card = port.card;
				tmp.chassis = port.chassis;
				tmp.managementIp = port.managementIp;
				tmp.port = port.port;
				portList.Add(tmp);
			}
		}
		
		/// <summary>
		/// Builds a fresh, uncached map from the interface map of every Ip-class plugin, queried
		/// with a flags value of 8. When two plugins report the same address, the later one wins.
		/// Keys are used as returned, without the expand-and-capitalize step that the cached maps
		/// apply.
		/// </summary>
		public Hashtable GetAllIpAddressToIpInfoMaps() 
		{
			Hashtable rv = new Hashtable();

			string query = "Class=Ip";
			if (stack == null) {
				return rv;
			}
			ArrayList ipStack = stack.SelectPluginsInternal(query);
			Hashtable context = getTempContext();

			int flags = 8;
			foreach (StackElementPlugin sep in ipStack)
			{
				Hashtable ipInfoMap = null;
				ipInfoMap = sep.im_GetInterfaceToAddressMap(context, flags);
				if (ipInfoMap != null)
				{
					IDictionaryEnumerator itor = ipInfoMap.GetEnumerator();
					while (itor.MoveNext())
					{
						string ip = (string)itor.Key;
						IpInfo ipInfo = (IpInfo)itor.Value;
						rv[ip] = ipInfo;
					}
				}
			}
			return rv;
		}

		/// <summary>
		/// Returns the addresses from the leaf-layer cache in Hashtable enumeration order. The
		/// result is null when there is no stack, but an empty array when the stack yields no
		/// addresses.
		/// </summary>
		public string[] GetAllIpAddresses()
		{
			string[] rv = null;
			if (stack == null) {
				return rv;
			}
			Hashtable context = getTempContext();

			ArrayList ary = new ArrayList();
			Hashtable ipMap = null;
			ipMap = GetAllIpToIpInfoMapsFromLeafLayers(context);
			if (ipMap != null) {
				foreach (string ip in ipMap.Keys)
				{
					ary.Add(ip);
				}
			}
			rv =  new string[ary.Count];
			int i = 0;
			foreach (string ip in ary)
			{
				rv[i] = ip;
				i++;
			}
			return rv;
		}

		override protected void GetAllIpAddresses_impl(out PortGroupSkeleton.IpAddressList io_ipAddressList)
		{
			string[] rv = GetAllIpAddresses();
			io_ipAddressList = new PortGroupSkeleton.IpAddressList();
			if (null == rv) return;
			foreach (string ip in rv)
			{
				io_ipAddressList.Add(ip);
			}
		}

		/// <summary>
		/// Totals the counts of all reserved MAC ranges to size the array, then expands each range
		/// into it back to back. For example, ranges of 2 and 3 fill slots 0-1 and 2-4.
		/// </summary>
		public ReservedResource[] GetReservedMacList()
		{
			if (stack == null) {
				return new ReservedResource[0];
			}
			Hashtable context = getTempContext();
			ArrayList macRanges = stack.SelectReservedMacRangesInternal(context);
			int count = 0;
			foreach (ReservedMacRange range in macRanges) {
				count += range.count;
			}
			ReservedResource[] rv = new ReservedResource[count];
			int cnt2 = 0;

			foreach (ReservedMacRange range in macRanges) {
				ArrayList exp = range.Expand();
				exp.CopyTo(rv, cnt2);
				cnt2 += exp.Count;
			}
			return rv;
		}

		/// <summary>
		/// Returns the leaf-layer addresses whose owning port is in a_portList, sorted in default
		/// string order. The port set is a Hashtable keyed by PortDescription, with PortComparer
		/// deciding key equality, so ports match on chassis, card, port and management IP.
		/// </summary>
		public string[] GetTestIpAddresses(IPortGroupPackage.IPort[] a_portList)
		{
			string[] rv = null;
			ArrayList ipList = new ArrayList();
			if (stack == null) {
				return rv;
			}
			Hashtable ports = new Hashtable(null, new PortComparer());
			foreach (IPortGroupPackage.IPort port in a_portList)
			{
				PortDescription pd = new PortDescription();
				pd.chassis = port.chassis;
				pd.managementIp = port.managementIp;
				pd.card = port.card;
				pd.port = port.port;
				ports.Add(pd, null);
			}

			Hashtable context = getTempContext();
			Hashtable ipMap = null;
			ipMap = GetAllIpToIpInfoMapsFromLeafLayers(context);
			if (ipMap != null) {
				foreach (string ip in ipMap.Keys)
				{
					IpInfo info = (IpInfo)ipMap[ip];
					PortDescription desc = info.portDescription;
					if (desc != null && ports.Contains(desc))
					{
						ipList.Add(ip);
					}
				}
			}
			rv = new string[ipList.Count];
			ipList.Sort();

			int i = 0;
			foreach (string ip in ipList)
			{
				rv[i] = ip;
				i++;
			}

			return rv;
		}

		/// <summary>
		/// Works like GetTestIpAddresses but returns interface details, sorted case-insensitively
		/// by address. It first marks the leaf cache dirty and resets allocations on the stack and
		/// global plugins, so the map is rebuilt from fresh allocations. Returns null without a
		/// stack.
		/// </summary>
		public PortGroupSkeleton.InterfaceInfoList GetTestInfo(IPortGroupPackage.IPort[] a_portList)
		{
			PortGroupSkeleton.InterfaceInfoList rv = null;
			if (stack == null) {
				return rv;
			}
			Hashtable ports = new Hashtable(null, new PortComparer());
			foreach (IPortGroupPackage.IPort port in a_portList)
			{
				PortDescription pd = new PortDescription();
				pd.chassis = port.chassis;
				pd.managementIp = port.managementIp;
				pd.card = port.card;
				pd.port = port.port;
				ports.Add(pd, null);
			}

			Hashtable context = getTempContext();
			Hashtable ipMap = null;
			m_dirtyIpsFromLeafLayers = true;
			TestResetAllocation();
			ipMap = GetAllIpToIpInfoMapsFromLeafLayers(context);
			if (ipMap != null)
			{
				ArrayList infoList = new ArrayList();
				IDictionaryEnumerator itor = ipMap.GetEnumerator();
				while (itor.MoveNext())
				{
					string ip = (string)itor.Key;
					IpInfo info = (IpInfo)itor.Value;
					PortDescription desc = info.portDescription;
					if (desc != null && ports.Contains(desc))
					{
						PortGroupSkeleton.InterfaceInfo ifInfo = new PortGroupSkeleton.InterfaceInfo();
						ifInfo.ipAddress = ip;
						ifInfo.prefix = info.prefix;
						ifInfo.macAddress = info.mac;
						ifInfo.isConnectedInterface = info.isConnectedInterface;
						ifInfo.vlanList = valdelin.ct.VlanInfo.GetVlanList(info.vlanInfo);
						infoList.Add(ifInfo);
					}
				}
				
				infoList.Sort(new InfoComparer());
				
				rv = new PortGroupSkeleton.InterfaceInfoList();
				foreach (PortGroupSkeleton.InterfaceInfo info in infoList)
				{
					rv.Add(info);
				}
			}

			return rv;
		}

		/// <summary>
		/// Converts the skeleton ports to IPort arrays and returns the addresses in
		/// GetTestIpAddresses order; the list stays empty when that returns null.
		/// </summary>
		override protected void GetTestIpAddresses_impl(PortGroupSkeleton.PortList i_portList, out PortGroupSkeleton.IpAddressList io_ipAddressList)
		{
			PortGroupSkeleton.IPort[] ports = new PortGroupSkeleton.IPort[i_portList.Count];
			int cnt = 0;
			io_ipAddressList = new PortGroupSkeleton.IpAddressList();
			
			foreach (PortGroupSkeleton.Port port in i_portList)
			{
				PortGroupSkeleton.IPort tmp = new PortGroupSkeleton.IPort();
				tmp.card = port.card;
				tmp.chassis = port.chassis;
				tmp.managementIp = port.managementIp;
				tmp.port = port.port;
				ports[cnt++] = tmp;
			}

			string[] ipAdd = GetTestIpAddresses(convertToCorbaIPort(ports));
			if (null == ipAdd) return;
			foreach (string ipAddress in ipAdd)
			{
				io_ipAddressList.Add(ipAddress);
			}
		}

		override protected void GetTestIpAddresses_impl(PortGroupSkeleton.PortList i_portList, out PortGroupSkeleton.InterfaceInfoList io_ipAddressList)
		{
			PortGroupSkeleton.IPort[] ports = new PortGroupSkeleton.IPort[i_portList.Count];
			int cnt = 0;
			io_ipAddressList = new PortGroupSkeleton.InterfaceInfoList();
			
			foreach (PortGroupSkeleton.Port port in i_portList)
			{
				PortGroupSkeleton.IPort tmp = new PortGroupSkeleton.IPort();
				tmp.card = port.card;
				tmp.chassis = port.chassis;
				tmp.managementIp = port.managementIp;
				tmp.port = port.port;
				ports[cnt++] = tmp;
			}

			io_ipAddressList = GetTestInfo(convertToCorbaIPort(ports));
		}

		
		/// <summary>
		/// Selects leaf-layer addresses whose allocation mechanism and protocol match, with kAll as
		/// a wildcard for either, and whose port is in i_portList. Output follows Hashtable
		/// enumeration order, so unlike the overloads above it is not sorted.
		/// </summary>
		override protected void GetTestIpAddresses_impl(PortGroupSkeleton.PortList i_portList, PortGroupSkeleton.eIpAllocationMechanism i_allocationMechanism, PortGroupSkeleton.eProtocol i_protocol, out PortGroupSkeleton.IpAddressList o_ipAddressList) 
		{
			o_ipAddressList = new PortGroupSkeleton.IpAddressList();
			
			Hashtable ports = new Hashtable(null, new PortComparer());
			foreach (PortGroupSkeleton.Port port in i_portList)
			{
				PortDescription pd = new PortDescription();
				pd.chassis = port.chassis;
				pd.card = port.card;
				pd.managementIp = port.managementIp;
				pd.port = port.port;
				ports.Add(pd, null);
			}
			
			Hashtable ipMap = GetAllIpToIpInfoMapsFromLeafLayers(getTempContext());
			if (null != ipMap) {
				Hashtable selectedIps = new Hashtable();
				foreach (string ip in ipMap.Keys)
				{
					IpInfo info = (IpInfo)ipMap[ip];
					if (info.allocationMechanism == i_allocationMechanism || 
						i_allocationMechanism == PortGroupSkeleton.eIpAllocationMechanism.kAll)
					{
						if (info.protocol == i_protocol || 
							i_protocol == PortGroupSkeleton.eProtocol.kAll)
						{
							PortDescription desc = info.portDescription;
							if (desc != null && ports.Contains(desc))
							{
								selectedIps[ip] = info;
							}
						}
					}
				}
				foreach (string ip in selectedIps.Keys)
				{
					o_ipAddressList.Add(ip);
				}
			}
		}

		/// <summary>
		/// Converts each address to its short IPv6 form, preserving order.
		/// </summary>
		override protected void GetShortForm_impl(PortGroupSkeleton.IpAddressList i_longList, out PortGroupSkeleton.IpAddressList i_shortList) {
			i_shortList = new PortGroupSkeleton.IpAddressList();
			foreach (string ip in i_longList) {
				i_shortList.Add(Address.IpV6.GetShortForm(ip));
			}
			return;
		}

		/// <summary>
		/// Produces one entry per input address, in input order. The lookup key is the expanded,
		/// capitalized form used by the all-layers cache, and entries for unknown addresses keep
		/// their defaults. The reported address is the input text as given.
		/// </summary>
		override protected void GetInterfaceInfoForIps_impl(PortGroupSkeleton.IpAddressList i_ipAddressList, out PortGroupSkeleton.InterfaceInfoList o_portList)
		{
			Hashtable context = getTempContext();
			Hashtable ipInfo = GetAllIpToIpInfoMapsFromAllLayers(context);
			Assert.Verify(ipInfo != null, "Can't get the Address Info Map.");

			o_portList = new PortGroupSkeleton.InterfaceInfoList();
			
			foreach (string ip in i_ipAddressList)
			{
				PortGroupSkeleton.InterfaceInfo info = new PortGroupSkeleton.InterfaceInfo();
				o_portList.Add(info);
				IpInfo x = ipInfo[Address.IpV6.ExpandAndCapitalize(ip)] as IpInfo;
				if (x != null) {
					info.ipAddress = ip;
					info.prefix = x.prefix;
					info.macAddress = x.mac;
					info.isConnectedInterface = x.isConnectedInterface;
					info.vlanList = valdelin.ct.VlanInfo.GetVlanList(x.vlanInfo);
				}
			}
		}


		/// <summary>
		/// Copies each plugin info from the directory service into skeleton form, including its
		/// compatible cards.
		/// </summary>
		override protected void StackElementPluginInfo_impl(out StackElementPluginSkeleton.PluginInfoList o_retval) {
			IPluginInfo[] rv = StackElementPluginInfo();
			o_retval = new StackElementPluginSkeleton.PluginInfoList();
			foreach (IPluginInfo pInfo in rv) {
				StackElementPluginSkeleton.PluginInfo npInfo = new StackElementPluginSkeleton.PluginInfo();
				npInfo.name = pInfo.Name;
				npInfo.sourceLocation = pInfo.SourceLocation;
				npInfo.version = pInfo.Version;
				npInfo.type = pInfo.Type;
				npInfo.pluginClass = pInfo.Class;
				foreach (ICardPluginInfo cInfo in pInfo.CompatibleCards) {
					StackElementPluginSkeleton.CardPluginInfo ncInfo = new StackElementPluginSkeleton.CardPluginInfo();
					ncInfo.name = cInfo.name;
					ncInfo.type = cInfo.type;
					npInfo.compatibleCards.Add(ncInfo);
				}
 				o_retval.Add(npInfo);
			}
		}
		
		/// <summary>
		/// Lists, in visit order, the stack elements on which a plugin of i_pluginType may be
		/// stacked, using candidateCollector.
		/// </summary>
		override protected void CandidateStackPointRefs_impl(string i_pluginType, out PortGroupSkeleton.StackElementPluginList o_candidateList) {
			o_candidateList = new PortGroupSkeleton.StackElementPluginList();
			StackElementPlugin stack = this.stack;
			ArrayList cList = new ArrayList();
			if (stack != null) {
				stack.Visit(false, null, new StackElementPlugin.VisitDelegate(candidateCollector), i_pluginType, cList);
			}
			for (int i=0;i<cList.Count;i++) {
				o_candidateList.Add((StackElementPlugin)cList[i]);
			}
		}

		public string GetPortGroupName()
		{
			return name;
		}

		/// <summary>
		/// The prefix is the test model prefix, a hyphen, and the group name with every character
		/// other than letters, digits and underscore turned into an underscore. For example, the
		/// name "Group 1.a" gives "&lt;model prefix&gt;-Group_1_a". clearValdelinLayers uses it to
		/// spare this group's own layers, and sendDirectivesToRunScript uses it to name the command
		/// proxy.
		/// </summary>
		public string GetLayerPrefix() {
			string regexName = Stringx.RegexReplace("[^a-zA-Z0-9_]", "_", GetPortGroupName());
			return string.Format("{0}-{1}", AssociatedTestModel().GetLayerPrefix(), regexName);
		}

		//IP Mapping.
		private void checkConfigChange() {
			// Marks both IP caches dirty when the test model's run serial number differs from the
			// last one seen. The field starts at 0 and the dirty flags start true, so the first
			// lookup always builds the caches.
			GenericTestModel tm = this.AssociatedTestModel();
			ulong curRunSerial = tm.RunSerialNumber;
			if (m_lastRunSerialNumber != curRunSerial) {
				/*
				 * current generation is stale.
				 */
				m_lastRunSerialNumber = curRunSerial;
				m_dirtyIpsFromAllLayers = true;
				m_dirtyIpsFromLeafLayers = true;
			}
		}

		/// <summary>
		/// Same stamp as _makeStamp, without the debug output.
		/// </summary>
		private byte[] makeStamp() {
			XProtocolObjectSkeleton.eSerializationDepth serializationDepth = XProtocolObjectSkeleton.eSerializationDepth.kDeep;
			string xml = GetInternalXML(serializationDepth, true);
			return XmlUtil.ComputeMD5Hash(xml);
		}

		/// <summary>
		/// Cached map from normalized address to its info, covering every layer of the stack. It is
		/// rebuilt only while marked dirty, so within one run serial number it reflects the stack
		/// as it was when built.
		/// </summary>
		public Hashtable GetAllIpToIpInfoMapsFromAllLayers(Hashtable i_context) {
			checkConfigChange();
			if (m_dirtyIpsFromAllLayers) {
				ArrayList rangeList = new ArrayList();
				getLayers(stack, rangeList, false);

				m_ipsFromAllLayers = getIpInfoMapsFromLayers(rangeList, i_context);
				m_dirtyIpsFromAllLayers = false;				
			}
			return m_ipsFromAllLayers;
		}

		/// <summary>
		/// Leaf-layer counterpart of GetAllIpToIpInfoMapsFromAllLayers, with its own cache and
		/// dirty flag.
		/// </summary>
		public Hashtable GetAllIpToIpInfoMapsFromLeafLayers(Hashtable i_context) {
			checkConfigChange();
			if (m_dirtyIpsFromLeafLayers) {
				ArrayList leafList = new ArrayList();
				getLayers(stack, leafList, true);

				m_ipsFromLeafLayers =  getIpInfoMapsFromLayers(leafList, i_context);
				m_dirtyIpsFromLeafLayers = false;				
			}
			return m_ipsFromLeafLayers;
		}

		/// <summary>
		/// Returns an empty list when there is no test model or session; GetSupportedPlugins below
		/// follows the same rule.
		/// </summary>
		public IList GetSupportedCards()
		{
			GenericTestModel tm = this.AssociatedTestModel();
			if (tm != null && tm.Session != null)
			{
				return tm.Session.cardsSupportedByApplication;
			}
			return new ArrayList();
		}

		public IList GetSupportedPlugins()
		{
			GenericTestModel tm = this.AssociatedTestModel();
			if (tm != null && tm.Session != null)
			{
				return tm.Session.pluginsSupportedByApplication;
			}
			return new ArrayList();
		}

		public StackElementPlugin GetStackBase()
		{
			return this.stack;
		}

		/// <summary>
		/// Merges each layer's map into one Hashtable in layer order. Keys are expanded and
		/// capitalized, so different spellings of one IPv6 address collapse into one key. A later
		/// layer overwrites an earlier one, and non-string keys are dropped.
		/// </summary>
		private Hashtable getIpInfoMapsFromLayers(ArrayList layers, Hashtable i_context) {
			Hashtable rv = new Hashtable();
			foreach (StackElementPlugin sep in layers) {
				Hashtable ipInfoMap = sep.GetIpToIpInfoMap(i_context);
				if (null != ipInfoMap) {
					IDictionaryEnumerator itor = ipInfoMap.GetEnumerator();
					while (itor.MoveNext()) {
						string ip = itor.Key as string;
						if (null != ip) {
							ip = Address.IpV6.ExpandAndCapitalize(ip);
							rv[ip] = itor.Value;
						}
					}
				}
			}
			return rv;
		}

		/// <summary>
		/// Post-order walk that appends children before their parent; with i_onlyLeaf, layers that
		/// have children are omitted. For example, a root R with children A and B, where A has
		/// child C, gives C, A, B, R for all layers and C, B for leaves only. A layer whose
		/// childrenList is null is not added, and a null root adds nothing.
		/// </summary>
		private void getLayers(StackElementPlugin layer, ArrayList i_rval, bool i_onlyLeaf) {
			if (layer == null) {
				return;
			}
			StackElementPluginSkeleton.MAIStackElementPluginList dcl = layer.childrenList;
			if (dcl == null) {
				return;
			}
			for (int i=0;i<dcl.Count;i++) {
				StackElementPlugin innerLayer = dcl[i];
				getLayers(innerLayer, i_rval, i_onlyLeaf);
			}
			if (dcl.Count > 0) {
				if (i_onlyLeaf) return;
			}
			i_rval.Add(layer);
		}

		/// <summary>
		/// Copies each range from GetIpV4V6RangeList into skeleton form, leaving the list empty on
		/// null.
		/// </summary>
		override protected void GetIpV4V6RangeList_impl(string i_port, out PortGroupSkeleton.IpV4V6RangeInfoList o_ipRangeList) {
			IIpV4V6RangeInfo[] rangeList = GetIpV4V6RangeList(i_port);
			o_ipRangeList = new PortGroupSkeleton.IpV4V6RangeInfoList();
			if (null != rangeList) {
				foreach (IIpV4V6RangeInfo rangeInfo in rangeList) {
					PortGroupSkeleton.IpV4V6RangeInfo rv = new PortGroupSkeleton.IpV4V6RangeInfo();
					rv.ipType = rangeInfo.ipType;
					rv.startingIp = rangeInfo.startingIp;
					rv.incrementBy = rangeInfo.incrementBy;
					rv.count = rangeInfo.count;
					o_ipRangeList.Add(rv);
				}
			}
		}

		/// <summary>
		/// Collects distribution info from every Ip-class plugin and keeps the entries whose port
		/// unique id equals a_port, converting each to a range with its count cast to int. Returns
		/// an empty array without a stack.
		/// </summary>
		public IIpV4V6RangeInfo[] GetIpV4V6RangeList(string a_port) {
			string query = "Class=Ip";
			if (this.stack == null) {
				return new IIpV4V6RangeInfo[0];
			}
			ArrayList ipStack = this.stack.SelectPluginsInternal(query);
			ArrayList matchedDistributions = new ArrayList();

			Hashtable context = getTempContext();
			foreach (StackElementPlugin sep in ipStack) {
				ArrayList ipDistList = sep.im_GetDistributionInfoList(context);
				foreach (IpDistributionInfo info in ipDistList) {
					if (a_port == info.portDesc.uniquePortId) {
						matchedDistributions.Add(info);
					}
				}
			}
			IIpV4V6RangeInfo[] rv = new IIpV4V6RangeInfo[matchedDistributions.Count];
			int i = 0;
			foreach (IpDistributionInfo info in matchedDistributions) {
				IIpV4V6RangeInfo x = new IIpV4V6RangeInfo(info.ipType, info.startingIp, info.incrementBy, (int)(info.count));
				rv[i++] = x;
			}
			return rv;
		}

		/// <summary>
		/// Post-order walk like getLayers that appends every layer's distribution info, building a
		/// new temporary context per layer. A layer with a null childrenList contributes nothing.
		/// </summary>
		private void getIpDistributionLists(StackElementPlugin layer, ArrayList rval) {
			if (layer == null) {
				return;
			}
			StackElementPluginSkeleton.MAIStackElementPluginList dcl = layer.childrenList;
			if (dcl == null) {
				return;
			}
			for (int i=0;i<dcl.Count;i++) {
				StackElementPlugin innerLayer = dcl[i];
				getIpDistributionLists(innerLayer, rval);
			}
			Hashtable context = getTempContext();
			ArrayList x = layer.GetIpDistributionList(context);
			if (x != null) {
				foreach (IpDistributionInfo info in x) {
					rval.Add(info);
				}
			}
		}

		/// <summary>
		/// Pairs each distribution with its MAC range, and the interface range must hold one. The
		/// IP part copies the distribution. The MAC part uses the range's first MAC, increment and
		/// first interface id, with an interface id step of 1. The VLAN part is a copy of a
		/// reserved VLAN range, or null otherwise.
		/// </summary>
		override protected void GetRangeInformationList_impl(out PortGroupSkeleton.RangeInformationList o_rangeInfoList) {
			ArrayList rangeList = new ArrayList();
		
			o_rangeInfoList = new PortGroupSkeleton.RangeInformationList();
			getIpDistributionLists(stack, rangeList);

			foreach (IpDistributionInfo info in rangeList) {
				Assert.Verify(info.interfaceRange is IMacRangeHolder, "The reserved interface range is not hold a MAC range holder");
				ReservedMacRange macRange = ((IMacRangeHolder)info.interfaceRange).GetMacRange();
				Assert.Verify(macRange != null, "The reserved interface range does not hold a MAC range");

				PortGroupSkeleton.RangeInformation x = new PortGroupSkeleton.RangeInformation();

				x.ipRangeInfo.count = (int)info.count;
				x.ipRangeInfo.incrementIpBy = info.incrementBy;
				x.ipRangeInfo.ipType = info.ipType;
				x.ipRangeInfo.startingIp = info.startingIp;

				x.macRangeInfo.incrementInterfaceIdBy = 1;
				x.macRangeInfo.incrementMacBy = macRange.increment;
				x.macRangeInfo.isConnected = info.isConnectedRange;
				x.macRangeInfo.startingInterfaceId = macRange.firstInterfaceId;
				x.macRangeInfo.startingMac = macRange.firstMac;

				x.port.card = info.portDesc.card;
				x.port.chassis = info.portDesc.chassis;
				x.port.port = info.portDesc.port;
				x.port.managementIp = info.portDesc.managementIp;

				if (info.vlanRange is ReservedVlanRange) {
					ReservedVlanRange reservedRange = info.vlanRange as ReservedVlanRange;
					x.vlanRangeInfo = reservedRange.range.CreateCopy();
				} else {
					x.vlanRangeInfo = null;
				}
								

				o_rangeInfoList.Add(x);
			}
		}

		/// <summary>
		/// The script name is the text after the last backslash of the transferred file's path, or
		/// the whole path when there is none. The script is copied to every port of the group and
		/// then run there.
		/// </summary>
		override protected void RunScript_impl(FileTransferContext i_scriptFile) {
			string scriptPath = i_scriptFile.GetFilePath();
			string scriptName = scriptPath.Substring(scriptPath.LastIndexOf("\\")+1);

			//Copy the file over.
			copyFileToPorts(GetPortDescriptions(), scriptName, scriptPath);
			sendDirectivesToRunScript(GetPortDescriptions(), scriptName);
		}

		/// <summary>
		/// Runs a script on a single port, resolved from its unique id.
		/// </summary>
		override protected void RunScriptOnPort_impl(string i_portId, FileTransferContext i_scriptFile)
		{
			string scriptPath = i_scriptFile.GetFilePath();
			ArrayList destinationPortList = new ArrayList();
			GenericTestModel tm = this.AssociatedTestModel();
			ChassisConfig cc = tm.chassisConfig;
			PortDescription desc = cc.getPortDescriptionFromUniqueId(i_portId);
			destinationPortList.Add(desc);

			string scriptName = scriptPath.Substring(scriptPath.LastIndexOf("\\")+1);

			copyFileToPorts(destinationPortList, scriptName, scriptPath);
			sendDirectivesToRunScript(destinationPortList, scriptName);
		}

		/// <summary>
		/// Copies the script into each port's folder on its chassis, with the relative path built
		/// from the card and port numbers; for example, card 2, port 5 gives ..\nfs\rw\ports\2\5.
		/// </summary>
		private void copyFileToPorts(ArrayList i_ports, string i_scriptName, string i_path)
		{
			foreach (PortDescription desc in i_ports)
			{
				string fullPath = "..\\nfs\\rw\\ports\\" + desc.card + "\\" + desc.port;
				GenericTestModel tm = this.AssociatedTestModel();
				tm.chassisConfig.CopyFileToChassis(i_path, desc.chassis, fullPath);
			}
		}

		/// <summary>
		/// Queues three directives for each port: load a CommandProxy protocol under the id
		/// &lt;layer prefix&gt;-CommandProxy, pass it a batch with a run-script element naming the
		/// file, then unload it. The directives for all ports go into one list, applied with a null
		/// context.
		/// </summary>
		private void sendDirectivesToRunScript(ArrayList i_ports, string i_fileName)
		{
			string id = string.Format("{0}-{1}", GetLayerPrefix(), "CommandProxy");
			ArrayList list = new ArrayList();
			foreach (PortDescription desc in i_ports)
			{
				IMExecutive.IMDirective x = new IMExecutive.IMDirective(desc, "ixim-load-protocol");
				x.addTagLn("protocol-id", id);
				x.addTagLn("protocol", "CommandProxy");
				list.Add(x.wrapRequestTag());
				x = null;
				x = new IMExecutive.IMDirective(desc, "ixim-pass");
				x.addTagLn("protocol-id", id);
				x.addLn("<batch>");
				x.addLn("<run-script>");
				x.addTagLn("script", i_fileName);
				x.addLn("</run-script>");
				x.addLn("</batch>");
				list.Add(x.wrapRequestTag());
				x = null;
				x = new IMExecutive.IMDirective(desc, "ixim-unload-protocol");
				x.addTagLn("protocol-id", id);
				list.Add(x.wrapRequestTag());
				x = null;
			}
			IMExecutive.ApplyIMDirectives(null, list);
		}
			
		/// <summary>
		/// Sums the counts that leaf layers report, without using the IP caches.
		/// </summary>
		override protected void GetIpCount_impl(out int o_ipCount) { 
			ArrayList leafList = new ArrayList();
			getLayers(stack, leafList, true);
			int count = 0;
			Hashtable context = this.getTempContext();

			foreach (StackElementPlugin sep in leafList) {
				count += sep.GetIpCount(context);
			}
			o_ipCount = count; 
		}

		/// <summary>
		/// Counts leaf-layer addresses matching the allocation mechanism and protocol, with kAll
		/// matching anything; when both are kAll, the cached map's size is used directly.
		/// </summary>
		override protected void GetIpCount_impl(PortGroupSkeleton.eIpAllocationMechanism i_allocationMechanism, PortGroupSkeleton.eProtocol i_protocol, out int o_ipCount)
		{
			Hashtable ipInfoMap = GetAllIpToIpInfoMapsFromLeafLayers(getTempContext());
			int count = 0;
			if (i_allocationMechanism == PortGroupSkeleton.eIpAllocationMechanism.kAll &&
				i_protocol == PortGroupSkeleton.eProtocol.kAll) 
			{
				count = ipInfoMap.Count;
			}
			else
			{
				IDictionaryEnumerator itor = ipInfoMap.GetEnumerator();
				while (itor.MoveNext())
				{
					IpInfo ipInfo = (IpInfo)(itor.Value);
					if (ipInfo.allocationMechanism == i_allocationMechanism ||
						i_allocationMechanism == PortGroupSkeleton.eIpAllocationMechanism.kAll)
					{
						if (ipInfo.protocol == i_protocol || 
							i_protocol == PortGroupSkeleton.eProtocol.kAll)
						{
							count++;
						}
					}
				}
			}
			o_ipCount = count;
		}
		
		/// <summary>
		/// Returns up to i_count address pairs matching the filters, with kAll matching anything.
		/// When both filters are kAll and i_count covers the map, the cached map itself is
		/// enumerated. Otherwise matches are copied until i_count is reached, so which addresses
		/// are kept depends on Hashtable enumeration order. A null peer IP is reported as an empty
		/// string.
		/// </summary>
		override protected void GetIps_impl(PortGroupSkeleton.eIpAllocationMechanism i_allocationMechanism, PortGroupSkeleton.eProtocol i_protocol, int i_count, out PortGroupSkeleton.IpPairInfoList o_pairInfoList)
		{
			o_pairInfoList = new PortGroupSkeleton.IpPairInfoList();

			Hashtable ipInfoMap = GetAllIpToIpInfoMapsFromLeafLayers(getTempContext());
			Hashtable ipInfoList = null;
			if (i_allocationMechanism == PortGroupSkeleton.eIpAllocationMechanism.kAll &&
				i_protocol == PortGroupSkeleton.eProtocol.kAll &&
				i_count >= ipInfoMap.Count)
			{
				ipInfoList = ipInfoMap;
			}
			else
			{
				ipInfoList = new Hashtable();
				IDictionaryEnumerator itor = ipInfoMap.GetEnumerator();
				while (itor.MoveNext())
				{
					IpInfo ipInfo = (IpInfo)(itor.Value);
					if (ipInfo.allocationMechanism == i_allocationMechanism ||
						i_allocationMechanism == PortGroupSkeleton.eIpAllocationMechanism.kAll)
					{
						if (ipInfo.protocol == i_protocol || 
							i_protocol == PortGroupSkeleton.eProtocol.kAll)
						{
							if (ipInfoList.Count < i_count)
							{
								ipInfoList[itor.Key] = ipInfo;
							}
						}
					}
				}
			}
			
			IDictionaryEnumerator it = ipInfoList.GetEnumerator();
			while (it.MoveNext())
			{
				string ip = (string)(it.Key);
				IpInfo ipInfo = (IpInfo)(it.Value);
				PortGroupSkeleton.IpPairInfo info = new PortGroupSkeleton.IpPairInfo();
				info.ip1 = ip;
				if (ipInfo.peerIp == null)
				{
					info.ip2 = string.Empty;
				}
				else
				{
					info.ip2 = ipInfo.peerIp;
				}
				info.pluginType = ipInfo.pluginType;
				o_pairInfoList.Add(info);
			}
		}

		/// <summary>
		/// Returns true as soon as any stack layer, leaf or not, requires links up; with no stack
		/// it returns false.
		/// </summary>
		public bool RequireLinksUp() {
			ArrayList rangeList = new ArrayList();
			getLayers(stack, rangeList, false/*not only leaf*/);
			foreach (StackElementPlugin plugin in rangeList) {
				if (plugin.RequireLinksUp()) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when any leaf layer reports dynamic IPs; the scan stops at the first one.
		/// </summary>
		override protected void HasDynamicIps_impl(out bool o_hasDynamicIps) {
			bool rv = false;
			
			ArrayList leafList = new ArrayList();
			getLayers(stack, leafList, true);
			foreach (StackElementPlugin sep in leafList) {
				if (sep.HasDynamicIps()) {
					rv = true;
					break;
				}
			}
			o_hasDynamicIps = rv;
		}

		/// <summary>
		/// Takes the second space-separated token of the version string and keeps its first two
		/// dot-separated parts; for example, "x 1.2.3" gives "1.2".
		/// </summary>
		private string getIxosSuffix(string ixosVersion)
		{
			char [] space = {' '};
			string [] tmp = ixosVersion.Split(space);
			char [] point = {'.'};
			string [] v = tmp[1].Split(point);
			return (v[0] + "." + v[1]);
		}

		/// <summary>
		/// Returns one version suffix per port, in port order, so ports on the same chassis repeat
		/// the same value.
		/// </summary>
		public ArrayList GetIxOSVersions()
		{
			ArrayList verList = new ArrayList();
			GenericTestModel tm = this.AssociatedTestModel();
			ArrayList pDescList = GetPortDescriptions();
			foreach (PortDescription pDesc in pDescList)
			{
				verList.Add(getIxosSuffix(tm.chassisConfig.GetIxOSVersion(pDesc.chassis)));
			}
			return verList;
		}
	
		// helper classes
		private class myGlobalPluginList : MAIStackElementPluginList {
			public myGlobalPluginList(valdelin.scs.Schema i_schema, ServerObjectBase i_parent) : base(i_schema, i_parent) { }
			/// <summary>
			/// Rejects an insert when any existing entry is not a GlobalPlugin or already has the
			/// type being added, so each type appears at most once. Types other than FilterPlugin
			/// must also pass the supported card and plugin check for this group. Only the existing
			/// entries are inspected, not the plugin being inserted.
			/// </summary>
			private void _check(string i_typeToBeAdded) {
				for (int i=0;i<this.Count;i++) {
					ServerObjectBase plugin = this[i];
					if (!(plugin is GlobalPlugin)) {
						throw new ServerException("Valdelin.GlobalPlugin.NotAGlobalPlugin", new object[] { plugin.ToString() });
					}
					GlobalPlugin globalPlugin = (GlobalPlugin)plugin;
					if (globalPlugin.pluginType == i_typeToBeAdded) {
						throw new ServerException("Valdelin.GlobalPlugin.MultiplePluginsNotAllowedForType", new object[] { i_typeToBeAdded });
					}
				}
                if (i_typeToBeAdded != "FilterPlugin") {
                    StackElementPlugin.CheckSupportedCardsAndPlugins(i_typeToBeAdded, (PortGroup)Container);
                }
			}
			public override void Insert(int index, ServerObjectBase p) {
				_check(((StackElementPlugin)p).pluginType);
				base.Insert(index, p);
			}

		}

		/// <summary>
		/// One client upload: NOT_STARTED on creation, BEGUN once its file is open, and COMPLETED
		/// after DodEndDownLoad closes it. fs and writer are set only while the session is BEGUN.
		/// </summary>
		private class ClientDodSession {
			public enum LoadState { NOT_STARTED = 0, BEGUN, COMPLETED};
			public string name;
			public string path;
			public LoadState state;
			public FileStream fs;
			public BinaryWriter writer;
			public int sessionId;
			public ClientDodSession(int i_sessionId) {
				this.sessionId = i_sessionId;
				this.name = "";
				this.path = "";
				this.state = LoadState.NOT_STARTED;
				this.fs = null;
				this.writer = null;
			}
		}

		private class DodPkgList : ArrayList {
			/// <summary>
			/// Linear search by session id; returns null when no session has that id.
			/// </summary>
			public ClientDodSession GetBySessionId(int i_sessionId) {
				foreach (ClientDodSession cds in this) {
					if (cds.sessionId == i_sessionId) {
						return (cds);
					}
				}
				return (null);
			}
		}

		//IP Mapping.
		private Hashtable m_ipsFromAllLayers = new Hashtable();
		/// <summary>
		/// Cached IP maps and their dirty flags, used by checkConfigChange and the
		/// GetAllIpToIpInfoMaps methods; m_lastRunSerialNumber is the serial number the caches were
		/// last checked against.
		/// </summary>
		private Hashtable m_ipsFromLeafLayers = new Hashtable();
		private bool m_dirtyIpsFromLeafLayers = true;
		private bool m_dirtyIpsFromAllLayers = true;
		private ulong m_lastRunSerialNumber = 0;

		/// <summary>
		/// Maps each gateway IP to its resolved MAC; an empty string means registered but not yet
		/// resolved.
		/// </summary>
		private Hashtable m_ipGatewayMacs = new Hashtable();

		/// <summary>
		/// Smart-skip records for configure and deconfigure, plus the number of main-phase
		/// configure calls that reached the stack.
		/// </summary>
		private lastConfigInfo _LastConfiguration = new lastConfigInfo();
		private int m_StackConfigurationsPerformed = 0;
		private lastConfigInfo _LastDeconfiguration = new lastConfigInfo();

		/// <summary>
		/// Uploaded client packages and the last session id handed out.
		/// </summary>
		private DodPkgList dodPkgList = new DodPkgList();
		private int dodSessionID = 0;

		private Hashtable chassisToDodMap = new Hashtable();

		/// <summary>
		/// Orders interface infos by address, ignoring case.
		/// </summary>
		private class InfoComparer : IComparer
		{
			int IComparer.Compare(object x, object y) 
			{
				PortGroupSkeleton.InterfaceInfo one = (PortGroupSkeleton.InterfaceInfo)x;
				PortGroupSkeleton.InterfaceInfo two = (PortGroupSkeleton.InterfaceInfo)y;
				return new CaseInsensitiveComparer().Compare(one.ipAddress, two.ipAddress);
			}
		}

		/// <summary>
		/// Orders port descriptions by chassis, then card, then port, then management IP; two
		/// descriptions compare equal only when all four match. The integer helper uses comparisons
		/// rather than subtraction, so it cannot overflow.
		/// </summary>
		private class PortComparer : IComparer
		{
			public int compare( int x, int y )
			{
				if( x < y )
				{
					return -1;
				}
				else if( x > y )
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}

			public int Compare(object x, object y) 
			{
				PortDescription one = (PortDescription)x;
				PortDescription two = (PortDescription)y;
				if (one.chassis != two.chassis) {
					return one.chassis.CompareTo(two.chassis);
				}
				if (one.card != two.card) {
					return compare(one.card, two.card);
				}
				if (one.port != two.port) {
					return compare(one.port, two.port);
				}
				if (one.managementIp != two.managementIp) {
					return one.managementIp.CompareTo(two.managementIp);
				}
				return 0;
			}
		}
	}

}
