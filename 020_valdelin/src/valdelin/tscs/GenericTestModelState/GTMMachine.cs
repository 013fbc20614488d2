/*
 * Binds a state machine to one GenericTestModel and carries out the test's actions on its behalf.
 * Events arrive by name and are sent through reflection to an "Event_" method on the current state
 * object, with the test locked for the whole dispatch. Each Action_ method wraps its work in entry
 * and leave tracing. Most actions report their outcome to Handler as a Completed or Failed event
 * instead of throwing. Port ownership steps follow the test's take-ownership behavior: smart,
 * always or never.
 */
using System;
using System.Collections;
using valdelin.ct;
using valdelin.IChassisConfigPackage;

namespace valdelin.tscs.GenericTestModelState
{
	//--------------------------------------------------------------------------------------------------
	//
	public class GTMMachine : Machine
	{
        /// <summary>
        /// Trace output is only produced when Trace.TraceLevel is at or below this value.
        /// </summary>
        private     const int _kActionTraceLevel    = 100;
        /// <summary>
        /// The level at which the trace messages from _tr and SetState are written.
        /// </summary>
        private     const int _kStateTraceLevel     = 100;
        //
		//----------------------------------------------------------------
		//
		private GenericTestModel m_controllingTest;
		/// <summary>
		/// Exposes the model under the base Test type, so the action methods cast it back to
		/// GenericTestModel before use.
		/// </summary>
		public override Test ControllingTest { get { return m_controllingTest; } }
		/// <summary>
		/// Reads the context from the attached model, so it only works until Dispose clears
		/// m_controllingTest.
		/// </summary>
		public override Hashtable TestContext { get { return m_controllingTest.TestContext; } }

		//----------------------------------------------------------------
		//
		public GTMMachine(GenericTestModel i_testModel, MachineState i_initialState)
		{
			// The state is set before the model is stored; that is fine because the SetState
			// override only reads CurrentState and the new state's name. A null initial state
			// throws when its name is read in SetState.
			SetState(i_initialState);
			m_controllingTest = i_testModel;
		}
		//----------------------------------------------------------------
		//
		public override void Dispose()
		{
			// The reference to the model is dropped before the base class disposes.
			m_controllingTest = null;
			base.Dispose();
		}
		//----------------------------------------------------------------
		//
		public virtual void SendEventByName(string i_eventName)
		{
			// An event name such as "Start" is looked up as the method "Event_Start" on the
			// current state.
			string methodName = "Event_" + i_eventName;
			ServerException ex;
			Type type;
			Type[] paramTypes;
			System.Reflection.MethodInfo method;
			bool ret;
			object[] paramObjects;
			object retobj;
			// Holds a lock on the test for the whole dispatch; the finally block releases it even
			// when the handler throws.
			Lock l=new Lock(m_controllingTest);
			try {

				// With no current state there is nothing to dispatch to, so the error names the
				// state "STATE-UNDEFINED".
				if (CurrentState == null) {
					object[] list = {"STATE-UNDEFINED", methodName};
					ex = new ServerException("Valdelin.GenericTestModel.StateMachine.EventNotHandledForState", list);
					throw ex;
				}
				type = CurrentState.GetType();
				// A handler is only found if it is public and takes exactly one Machine parameter.
				paramTypes = new Type[] {typeof(Machine)};

				method = null;
				try  {
					// If several overloads match, the lookup throws AmbiguousMatchException, which
					// reaches the caller.
					method = type.GetMethod(methodName, paramTypes);
				} catch (System.Reflection.AmbiguousMatchException ex1) {
					throw ex1;
				} catch (Exception ex2) {
					throw ex2;
				}
				ret = false;
				if (method != null) {	// found the method we want
					paramObjects = new object[] {this};		// parameters to be passed to the method.
					try {
						// The handler receives this machine. Its bool result means handled (true)
						// or refused (false).
						retobj = method.Invoke(CurrentState, paramObjects);
						ret = (bool) retobj;
					} catch (System.Reflection.TargetInvocationException ex1) {
						// Reflection wraps a handler's exception in TargetInvocationException, so
						// it is unwrapped here and the caller sees the original exception.
						throw ex1.InnerException;
					} catch (Exception ex2) {
						// Other failures go through RethrowSystemException. This includes the
						// InvalidCastException raised when a handler does not return a bool.
						ServerException.RethrowSystemException(ex2);
					}
				}
				// A missing handler is reported as UndefinedEvent with only the state's name. A
				// handler that returns false is reported as EventNotHandledForState with both the
				// state and the event name.
				if (method == null) {
					string [] list = {CurrentState.ToString()};
					throw new ServerException("Valdelin.GenericTestModel.StateMachine.UndefinedEvent", list);
				} else if (!ret) {
					object [] list = {CurrentState.ToString(), i_eventName};
					throw new ServerException("Valdelin.GenericTestModel.StateMachine.EventNotHandledForState", list);
				}

			} finally {
				if (l != null) { l.Dispose(); l =null; }
			}
			return;
		}
		private void _enter() {_tr("Entering", 1);}
		private void _leave() {_tr("Leaving", 1);}
		/// <summary>
		/// _enter and _leave pass 1, so ThisMethodName receives 2; this counts the extra wrapper
		/// frame between _tr and the action method being traced.
		/// </summary>
		private void _tr(String i_tag, int i_skipFrames) {
			if(Trace.TraceLevel <= _kActionTraceLevel) {
				Machine.Tr.Msg(_kStateTraceLevel, "{0} {1}", i_tag, ServerException.ThisMethodName(1+i_skipFrames));
			} // end if TraceLevel
		} // end _tr
		/// <summary>
		/// Each action's outer catch sends unexpected exceptions through here.
		/// </summary>
		private void _throw(Exception ex) {
			ServerException.RethrowSystemException(ex);
		}
		internal override void SetState(MachineState i_newState) {
			// When there is no previous state, an empty name is logged as the old state.
			string oldStateName = CurrentState == null ? "" : CurrentState.ToString();
			string newStateName = i_newState.ToString();
			// Both names are trimmed with Stringx.SplitIndex on "." before logging, and then the
			// base class makes the actual change.
			oldStateName = Stringx.SplitIndex(".", oldStateName, -1);
			newStateName = Stringx.SplitIndex(".", newStateName, -1);
			Tr.Msg(_kStateTraceLevel, "SetState {0} --> {1}", oldStateName, newStateName);
			base.SetState(i_newState);
		}
		//********************************
		private static bool _FORCELOGIN = false;

        /// <summary>
        /// This name is compared with each port's owner in _ports_not_owned.
        /// </summary>
        private string _ix_user_name_for_session() {
            GenericTestModel gTest = (GenericTestModel) ControllingTest;
            return gTest.sessionContext.UserNameForSession();
        }
		/// <summary>
		/// The error is added to Errors and also logged at trace level 0.
		/// </summary>
		public override void Record_Error(ServerException i_error) {
			try {
				_enter();
				Errors.Add(i_error);
				Machine.Tr.Msg(0, "{0}", i_error.ToString());
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }


		//============================================================================================
		public override void Action_None() {
			// A traced no-op. An exception here could only come from the tracing itself.
			try {
				_enter();
				// do nothing
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//============================================================================================
		public override void Action_RequestTakeOwnership() {
			// Failures while taking ownership are wrapped and reported to Handler as
			// Event_FailedTakeOwnership rather than thrown. Only exceptions from the Handler calls
			// reach _throw.
			try {
				_enter();
				ServerException error = null;
				try {
					GenericTestModel gTest = (GenericTestModel) ControllingTest;
					_ports_take_ownership(gTest);
				} catch(Exception ex) {
					error = ServerException.WrapSystemException(ex);
				}
				if(error == null) {
					Handler.Event_CompletedTakeOwnership(this);
				} else {
					Handler.Event_FailedTakeOwnership(this, error);
				}
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//============================================================================================
		public override void Action_RequestReleaseOwnership() {
			// Works the same way as taking ownership. Whether anything is actually released
			// depends on the behavior checks in _ports_release_ownership.
			try {
				_enter();
				ServerException error = null;
				try {
					GenericTestModel gTest = (GenericTestModel) ControllingTest;
					_ports_release_ownership(gTest);
				} catch(Exception ex) {
					error = ServerException.WrapSystemException(ex);
				}
				if(error == null) {
					Handler.Event_CompletedReleaseOwnership(this);
				} else {
					Handler.Event_FailedReleaseOwnership(this, error);
				}
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//============================================================================================
		public override void Action_RequestResetStack() {
			// No Completed or Failed event is raised here. Any exception from RequestResetStack
			// reaches the caller.
			try {
				_enter();
				GenericTestModel gTest = (GenericTestModel) ControllingTest;
				gTest.RequestResetStack();
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//============================================================================================
		public override void Action_RequestRebootPorts(){
			// Ownership is taken before the hardware is reset. If taking ownership throws, the
			// reset is skipped and only one Failed event is sent.
			try {
				_enter();
				ServerException error = null;
				try {
					GenericTestModel gTest = (GenericTestModel) ControllingTest;
					_ports_take_ownership(gTest);
					_ports_reset_hardware(gTest);
				} catch (Exception ex) {
					error = ServerException.WrapSystemException(ex);
				}
				if(error == null) {
					Handler.Event_CompletedRebootPorts(this);
				} else {
					Handler.Event_FailedRebootPorts(this, error);
				}
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//============================================================================================
		public override void Action_RequestReset() {
			// Only traces entry and leave; no work is done.
			try {
				_enter();
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//============================================================================================
		public override void Action_RequestConfigPhysical() {
			// No outcome event is raised here. Exceptions from the model reach the caller.
			try {
				_enter();
				GenericTestModel gTest = (GenericTestModel) ControllingTest;
				gTest.RequestConfigPhysical();

			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//============================================================================================
		public override void Action_RequestConfigStack() {
			try {
				_enter();
				GenericTestModel gTest = (GenericTestModel) ControllingTest;
				gTest.RequestConfigStack();
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//============================================================================================
		public override void Action_RequestPostConfigStack() {
			try {
				_enter();
				GenericTestModel gTest = (GenericTestModel) ControllingTest;
				gTest.RequestPostConfigStack();

			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//============================================================================================
		public override void Action_RequestDodPackagesLoadStack() {
			try {
				_enter();
				GenericTestModel gTest = (GenericTestModel) ControllingTest;
				// Passes null as the argument to the model.
				gTest.RequestDodPackagesLoadStack(null);
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//============================================================================================
		public override void Action_RequestDodPackagesUnloadStack() {
			try {
				_enter();
				GenericTestModel gTest = (GenericTestModel) ControllingTest;
				gTest.RequestDodPackagesUnloadStack(null);
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//============================================================================================
		public override void Action_RequestDeconfigStack() {
			try {
				_enter();
				GenericTestModel gTest = (GenericTestModel) ControllingTest;
				// On failure the return skips Event_CompletedDeconfigStack, but the finally block
				// still traces the leave.
				try {
					gTest.TestDeconfigure(null);
				} catch(Exception ex) {
					Handler.Event_FailedDeconfigStack(this, ServerException.WrapSystemException(ex));
					return;
				}
				Handler.Event_CompletedDeconfigStack(this);
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//============================================================================================
		public override void Action_RequestDoGratArp() {
			try {
				_enter();
				GenericTestModel gTest = (GenericTestModel) ControllingTest;
					// Same pattern as deconfig: a failure raises only the Failed event, and
					// success raises only the Completed event.
					try {
						gTest.RequestDoGratArp();
					} catch(Exception ex) {
						Handler.Event_FailedGratArp(this, ServerException.WrapSystemException(ex));
						return;
					}
				Handler.Event_CompletedGratArp(this);
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
		//=============================================================================================
        public override void Action_RequestWaitLinkUp() {
            bool done = false;
			try {
				_enter();
				GenericTestModel gTest = (GenericTestModel) ControllingTest;
				try {
					done = gTest.RequestWaitLinkUp();
				} catch(Exception ex) {
					Handler.Event_FailedWaitLinkUp(this, ServerException.WrapSystemException(ex));
					return;
				}
				// A false result is not sent to Event_FailedWaitLinkUp. The TimeoutExpired
				// exception is caught by the outer handler and thrown to the caller through
				// _throw.
				if(done) {
					Handler.Event_CompletedWaitLinkUp(this);
				} else {
                    throw new ServerException("Valdelin.GenericTestModel.TimeoutExpired");
				}
			} catch(Exception ex) {_throw(ex);} finally {_leave();}
        }
        //--------------------------------
        private System.Collections.ArrayList
                           _ports_not_owned(GenericTestModel gTest) 
        {
            string                 userName = _ix_user_name_for_session();
            System.Collections.ArrayList        notOwnedList = new System.Collections.ArrayList();
			// Each chassis topology is fetched once and cached here by chassis, so several ports
			// on one chassis share a single GetChassisTopology call.
			System.Collections.Hashtable chassisAlreadyAdded = new System.Collections.Hashtable();
			
			chChassis ccc;
            foreach (PortDescription pDesc in gTest.GetPortDescriptions()) {
				if (chassisAlreadyAdded.Contains(pDesc.chassis))
					ccc = (chChassis)chassisAlreadyAdded[pDesc.chassis];
				else {
					chChassis chasTopology;
                	gTest.chassisConfig.GetChassisTopology(pDesc.chassis, out chasTopology);
					ccc = chasTopology;
					chassisAlreadyAdded.Add(pDesc.chassis, ccc);
				}
				// Card and port numbers are 1-based. For example, card 2 port 3 reads
				// chcardVector[1].chportVector[2], and a 0 number would be out of range. A port
				// counts as not owned when its owner differs from the session user's name.
				if(ccc.chcardVector[pDesc.card-1].chportVector[pDesc.port-1].owner != userName)
                    notOwnedList.Add(pDesc);
            }
            return notOwnedList;
        }
		//--------------------------------
		private string _plist_str(System.Collections.ArrayList i_pDescList){
			string s ="";
			int n = 0;
			foreach (PortDescription pDesc in i_pDescList){
				// Joins ids with commas and no spaces, so ids 1, 2 and 3 give "1,2,3"; an empty
				// list gives "".
				s += (n == 0 ? "" : ",") + pDesc.uniquePortId;
				n++;
			}
			return s;
		}
		//--------------------------------
		private void _ports_take_ownership(GenericTestModel gTest) {
			// Smart behavior requests ownership only for ports the session user does not already
			// own, and skips the call entirely when that list is empty. Always requests every
			// port. Never only logs. If none of the three behaviors matches, nothing happens.
			if(gTest.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionTakeOwnership,
									   GenericTestModelSkeleton.eActionBehavior.kActionBehaviorSmart)){
				gTest.chassisConfig.initializeConfig();
				gTest.CheckPortGroupForPorts();
				//
                ArrayList portList = gTest.GetPortDescriptions();
                ArrayList notOwnedList = _ports_not_owned(gTest);
                // The logged message reports SKIP or EXECUTE based on the same Count test used
                // here.
                if(notOwnedList.Count > 0){
                    gTest.chassisConfig.takeOwnership(notOwnedList, _FORCELOGIN);
                }
				//
                gTest.Session.UT_ActionBehaviorMessage(
                          "SC:kActionTakeOwnerShip:portList<{0}>portListNotOwned<{1}>:{2}",
                          _plist_str(portList),
                          _plist_str(notOwnedList),
                          (notOwnedList.Count == 0 ? "SKIP" : "EXECUTE"));
			} else if(gTest.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionTakeOwnership,
									          GenericTestModelSkeleton.eActionBehavior.kActionBehaviorAlways)){
				gTest.chassisConfig.initializeConfig();
				gTest.CheckPortGroupForPorts();
				//
                ArrayList portList = gTest.GetPortDescriptions();
                gTest.chassisConfig.takeOwnership(portList, _FORCELOGIN);
				//
                gTest.Session.UT_ActionBehaviorMessage(
                          "SC:kActionTakeOwnerShip:portList<{0}>:{1}",
                          _plist_str(portList),
                          "EXECUTE");
			} else if(gTest.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionTakeOwnership,
									          GenericTestModelSkeleton.eActionBehavior.kActionBehaviorNever)){
				gTest.Session.UT_ActionBehaviorMessage(
                          "SC:kActionTakeOwnerShip:{0}:{1}",
                          "NEVER",
                          "SKIP");
			}
		}
		private void _ports_release_ownership(GenericTestModel gTest) {
			// Under the smart behavior ownership is kept after the run, and under never it was
			// not taken, so release does nothing. Any other behavior clears ownership of every
			// port and uninitializes the config.
			if(gTest.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionTakeOwnership,
									   GenericTestModelSkeleton.eActionBehavior.kActionBehaviorSmart)
			   || gTest.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionTakeOwnership,
									   GenericTestModelSkeleton.eActionBehavior.kActionBehaviorNever)){
				return;
			}
			gTest.chassisConfig.clearOwnership(gTest.GetPortDescriptions(), _FORCELOGIN);
			gTest.chassisConfig.uninitializeConfig();
		}
		//-----------------------
		private void _ports_reset_hardware(GenericTestModel gTest) {
			// Port CPUs are reset first. Then each port group is told its ports have been
			// rebooted. Ownership is not checked here; Action_RequestRebootPorts takes it just
			// before calling this.
			gTest.chassisConfig.resetPortCpu(gTest.GetPortDescriptions());
			int n = gTest.portGroupList.Count;
			for(int i=0; i < n; i++){
				PortGroup pg = gTest.portGroupList[i];
				pg.PortsHaveBeenRebooted();
			}
		}
	} // end class
} // end namespace
