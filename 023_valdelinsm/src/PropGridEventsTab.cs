using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace valdelin.sm {
	/// <summary>
	/// Property grid tab listing the events of a control; each value is the C# source of the
	/// event's handler in the form script.
	/// </summary>
	public class PropGridEventsTab : System.Windows.Forms.Design.PropertyTab {
		private Bitmap m_bmp;

		public PropGridEventsTab() {
			m_bmp = new Bitmap(this.GetType(), "Resources.events.ico");
		}

		public override PropertyDescriptorCollection GetProperties(object i_component, Attribute[] i_attributes) {
			// Only controls on a DataDrivenForm have a script for their handlers.
			if (!(i_component is Control) ||
				DataDrivenForm.GetRootForm((Control) i_component) == null) {
				return new PropertyDescriptorCollection(new EventSourceDescriptor[0]);
			}

			EventDescriptorCollection events = (i_attributes == null)
				? TypeDescriptor.GetEvents(i_component)
				: TypeDescriptor.GetEvents(i_component, i_attributes);

			EventSourceDescriptor[] eventProps = new EventSourceDescriptor[events.Count];
			for (int i = 0; i < events.Count; ++ i) {
				eventProps[i] = new EventSourceDescriptor(i_component.GetType(), events[i]);
			}

			return new PropertyDescriptorCollection(eventProps);
		}

		public override PropertyDescriptorCollection GetProperties(object i_component) {
			return this.GetProperties(i_component, null);
		}

		public override string TabName {
			get {
				return "Events";
			}
		}

		public override Bitmap Bitmap {
			get {
				return m_bmp;
			}
		}
	};
}
