// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars): the enums the callers name.
using System;

namespace DevExpress.XtraBars
{
	public enum BarDockStyle { None, Left, Top, Right, Bottom }

	[Flags]
	public enum BarCanDockStyle
	{
		None = 0,
		Floating = 1,
		Left = 2,
		Top = 4,
		Right = 8,
		Bottom = 16,
		All = Floating | Left | Top | Right | Bottom
	}

	/// <summary>Standard shows the glyph alone when there is one, the caption otherwise.</summary>
	public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

	public enum BarStaticItemSize { None, Content, Spring }

	public enum BarButtonStyle { Default, Check, DropDown }
}
