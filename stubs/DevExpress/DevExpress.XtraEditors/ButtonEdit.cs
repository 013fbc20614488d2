// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.ButtonEdit): a text editor
// whose Properties hold editor buttons.
using System;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class ButtonEdit : TextEdit
	{
		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemButtonEdit();
		}

		public new RepositoryItemButtonEdit Properties
		{
			get { return (RepositoryItemButtonEdit)base.Properties; }
		}
	}
}
