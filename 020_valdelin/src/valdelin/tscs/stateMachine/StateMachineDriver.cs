using System;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Xml;
using valdelin.ct;

namespace valdelin.tscs.stateMachine
{
	/// <summary>
	/// Runs the events of a session through the state machine read from an XML file (the
	/// server's data/defaultStateMachine.xml): in its current state an event names the actions
	/// to run and the state to enter; entering a state reports the state's eventType to the
	/// clients through Session.SystemEvent. Events are queued and run one at a time on a pool
	/// thread, so the client's delayed request is answered when its event is done.
	/// </summary>
	public class StateMachineDriver
	{
		private static Trace Tr = new Trace("SessionSM", 100);

		private Session m_session;
		private XmlDocument m_machine = new XmlDocument();
		private string m_state;
		private ArrayList m_queue = new ArrayList();
		private bool m_running = false;
		private bool m_stopped = false;

		public StateMachineDriver(string i_fileName, Session i_session)
		{
			m_session = i_session;
			m_machine.Load(i_fileName);
			m_state = m_machine.DocumentElement.GetAttribute("initialState");
		}

		public string CurrentState
		{
			get { return m_state; }
		}

		public void AddEvent(Event i_event)
		{
			lock (m_queue)
			{
				if (m_stopped)
				{
					cancel(i_event);
					return;
				}
				if (i_event.EventPriority == Event.Priority.High)
				{
					m_queue.Insert(0, i_event);
				}
				else
				{
					m_queue.Add(i_event);
				}
				if (!m_running)
				{
					m_running = true;
					ThreadPool.QueueUserWorkItem(new WaitCallback(run));
				}
			}
		}

		/// <summary>
		/// Events still queued are cancelled; an event being handled runs to its end.
		/// </summary>
		public void Stop()
		{
			lock (m_queue)
			{
				m_stopped = true;
				cancelQueue();
			}
		}

		private void run(object i_unused)
		{
			while (true)
			{
				Event evt;
				lock (m_queue)
				{
					if (m_queue.Count == 0)
					{
						m_running = false;
						return;
					}
					evt = (Event)m_queue[0];
					m_queue.RemoveAt(0);
				}
				process(evt);
			}
		}

		private void process(Event i_event)
		{
			XmlRequestContext request = i_event.Context;
			ExecContext context;
			if (request != null && request.Channel != null)
			{
				context = new ExecContext(request.Channel);
			}
			else
			{
				context = new ExecContext(m_session);
				context.SessionContext = m_session.sessionContext;
			}
			using (context)
			{
				ServerException error = null;
				try
				{
					using (new Lock(m_session))
					{
						if (i_event.Name == "Cancel")
						{
							// Cancel empties the queue; the state stays as it is.
							lock (m_queue)
							{
								cancelQueue();
							}
						}
						else
						{
							transition(i_event.Name);
						}
					}
				}
				catch (Exception ex)
				{
					error = ServerException.WrapSystemException(ex);
					Tr.Msg(0, "{0} in state {1}: {2}", i_event.Name, m_state, error.Message);
				}
				if (i_event.Respond && request != null)
				{
					if (error == null)
					{
						request.BeginResponse();
						request.EndAndSendResponse();
					}
					else
					{
						request.SendError(error);
					}
				}
			}
		}

		/// <summary>
		/// Runs the actions the current state names for the event, then enters the target
		/// state. An action that throws leaves the state unchanged.
		/// </summary>
		private void transition(string i_eventName)
		{
			XmlElement transition = (XmlElement)m_machine.DocumentElement.SelectSingleNode(
				"state[@name='" + m_state + "']/transition[@event='" + i_eventName + "']");
			if (transition == null)
			{
				throw new ServerException("Valdelin.GenericTestModel.StateMachine.EventNotHandledForState", m_state, i_eventName);
			}
			foreach (XmlElement action in transition.SelectNodes("action"))
			{
				MethodInfo method = GetType().GetMethod("Action_" + action.InnerText, BindingFlags.NonPublic | BindingFlags.Instance);
				Assert.Verify(method != null, "undefined action {0}", action.InnerText);
				try
				{
					method.Invoke(this, null);
				}
				catch (TargetInvocationException ex)
				{
					throw ex.InnerException;
				}
			}
			Tr.Msg("SetState {0} --> {1} on {2}", m_state, transition.GetAttribute("target"), i_eventName);
			m_state = transition.GetAttribute("target");

			XmlElement state = (XmlElement)m_machine.DocumentElement.SelectSingleNode("state[@name='" + m_state + "']");
			SessionSkeleton.EventData data = new SessionSkeleton.EventData();
			data.eventType = (SessionSkeleton.eEventType)Enum.Parse(typeof(SessionSkeleton.eEventType), state.GetAttribute("eventType"));
			m_session.SystemEvent.Invoke(data);
		}

		private void cancelQueue()
		{
			foreach (Event evt in m_queue)
			{
				cancel(evt);
			}
			m_queue.Clear();
		}

		private void cancel(Event i_event)
		{
			if (i_event.Respond && i_event.Context != null)
			{
				i_event.Context.SendError(new ServerException("Valdelin.Cancel"));
			}
		}

		/// <summary>
		/// The test being edited is applied as the running test: a copy on the first
		/// configure, merged into the running one afterwards, then configured on the ports.
		/// </summary>
		private void Action_Configure()
		{
			GenericTestModel editable = (GenericTestModel)m_session.editableTest;
			Assert.Verify(editable != null, "no test to configure");
			string xml = editable.GetInternalXML(XProtocolObjectSkeleton.eSerializationDepth.kDeep, true);
			GenericTestModel running = (GenericTestModel)m_session.runningTest;
			if (running == null)
			{
				running = new GenericTestModel();
				running.SetInternalXML(xml, false);
				m_session.runningTest = running;
			}
			else
			{
				running.SetInternalXML(xml, true);
			}
			running.CopyUnmanagedItems(running, editable);
			running.TestConfigure();
			m_session.ResetDirtyFlag();
		}

		private void Action_Deconfigure()
		{
			Test running = m_session.runningTest;
			if (running != null)
			{
				running.TestDeconfigure();
				m_session.runningTest = null;
			}
		}

		/// <summary>
		/// A configuration that could not be finished is applied again before the start; the
		/// test model then readies the ports for the run.
		/// </summary>
		private void Action_Start()
		{
			Test running = m_session.runningTest;
			if (m_session.IsDirtyConfig())
			{
				running.TestConfigure();
				m_session.ResetDirtyFlag();
			}
			((GenericTestModel)running).TestStart();
			running.Start();
		}

		private void Action_Stop()
		{
			m_session.runningTest.Stop();
		}
	}
}
