// Stands in for the DevExpress WinForms suite (DevExpress.XtraNavBar): the enums the callers name.
using System;

namespace DevExpress.XtraNavBar
{
	public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }

	public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }

	/// <summary>MoveGroups lets groups be dragged and dropped onto the control.</summary>
	[Flags]
	public enum NavBarDragDrop { None = 0, AllowDrag = 1, AllowDrop = 2, MoveGroups = 4, Default = AllowDrag | AllowDrop }
}
