using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;

namespace valdelin.sm {
	/// <summary>
	/// Grid descriptor that shows a control property's binding code instead of its value. Values
	/// live in the root form's BindingSources list, not on the control.
	/// </summary>
	class BindingDescriptor : PropertyDescriptor {
		private Type m_type;
		internal bool m_bidirectional = false;

		internal BindingDescriptor(Type i_type, MemberDescriptor i_info, Attribute[] i_attributes)
			: base(i_info, i_attributes) {
			m_type = i_type;

			// A matching "<Name>Changed" event marks the property as able to report changes back,
			// so the binding is shown as bidirectional.
			EventInfo bindInfo = m_type.GetEvent(i_info.Name + "Changed");
			m_bidirectional = bindInfo != null;
		}

		// Returns the index of the binding source associated with i_control, -1 if there isn't one
		private int getBindingCSSourceIndex(DataDrivenForm i_root, Control i_control) {
			ArrayList bindings = i_root.BindingSources;
			for (int i = 0; i < bindings.Count; ++ i) {
				BindingCSSource src = (BindingCSSource) bindings[i];
				// A binding is keyed by control and property name together; the first match wins,
				// so duplicates after it are never seen.
				if (src.Control == i_control && (src.PropertyName == this.Name)) {
					return i;
				}
			}
			return -1;
		}

		// Returns the binding source associated with i_control, or a dummy binding source if there isn't one
		private BindingCSSource getBindingCSSource(Control i_control) {
			DataDrivenForm root = DataDrivenForm.GetRootForm(i_control);
			int index = getBindingCSSourceIndex(root, i_control);

			if (index >= 0) {
				return (BindingCSSource) root.BindingSources[index];
			}

			// The placeholder is not added to the list, so reading a property never creates a
			// binding.
			return new BindingCSSource(i_control, this.Name, string.Empty);
		}

		// Sets the binding source associated with i_control to i_source (possibly removing it)
		private void setBindingCSSource(Control i_control, BindingCSSource i_source) {
			DataDrivenForm root = DataDrivenForm.GetRootForm(i_control);
			CodeGenerator codeGen = new CodeGenerator(root);

			// First make sure the compiler can handle the sources
			try {
				// Both directions are compiled before anything is stored; a failure shows the
				// error and leaves the list unchanged.
				codeGen.CompileFromBinding(i_source);
				codeGen.CompileToBinding(i_source);
			} catch (Exception e) {
				MiscUtil.ShowException(null, e);
				return;
			}

			int index = getBindingCSSourceIndex(root, i_control);

			if (index >= 0) {
				// Remove the source if there's no remaining code
				if (i_source.ToControlCSSource.Trim().Length > 0 || i_source.FromControlCSSource.Trim().Length > 0) {
					root.BindingSources[index] = i_source;
				} else {
					root.BindingSources.RemoveAt(index);
				}
			} else {
				// A new source is added even when both code fields are empty.
				root.BindingSources.Add(i_source);
			}
		}

		public override Object GetValue(object i_component) {
			return this.getBindingCSSource((Control) i_component);
		}

		public override void SetValue(object i_component, object i_value) {
			this.setBindingCSSource((Control) i_component, (BindingCSSource) i_value);
		}

		public override void ResetValue(object i_component) {
		}

		public override bool CanResetValue(object i_component) {
			return false;
		}

		public override string DisplayName {
			get {
				string s = base.DisplayName;
				if (m_bidirectional) {
					s = s + " (Bidirectional)";
				}
				return s;
			}
		}

		public override Type ComponentType {
			get {
				return m_type;
			}
		}

		public override Type PropertyType {
			get {
				return typeof(BindingCSSource);
			}
		}

		public override bool IsReadOnly {
			get {
				return false;
			}
		}

		/// <summary>
		/// Bindings are kept in BindingSources rather than serialized as control properties.
		/// </summary>
		public override bool ShouldSerializeValue(object i_component) {
			return false;
		}
	};
}
