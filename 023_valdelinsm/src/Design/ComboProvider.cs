/*
 * Design-time extender that adds a SelectedValue property in the Data category to every ComboBox.
 * Its getter returns null and its setter keeps nothing.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace valdelin.sm.Design
{
	[ProvideProperty("SelectedValue", typeof(ComboBox))]
	public class ComboProvider : IExtenderProvider
	{
		[DescriptionAttribute("The variable used to bind selected value.")]
		[BrowsableAttribute(true)]
		[CategoryAttribute("Data")]
		[DesignOnlyAttribute(true)]
		public object GetSelectedValue(IComponent i_component)
		{
			return null;
		}

		public void SetSelectedValue(IComponent i_component, object i_name) { }

		public bool CanExtend(object i_extendee) 
		{ 
			return i_extendee is System.Windows.Forms.ComboBox; 
		}
	}
}
