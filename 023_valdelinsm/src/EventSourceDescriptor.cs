using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace valdelin.sm {
	/// <summary>
	/// Grid descriptor that shows the handler source of a control event. Values live in the root
	/// form's EventSources list, not on the control.
	/// </summary>
	class EventSourceDescriptor : PropertyDescriptor {
		private Type m_type;

		internal EventSourceDescriptor(Type i_type, EventDescriptor i_event)
			: base(i_event, null) {
			m_type = i_type;
		}

		// Returns the index of the event source of i_control, -1 if there isn't one
		private int getEventCSSourceIndex(DataDrivenForm i_root, Control i_control) {
			ArrayList events = i_root.EventSources;
			for (int i = 0; i < events.Count; ++ i) {
				EventCSSource src = (EventCSSource) events[i];
				if (src.Control == i_control && src.EventName == this.Name) {
					return i;
				}
			}
			return -1;
		}

		public override object GetValue(object i_component) {
			DataDrivenForm root = DataDrivenForm.GetRootForm((Control) i_component);
			int index = getEventCSSourceIndex(root, (Control) i_component);
			return index >= 0 ? ((EventCSSource) root.EventSources[index]).CSSource : string.Empty;
		}

		/// <summary>
		/// The source is compiled first; a failure shows the error and leaves the list unchanged.
		/// Blank source removes the handler.
		/// </summary>
		public override void SetValue(object i_component, object i_value) {
			Control control = (Control) i_component;
			DataDrivenForm root = DataDrivenForm.GetRootForm(control);
			EventCSSource source = new EventCSSource(control, this.Name, i_value == null ? string.Empty : i_value.ToString());

			int index = getEventCSSourceIndex(root, control);
			if (source.CSSource.Trim().Length == 0) {
				if (index >= 0) {
					root.EventSources.RemoveAt(index);
				}
				return;
			}

			try {
				new CodeGenerator(root).CompileEvent(source);
			} catch (Exception e) {
				MiscUtil.ShowException(null, e);
				return;
			}

			if (index >= 0) {
				root.EventSources[index] = source;
			} else {
				root.EventSources.Add(source);
			}
		}

		public override void ResetValue(object i_component) {
		}

		public override bool CanResetValue(object i_component) {
			return false;
		}

		public override Type ComponentType {
			get {
				return m_type;
			}
		}

		public override Type PropertyType {
			get {
				return typeof(string);
			}
		}

		public override bool IsReadOnly {
			get {
				return false;
			}
		}

		/// <summary>
		/// Handlers are kept in EventSources rather than serialized as control properties.
		/// </summary>
		public override bool ShouldSerializeValue(object i_component) {
			return false;
		}
	};
}
