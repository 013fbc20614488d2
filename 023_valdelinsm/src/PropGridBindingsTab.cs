/*
 * Adds a Bindings tab to the property grid that swaps each property of the selected component for
 * a BindingDescriptor, so the grid edits binding records rather than property values. Controls
 * with no DataDrivenForm root get an empty list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace valdelin.sm {
	public class PropGridBindingsTab : System.Windows.Forms.Design.PropertyTab {
		private Bitmap m_bmp;

		public PropGridBindingsTab() {
			// Loads the icon as an embedded resource whose name is scoped by this type's
			// namespace.
			m_bmp = new Bitmap(this.GetType(), "Resources.binding.ico");
		}

		public override PropertyDescriptorCollection GetProperties(object i_component, Attribute[] i_attributes) {

			if (i_component is Control &&
				DataDrivenForm.GetRootForm((Control) i_component) == null) {
				return new PropertyDescriptorCollection(new BindingDescriptor[0]);
			}

			PropertyDescriptorCollection props = (i_attributes == null)
				? TypeDescriptor.GetProperties(i_component)
				: TypeDescriptor.GetProperties(i_component, i_attributes);

			Type type = i_component.GetType();

			BindingDescriptor[] bindProps = new BindingDescriptor[props.Count];

			for (int i = 0; i < props.Count; ++ i) {
				PropertyDescriptor prop = props[i];
				// Fetched for each property because bindAttrs is replaced below; one shared array
				// would gain another category on each pass.
				Attribute[] bindAttrs = Attribute.GetCustomAttributes(typeof(BindingCSSource));
				Attribute catAttr = prop.Attributes[typeof(CategoryAttribute)];

				if (catAttr != null) {
					// Put the category at the front
					Attribute[] newAttrs = new Attribute[bindAttrs.Length + 1];
					// Copying the original category keeps the binding entries grouped like the
					// plain properties.
					newAttrs[0] = catAttr;
					bindAttrs.CopyTo(newAttrs, 1);
					bindAttrs = newAttrs;
				}

				bindProps[i] = new BindingDescriptor(type, prop, bindAttrs);
			}

			return new PropertyDescriptorCollection(bindProps);
		}

		public override PropertyDescriptorCollection GetProperties(object i_component) {
			return this.GetProperties(i_component, null);
		}

		public override string TabName {
			get {
				return "Bindings";
			}
		}

		public override Bitmap Bitmap {
			get {
				return m_bmp;
			}
		}
	};
}
