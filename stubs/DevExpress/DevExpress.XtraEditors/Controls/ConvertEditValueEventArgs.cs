// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Controls): the event that
// turns an editor's value into display form (FormatEditValue) and back (ParseEditValue).
using System;

namespace DevExpress.XtraEditors.Controls
{
	public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

	public class ConvertEditValueEventArgs : EventArgs
	{
		private object m_value;
		private bool m_handled;

		public ConvertEditValueEventArgs(object value)
		{
			m_value = value;
		}

		public object Value { get { return m_value; } set { m_value = value; } }

		/// <summary>True when the handler has converted the value.</summary>
		public bool Handled { get { return m_handled; } set { m_handled = value; } }
	}
}
