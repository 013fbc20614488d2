/*
 * Design-time extender that exposes an Enabled property for DevExpress BaseControl components. It
 * reads and writes the control's own Enabled value through a cast to Control.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace valdelin.sm.Design
{
	[ProvideProperty("Enabled", typeof(BaseControl))]
	public class EnabledDevExProvider : IExtenderProvider
	{
		[BrowsableAttribute(true)]
		[DesignOnlyAttribute(true)]
		[CategoryAttribute("Behavior")]
		[DescriptionAttribute("Indicates whether the control is enabled.")]
		public bool GetEnabled(IComponent i_component)
		{
			return ((Control)i_component).Enabled;
		}

		public void SetEnabled(IComponent i_component, bool i_val)
		{
			((Control)i_component).Enabled = i_val;
		}

		public bool CanExtend(object i_extendee) 
		{ 
			return i_extendee is BaseControl; 
		}
	}
}
