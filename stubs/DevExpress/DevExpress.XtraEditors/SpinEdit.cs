// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.SpinEdit): a number editor
// with up/down buttons, kept between Properties.MinValue and MaxValue.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class SpinEdit : BaseEdit
	{
		protected override Control CreateInner()
		{
			NumericUpDown box = new NumericUpDown();
			box.Minimum = decimal.MinValue;
			box.Maximum = decimal.MaxValue;
			box.ValueChanged += new EventHandler(OnBoxValueChanged);
			return box;
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemSpinEdit();
		}

		public new RepositoryItemSpinEdit Properties
		{
			get { return (RepositoryItemSpinEdit)base.Properties; }
		}

		private NumericUpDown Box { get { return (NumericUpDown)InnerControl; } }

		public decimal Value
		{
			get { return Box.Value; }
			set { EditValue = value; }
		}

		protected override void ApplyProperties()
		{
			RepositoryItemSpinEdit item = base.Properties as RepositoryItemSpinEdit;
			if (item == null)
				return;
			bool limited = item.MinValue != 0 || item.MaxValue != 0;
			Box.Minimum = limited ? Math.Min(item.MinValue, item.MaxValue) : decimal.MinValue;
			Box.Maximum = limited ? Math.Max(item.MinValue, item.MaxValue) : decimal.MaxValue;
			// Fractional values get two decimal places here whatever Mask.EditMask or EditFormat
			// say, while in DevExpress the mask and formats decide.
			Box.DecimalPlaces = item.IsFloatValue ? 2 : 0;
			Box.ReadOnly = item.ReadOnly;
		}

		protected override void ShowValue(object displayValue)
		{
			decimal value = 0;
			if (displayValue != null && !(displayValue is DBNull) && !(displayValue is string && ((string)displayValue).Length == 0))
				value = Convert.ToDecimal(displayValue);
			Box.Value = Math.Max(Box.Minimum, Math.Min(Box.Maximum, value));
		}

		protected override object ReadValue()
		{
			return Box.Value;
		}

		private void OnBoxValueChanged(object sender, EventArgs e)
		{
			OnInnerValueChanged();
		}
	}
}
