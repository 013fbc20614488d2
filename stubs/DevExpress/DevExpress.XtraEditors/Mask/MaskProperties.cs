// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Mask): an editor's input mask.
using System;

namespace DevExpress.XtraEditors.Mask
{
	public class MaskProperties
	{
		private string m_editMask = String.Empty;

		/// <summary>Kept for the callers: the spin editor takes numbers only, whatever the mask.</summary>
		public string EditMask
		{
			get { return m_editMask; }
			set { m_editMask = value == null ? String.Empty : value; }
		}
	}

	public class NumericMaskProperties : MaskProperties
	{
	}
}
