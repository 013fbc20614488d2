/*
 * Holds one binding record: a control, the name of one of its properties, two source strings for
 * the to-control and from-control directions, and an enabled flag. The class attributes route it
 * to the Bindings property-grid tab and give it a custom editor and type converter.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace valdelin.sm {
	[PropertyTab(typeof(PropGridBindingsTab), PropertyTabScope.Document)]
	[Editor(typeof(BindingTextEditor), typeof(UITypeEditor))]
	[TypeConverter(typeof(BindingTextConverter))]

	public class BindingCSSource {
		private Control m_control = null;
		private string m_propName = string.Empty;
		private string m_toCtrlSource = string.Empty;
		private string m_fromCtrlSource = string.Empty;
		/// <summary>
		/// Starts true and no constructor sets it, so only the Enabled property changes it.
		/// </summary>
		private bool m_enabled = true;

		public BindingCSSource() : this(null, string.Empty, string.Empty) {

		}

		/// <summary>
		/// The from-control source stays at its empty-string initializer here.
		/// </summary>
		public BindingCSSource(Control i_control, string i_propName, string i_toCtrlSource) {
			m_control = i_control;
			m_propName = i_propName;
			m_toCtrlSource = i_toCtrlSource;
		}

		public BindingCSSource(Control i_control, string i_propName, string i_toCtrlSource, string i_fromCtrlSource) {
			m_control = i_control;
			m_propName = i_propName;
			m_toCtrlSource = i_toCtrlSource;
			m_fromCtrlSource = i_fromCtrlSource;
		}

		public Control Control {
			get { return m_control; }
			set { m_control = value; }
		}

		public string PropertyName {
			get { return m_propName; }
			set { m_propName = value; }
		}

		public string ToControlCSSource {
			get { return m_toCtrlSource; }
			set { m_toCtrlSource = value; }
		}

		public string FromControlCSSource {
			get { return m_fromCtrlSource; }
			set { m_fromCtrlSource = value; }
		}

		public bool Enabled {
			get { return m_enabled; }
			set { m_enabled = value; }
		}
	};
}
