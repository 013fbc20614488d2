// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.ProgressBarControl): a progress
// bar whose EditValue is the position.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class ProgressBarControl : BaseEdit
	{
		protected override Control CreateInner()
		{
			return new ProgressBar();
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemProgressBar();
		}

		public new RepositoryItemProgressBar Properties
		{
			get { return (RepositoryItemProgressBar)base.Properties; }
		}

		private ProgressBar Bar { get { return (ProgressBar)InnerControl; } }

		protected override void ApplyProperties()
		{
			RepositoryItemProgressBar item = base.Properties as RepositoryItemProgressBar;
			if (item == null)
				return;
			Bar.Minimum = Math.Min(item.Minimum, item.Maximum);
			Bar.Maximum = Math.Max(item.Minimum, item.Maximum);
		}

		public int Position
		{
			get { return Bar.Value; }
			set { EditValue = value; }
		}

		protected override void ShowValue(object displayValue)
		{
			int position = Bar.Minimum;
			if (displayValue != null && !(displayValue is DBNull))
				position = Convert.ToInt32(displayValue);
			Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, position));
		}

		protected override object ReadValue()
		{
			return Bar.Value;
		}
	}
}
