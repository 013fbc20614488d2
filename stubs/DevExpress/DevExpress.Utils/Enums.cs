// Stands in for the DevExpress WinForms suite (DevExpress.Utils): plain enums the callers name.
using System;

namespace DevExpress.Utils
{
	/// <summary>Which of a ViewStyle's values are used when painting.</summary>
	[Flags]
	public enum StyleOptions
	{
		None = 0,
		UseNone = 0,
		StyleEnabled = 1,
		UseBackColor = 2,
		UseForeColor = 4,
		ForeColor = 4,
		UseFont = 8,
		StyleMask = StyleEnabled | UseBackColor | UseForeColor | UseFont
	}

	public enum HorzAlignment { Default, Near, Center, Far }

	public enum VertAlignment { Default, Top, Center, Bottom }

	public enum DefaultBoolean { True, False, Default }
}
