/*
 * Drives a generic test model's lifecycle as a finite state machine. A Machine holds the current
 * MachineState and a list of errors, and it declares abstract Action_ requests. Each state class
 * handles only the Event_ calls that are valid for it: it calls SetState and then, in most cases,
 * one Action_ request on the machine it is passed. SetState stores the state and raises a system
 * event on the owning session, carrying the state's GetEventType value. Configuring runs from
 * Unconfigured through TakeOwnership, ResetStack, ConfigPhysical, DodPackagesLoadStack,
 * ConfigStack and PostConfigStack to Configured. The run phase goes through WaitLinkUp and,
 * optionally, DoGratArp to RunConfigured. Deconfigure unwinds through DeconfigStack,
 * DodPackagesUnloadStack and ReleaseOwnership back to Unconfigured.
 */
using System;
using System.Collections;

using valdelin.ct;

namespace valdelin.tscs.GenericTestModelState
{
    /*
     * The dynamic behavior of the GTM is based on a finite state machine.
     * The GTM_StateMachine keeps a collection of objects that
     * implement the various states supported. It can pass an event to the state
     * machine, and the currect state can either ignore this event - because the very nature
     * of the GTM means not every event is valid for every state - or trigger 
     * some actions and move to a new state.
     */
    public abstract class Machine
    {

        /// <summary>
        /// Trace channel shared by the machine and, through MachineState.Tr, by every state.
        /// HandleNothing writes to it only on its ignore path.
        /// </summary>
        internal static Trace Tr = new Trace("SM");

        /// <summary>
        /// Failure handlers pass their exception to Record_Error. ThrowCollectedErrors casts the
        /// first entry of this list to ServerException, so a different object at index 0 makes that
        /// cast throw.
        /// </summary>
        protected ArrayList m_errors = new ArrayList();
        /// <summary>
        /// Returns the field itself rather than a copy, so a caller that adds to or clears the list
        /// changes the machine's collected errors.
        /// </summary>
        public ArrayList Errors { get { return m_errors; } }

        /// <summary>
        /// Stays null until the first SetState, and becomes null again after Dispose, so
        /// CurrentState and Handler return null in both windows.
        /// </summary>
        private MachineState m_currentState = null; /* We start off undefined */
        /// <summary>
        /// InvokeFsmEvent casts this to GenericTestModel. Returning null suppresses the
        /// state-change event, while returning another Test subclass makes that cast throw.
        /// </summary>
        public abstract Test ControllingTest { get; }
        public abstract Hashtable TestContext { get; }
        /// <summary>
        /// Reads the same field as CurrentState: both names return the state that is meant to
        /// receive the next Event_ call.
        /// </summary>
        public MachineState Handler { get { return m_currentState; } }
        public MachineState CurrentState { get { return m_currentState; } }

        
        /// <summary>
        /// Called first by every Failed handler in this file, with the reported exception, before
        /// the machine moves to that handler's fallback state.
        /// </summary>
        public abstract void Record_Error(ServerException i_error);

        /// <summary>
        /// Issued where a transition needs no follow-up work. Some handlers call it before SetState
        /// and others after, so an implementation cannot rely on which state is current while it
        /// runs.
        /// </summary>
        public abstract void Action_None();

        /// <summary>
        /// Handlers normally call SetState before the request, so CurrentState already names the
        /// new state while the request runs. That state's matching Event_Completed or Event_Failed
        /// method then takes the outcome.
        /// </summary>
        public abstract void Action_RequestRebootPorts();
        public abstract void Action_RequestDodPackagesLoadStack();
        public abstract void Action_RequestDodPackagesUnloadStack();
        public abstract void Action_RequestTakeOwnership();
        public abstract void Action_RequestResetStack();
        public abstract void Action_RequestReleaseOwnership();
        public abstract void Action_RequestReset();
        public abstract void Action_RequestConfigPhysical();
        public abstract void Action_RequestConfigStack();
        public abstract void Action_RequestPostConfigStack();
        public abstract void Action_RequestDeconfigStack();
        public abstract void Action_RequestDoGratArp();
        public abstract void Action_RequestWaitLinkUp();

        /// <summary>
        /// Until a subclass calls SetState, CurrentState is null and no state-change event has been
        /// raised.
        /// </summary>
        public Machine()
        {
            m_errors = new ArrayList();
            m_currentState = null;
        }

        /// <summary>
        /// Clears only the state reference; any errors already collected remain in the list.
        /// </summary>
        public virtual void Dispose()
        {
            m_currentState = null;
        }

        /* 
         * After all the actions have been executed - and hopefully all the callbacks from them which trigger
         * state changes in the state machine - we want to pull up if there are any errors accumulated 
         * in the GTM.
         */
        public virtual void ThrowCollectedErrors()
        {
            // The method throws on every call, even with no errors collected, in which case this
            // placeholder becomes the message.
            string message = "-missing-error-information-";
            if (this.Errors.Count > 0)
            {
                // Only the first error's message supplies the text; the whole list is passed into
                // the thrown exception.
                message = ((ServerException)Errors[0]).Message;
            }
            ServerException serverException = new ServerException(this.Errors, "Valdelin.GenericTestModel.StateMachine.ExecutionError", message);
            // The exception is built from the full list before it is cleared, so the next run of
            // actions starts collecting from an empty list.
            Errors.Clear();
            throw serverException;
        }

        /// <summary>
        /// Publishes a state change to the session that owns the controlling test, if there is one.
        /// </summary>
        private void InvokeFsmEvent(MachineState i_newState)
        {
            // A null test skips the event, although SetState has already stored the new state.
            GenericTestModel test = (GenericTestModel)ControllingTest;
            if (test != null)
            {
                SessionSkeleton.EventData data = new SessionSkeleton.EventData();
                // The type comes from the state being entered. For example, entering
                // StateConfigured publishes kFsmEnteredStateConfigured, and entering
                // StateConfigPhysical publishes the generic kFsmEnteredStateOther.
                data.eventType = i_newState.GetEventType();
                // The test's parent must be a Session; any other parent type makes this cast
                // throw.
                Session session = (Session)test.GetParent();
                session.SystemEvent.Invoke( data );
            }
        }
        /***
         * This is the ONLY method that sets the state within the context of the Machine.
         */
        internal virtual void SetState(MachineState i_newState)
        {
            // The field is assigned before the event is raised, so SystemEvent listeners that read
            // CurrentState see the new state.
            m_currentState = i_newState;
            // Raised on every call, even when the new state is the current one, as with
            // Unconfigured's Deconfigure or WaitLinkUp's RunConfigure.
            InvokeFsmEvent(i_newState);
        }
    }


    /// <summary>
    /// Base of every state. It has one GetEventType method and one Event_ method per external
    /// event, and each Event_ method takes the machine it acts on, so a single state instance can
    /// serve any machine.
    /// </summary>
    public abstract class MachineState
    {

        /// <summary>
        /// Supplies the event type that SetState publishes when this state is entered.
        /// </summary>
        public abstract SessionSkeleton.eEventType GetEventType();

        /// <summary>
        /// Same Trace instance as Machine.Tr, so messages from the machine and from the states go
        /// to one channel.
        /// </summary>
        internal static Trace Tr = Machine.Tr;

        /* 
         * This is where we try to statically model all possible state transitions. From
         * each state, presuming the events are event generated by the middleware layer (i.e.,
         * they are called from an external context), all events are listed.  The final aim is
         * that no event will be unhandled within any state.
         */
        public abstract Boolean Event_Configure(Machine i_machine);
        /// <summary>
        /// Each Event_ method returns true when the state handled the event; in this file only
        /// HandleNothing's ignore path returns false.
        /// </summary>
        public abstract Boolean Event_RebootPorts(Machine i_machine);
        public abstract Boolean Event_CompletedRebootPorts(Machine i_machine);
        /// <summary>
        /// The Failed variants carry the error, and every overriding state in this file passes it
        /// to Record_Error.
        /// </summary>
        public abstract Boolean Event_FailedRebootPorts(Machine i_machine, ServerException e);

        public abstract Boolean Event_CompletedTakeOwnership(Machine i_machine);
        public abstract Boolean Event_FailedTakeOwnership(Machine i_machine, ServerException e);

        public abstract Boolean Event_CompletedResetStack(Machine i_machine);
        public abstract Boolean Event_FailedResetStack(Machine i_machine, ServerException e);

        public abstract Boolean Event_CompletedReset(Machine i_machine);
        public abstract Boolean Event_FailedReset(Machine i_machine, ServerException e);

        public abstract Boolean Event_CompletedDodPackagesLoadStack(Machine i_machine);
        public abstract Boolean Event_FailedDodPackagesLoadStack(Machine i_machine, ServerException e);

        public abstract Boolean Event_CompletedDodPackagesUnloadStack(Machine i_machine);
        public abstract Boolean Event_FailedDodPackagesUnloadStack(Machine i_machine, ServerException e);

        public abstract Boolean Event_CompletedConfigPhysical(Machine i_machine);
        public abstract Boolean Event_FailedConfigPhysical(Machine i_machine, ServerException e);

        public abstract Boolean Event_CompletedConfigStack(Machine i_machine);
        public abstract Boolean Event_FailedConfigStack(Machine i_machine, ServerException e);

        public abstract Boolean Event_CompletedPostConfigStack(Machine i_machine);
        public abstract Boolean Event_FailedPostConfigStack(Machine i_machine, ServerException e);

        public abstract Boolean Event_Deconfigure(Machine i_machine);
        public abstract Boolean Event_CompletedDeconfigStack(Machine i_machine);
        public abstract Boolean Event_FailedDeconfigStack(Machine i_machine, ServerException e);

        public abstract Boolean Event_CompletedReleaseOwnership(Machine i_machine);
        public abstract Boolean Event_FailedReleaseOwnership(Machine i_machine, ServerException e);

        /// <summary>
        /// RunConfigure starts the link-up phase from Configured, restarts it from WaitLinkUp and
        /// does nothing in RunConfigured.
        /// </summary>
        public abstract Boolean Event_RunConfigure(Machine i_machine);
        public abstract Boolean Event_CompletedGratArp(Machine i_machine);
        public abstract Boolean Event_FailedGratArp(Machine i_machine, ServerException e);
        public abstract Boolean Event_CompletedWaitLinkUp(Machine i_machine);
        public abstract Boolean Event_FailedWaitLinkUp(Machine i_machine, ServerException e);
    }

    /*
     * The class that contains all the state instances.
     */
    public abstract class GTMState : MachineState
    {
        /// <summary>
        /// Static singletons shared by every machine in the process, so any instance field on them,
        /// such as doGratArp, is shared too.
        /// </summary>
        public static State_Unconfigured StateUnconfigured = new State_Unconfigured();
        public static State_RebootPorts StateRebootPorts = new State_RebootPorts();
        public static State_TakeOwnership StateTakeOwnership = new State_TakeOwnership();
        public static State_Reset StateReset = new State_Reset();
        public static State_DodPackagesLoadStack StateDodPackagesLoadStack = new State_DodPackagesLoadStack();
        public static State_DodPackagesUnloadStack StateDodPackagesUnloadStack = new State_DodPackagesUnloadStack();
        public static State_Configured StateConfigured = new State_Configured();
        public static State_ConfigPhysical StateConfigPhysical = new State_ConfigPhysical();
        public static State_ConfigStack StateConfigStack = new State_ConfigStack();
        public static State_PostConfigStack StatePostConfigStack = new State_PostConfigStack();
        public static State_DeconfigStack StateDeconfigStack = new State_DeconfigStack();
        public static State_ReleaseOwnership StateReleaseOwnership = new State_ReleaseOwnership();
        public static State_ResetStack StateResetStack = new State_ResetStack();
        public static State_DoGratArp StateDoGratArp = new State_DoGratArp();
        public static State_WaitLinkUp StateWaitLinkUp = new State_WaitLinkUp();
        public static State_RunConfigured StateRunConfigured = new State_RunConfigured();
    }

    /// <summary>
    /// Default for every event: each override only calls notHandled, so a concrete state overrides
    /// just the events that are valid for it.
    /// </summary>
    public abstract class HandleNothing : GTMState
    {
        /// <summary>
        /// Private and assigned only here, so with this value notHandled throws on every call.
        /// </summary>
        private static Boolean unhandledStatesStrictlyForbidden = true;

        /// <summary>
        /// No SetState happens on either branch, so an unhandled event leaves the current state
        /// unchanged. The else branch's false return is what a caller would see for an ignored
        /// event.
        /// </summary>
        protected virtual Boolean notHandled()
        {
            if (unhandledStatesStrictlyForbidden)
            {
                throw new ServerException(@"Valdelin.GenericTestModel.StateMachine.EventNotHandledForState", ToString(), ServerException.ThisMethodName(1));
            }
            else
            {
                Tr.Msg(@"State {0}:Event {0} ignored", ToString(), ServerException.ThisMethodName(1));
                return false;
            }
        }

        /// <summary>
        /// For example, Event_Configure sent to StateRunConfigured, which does not override it,
        /// lands here and throws.
        /// </summary>
        public override Boolean Event_Configure(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_RebootPorts(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedRebootPorts(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedRebootPorts(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedTakeOwnership(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedTakeOwnership(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedResetStack(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedResetStack(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedReset(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedReset(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedDodPackagesLoadStack(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedDodPackagesLoadStack(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedDodPackagesUnloadStack(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedDodPackagesUnloadStack(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedConfigPhysical(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedConfigPhysical(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedConfigStack(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedConfigStack(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedPostConfigStack(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedPostConfigStack(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
        public override Boolean Event_Deconfigure(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedDeconfigStack(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedDeconfigStack(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedReleaseOwnership(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedReleaseOwnership(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
        public override Boolean Event_RunConfigure(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedGratArp(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedGratArp(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
        public override Boolean Event_CompletedWaitLinkUp(Machine i_machine)
        {
            return notHandled();
        }
        public override Boolean Event_FailedWaitLinkUp(Machine i_machine, ServerException e)
        {
            return notHandled();
        }
    }

    /// <summary>
    /// Target of most failures in the configure path, of a finished teardown, and of a finished or
    /// failed port reboot.
    /// </summary>
    public class State_Unconfigured : HandleNothing
    {
        /* This is the initial and final state of the GTM, all too often a consequence of mistakes 
         * that threatened to render the stack or user into an unusable state. */

        public override SessionSkeleton.eEventType GetEventType()
        {
            SessionSkeleton.eEventType type = SessionSkeleton.eEventType.kFsmEnteredStateUnconfigured;
            return type;
        }

        /// <summary>
        /// Deconfigure re-enters this same state, so the Unconfigured event is raised again and
        /// nothing else is requested.
        /// </summary>
        public override Boolean Event_Deconfigure(Machine i_machine)
        {
            i_machine.SetState(StateUnconfigured);
            i_machine.Action_None();
            return true;
        }
        /// <summary>
        /// Starts the configure chain; each later step follows from the completion event of the
        /// action requested before it.
        /// </summary>
        public override Boolean Event_Configure(Machine i_machine)
        {
            i_machine.SetState(GTMState.StateTakeOwnership);
            i_machine.Action_RequestTakeOwnership();
            return true;
        }

        /// <summary>
        /// A port reboot is a side trip that returns to Unconfigured on completion or failure,
        /// without taking ownership.
        /// </summary>
        public override Boolean Event_RebootPorts(Machine i_machine)
        {
            i_machine.SetState(GTMState.StateRebootPorts);
            i_machine.Action_RequestRebootPorts();
            return true;
        }
    }

    public class State_RebootPorts : HandleNothing
    {
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredStateRebootPorts;
        }

        public override Boolean Event_CompletedRebootPorts(Machine i_machine)
        {
            i_machine.SetState(GTMState.StateUnconfigured);
            i_machine.Action_None();
            return true;
        }
        /// <summary>
        /// On failure the error is recorded, but unlike the completion path no Action_None is
        /// issued.
        /// </summary>
        public override Boolean Event_FailedRebootPorts(Machine i_machine, ServerException i_error)
        {
            i_machine.Record_Error(i_error);
            i_machine.SetState(GTMState.StateUnconfigured);
            return true;
        }
    }

    public class State_TakeOwnership : HandleNothing
    {
        /* We assume that every transition to the TakeOwnership State cannot tolerate a error, which 
         * leads us back to the unconfigured state */
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredStateTakeOwnership;
        }

        /// <summary>
        /// Once ownership is taken, the stack is reset before any physical configuration.
        /// </summary>
        public override Boolean Event_CompletedTakeOwnership(Machine i_machine)
        {
            i_machine.SetState(GTMState.StateResetStack);
            i_machine.Action_RequestResetStack();
            return true;
        }
        /// <summary>
        /// Failure handlers in the configure path return to Unconfigured and request no further
        /// action; no release or deconfigure step runs on this path.
        /// </summary>
        public override Boolean Event_FailedTakeOwnership(Machine i_machine, ServerException i_error)
        {
            i_machine.Record_Error(i_error);
            i_machine.SetState(GTMState.StateUnconfigured);
            return true;
        }
    }

    public class State_ResetStack : HandleNothing
    {
        /* Reset stack can tolerate no errors while transitioning to this state. */
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredStateResetStack;
        }

        public override Boolean Event_CompletedResetStack(Machine i_machine)
        {
            // A successful stack reset leads to physical configuration, not straight to stack
            // configuration.
            i_machine.SetState(GTMState.StateConfigPhysical);
            i_machine.Action_RequestConfigPhysical();
            return true;
        }
        public override Boolean Event_FailedResetStack(Machine i_machine, ServerException i_error)
        {
            i_machine.Record_Error(i_error);
            i_machine.SetState(GTMState.StateUnconfigured);
            return true;
        }
    }

    public class State_Reset : HandleNothing
    {
        /* Reset can tolerate no errors while transitioning to this state. */
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredStateReset;
        }

        public override Boolean Event_CompletedReset(Machine i_machine)
        {
            /* This makes it look as though no reset is required. */
            i_machine.SetState(GTMState.StateConfigStack);
            // Completing Reset joins the chain at ConfigStack, skipping ConfigPhysical and the
            // package load.
            i_machine.Action_RequestConfigStack();
            return true;
        }

        public override Boolean Event_FailedReset(Machine i_machine, ServerException i_error)
        {
            i_machine.Record_Error(i_error);
            i_machine.SetState(GTMState.StateUnconfigured);
            return true;
        }
    }

    public class State_ConfigStack : HandleNothing
    {
        /* Config Stack can tolerate no errors while transitioning to this state. */
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredStateConfigStack;
        }

        public override Boolean Event_CompletedConfigStack(Machine i_machine)
        {
            // Completed stack configuration passes through the post-config step before reaching
            // Configured.
            i_machine.SetState(GTMState.StatePostConfigStack);
            i_machine.Action_RequestPostConfigStack();
            return true;
        }
        public override Boolean Event_FailedConfigStack(Machine i_machine, ServerException i_error)
        {
            i_machine.Record_Error(i_error);
            i_machine.SetState(GTMState.StateUnconfigured);
            return true;
        }
    }

    /// <summary>
    /// Reports the generic kFsmEnteredStateOther rather than a type of its own.
    /// </summary>
    public class State_ConfigPhysical : HandleNothing
    {
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredStateOther;
        }

        public override Boolean Event_CompletedConfigPhysical(Machine i_machine)
        {
            // Packages are loaded between physical configuration and stack configuration.
            i_machine.SetState(GTMState.StateDodPackagesLoadStack);
            i_machine.Action_RequestDodPackagesLoadStack();
            return true;
        }
        public override Boolean Event_FailedConfigPhysical(Machine i_machine, ServerException i_error)
        {
            i_machine.Record_Error(i_error);
            i_machine.SetState(GTMState.StateUnconfigured);
            return true;
        }
    }

    public class State_PostConfigStack : HandleNothing
    {
        /* PostConfig Stack can tolerate no errors while transitioning to this state. */
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredStatePostConfigStack;
        }

        public override Boolean Event_CompletedPostConfigStack(Machine i_machine)
        {
            // Action_None is issued before SetState, so it runs while CurrentState is still
            // PostConfigStack, and the Configured event is raised last.
            i_machine.Action_None();
            i_machine.SetState(GTMState.StateConfigured);
            return true;
        }

        public override Boolean Event_FailedPostConfigStack(Machine i_machine, ServerException i_error)
        {
            i_machine.Record_Error(i_error);
            i_machine.SetState(GTMState.StateUnconfigured);
            return true;
        }
    }

    public class State_DodPackagesLoadStack : HandleNothing
    {
        /* DodPackages Load Stack can tolerate no errors while transitioning to this state. */
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredStateDodPackagesLoadStack;
        }

        public override Boolean Event_CompletedDodPackagesLoadStack(Machine i_machine)
        {
            // The load completes into the same ConfigStack step that a completed Reset leads to.
            i_machine.SetState(GTMState.StateConfigStack);
            i_machine.Action_RequestConfigStack();
            return true;
        }

        public override Boolean Event_FailedDodPackagesLoadStack(Machine i_machine, ServerException i_error)
        {
            i_machine.Record_Error(i_error);
            i_machine.SetState(GTMState.StateUnconfigured);
            return true;
        }
    }

    public class State_DodPackagesUnloadStack : HandleNothing
    {
        /* DodPackages Unload Stack can tolerate no errors while transitioning to this state. */
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredStateDodPackagesUnloadStack;
        }

        public override Boolean Event_CompletedDodPackagesUnloadStack(Machine i_machine)
        {
            i_machine.SetState(GTMState.StateReleaseOwnership);
            i_machine.Action_RequestReleaseOwnership();
            return true;
        }

        public override Boolean Event_FailedDodPackagesUnloadStack(Machine i_machine, ServerException i_error)
        {
            // A failed unload is recorded, but teardown continues to release ownership, so the
            // machine still ends in Unconfigured once the release completes or fails.
            i_machine.Record_Error(i_error);
            i_machine.SetState(GTMState.StateReleaseOwnership);
            i_machine.Action_RequestReleaseOwnership();
            return true;
        }
    }

    /// <summary>
    /// Accepts Deconfigure and RunConfigure, and treats a repeated Configure as a no-op that
    /// returns true.
    /// </summary>
    public class State_Configured : HandleNothing
    {
        /*  This is the final steady state for the GTM.  Most Event_() requests are expected here.  */
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredStateConfigured;
        }

        public override Boolean Event_Deconfigure(Machine i_machine)
        {
            i_machine.SetState(GTMState.StateDeconfigStack);
            i_machine.Action_RequestDeconfigStack();
            return true;
        }
        /// <summary>
        /// Configure here neither changes the state nor raises an event.
        /// </summary>
        public override Boolean Event_Configure(Machine i_machine)
        {
            return true;
        }

        /// <summary>
        /// Enters the run phase; the link-up wait is requested only after the state is set.
        /// </summary>
        public override Boolean Event_RunConfigure(Machine i_machine)
        {
            i_machine.SetState(GTMState.StateWaitLinkUp);
            i_machine.Action_RequestWaitLinkUp();
            return true;
        }
    }

    public class State_WaitLinkUp : HandleNothing
    {
        /// <summary>
        /// Public field on a shared static instance, so changing it on GTMState.StateWaitLinkUp
        /// changes the run path for every machine. With true, completion goes through DoGratArp;
        /// with false, it goes straight to RunConfigured.
        /// </summary>
        public bool doGratArp = true;
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredRunStateWaitLinkUp;
        }

        public override Boolean Event_CompletedWaitLinkUp(Machine i_machine)
        {
            if (doGratArp)
            {
                i_machine.SetState(GTMState.StateDoGratArp);
                i_machine.Action_RequestDoGratArp();
            }
            else
            {
                // Action_None comes before SetState here, as in the failure handler.
                i_machine.Action_None();
                i_machine.SetState(GTMState.StateRunConfigured);
            }
            return true;
        }
        public override Boolean Event_FailedWaitLinkUp(Machine i_machine, ServerException i_error)
        {
            // Run-phase failures fall back to Configured, not Unconfigured, so the stack stays
            // configured and a later RunConfigure can retry.
            i_machine.Record_Error(i_error);
            i_machine.Action_None();
            i_machine.SetState(GTMState.StateConfigured);
            return true;
        }
        /// <summary>
        /// Teardown can start while the wait is pending. A completion that arrives afterwards
        /// reaches DeconfigStack, which does not override it, so it throws.
        /// </summary>
        public override Boolean Event_Deconfigure(Machine i_machine)
        {
            i_machine.SetState(GTMState.StateDeconfigStack);
            i_machine.Action_RequestDeconfigStack();
            return true;
        }
        public override Boolean Event_Configure(Machine i_machine)
        {
            return true;
        }

        /// <summary>
        /// Re-entering WaitLinkUp raises its event again and issues a fresh wait request.
        /// </summary>
        public override Boolean Event_RunConfigure(Machine i_machine)
        {
            i_machine.SetState(GTMState.StateWaitLinkUp);
            i_machine.Action_RequestWaitLinkUp();
            return true;
        }

    }

    public class State_DoGratArp : HandleNothing
    {
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredRunStateGratArp;
        }

        /// <summary>
        /// Completion of the GratArp request ends the run phase in RunConfigured.
        /// </summary>
        public override Boolean Event_CompletedGratArp(Machine i_machine)
        {
            i_machine.SetState(GTMState.StateRunConfigured);
            i_machine.Action_None();
            return true;
        }

        public override Boolean Event_FailedGratArp(Machine i_machine, ServerException i_error)
        {
            // Failure records the error and falls back to Configured, in the same way as a failed
            // link-up wait.
            i_machine.Record_Error(i_error);
            i_machine.Action_None();
            i_machine.SetState(GTMState.StateConfigured);
            return true;
        }
    }

    /// <summary>
    /// Accepts only Deconfigure and RunConfigure; a Configure sent here falls to HandleNothing and
    /// throws, unlike in Configured.
    /// </summary>
    public class State_RunConfigured : HandleNothing
    {

        /*  This is the final steady state for the GTM.  Most Event_() requests are expected here.  */
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredRunStateConfigured;
        }

        public override Boolean Event_Deconfigure(Machine i_machine)
        {
            i_machine.SetState(GTMState.StateDeconfigStack);
            i_machine.Action_RequestDeconfigStack();
            return true;
        }
        /// <summary>
        /// RunConfigure is a no-op here: no new wait or GratArp request is issued, and no event is
        /// raised.
        /// </summary>
        public override Boolean Event_RunConfigure(Machine i_machine)
        {
            return true;
        }
    }

    /// <summary>
    /// Either outcome continues the teardown; only the next step differs.
    /// </summary>
    public class State_DeconfigStack : HandleNothing
    {
        /* Deconfig Stack can tolerate no errors while transitioning to this state. */
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredStateDeconfigStack;
        }

        /// <summary>
        /// On failure the package unload is skipped and ownership release is requested directly.
        /// </summary>
        public override Boolean Event_FailedDeconfigStack(Machine i_machine, ServerException i_error)
        {
            i_machine.Record_Error(i_error);
            i_machine.SetState(GTMState.StateReleaseOwnership);
            i_machine.Action_RequestReleaseOwnership();
            return true;
        }

        public override Boolean Event_CompletedDeconfigStack(Machine i_machine)
        {
            // On success, packages are unloaded before ownership is released.
            i_machine.SetState(GTMState.StateDodPackagesUnloadStack);
            i_machine.Action_RequestDodPackagesUnloadStack();
            return true;
        }
    }

    public class State_ReleaseOwnership : HandleNothing
    {
        /*  Release Ownership can tolerate no errors while transitioning to this state. */
        public override SessionSkeleton.eEventType GetEventType()
        {
            return SessionSkeleton.eEventType.kFsmEnteredStateReleaseOwnership;
        }

        public override Boolean Event_FailedReleaseOwnership(Machine i_machine, ServerException i_error)
        {
            // Both outcomes end in Unconfigured; a failure also adds its error for
            // ThrowCollectedErrors.
            i_machine.Record_Error(i_error);
            i_machine.SetState(GTMState.StateUnconfigured);
            return true;
        }

        public override Boolean Event_CompletedReleaseOwnership(Machine i_machine)
        {
            // Action_None comes before SetState, so raising the Unconfigured event is the last
            // thing this handler does.
            i_machine.Action_None();
            i_machine.SetState(GTMState.StateUnconfigured);
            return true;
        }
    }
}
