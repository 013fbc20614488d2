/*
 * Appearance collection for layout controls that creates five named AppearanceObjects in
 * CreateAppearances and exposes each one through a read-only property. Each property has a private
 * ShouldSerializeX and ResetX pair. The designer finds these methods by name to decide whether the
 * value is written out and to restore its defaults.
 */
using System.ComponentModel;

using DevExpress.Utils;

namespace DevExpress.XtraLayout {
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class LayoutAppearanceCollection : BaseAppearanceCollection {
		AppearanceObject control, controlDisabled, controlFocused, controlDropDown, controlDropDownHeader;
		protected override void CreateAppearances() {
			// The names passed to CreateAppearance match the property names that expose these
			// objects.
			control = CreateAppearance("Control");
			controlDisabled = CreateAppearance("ControlDisabled");
			controlFocused = CreateAppearance("ControlFocused");
			controlDropDown = CreateAppearance("ControlDropDown");
			controlDropDownHeader = CreateAppearance("ControlDropDownHeader");
		}

		#region Control
		/// <summary>
		/// Passes the decision to the appearance object's own ShouldSerialize, so Control is
		/// written only when that object reports changes.
		/// </summary>
		private bool ShouldSerializeControl() {
			return Control.ShouldSerialize();
		}
		private void ResetControl() {
			Control.Reset();
		}
        /// <summary>
        /// Content visibility makes the designer write the object's inner properties, which a
        /// getter-only property needs because the object itself cannot be replaced.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject Control { 
            get { return control; }
        }
		#endregion

		#region ControlDisabled
		private bool ShouldSerializeControlDisabled() {
			return ControlDisabled.ShouldSerialize();
		}
		private void ResetControlDisabled() {
			ControlDisabled.Reset();
		}
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject ControlDisabled { get { return controlDisabled; }}
		#endregion

		#region ControlFocused
		private bool ShouldSerializeControlFocused() {
			return ControlFocused.ShouldSerialize();
		}
		private void ResetControlFocused() {
			ControlFocused.Reset();
		}
        /// <summary>
        /// Unlike the other four, ControlFocused is marked Hidden, so the designer does not write
        /// it to code even when its ShouldSerialize method returns true.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AppearanceObject ControlFocused { get { return controlFocused; }}
		#endregion

		#region ControlDropDown
		private bool ShouldSerializeControlDropDown() {
			return ControlDropDown.ShouldSerialize();
		}
		private void ResetControlDropDown() {
			ControlDropDown.Reset();
		}
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject ControlDropDown { get { return controlDropDown; }}
		#endregion

		#region ControlDropDownHeader
		private bool ShouldSerializeControlDropDownHeader() {
			return ControlDropDownHeader.ShouldSerialize();
		}
		private void ResetControlDropDownHeader() {
			ControlDropDownHeader.Reset();
		}
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject ControlDropDownHeader { get { return controlDropDownHeader; }}
		#endregion
	}
}
