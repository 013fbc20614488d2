// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.TextEdit): a text box editor.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class TextEdit : BaseEdit
	{
		protected override Control CreateInner()
		{
			TextBox box = new TextBox();
			box.TextChanged += new EventHandler(OnInnerTextChanged);
			return box;
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemTextEdit();
		}

		public new RepositoryItemTextEdit Properties
		{
			get { return (RepositoryItemTextEdit)base.Properties; }
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			TextBox box = InnerControl as TextBox;
			RepositoryItemTextEdit item = base.Properties as RepositoryItemTextEdit;
			// MaxLength 0 caps typing at 32767 characters in this stub, while in DevExpress 0 sets
			// no limit.
			if (box != null && item != null)
				box.MaxLength = item.MaxLength == 0 ? 32767 : item.MaxLength;
		}

		protected override void ShowValue(object displayValue)
		{
			InnerControl.Text = displayValue == null || displayValue is DBNull ? String.Empty : displayValue.ToString();
		}

		protected override object ReadValue()
		{
			return InnerControl.Text;
		}

		public void SelectAll()
		{
			TextBoxBase box = InnerControl as TextBoxBase;
			if (box != null)
				box.SelectAll();
		}

		private void OnInnerTextChanged(object sender, EventArgs e)
		{
			OnInnerValueChanged();
			OnTextChanged(e);
		}
	}
}
