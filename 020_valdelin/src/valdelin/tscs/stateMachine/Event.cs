using System;
using valdelin.ct;

namespace valdelin.tscs.stateMachine
{
	/// <summary>
	/// An event for the state machine of a session: Configure, Deconfigure, Start, Stop, Cancel
	/// from the client, MangledConfig from the server itself.
	/// </summary>
	public class Event
	{
		/// <summary>
		/// A High event goes before every queued Low one.
		/// </summary>
		public enum Priority
		{
			Low,
			High
		}

		private Priority m_priority;
		private string m_name;
		private XmlRequestContext m_context;
		private bool m_respond;

		/// <summary>
		/// i_respond: the client's request (i_context) is answered once the event has been
		/// handled, with an empty response or with the error it ended in.
		/// </summary>
		public Event(Priority i_priority, string i_name, XmlRequestContext i_context, bool i_respond)
		{
			m_priority = i_priority;
			m_name = i_name;
			m_context = i_context;
			m_respond = i_respond;
		}

		public Priority EventPriority
		{
			get { return m_priority; }
		}

		public string Name
		{
			get { return m_name; }
		}

		public XmlRequestContext Context
		{
			get { return m_context; }
		}

		public bool Respond
		{
			get { return m_respond; }
		}
	}
}
