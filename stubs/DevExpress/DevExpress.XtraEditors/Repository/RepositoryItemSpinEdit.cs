// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository): spin editor settings.
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		private decimal m_minValue = 0;
		private decimal m_maxValue = 0;
		private bool m_isFloatValue = true;
		private NumericMaskProperties m_mask = new NumericMaskProperties();
		private FormatInfo m_displayFormat = new FormatInfo();
		private FormatInfo m_editFormat = new FormatInfo();

		/// <summary>MinValue and MaxValue both 0 leave the value unlimited.</summary>
		public decimal MinValue
		{
			get { return m_minValue; }
			set { m_minValue = value; OnPropertiesChanged(); }
		}

		public decimal MaxValue
		{
			get { return m_maxValue; }
			set { m_maxValue = value; OnPropertiesChanged(); }
		}

		/// <summary>False keeps the value whole.</summary>
		public bool IsFloatValue
		{
			get { return m_isFloatValue; }
			set { m_isFloatValue = value; OnPropertiesChanged(); }
		}

		public NumericMaskProperties Mask { get { return m_mask; } }
		public FormatInfo DisplayFormat { get { return m_displayFormat; } }
		public FormatInfo EditFormat { get { return m_editFormat; } }

		protected override BaseEdit CreateEditorCore()
		{
			return new SpinEdit();
		}

		public override string GetDisplayText(object editValue)
		{
			return m_displayFormat.GetDisplayText(GetDisplayValue(editValue));
		}
	}
}
