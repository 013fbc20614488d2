// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository): settings of an
// editor with buttons.
using System;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private EditorButtonCollection m_buttons = new EditorButtonCollection();

		/// <summary>Kept for the callers: combo boxes and the other drop-downs show their own button.</summary>
		public EditorButtonCollection Buttons { get { return m_buttons; } }

		protected override BaseEdit CreateEditorCore()
		{
			return new ButtonEdit();
		}
	}
}
