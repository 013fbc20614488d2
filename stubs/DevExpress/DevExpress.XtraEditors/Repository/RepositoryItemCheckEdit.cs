// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository): check box settings.
using System;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemCheckEdit : RepositoryItem
	{
		protected override BaseEdit CreateEditorCore()
		{
			return new CheckEdit();
		}

		/// <summary>Cells of a check column show a check box, not text.</summary>
		public override string GetDisplayText(object editValue)
		{
			return String.Empty;
		}
	}
}
