// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Controls): editor enums.
using System;

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>Standard lets the user type; DisableTextEditor allows picking from the list only.</summary>
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
}
