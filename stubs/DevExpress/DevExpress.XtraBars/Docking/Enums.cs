// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.Docking): the enums the callers name.
namespace DevExpress.XtraBars.Docking
{
	public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

	/// <summary>AutoHide panels stay docked and shown in this stand-in.</summary>
	public enum DockVisibility { Visible, Hidden, AutoHide }
}
