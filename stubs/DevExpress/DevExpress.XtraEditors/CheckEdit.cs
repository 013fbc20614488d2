// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.CheckEdit): a check box editor
// whose EditValue is a bool.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class CheckEdit : BaseEdit
	{
		public event EventHandler CheckedChanged;

		protected override Control CreateInner()
		{
			CheckBox box = new CheckBox();
			box.CheckedChanged += new EventHandler(OnBoxCheckedChanged);
			return box;
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemCheckEdit();
		}

		public new RepositoryItemCheckEdit Properties
		{
			get { return (RepositoryItemCheckEdit)base.Properties; }
		}

		public bool Checked
		{
			get { return ((CheckBox)InnerControl).Checked; }
			set { EditValue = value; }
		}

		protected override void ShowValue(object displayValue)
		{
			bool check = false;
			// Null or DBNull shows unchecked, and anything else goes through Convert.ToBoolean;
			// DevExpress instead compares the value against the Properties' ValueChecked and
			// ValueUnchecked.
			if (displayValue != null && !(displayValue is DBNull))
				check = Convert.ToBoolean(displayValue);
			((CheckBox)InnerControl).Checked = check;
		}

		protected override object ReadValue()
		{
			return ((CheckBox)InnerControl).Checked;
		}

		private void OnBoxCheckedChanged(object sender, EventArgs e)
		{
			OnInnerValueChanged();
			if (CheckedChanged != null)
				CheckedChanged(this, e);
		}
	}
}
