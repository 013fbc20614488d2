// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.DateEdit): a date editor.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class DateEdit : BaseEdit
	{
		protected override Control CreateInner()
		{
			DateTimePicker picker = new DateTimePicker();
			picker.Format = PickerFormat;
			picker.ValueChanged += new EventHandler(OnPickerValueChanged);
			return picker;
		}

		protected virtual DateTimePickerFormat PickerFormat { get { return DateTimePickerFormat.Short; } }

		/// <summary>
		/// This stub gives a date editor plain text editor settings, while DevExpress gives it
		/// RepositoryItemDateEdit.
		/// </summary>
		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemTextEdit();
		}

		public DateTime DateTime
		{
			get { return ((DateTimePicker)InnerControl).Value; }
			set { EditValue = value; }
		}

		protected override void ShowValue(object displayValue)
		{
			if (displayValue is DateTime)
				((DateTimePicker)InnerControl).Value = (DateTime)displayValue;
		}

		protected override object ReadValue()
		{
			return ((DateTimePicker)InnerControl).Value;
		}

		private void OnPickerValueChanged(object sender, EventArgs e)
		{
			OnInnerValueChanged();
		}
	}
}
