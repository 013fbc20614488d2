// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository): look-up editor
// settings; the list comes from DataSource.
using System;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
	{
		private object m_dataSource;

		public object DataSource
		{
			get { return m_dataSource; }
			set { m_dataSource = value; OnPropertiesChanged(); }
		}

		protected override BaseEdit CreateEditorCore()
		{
			return new LookUpEdit();
		}
	}
}
