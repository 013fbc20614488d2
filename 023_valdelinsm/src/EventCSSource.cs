using System.Windows.Forms;

namespace valdelin.sm {
	/// <summary>
	/// C# source of the handler of one control event in a form script. The root form keeps these
	/// in EventSources; the code generator makes a handler method of each.
	/// </summary>
	public class EventCSSource {
		private Control m_control = null;
		private string m_eventName = string.Empty;
		private string m_source = string.Empty;
		private bool m_enabled = true;

		public EventCSSource() : this(null, string.Empty, string.Empty) {
		}

		public EventCSSource(Control i_control, string i_eventName, string i_source) {
			m_control = i_control;
			m_eventName = i_eventName;
			m_source = i_source;
		}

		public Control Control {
			get { return m_control; }
			set { m_control = value; }
		}

		public string EventName {
			get { return m_eventName; }
			set { m_eventName = value; }
		}

		public string CSSource {
			get { return m_source; }
			set { m_source = value; }
		}

		public bool Enabled {
			get { return m_enabled; }
			set { m_enabled = value; }
		}
	};
}
