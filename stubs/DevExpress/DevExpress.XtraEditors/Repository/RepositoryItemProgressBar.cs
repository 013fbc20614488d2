// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository): progress bar settings.
using System;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemProgressBar : RepositoryItem
	{
		private int m_minimum = 0;
		private int m_maximum = 100;

		public int Minimum
		{
			get { return m_minimum; }
			set { m_minimum = value; OnPropertiesChanged(); }
		}

		public int Maximum
		{
			get { return m_maximum; }
			set { m_maximum = value; OnPropertiesChanged(); }
		}

		protected override BaseEdit CreateEditorCore()
		{
			return new ProgressBarControl();
		}
	}
}
