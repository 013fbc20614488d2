using System;
using System.CodeDom.Compiler;
using System.Resources;

namespace DevExpress.XtraLayout.Localization {
	/// <summary>
	/// Identifiers for the localizable texts of the layout control's menus and customization forms.
	/// Each member gets its integer value from its position, starting at zero, so adding a member
	/// anywhere but the end shifts the value of every member after it. Any table or resource lookup
	/// indexed by those values must then be rebuilt in the same order. The leading-comma style lets
	/// a member and its summary be appended or removed as one unit without touching the line before
	/// it. Members are grouped loosely by where the text appears: default names, style form
	/// descriptions, form titles, then context menu entries. Some names keep their existing
	/// spelling and casing, such as HideItemMenutext, because renaming a public member changes
	/// every caller that refers to it.
	/// </summary>
	public enum LayoutStringId {
		/// <summary>The default name of the LayoutControl in Customization form</summary>
		CustomizationParentName
		/// <summary>The default LayoutItem text</summary>
		, DefaultItemText
		/// <summary>Default Text of SimpleButton in NavigationBarItem</summary>
		, DefaultActionText
		/// <summary>Default Empty Text</summary>
		, DefaultEmptyText
		/// <summary>LayoutItem Description in Style Related Form</summary>
		, LayoutItemDescription
		/// <summary>LayoutGroup Description in Style Related Form</summary>
		, LayoutGroupDescription
		/// <summary>TabbedGroup Description in Style Related Form</summary>
		, TabbedGroupDescription
		/// <summary>LayoutControl Description in Style Related Form</summary>
		, LayoutControlDescription
		/// <summary>Customization Form Title</summary>
		, CustomizationFormTitle
		/// <summary>Hidden Items Page Title</summary>
		, HiddenItemsPageTitle
		/// <summary>TreeView Page Title</summary>
		, TreeViewPageTitle
		/// <summary>Rename Selected Menu Text</summary>
		, RenameSelected
		/// <summary>Remove Item Menu Text</summary>
		, HideItemMenutext
		/// <summary>Lock Item Size Menu Text</summary>
		, LockItemSizeMenuText
		/// <summary>UnLock Item Size Menu Text</summary>
		, UnLockItemSizeMenuText
		/// <summary>Group Items Menu Text</summary>
		, GroupItemsMenuText
		/// <summary>UnGroup Item Menu Text</summary>
		, UnGroupItemsMenuText
		/// <summary>Create TabbedGroup Menu Text</summary>
		, CreateTabbedGroupMenuText
		/// <summary>Add Tab Menu Text</summary>
		, AddTabMenuText
		/// <summary>UnGroup TabbedGroup Menu Text</summary>
		, UnGroupTabbedGroupMenuText
		/// <summary>Default Root Node Name In TreeView</summary>
		, TreeViewRootNodeName
		/// <summary>Show Customization Form Menu Text</summary>
		, ShowCustomizationFormMenuText
		/// <summary>Hide Customization Form Menu Text</summary>
		, HideCustomizationFormMenuText
		/// <summary>EmptySpaceItem's Default Text </summary>
		, EmptySpaceItemDefaultText
		/// <summary>LayoutControlGroup's Default Text </summary>
		, ControlGroupDefaultText
		/// <summary>Empty RootGroup Text </summary>
		, EmptyRootGroupText
		/// <summary>Empty TabbedGroup Text</summary>
		, EmptyTabbedGroupText
		/// <summary>Reset LayoutMenu Text</summary>
		, ResetLayoutMenuText
		/// <summary>Rename Menu Text</summary>
		, RenameMenuText
		/// <summary>Text Position Menu Text</summary>
		, TextPositionMenuText
		/// <summary>Text Position Left Menu Text</summary>
		, TextPositionLeftMenuText
		/// <summary>Text Position Right Menu Text</summary>
		, TextPositionRightMenuText
		/// <summary>Text Position Top Menu Text</summary>
		, TextPositionTopMenuText
		/// <summary>Text Position Bottom Menu Text</summary>
		, TextPositionBottomMenuText
		/// <summary>ShowText MenuItem</summary>
		, ShowTextMenuItem
		/// <summary>LockSize MenuItem</summary>
		, LockSizeMenuItem
		/// <summary>LockWidth MenuItem</summary>
		, LockWidthMenuItem
		/// <summary>LockHeight MenuItem</summary>
		, LockHeightMenuItem
		/// <summary>LockMenuGroup</summary>
		, LockMenuGroup
		/// <summary>Convert to Defaults Custom Constrainting</summary>
		, ResetConstraintsToDefaultsMenuItem
		/// <summary>Free Sizing</summary>
		, FreeSizingMenuItem
	}
}
