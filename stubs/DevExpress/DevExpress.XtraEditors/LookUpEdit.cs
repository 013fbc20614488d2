// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.LookUpEdit): picks a row of
// Properties.DataSource from a drop-down list.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class LookUpEdit : ButtonEdit
	{
		protected override Control CreateInner()
		{
			ComboBox box = new ComboBox();
			box.DropDownStyle = ComboBoxStyle.DropDownList;
			box.SelectedIndexChanged += new EventHandler(OnBoxSelectedIndexChanged);
			return box;
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemLookUpEdit();
		}

		public new RepositoryItemLookUpEdit Properties
		{
			get { return (RepositoryItemLookUpEdit)base.Properties; }
		}

		private ComboBox Box { get { return (ComboBox)InnerControl; } }

		protected override void ApplyProperties()
		{
			RepositoryItemLookUpEdit item = base.Properties as RepositoryItemLookUpEdit;
			if (item == null)
				return;
			if (Box.DataSource != item.DataSource)
				Box.DataSource = item.DataSource;
			Box.Enabled = !item.ReadOnly;
		}

		protected override void ShowValue(object displayValue)
		{
			Box.SelectedItem = displayValue;
		}

		protected override object ReadValue()
		{
			// EditValue is always the selected row here, while DevExpress can make it one field of
			// that row through ValueMember.
			return Box.SelectedItem;
		}

		private void OnBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			OnInnerValueChanged();
		}
	}
}
