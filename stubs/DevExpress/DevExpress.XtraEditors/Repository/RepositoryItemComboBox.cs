// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository): combo box settings.
using System;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		private ComboBoxItemCollection m_items = new ComboBoxItemCollection();
		private TextEditStyles m_textEditStyle = TextEditStyles.Standard;

		public RepositoryItemComboBox()
		{
			m_items.Changed += new EventHandler(OnItemsChanged);
		}

		public ComboBoxItemCollection Items { get { return m_items; } }

		public TextEditStyles TextEditStyle
		{
			get { return m_textEditStyle; }
			set { m_textEditStyle = value; OnPropertiesChanged(); }
		}

		protected override BaseEdit CreateEditorCore()
		{
			return new ComboBoxEdit();
		}

		private void OnItemsChanged(object sender, EventArgs e)
		{
			OnPropertiesChanged();
		}
	}
}
