// Stands in for the DevExpress WinForms suite (DevExpress.XtraTreeList.Columns): a tree list
// column's options. AllowEdit false keeps its cells from being edited; the others are kept for the
// callers.
using System;

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListOptionsColumn
	{
		private bool m_allowEdit = true;
		private bool m_allowFocus = true;
		private bool m_allowMove = true;
		private bool m_allowSort = true;
		private bool m_showInCustomizationForm = true;
		private bool m_allowMoveToCustomizationForm = true;

		public bool AllowEdit { get { return m_allowEdit; } set { m_allowEdit = value; } }
		public bool AllowFocus { get { return m_allowFocus; } set { m_allowFocus = value; } }
		public bool AllowMove { get { return m_allowMove; } set { m_allowMove = value; } }
		public bool AllowSort { get { return m_allowSort; } set { m_allowSort = value; } }
		public bool ShowInCustomizationForm { get { return m_showInCustomizationForm; } set { m_showInCustomizationForm = value; } }
		public bool AllowMoveToCustomizationForm { get { return m_allowMoveToCustomizationForm; } set { m_allowMoveToCustomizationForm = value; } }
	}
}
