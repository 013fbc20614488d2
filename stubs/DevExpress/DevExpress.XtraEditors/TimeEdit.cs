// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.TimeEdit): a time of day editor.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class TimeEdit : DateEdit
	{
		protected override DateTimePickerFormat PickerFormat { get { return DateTimePickerFormat.Time; } }
	}
}
