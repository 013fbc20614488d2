// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository): text editor settings.
using System;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemTextEdit : RepositoryItem
	{
		private int m_maxLength;
		private string m_nullText = String.Empty;

		/// <summary>0 means no limit.</summary>
		public int MaxLength
		{
			get { return m_maxLength; }
			set { m_maxLength = value; OnPropertiesChanged(); }
		}

		/// <summary>Kept for the callers: an empty editor shows nothing in its place.</summary>
		public string NullText
		{
			get { return m_nullText; }
			set { m_nullText = value; }
		}

		protected override BaseEdit CreateEditorCore()
		{
			return new TextEdit();
		}
	}
}
