// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.BaseControl): the base of the
// editor controls, a plain Windows Forms control.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class BaseControl : Control
	{
	}
}
